using System.Collections;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Enumerator class used to iterate through the Nodes collection.
	/// </summary>
	public class NodeEnumerator : IEnumerator
	{
		UltraWebTree tree = null;

		Node node=null;

		/// <summary>
		/// The class constructor.
		/// </summary>
		/// <param name="tree">The associated UltraWebTree.</param>
		public NodeEnumerator(UltraWebTree tree)
		{
			this.tree = tree;
		}
		
		/// <summary>
		/// The class constructor.
		/// </summary>
		/// <param name="tree">The associated UltraWebTree.</param>
		/// <param name="node">The associated Node.</param>
		public NodeEnumerator(UltraWebTree tree, Node node)
		{
			// With a starting node, Current returns that node before the first MoveNext, and the
			// first MoveNext moves past it rather than to the first root node.
			this.tree = tree;
			this.node = node;
		}
		
        #region IEnumerator Interface Methods

		/// <summary>
		/// Moves to the next tree node.
		/// </summary>
		/// <returns>Set to 'True' if it moved to the next node, otherwise set to 'False'.</returns>
		public bool MoveNext()
		{
			// A null node means enumeration has not started, so the walk begins at the first root
			// node.
			if(this.node==null)
			{
				this.node = GetFirst(tree.Nodes);
				
				// An empty root collection yields no elements.
				if(this.node==null)
					return false;
			}
			else
			{
				this.node = GetNext(this.node);

				if(this.node==null)
					return false;
			}
		
			return true;
		}
        #endregion //IEnumerator Interface Methods

		/// <summary>
		/// Gets the first node of a node collection.
		/// </summary>
		/// <param name="nodes">The node collection.</param>
		private Node GetFirst(Nodes nodes)
		{
			if(nodes.Count>0) return nodes[0];
			return null;
		}	

		/// <summary>
		/// Gets the next node of the tree.
		/// </summary>
		/// <param name="node">The current tree node.</param>
		private Node GetNext(Node node)
		{
			// Walks depth first through LeafCollection. The field is set here and then set again
			// to the same value by MoveNext.
			return this.node = (Node)LeafCollection.GetNextLeafDepthFirst(node);
		}	

        #region IEnumerator Interface Properties

		/// <summary>
		/// Gets the current tree node.
		/// </summary>
		object IEnumerator.Current { get { return node; } }

		/// <summary>
		/// Gets the current tree node.
		/// </summary>
		public Node Current { get { return node; } }
        #endregion //IEnumerator Interface Properties

		/// <summary>
		/// Resets the enumerator.
		/// </summary>
		public void Reset()
		{
			// After Reset, the walk starts at the first root node even if the enumerator was built
			// with a starting node.
			node = null;
		}
	}

	/// <summary>
	/// Enumerator class used to iterate through the Items collection.
	/// </summary>
	public class ItemEnumerator : IEnumerator
	{
		UltraWebMenu menu = null;
		
		Item item = null;

		/// <summary>
		/// The class constructor.
		/// </summary>
		/// <param name="menu">The associated UltraWebMenu.</param>
		public ItemEnumerator(UltraWebMenu menu)
		{
			this.menu = menu;
		}
		
		/// <summary>
		/// The class constructor.
		/// </summary>
		/// <param name="menu">The associated UltraWebMenu.</param>
		/// <param name="item">The associated Item.</param>
		public ItemEnumerator(UltraWebMenu menu, Item item)
		{
			this.menu = menu;
			// The starting item follows the same rule as in NodeEnumerator: the first MoveNext
			// skips past it.
			this.item = item;
		}

        #region IEnumerator Interface Methods
		/// <summary>
		/// Moves to the next menu item.
		/// </summary>
		/// <returns>Set to 'True' if it moved to the next item, otherwise set to 'False'.</returns>
		public bool MoveNext()
		{
			if(this.item==null)
			{
				this.item = GetFirst(menu.Items);
				
				if(this.item==null)
					return false;
			}
			else
			{
				this.item = GetNext(this.item);

				if(this.item==null)
					return false;
			}
		
			return true;
		}
        #endregion //IEnumerator Interface Methods

		/// <summary>
		/// Gets the first item of an item collection.
		/// </summary>
		/// <param name="items">The item collection.</param>
		private Item GetFirst(Items items)
		{
			if(items.Count>0) return items[0];
			return null;
		}	

		/// <summary>
		/// Gets the next item of the menu.
		/// </summary>
		/// <param name="item">The current menu item.</param>
		private Item GetNext(Item item)
		{
			// Uses the same depth-first order through LeafCollection as node enumeration.
			return this.item = (Item)LeafCollection.GetNextLeafDepthFirst(item);
		}	

        #region IEnumerator Interface Properties
		/// <summary>
		/// Gets the current menu item.
		/// </summary>
		object IEnumerator.Current { get { return item; } }

		/// <summary>
		/// Gets the current menu item.
		/// </summary>
		public Item Current { get { return item; } }
        #endregion //IEnumerator Interface Properties

		/// <summary>
		/// Resets the enumerator.
		/// </summary>
		public void Reset()
		{
			item = null;
		}
	}
}
