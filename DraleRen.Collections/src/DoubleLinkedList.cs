/*
 * Keeps a doubly linked chain of BiDirectionalNode objects with a head, a tail and a cursor,
 * m_current, that every operation starts from. Next and Previous move the cursor one step and
 * return its data. They wrap from tail to head and back, and start at the head or the tail when
 * the cursor is unset. Insert adds a node right after the cursor and moves the cursor onto it,
 * while Remove unlinks the cursor's node and moves the cursor to a neighbour. The head's Previous
 * and the tail's Next are kept null.
 */
namespace DraleRen.Collections
{
	/// <summary>
	/// Node linked in both directions; DoubleLinkedList alone sets and clears these links.
	/// </summary>
	internal class BiDirectionalNode{


		public BiDirectionalNode(){}

		public BiDirectionalNode(object data){
			this.data = data;
		}

		public BiDirectionalNode Previous{
			get{return prev;}
			set{prev = value;}
		}

		public BiDirectionalNode Next{
			get{return next;}
			set{next = value;}
		}

		public object Data{
			get{ return data; }
			set{ data = value;}
		}

		private BiDirectionalNode prev;
		private BiDirectionalNode next;
		private object data;
	}

	public class DoubleLinkedList
	{
		public DoubleLinkedList(){
		}

		/// <summary>
		/// Example: in a list a, b, c with the cursor on c, Next moves to a and returns a's data;
		/// Previous from a returns c's.
		/// </summary>
		public object Next(){
			
			if(m_current == null && m_head != null)
				m_current = m_head;
			else if(m_current != null){
				if(m_current != m_tail)
					m_current = m_current.Next;
				else
					m_current = m_head;
			}

			return m_current.Data;			
		}

		public object Previous(){
			if(m_current == null && m_tail != null)
				m_current = m_tail;
			else if(m_current != null){
				if(m_current != m_head)
					m_current = m_current.Previous;
				else
					m_current = m_tail;
			}

			return m_current.Data;
		}

		/// <summary>
		/// Three cases. An empty list gets a single node that is head, tail and cursor at once. A
		/// cursor inside the list gets the node spliced between it and its successor. Otherwise,
		/// with the cursor on the tail or unset, the node is appended as the new tail.
		/// </summary>
		public void Insert(object obj){

			if(m_head == null && m_tail == null){
				m_head = m_tail = new BiDirectionalNode(obj);
				m_current = m_head;
			}else if(m_current != null && m_current != m_tail){
				BiDirectionalNode newNode = new BiDirectionalNode(obj);
				newNode.Previous = m_current;
				newNode.Next = m_current.Next;
				m_current.Next.Previous = newNode;
				m_current.Next = newNode;
				m_current = newNode;
			}else{
				BiDirectionalNode newNode = new BiDirectionalNode(obj);
				m_tail.Next = newNode;
				newNode.Previous = m_tail;
				newNode.Next = null;
				m_tail = newNode;
				m_current = m_tail;
			}
		}

		/// <summary>
		/// Removing the head moves the cursor to the new head; removing the tail or a middle node
		/// moves it to the previous node. A lone node is both head and tail, so the first branch
		/// clears both ends. The removed node's data and links are nulled, and null is returned
		/// when there is no cursor.
		/// </summary>
		public object Remove(){
			if(m_current != null){
				if(m_current == m_head){
					object retVal = m_current.Data;
					m_head = m_head.Next;
					if(m_head != null)
						m_head.Previous = null;
					else
						m_tail = null;
					m_current.Previous = null;
					m_current.Next = null;
					m_current.Data = null;
					m_current = m_head;
					return retVal;
				}else if(m_current == m_tail){
					object retVal = m_current.Data;
					m_tail = m_current.Previous;
					m_tail.Next = null;
					m_current.Data = null;
					m_current.Previous = null;
					m_current.Next = null;
					m_current = m_tail;
					return retVal;
				}else{
					object retVal = m_current.Data;
					BiDirectionalNode temp = m_current.Previous;
					m_current.Previous.Next = m_current.Next;
					m_current.Next.Previous = m_current.Previous;
					m_current.Data = null;
					m_current.Next = null;
					m_current.Previous = null;
					
					m_current = temp;
					return retVal;
				}

			}
			
			return null;
		}

		private BiDirectionalNode m_head;
		private BiDirectionalNode m_tail;
		private BiDirectionalNode m_current;
	}
}
