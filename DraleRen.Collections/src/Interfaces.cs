namespace DraleRen.Collections
{
	/// <summary>
	/// ILinkedList is a doubly linked list.
	/// </summary>
    public interface ILinkedList
    {
        /// <summary>
        /// LinkedList has members with these names and signatures but does not declare this
        /// interface.
        /// </summary>
        object Head { get; }
        object Tail { get; }
        object Current { get; }

        object Next();
        void Insert(object obj);
        object Remove();
    }

    /// <summary>
    /// IQueue is a queue.
    /// 
    /// n.b. You cannot get a value from a queue via some index ie. there is no operator [] For such
    /// a collection you should use a list collection that inherits from IList in the .NetFramework.
    /// </summary>
    public interface IQueue
    {
        void Enqueue(object obj);
        object Dequeue();
        object Peek();
    }
}
