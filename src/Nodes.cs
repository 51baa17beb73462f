namespace Infragistics.WebUI.UltraWebNavigator
{
	using Infragistics.WebUI.Shared;

	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Xml.Schema;
	using System.Xml.Serialization;



	/// <summary>
	/// A collection of <see cref="Node"/> objects.
	/// </summary>
	[ System.Serializable() ]
	[PersistenceMode( PersistenceMode.InnerProperty )]
	public class Nodes : LeafCollection, IStateManager
	{
		/// <summary>
		/// This field is static, so the flag set by Sort is shared by all Nodes instances.
		/// </summary>
		internal static bool bCaseSensitive = false;

		private bool _isTrackingViewState = false;

		private bool _saveAll = true;

		/// <summary>
		/// Creates a new instance of a Nodes collection. 
		/// </summary>
		public Nodes()
		{
		}


		/// <summary>
		/// Creates a new instance of a Nodes collection. 
		/// </summary>
		public Nodes( Node ownerLeaf )
		{
			this._ownerLeaf = ownerLeaf;
		}

		/// <summary>
		/// The <see cref="Node"/> "owner" of this collection of nodes.
		/// </summary>
		public Node OwnerNode
		{
			get
			{

				return (Node)this._ownerLeaf;
			}
		}

		/// <summary>
		/// Accesses a <see cref="Node"/> within this collection by its index.
		/// </summary>
		[LocalizedDescription("LD_Nodes_P_Item")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Node this[int index]
		{
			get
			{
				// Out-of-range indexes return null instead of throwing. SearchByTargetURL relies
				// on this for an empty collection.
				if (index >= this.Count || index < 0)
					return null;

				return (Node)this.List[index];
			}
		}

		/// <summary> 
		/// Add a node to the list of nodes. 
		/// </summary> 
		/// <param name="node"> 
		/// the node to be added. 
		/// </param> 
		public Node Add(Node node)
		{ 
			// The owner is set before adding. While tracking, the new node starts tracking too and
			// is marked dirty so its full state is saved.
			node._ownerLeafs = this; 
			this.InnerList.Add(node); 

			// add a new viewstate for this node 
			if (this._isTrackingViewState)
			{
				((IStateManager)node).TrackViewState(); 
				// so viewstate will show up! 
				node.SetDirty();
			}
		 
			return node;
		}

		/// <summary> 
		/// Add an array of nodes to this node's contained nodes. 
		/// </summary> 
		/// <param name="nodes"> 
		/// The nodes to be added. 
		/// </param> 
		public void AddRange(Nodes nodes) 
		{
			
			foreach( Node node in nodes)
			{
				this.Add(node); 

				// add a new viewstate for this node 
				if (this._isTrackingViewState)
				{
					((IStateManager)node).TrackViewState(); 
					// so viewstate will show up! 
					node.SetDirty();
				}
		

			}
		}


		/// <summary> 
		/// Insert a node in the list at the location of the index. 
		/// </summary> 
		/// <param name="index"> 
		/// the location at which to insert the node 
		/// </param> 
		/// <param name="node"> 
		/// the node to insert 
		/// </param> 
		public Node Insert(int index, Node node)
		{ 

			// Indexes at or past the end append the node. A negative index is passed on to
			// List.Insert.
			if (index >= this.List.Count )
			{
				this.List.Add(node); 
			}
			else
			{
				this.List.Insert(index, node); 
			}
		 
			node._ownerLeafs = this; 

			if (this._isTrackingViewState)
			{
				((IStateManager)node).TrackViewState();
				// so viewstate will show up! 
				node.SetDirty();
			}
		 
			return node;
		} 

		/// <summary> 
		/// Add a node to the list of nodes. 
		/// </summary> 
		/// <param name="text"> 
		/// used to create a new node and added at the end of your list 
		/// </param> 
		public Node Add(string text)
		{ 
			return this.Add(text, (Style)null); 
		} 

		/// <summary> 
		/// Add a node to the list of nodes. 
		/// </summary> 
		/// <param name="text"> 
		/// used to create a new node and added at the end of your list 
		/// </param> 
		public Node Add(string text, Style style)
		{ 
			Node node = new Node(text, style); 

			return this.Add(node); 
		} 

		/// <summary> 
		/// Add a node to the list of nodes with the given tag. 
		/// </summary> 
		/// <param name="text"> 
		/// node text 
		/// </param> 
		/// <param name="tag"> 
		/// node tag 
		/// </param> 
		public Node Add(string text, Object tag)
		{
			Node node = new Node(text, null); 
			node.Tag = tag; 
			return this.Add(node); 
		} 

		/// <summary> 
		/// Insert a node to the list of nodes at the given index. 
		/// </summary> 
		/// <param name="index"> 
		/// The position to insert the node 
		/// </param> 
		/// <param name="text"> 
		/// Used to create a new node 
		/// </param> 
		public Node Insert(int index, string text) 
		{ 
			return this.Insert(index, text, null); 
		} 

		/// <summary> 
		/// Add a node to the list of nodes at the given index. 
		/// </summary> 
		/// <param name="index"> 
		/// The position to insert the node 
		/// </param> 
		/// <param name="text"> 
		/// Text used to create a new node 
		/// </param> 
		/// <param name="style"> 
		/// Used to create a new node 
		/// </param> 
		public Node Insert(int index, string text, Style style) 
		{ 
			Node node = new Node(text, style); 
			return this.Insert(index, node); 
		} 
		
		/// <summary> 
		/// Sort nodes and their children through an optional recursive search. 
		/// </summary> 
		public Nodes Sort(bool descendants, bool caseSensitive) 
		{ 
			// Comparer.Default and CaseInsensitiveComparer.Default need the nodes to implement
			// IComparable. The sort runs in place and returns this collection. Children are sorted
			// recursively only when descendants is true.
			Nodes.bCaseSensitive = caseSensitive; 

			//get an array list of the nodes 
			ArrayList arrayList = new ArrayList(this.List);

			if( caseSensitive == true ) 
				arrayList.Sort(Comparer.Default); 
			else 
				arrayList.Sort(CaseInsensitiveComparer.Default); 

			//clear the list and repopulate with sorted 
			this.List.Clear(); 

			//add the nodes back in 
			foreach( object item in arrayList ) 
				this.List.Add(item); 

			if( descendants == true ) 
			{ 
				foreach( Node node in this.List ) 
				{ 
					if( node.HasNodes == true ) 
					{ 
						node.Nodes.Sort(descendants, caseSensitive); 
					} 
				} 
			} 
			return this;
		} 
		
		/// <summary> 
		/// Compare a nodes text to determine order. 
		/// </summary> 
		/// <param name="leaf"> 
		/// Used as the node to compare. 
		/// </param> 
		/// <param name="pivot"> 
		/// Used as the base node to compare to the node. 
		/// </param> 
		/// <returns> 
		/// Comparison integer. 
		/// <table Width="100"> 
		/// <tr ><td>&lt;0 </td><td> : Node</td></tr> 
		/// <tr ><td>==0 </td><td> : Equal</td></tr> 
		/// <tr ><td>&gt;0 </td><td> : Pivot</td></tr> 
		/// </table> 
		/// </returns> 
		protected int Compare(Leaf leaf, Leaf pivot, bool bCaseSensitive)
		{	
			// The result is negative when the leaf's text sorts before the pivot's, under the
			// current culture.
			return String.Compare(leaf.Text, pivot.Text, !bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture);		
		}

		/// <summary> 
		/// Compare the strings after considering the case if set to true. 
		/// </summary> 
		/// <param name="a"> 
		/// string to be compared 
		/// </param> 
		/// <param name="b"> 
		/// string to be compared 
		/// </param> 
		/// <param name="bCase"> 
		/// whether the comparison is case sensitive 
		/// </param> 
		/// <returns> 
		/// true if the strings are equal 
		/// </returns> 
		private bool compare(string a, string b, bool bCase) 
		{

			// String.Compare orders null before any string and treats two nulls as equal, so a
			// null target URL matches nodes that have none.
			return (String.Compare(a, b, !bCase, System.Globalization.CultureInfo.CurrentCulture) == 0);
		}
		
		/// <summary> 
		/// A search function that allows a client to search for text and/or datatag in any combination. 
		/// </summary> 
		/// <param name="text"> 
		/// text to find 
		/// </param> 
		/// <param name="dataTag"> 
		/// datatagged object to find 
		/// </param> 
		/// <param name="startNode"> 
		/// where to start the search in the nodes collection. 
		/// Give null for the entire collection. 
		/// </param> 
		/// <returns> 
		/// the first node found, or null 
		/// </returns> 
		public Node Search( string text, object dataTag, Node startNode, bool caseSensitive ) 
		{ 
			//searchNode is the node that is returned to the client 
			Node searchNode = null; 

			// The search starts after startNode, not at it, and the walk is depth-first.
			if( startNode != null )
				searchNode = (Node)LeafCollection.GetNextLeafDepthFirst(startNode);
			else
				searchNode = (Node)this.Index(0);

			while(searchNode != null)
			{
				// A null text searches by tag only, and in that case a null tag matches nodes that
				// have no tag. Otherwise the text must match, and a non-null tag must also be
				// equal.
				if (text == null)
				{
					// if they only specified a node tag, we're only going to search on that.
					if (Object.Equals(dataTag, searchNode.Tag))
						return searchNode;
				}
				else
				{
					if (this.compare(searchNode.Text, text, caseSensitive))
					{
						if (dataTag == null)
							return searchNode;
						else
							if (dataTag.Equals( searchNode.Tag))
								return searchNode;
					}
				}
                
				searchNode = (Node)LeafCollection.GetNextLeafDepthFirst(searchNode);
			}

			// This is always null here, because the loop only exits when the walk runs out.
			return searchNode;
		}

		/// <summary> 
		/// Search for a specific TargetURL, return the first found or a null. 
		/// </summary> 
		/// <param name="targetUrl"> 
		/// The URL to search for. 
		/// </param> 
		/// <param name="StartNode"> 
		/// <see cref="Node"/> at which to begin search. 
		/// </param> 
		/// <param name="CaseSensitive"> 
		/// Whether to do a case sensitive search or not. 
		/// </param> 
		public Node SearchByTargetURL( string targetUrl, Node StartNode, bool CaseSensitive) 
		{
		    
			Node searchNode = null;
			if( StartNode != null )
				searchNode = (Node)LeafCollection.GetNextLeafDepthFirst(StartNode);
			else
				searchNode = this[0];

			while(searchNode != null)
			{ 
				if (this.compare(searchNode.TargetUrl, targetUrl, CaseSensitive)) return searchNode; 
				searchNode = (Node)LeafCollection.GetNextLeafDepthFirst(searchNode);
			} 

			return searchNode; 
		} 

		#region implement IStateManager
		bool IStateManager.IsTrackingViewState
		{ 
			get { return _isTrackingViewState; } 
		} 

		void IStateManager.LoadViewState(object savedState)
		{ 
			if (savedState == null) 
				return;

			// Rebuilds the collection from scratch with one new node per saved entry. Each node is
			// added before its state loads, so its owner is set first.
			ArrayList savedList = (ArrayList)savedState;
			int count = savedList.Count;

			// clear contents because of the load.
			this.Clear();

			for (int i = 0; i < count; i++)
			{
				Node node = new Node();

				if (this._isTrackingViewState)
				{
					((IStateManager)node).TrackViewState();
				}
				
				this.Add(node);

				((IStateManager)node).LoadViewState(savedList[i]);
			}
		}

		void IStateManager.TrackViewState()
		{ 
			this._isTrackingViewState = true;

			foreach (Node node in this.InnerList)
			{
				((IStateManager)node).TrackViewState();
			}
		} 

		/// <summary>
		/// Every node is marked dirty so each one saves its complete state. An empty collection
		/// saves null, which LoadViewState skips.
		/// </summary>
		object IStateManager.SaveViewState()
		{

			if (this._saveAll == true)
			{

				//save all

				if (this.InnerList.Count == 0)
				{
					return null; 
				}

				
				ArrayList returnArrayList = new ArrayList(this.Count);

				
				for (int i = 0; i < this.Count; i++)
				{
					
					Node node = (Node)this.List[i];
					node.SetDirty(); 
					returnArrayList.Add(((IStateManager)node).SaveViewState());

				}

				if (returnArrayList.Count>0)
				{
					return returnArrayList;
				}


			}
			return null;
		}
		#endregion 
		}




	}
