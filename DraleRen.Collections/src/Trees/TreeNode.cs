/*
 * General tree in which each TreeNode holds data, a parent link and a lazily created
 * TreeNodeCollection of children. The collection stores its owning node in m_parent, and Add
 * copies that value into each added node, so a child's Parent is set by adding it through
 * Children; Remove clears it. Tree keeps a top-level collection whose owner is null, so its nodes
 * report a null Parent.
 */
using System;
using System.Collections;


namespace DraleRen.Collections.Trees
{
	
	public class TreeNodeCollection : System.Collections.CollectionBase
	{

		internal TreeNode m_parent;

		#region indexer
		public TreeNode this[int index]
		{get{return List[index] as TreeNode;} 
			set {List[index] = value;}
		}
		#endregion 

		#region parent methods and properties

		public int Add(TreeNode item)
		{
			item.m_parent = m_parent;
			return List.Add(item);
		}

		public void Remove(TreeNode item)
		{
			item.m_parent = null;
			List.Remove(item);
		}

		public int IndexOf(TreeNode item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(TreeNode item)
		{
			return List.Contains(item);
		}
		#endregion 


	}
	
	public class TreeNode
	{
		public TreeNode(){}
		public TreeNode(object data){
			m_data = data;
		}

		public object Data{
			get { return m_data;}
			set { m_data = value;}
		}
		
		public TreeNode Parent {
			get { return m_parent;}
		}
		
		/// <summary>
		/// Created on first access, so a leaf never read through Children carries no collection.
		/// </summary>
		public TreeNodeCollection Children{
			get{
				if (m_children == null){
					m_children = new TreeNodeCollection();
					m_children.m_parent = this;
				}
				return m_children;
			}
		}
		
		private object m_data;
		internal TreeNode m_parent;
		private TreeNodeCollection m_children;
	}
	
	
	public class Tree
	{

		private TreeNodeCollection m_nodes;

		public Tree(){
			m_nodes = new TreeNodeCollection();
		}

		public TreeNodeCollection Nodes{
			get { return m_nodes;}
		}

		public void Add(object data){
			m_nodes.Add(new TreeNode(data));
		}

		public void Add(TreeNode node){
			m_nodes.Add(node);
		}
	}
}
