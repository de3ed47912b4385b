/*
 * Exception the trees throw when an inserted key already exists.
 */
using System;

namespace DraleRen.Collections.Trees
{
	public class BSTreeException : Exception
	{
		public BSTreeException(string Message) : base(Message)
		{
		}
	}
}
