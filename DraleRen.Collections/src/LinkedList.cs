using System;

namespace DraleRen.Collections
{
    public class LinkedList
    {
        /// <summary>
        /// The list is empty exactly when head and tail are both null; Insert and Remove keep the
        /// two in step.
        /// </summary>
        private ForwardOnlyNode m_head = null;
        private ForwardOnlyNode m_tail = null;
        private ForwardOnlyNode m_current = null;

        /// <summary>
        /// LinkedList constructor initalizes the Head, Tail, and Cursor nodes
        /// </summary>
        public LinkedList()
        {}

        /// <summary>
        /// Head property provides access to the head of the list
        /// </summary>
        /// <value>Node</value>
        public object Head 
        {
            get { return m_head; }
        }

        /// <summary>
        /// Tail property provides access to the tail of the list
        /// </summary>
        /// <value>Node</value>
        public object Tail 
        {
            get { return m_tail; }
        }

        /// <summary>
        /// The current cursor
        /// </summary>
        /// <value>Node</value>
        public object Current
        {
            get { return m_current; }
        }

        /// <summary>
        /// Next method moves the cursor forward by one index
        /// </summary>
        /// <returns>Data object</returns>
        public object Next()
        {
            // A null cursor starts at the head; stepping past the tail wraps back to the head, so
            // repeated calls cycle through the items.
            if (m_current == null && m_head != null)
                m_current = m_head;
            else if (m_current != null)
                // Delimit the alg using pointer comparision for iterative data
                if (m_current != m_tail)
                    m_current = m_current.Next;
                else
                    m_current = m_head;

            // An empty list returns null, but so does a stored null item.
            if (m_current == null)
                return null;

            return m_current.Data;
        }
        /// <summary>
        /// Insert method places an void object anywhere in the linked list
        /// If the head is null it sets the head/tail with the object
        /// Else if the current position is not at the tail
        ///     it puts a new node with object after current insert position
        ///     and then it moves current forward to new node
        /// Else it creates a new node and inserts it after the tail
        ///     then sets current to tail with new node eq new tail
        /// </summary>
        /// <param name="obj">System.Object</param>
        public void Insert(object obj)
        {
            ForwardOnlyNode node;

            // The first item becomes head, tail and cursor at once.
            if (m_head == null && m_tail == null)
            {
                m_head = m_tail = new ForwardOnlyNode(obj);
                m_current = m_head;
            }
            else if (m_current != null && m_current != m_tail)
            {
                // The node is spliced in after the cursor, and the cursor moves onto it. Inserting
                // A then B after X gives X, A, B.
                node = new ForwardOnlyNode();
                node.Data = obj;
                node.Next = m_current.Next;
                m_current.Next = node;
                m_current = node;
            }
            else
            {
                // The item is appended, and tail and cursor both move to it.
                node = new ForwardOnlyNode();
                node.Data = obj;
                node.Next = null;
                m_tail.Next = node;
                m_tail = node;
                m_current = m_tail;
            }
        }

        /// <summary>
        /// Removes the node where the cursor is/was and returns its data
        /// </summary>
        /// <returns>Data object</returns>
        public object Remove()
        {
            if (m_current != null)
            {
                if (m_current == m_head)
                {
                    object data = m_current.Data;

                    m_head = m_current.Next;
                    // Removing the only node must also clear the tail, or Insert would append to
                    // the detached node.
                    if (m_head == null)
                        m_tail = null;
                    m_current.Data = null;
                    m_current = m_head;

                    return data;
                }
                else
                {
                    ForwardOnlyNode last = m_head;

                    // A singly linked node has no back link, so the predecessor is found by
                    // walking from the head.
                    for (; ; last = last.Next)
                        if (last.Next != m_current)
                            continue;
                        else
                            break;

                    if (m_current == m_tail) //then it is the tail
                    {
                        last.Next = null;
                        m_tail = last;
                    }
                    else
                        last.Next = m_current.Next;

                    object data = m_current.Data;
                    m_current.Data = null;
                    m_current.Next = null;
                    // The cursor steps back to the predecessor, so the next call to Next returns
                    // the item after the removed one.
                    m_current = last;

                    return data;
                }
            }
            else
                return null;
        }
    }
}
