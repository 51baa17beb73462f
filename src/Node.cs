using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Xml;
using System.Web.UI;
using System.Data;
using System.Drawing.Design;

using Infragistics.WebUI.Shared;

using Infragistics.WebUI.UltraWebNavigator;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Represents a member of a <see cref="Nodes"/> collection.
	/// </summary>
	[Serializable()]
	public class Node : Leaf, IComparable
	{
		
		internal Infragistics.WebUI.Shared.Margin margin;
		internal Infragistics.WebUI.Shared.Padding padding;

		#region Constructors

		/// <summary>
		/// An empty constructor
		/// </summary>
		public Node() : base()
		{
		}

		/// <summary>
		/// Creates a new node instance
		/// </summary>
		/// <param name="text">The <see cref="Leaf.Text"/> displayed by the node.</param>
		/// <param name="style">The <see cref="Infragistics.WebUI.Shared.Style"/> used to initialize the <see cref="Leaf.Style"/> property.</param>
		public Node(string text, Style style) : base()
		{
			if(style != null)
			{
				this.Style = style;
				// A style handed in after this node has begun tracking must track too, or its
				// later changes would not be saved into view state.
				if(((IStateManager)this).IsTrackingViewState)
                    ((IStateManager)style).TrackViewState();
			}

			Text = text;
		}

		#endregion

		/// <summary>
		/// Description text to be rendered with the Node when WebControl rendered in the browser.
		/// </summary>
		[NotifyParentProperty(true)]
		public string Title
		{
			get
			{
				object titleValueObj = ViewState["title"];
				if(titleValueObj != null)
				{
					return (string)titleValueObj;
				}
				else
				{
					return null;
				}
			}
			set
			{
				ViewState["title"] = value;
			}
		}

		/// <summary>
		/// URL of the image rendered with the Node if selected.
		/// </summary>
		[NotifyParentProperty(true)]
		public string SelectedImageUrl
		{
			get
			{
				object selectedImageUrlObj = ViewState["selectedImageUrl"];
				if(selectedImageUrlObj != null)
				{
					return (string)selectedImageUrlObj;
				}
				else
				{
					return null;
				}
			}
			set
			{
				ViewState["selectedImageUrl"] = value;
			}
		}

		/// <summary>
		/// Collection of subordinate <see cref="Node"/> objects.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Nodes Nodes
		{
			get
			{
				// The collection is created on first read, so even a read-only access makes
				// HasNodes true. It starts tracking if this node already tracks, so items added
				// later are persisted.
				if(leafsCollection == null)
				{
					leafsCollection = new Nodes(this);
					if(((IStateManager)this).IsTrackingViewState)
						((IStateManager)leafsCollection).TrackViewState();
				}

				return (Nodes)this.leafsCollection;
			}
		}

		/// <summary>
		/// Creates the nodes collection with 
		/// the proper type.
		/// </summary>
		protected override void CreateLeafs()
		{
			leafsCollection = new Nodes(this);
			if(((IStateManager)this).IsTrackingViewState)
				((IStateManager)leafsCollection).TrackViewState();
		}

		/// <summary>
		/// Returns whether any nodes are defined.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasNodes
		{
			// This is true once the collection exists, even if it holds no nodes.
			get { return leafsCollection != null; }
		}

		/// <summary>
		/// Sets an existing set of nodes.
		/// </summary>
		internal void setNodes(Nodes nodes)
		{
			this.leafsCollection = nodes;

			// The nodes passed in must not be null while tracking, since TrackViewState is called
			// on them.
			if(((IStateManager)this).IsTrackingViewState)
				((IStateManager)leafsCollection).TrackViewState();
		}

		/// <summary>
		/// Returns the owning <see cref="Node"/>.
		/// Returns a null reference if the node is in
		/// the root collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Node Parent
		{
			get
			{
				if (_ownerLeafs != null) 
					return (Node)_ownerLeafs._ownerLeaf;
				else 
					return null;
			}
		}

		/// <summary>
		/// Field that holds an arbitrary object value that can be used to store custom information about this node.
		/// </summary>
		[NotifyParentProperty(true)]
		public object DataKey
		{
			get
			{
				// The value is kept in view state, so it must be a type view state can persist.
				object value = ViewState["dataKey"];
				if (value != null)
					return value;
				else
					return null;
			}
			set
			{
				ViewState["dataKey"] = value;
			}
		}

		/// <summary>
		/// Overriden. Returns the text that (if any) is displayed in the node.
		/// </summary>
		public override string ToString()
		{
			// An empty or null Text falls back to a fixed placeholder, so the display never shows
			// a blank.
			if (Text == null || Text.Length == 0)
				return "Tree Node";
			else
				return Text;
		}

		/// <summary>
		/// Specifies whether the children will display or not.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Expanded
		{
			get 
			{
				return getBoolProp("expanded", false);
			}
			set 
			{
				toggleBoolProp("expanded", value, false);
			}
		}

		/// <summary>
		/// Specifies whether the expand image is visible or not when a (leaf) item has no children.
		/// </summary>
		[Description("Shows the Expand image next to nodes with no children. (LoadOnDemand only).")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool ShowExpand
		{
			get { return getBoolProp("showExpand", false); }
			set { toggleBoolProp("showExpand", value, false); }
		}

		/// <summary>
		/// Gets/sets the <see cref="Infragistics.WebUI.Shared.Margin"/> information for the leaf.
		/// </summary>
		/// <seealso cref="Margin"/>
		/// <seealso cref="Padding"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.Node"/>
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get
			{
				// Only create the object when accessed.
				if (this.margin == null)
				{
					this.margin = new Infragistics.WebUI.Shared.Margin();
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)this.margin).TrackViewState();
				}
				
				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}

		/// <summary>
		/// Returns true if base values should be used.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasMargin
		{
			// Reading Margin creates the object, so callers check this first to avoid allocating
			// one just to test it.
			get{ return this.margin != null; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.WebUI.Shared.Padding"/> information for the leaf.
		/// </summary>
		/// <seealso cref="Padding"/>
		/// <seealso cref="Margin"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.Node"/>
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get
			{
				// Only create the object when accessed.
				if (this.padding == null)
				{
					this.padding = new Infragistics.WebUI.Shared.Padding();
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)this.padding).TrackViewState();
				}
				
				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}

		/// <summary>
		/// Returns true if base values should be used.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasPadding
		{
			// Reading Padding creates the object, so callers check this first to avoid allocating
			// one just to test it.
			get{ return this.padding != null; }
		}

		/// <summary>
		/// Collapses the node
		/// </summary>
		/// <param name="all">Indicates whether to collapse all child nodes or not.</param>
		public void Collapse(bool all)
		{
			if (Expanded)
			{
				// Children are toggled before the event is raised, so handlers see the final
				// state. The event fires only when the state actually changes and the owning
				// control is a tree.
				toggle(false, all);
				UltraWebTree tree = _ownerLeafs != null ? (UltraWebTree)_ownerLeafs.Control : null;
				if (tree != null) tree.OnNodeCollapse(this);
			}
		}

		/// <summary>
		/// Expands the node
		/// </summary>
		/// <param name="all">Indicates whether to expand all child nodes or not</param>
		public void Expand(bool all)
		{
			if (!Expanded) 
			{
				toggle(true, all);
				
				UltraWebTree tree = _ownerLeafs != null ? (UltraWebTree)_ownerLeafs.Control : null;
				if (tree != null) tree.OnNodeExpand(this);
			}
		}

		/// <summary>
		/// Toggles the node.
		/// </summary>
		/// <param name="all">Indicates whether to toggle all child nodes or not.</param>
		public void Toggle(bool all)
		{
			// Unlike Expand and Collapse, this raises no tree event.
			toggle(!Expanded, all);
		}

		internal void toggle(bool exp, bool all)
		{
			Expanded = exp;
			// With all false only this node changes. Otherwise the call recurses once per level of
			// depth.
			if (!all)
				return;

			Node n = this.FirstNode;
			while(n != null)
			{
				n.toggle(exp, all);
				n = n.NextNode;
			}
		}

		/// <summary>
		/// Returns the next visible node in the tree
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Leaf NextVisible
		{
			get 
			{
				// Pre-order walk: an expanded node's first child comes first, then the next
				// sibling, then the nearest ancestor's next sibling.
				if (FirstNode != null && Expanded)
					return FirstNode;
				if (NextNode != null)
					return NextNode;
				if (	Owner != null)
					return Owner.NextSiblingParent();
				return null;
			}
		}

		/// <summary>
		/// Specifies the next node (sibling node) in the list
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Node NextNode
		{
			get
			{
				return (Node) NextLeaf;
			}
		}
        
		/// <summary>
		/// Specifies the previous node in the list
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Node PrevNode
		{
			get
			{
				return (Node) PrevLeaf;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private Node NextSiblingParent()
		{
			return (Node)base.NextSiblingParent();
		}

		/// <summary>
		/// Returns the previous visible node in the tree.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Node PrevVisible
		{
			get
			{
				if (PrevNode != null)
				{
					if (!PrevNode.Expanded) {return PrevNode;}
					// Descend the children to find the "bottom" one
					Node prevNode = PrevNode;
					// Descends through expanded last children to reach the bottom visible node of
					// the previous sibling's subtree. For example, if the previous sibling A is
					// expanded and its last child B is collapsed, the result is B.
					while(prevNode.Expanded)
					{
						Node node = prevNode;
						// Reading Nodes here creates an empty collection on nodes that had none.
						// The null check stops the descent at the last node reached.
						prevNode = prevNode.Nodes[prevNode.Nodes.Count-1];
						if (prevNode == null)
							return node;
					}
					return prevNode;
				}
				else
                    return (Node)Owner;
			}
		}

		/// <summary>
		/// Returns the first child node in the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Node FirstNode
		{
			get
			{
				return (Node) FirstLeaf;
			}
		}

		/// <summary>
		/// Binds a Node instance (its children) to some data
		/// </summary>
		/// <param name="dataSource">The data to bind to.</param>
		/// <param name="dataMember">The appropriate data member to access (in case of DataSource)</param>
		public void DataBind(System.Collections.ICollection dataSource, string dataMember)
		{
			UltraWebTree tree = null;
			if(_ownerLeafs != null)
				tree = (UltraWebTree)_ownerLeafs.Control;

			// Binding needs the owning tree, so a node not yet added to a tree's collection cannot
			// be bound.
			if(tree == null)
			{
				throw new Exception(SR.GetString("LE_V2_Exception_4"));
			}

			// A null data source leaves the children untouched.
			if(dataSource != null)
			{
				DataBinding dataBinding = new DataBinding(tree);
				if(dataSource is System.Data.DataSet)
				{
					// A DataSet has no single table, so dataMember must name one.
					if(dataMember == null || dataMember.Length==0)
					{
						throw new System.Data.DataException(SR.GetString("LE_V2_Exception_3"));
					}

					DataSet dataset = (DataSet)dataSource;
					// The named table must exist; the DataSet indexer returns null for an unknown
					// name.
					DataView dataView = dataset.Tables[dataMember].DefaultView;
					dataBinding.DataBind(dataView, dataMember, this.Nodes);	
				}
				else
				{
					dataBinding.DataBind(dataSource, dataMember, this.Nodes);
				}
			}
		}
		
		/// <summary>
		/// Attemps to create nodes from an XmlDocument
		/// </summary>
		/// <param name="xmlDoc">An XmlDocument instance to read from</param>
		/// <returns>The count of child nodes created.</returns>
		public override int ReadXmlDoc(System.Xml.XmlDocument xmlDoc)
		{
			XmlRead xmlRead = new XmlRead();
			return xmlRead.FillNodes(xmlDoc, Nodes);
		}

		/// <summary>
		/// Compares this instance to a specified object and returns an integer that indicates whether the value of this instance is less than, equal to, or greater than the value of the specified object.
		/// </summary>
		public int CompareTo(object compareValue)
		{
			Node node = (Node)compareValue;
			// Case sensitivity follows the shared Nodes.bCaseSensitive flag and the current
			// culture. For example, "apple" and "Apple" compare as equal when it is false. Passing
			// null or a non-Node throws.
			return string.Compare( this.Text, node.Text, !Nodes.bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture );
		}
	}

}
