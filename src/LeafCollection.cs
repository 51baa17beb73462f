/*
 * Holds one level of Leaf objects in list order and links it to the tree around it. Each
 * collection knows its owner leaf, and each leaf added through Add or Insert is given this
 * collection as its owner collection. Control follows those links upward to the nearest collection
 * that has a control set. Items narrows the collection to Item and adds view-state handling: it
 * saves each item's state in list order and, on load, rebuilds the items in that same order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class LeafCollection : System.Collections.CollectionBase {
		
		internal void setControl(WebControl control) 
		{
			_control = control;
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal WebControl Control 
		{
			// Uses this collection's own control if set; otherwise it asks the collection that
			// holds the owner leaf, recursively. It returns null when no collection up to the top
			// has one.
			get 
			{
				if (_control != null)
					return _control;
					
				if (_ownerLeaf != null && _ownerLeaf._ownerLeafs != null)
						return _ownerLeaf._ownerLeafs.Control;
				return null;
			}
		}

		private WebControl _control = null;
		internal Leaf _ownerLeaf = null;

		public LeafCollection() {}

		public LeafCollection(Leaf ownerLeaf)
		{
			_ownerLeaf = ownerLeaf;
		}

		internal void setParentLeaf(Leaf parentLeaf)
		{
			_ownerLeaf = parentLeaf;
		}

		/// <summary>
		/// Restores the links for a whole subtree: this collection's owner, each leaf's owner
		/// collection, and, recursively, each child collection with its leaf as owner.
		/// </summary>
		internal void setReferences(Leaf ParentLeaf)
		{
			_ownerLeaf = ParentLeaf;
			foreach (Leaf  leaf in base.List)
			{
				leaf.setOwnerLeafs(this);
				if (leaf.HasLeafs)
					leaf.Leafs.setReferences(leaf);
			}
		}


		public Leaf  OwnerLeaf
		{
			get { return _ownerLeaf; }
		}


		/// <summary>
		/// A position out of range returns null instead of throwing.
		/// </summary>
		public Leaf  Index(int value)
		{
			if ( value >= Count || value < 0 ) return null;
			return (Leaf )List[value];
		}

		/// <summary>
		/// Adds through InnerList, so CollectionBase's insert hooks are not run. Insert below goes
		/// through List, so they are.
		/// </summary>
		public Leaf  Add(Leaf  leaf)
		{
			leaf._ownerLeafs = this; 
			InnerList.Add(leaf);
			return leaf;
		}
		public Leaf Insert(int index, Leaf leaf) {
			List.Insert(index, leaf);
			leaf._ownerLeafs = this;
			return leaf;
		}
		public void Remove(Leaf leaf) {
			List.Remove(leaf);
		}
        
		internal int index(Leaf leaf)
		{
			return List.IndexOf(leaf);
		}

		public void CopyTo(Leaf[] leafs, int index) 
		{
			((ICollection)List).CopyTo(leafs, index);
		}

		public bool Contains(Leaf leaf) 
		{
			return List.Contains(leaf);
		}

		public int IndexOf(Leaf leaf) 
		{
			return index(leaf);
		}

		/// <summary>
		/// A leaf not in this collection (index -1) and the last leaf both give null.
		/// </summary>
		internal Leaf  nextSibling(Leaf  leaf)
		{
			int x = index(leaf);
			if (x == -1 || x >= Count - 1)
				return null;
			return (Leaf )List[x + 1];
		}

		internal Leaf  prevSibling(Leaf  leaf)
		{
			int x = index(leaf);
			if (x == -1 || x == 0)
				return null;
			return (Leaf )List[x - 1];
		}

		/// <summary>
		/// Finds the next leaf in depth-first pre-order: the first child if there is one, else the
		/// next sibling, else the next sibling of the nearest ancestor that has one. For A(B(C)),
		/// D, starting at C there is no child and no sibling, B has no next sibling, and A's next
		/// sibling D is returned. It returns null when the climb reaches a level-0 leaf with no
		/// next sibling.
		/// </summary>
		internal static Leaf GetNextLeafDepthFirst(Leaf ndSearch) 
		{
			Leaf ndTemp=null;
			Leaf ndRet=null;

			ndTemp = ndSearch.FirstLeaf; 
			if (ndTemp == null) 
			{
				ndTemp = ndSearch.NextLeaf; 
				if (ndTemp == null) 
				{
					ndTemp = ndSearch;
					while ((ndTemp.Owner != null) && (ndRet == null)) 
					{
						ndTemp = ndTemp.Owner; 
						ndRet = ndTemp.NextLeaf;
					}
					if (ndRet != null) 
						return ndRet; 
					else if ((ndTemp.Level == 0) && (ndTemp.NextLeaf == null)) 
						return null;
				}
			}
			return ndTemp;
		}
	}

	[
	Serializable()
	,PersistenceMode(PersistenceMode.InnerProperty)
	]
	public class Items : LeafCollection, IStateManager {

		private bool _isTrackingViewState;
		private bool _saveAll = true;
		public Items() {

		}
		
		public Items (Item ownernode) : base (ownernode)
		{
		}

		public Item OwnerItem 
		{
			get 
			{
				return (Item) OwnerLeaf;
			}
		}

		[LocalizedDescription("LD_Items_P_Item")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Item this[int index] {
			get {
				if ( index >= Count || index < 0 ) return null;
				return (Item)List[index]; 
			}
		}
       
		/// <summary>
		/// When the collection is already tracking view state, new items start tracking too, so
		/// their later changes are recorded.
		/// </summary>
		public Item Add(Item item) {
			item._ownerLeafs = this;
			InnerList.Add(item);
			if (_isTrackingViewState) ((IStateManager)item).TrackViewState();		
			return item;
		}
       
		public Item Insert(int index, Item item) {
			List.Insert(index, item);
			item._ownerLeafs = this;
			if (_isTrackingViewState) ((IStateManager)item).TrackViewState();
			return item;
		}
       
		public Item Add (string text)
		{
			return Add (text, (Infragistics.WebUI.Shared.Style) null);
		}
       
		public Item Add(string text, Infragistics.WebUI.Shared.Style style) {
			Item item = new Item(text, style);
			return Add(item);
		}
		public Item Add(string text, object tag) {
			Item item = new Item(text, (Infragistics.WebUI.Shared.Style) null);
			item.Tag = tag;
			return Add(item);
		}
       
		public Item Insert(int index, string text) {
			return Insert(index, text, (Infragistics.WebUI.Shared.Style) null);
		}
       
		public Item Insert(int index, string text, Infragistics.WebUI.Shared.Style style) {
			Item item = new Item(text, style);
			return Insert(index, item);
		}

		#region Implementation of IStateManager
		
		
		
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Restores previously saved view state.
		/// </summary>
		/// <param name="savedState">Previously saved view state.</param>
		void IStateManager.LoadViewState(object savedState)
		{
			// savedState is the list built by SaveViewState, one entry per item in order. Existing
			// items are cleared only when that list has entries. Each new item is added before its
			// state is loaded, so it already belongs to this collection when the load runs.
			if ( savedState == null )
				return;
			ArrayList ar = (ArrayList)savedState;
			int count = ar.Count;
			
            if (count  > 0 ) Clear();
			for ( int i = 0; i < count; i++ )
			{
				// create a new item for every item in viewstate.
				Item item = new Item();
					
				if (_isTrackingViewState) ((IStateManager)item).TrackViewState();
				
				Add(item);
				((IStateManager)item).LoadViewState(ar[i]);
					

			}
		}

		/// <summary>
		/// Starts tracking the view state.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;
			
			foreach (Item item in InnerList)
			{
				((IStateManager)item).TrackViewState();
			}
		}

		/// <summary>
		/// Saves the current view state.
		/// </summary>
		/// <returns>The view state.</returns>
		object IStateManager.SaveViewState()
		{
			// Each item is marked dirty before its state is taken, and the states are stored in
			// list order so LoadViewState can rebuild by position. An empty collection saves null,
			// which LoadViewState skips, leaving the items as they are.
			if (this._saveAll) 
			{
				if ( InnerList.Count == 0 )
				{
					return null;
				}
				ArrayList ar = new ArrayList(Count);
				for ( int i = 0; i < Count; i++ )
				{
					Item item = (Item)List[i];
					item.SetDirty();
					ar.Add(((IStateManager)item).SaveViewState());
				}
				return ar;
			}
			else return null;
		}


		#endregion


	}
}
