using System;

namespace DraleRen.Collections
{
	/// <summary>
	/// StackNode is a connect for each element of a doubly linked list.
	/// </summary>
	internal class StackNode{
		public StackNode(object data){
			this.data = data;
			prev = null;
			next = null;
		}
		public StackNode Previous{
			get{return prev;}
			set{prev = value;}
		}
		
		public StackNode Next{
			get{return next;}
			set{next = value;}
		}
		
		public object Data{
			get{return data;}
			set{data = value;}
		}
		
		public void Disconnect(){
			prev = null;
			next = null;
		}
		
		private StackNode prev;
		private StackNode next;
		private object data;
	}

	/// <summary>
	/// Creates a new DropStack, which is like a last in first out. 
	/// However when a maximum count is reached, the last element in is dropped from the other end.
	/// ex: one, two, three, four, five, six, seven, eight, nine, ten
	/// here if maximum capacity was set to 5 and drop was pressed n times we would have:
	/// six, seven, eight, nine, ten
	/// </summary>
	public class DropStack
	{

		public DropStack(int maxCapacity){
			head = tail = null;
			maxCap = maxCapacity;
		}

		///<summary>
		/// When MaxCapacity is reached and more items are pushed to the stack, the oldest item is dropped. 
		///</summary>
		
		public int MaxCapacity{
			get{return maxCap;}
			// Lowering the cap does not trim. Each later push drops at most one item, so the count
			// only shrinks toward the cap gradually.
			set{maxCap = value;}
		}

		///<summary>
		/// Returns the number of elements in the stack
		///</summary>
		
		public int Count{
			get{return count;}
		}

		///<summary>
		/// Clears the stack, making all objects eligible for garbage collection.
		///</summary>
		
		public void Clear(){
			// Walks from newest to oldest and unlinks each node so none keeps the others
			// reachable.
			if(head == null)
				return;
			while(head.Previous != null)
			{
				StackNode n = head;
				head = head.Previous;
				head.Next = null;
				n.Disconnect();
			}
			head.Disconnect();
			head = null;
			tail = null;
			count = 0;
		}
		
		public object Peek(){
			if(head != null){
				return head.Data;
			}else{
				throw new InvalidOperationException("The DropStack is empty.");
			}
		}		
		
		/// <summary>
		/// Stores an object at the end of the stack.
		/// If capcity was reached it calls Drop().
		/// </summary>
		public void Push(object item){

			StackNode n = new StackNode(item);

			// A null head means empty. The first node is both head and tail, and no cap check is
			// done for it.
			if(head == null){
				head = tail = n;
				count = 1;
			}else{
				// Drops before linking, so once the cap is reached the count stays there. For
				// example, with a cap of 5 a sixth push drops the oldest and the count stays 5.
				if(count >= maxCap)
					Drop();

				if(head == null)
					tail = n;
				else
					this.head.Next = n;
				n.Previous = head;
				this.head = n;
				count++;
			}
		}

		/// <summary>
		/// Returns the last object stored in the stack. 
		/// </summary>
		public object Pop(){
			if(head != null){
				StackNode n = head;
				head = head.Previous;
				if(head != null)
					head.Next = null;
				else
					tail = null;
				n.Disconnect();
				count--;
				
				return n.Data;
			}else{
				throw new InvalidOperationException("The DropStack is empty, so it cannot be poped.");
			}
		}

		/// <summary>
		/// Is the reason for this class.
		/// This function drops the first item that was pushed onto the stack.
		/// </summary>
		/// <returns>The object being dropped</returns>
		public object Drop()
		{
			// On an empty stack this returns null instead of throwing, unlike Pop and Peek.
			if(tail != null){
				StackNode n = tail;
				tail = tail.Next;

				if(tail != null)
					tail.Previous = null;
				else
					head = null;
				n.Disconnect();	
				count--;
				
				return n.Data;
			}
			return null;
		}

		/// <summary>
		/// head is the newest node and tail the oldest. Previous links run from newer to older, and
		/// Next from older to newer.
		/// </summary>
		private StackNode head;
		private StackNode tail;
		private int maxCap = 10;
		private int count = 0;
	}
}
