using System;

namespace DraleRen.Collections
{
	/// <summary>
	/// CircularQueue is a specialized data structure that simulates its head and tail as the same point.
	/// This creates a neverending loop. If the head count equals the tail count then the queue expands.
	/// </summary>
	public class CircularQueue : IQueue
	{
		private Object[] circle;
		/// <summary>
		/// head == -1 means the queue is empty. tail is the next slot to write.
		/// </summary>
		private int head = -1;
		private int tail = 0;

		public CircularQueue(){
			circle = new Object[10];
		}

		public CircularQueue(int capacity){
			circle = new Object[capacity];
		}
		
		public CircularQueue(Array array){
			circle = new Object[array.Length + (int)(array.Length * .25)];
			Array.Copy(array, 0, circle, 0, array.Length);
			if(array.Length > 0){
				head = 0;
				tail = array.Length % circle.Length;
			}
		}

		public void Enqueue(Object obj)
		{
			// When tail reaches head the array is full, so it grows before writing.
			if(tail == head){
				Expand();
			}

			circle[tail] = obj;
			tail++;
			if(tail >= circle.Length)
				tail = 0;

			if(head == -1)	//first add
				head = 0;
		}

		public Object Dequeue()
		{
			if(head > -1){
				Object r = circle[head];
				circle[head] = null;
				head++;

				if(head >= circle.Length)
					head = 0;

				// Once the queue is empty the indexes reset, so the next Enqueue starts at slot 0.
				if(head == tail){
					head = -1;
					tail = 0;
				}
				return r;
				
			}
			return null;
		}

		public Object Peek()
		{
			if(head > -1)
			{
				return circle[head];
			}
			return null;
		}

		private void Expand(){

			// Grows by half the current size, for example 10 slots become 15.
			Object[] temp = new Object[circle.Length + Math.Max(1, circle.Length/2)];
			
			if(head < tail){												// Head - Tail Add to the End
				int j = head;
				int i = 0;
				
				for(; j<circle.Length && j < tail && i < temp.Length; j++, i++)
					temp[i] = circle[j];

				head = 0;
				tail = i - 1;
				
			}else if(head >= tail){											// Tail - Head  Add to the Middle

				int j = head;
				int i = 0;

				for(; j < circle.Length && i < temp.Length; j++, i++){
					temp[i] = circle[j];
				}

				head = 0;

				j = head;

				for(; j < tail && i < temp.Length; j++, i++){
					temp[i] = circle[j];
				}

				tail = i;
			}

			this.circle = temp;
			temp = null;
		}
		
	}
}
