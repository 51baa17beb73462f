/*
 * Models one item in a menu tree on top of the Leaf base. It narrows Leaf's children collection,
 * owner and sibling lookups to the Item type. It adds view-state-backed menu properties. It can
 * populate its own children either by data binding through the menu control that owns it or from
 * an XML document. Children are created lazily, and they start tracking view state only when this
 * item already tracks.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Web.UI;
using System.Collections;
using System.Data;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	[Serializable]
	public class Item : Leaf
	{
		public Item()
		{
		}
		public Item(string text, Infragistics.WebUI.Shared.Style style)
		{
			if (null != style)
			{
				this.Style = style;
				// The passed style starts tracking only when this item is already tracking. An
				// untracked style is left as given.
				if (((IStateManager)this).IsTrackingViewState)
					((IStateManager)style).TrackViewState();
			}

			this.Text = text; 
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Items Items
		{
			// Creates the same child collection as CreateLeafs, so reading Items on a leaf with no
			// children allocates an empty collection. Leaf.Leafs does the same, while HasItems
			// does not allocate.
			get 
			{ 
				if  (null==this.leafsCollection)
				{					
					this.leafsCollection = new Items(this);
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)this.leafsCollection).TrackViewState();
				}
				return (Items)this.leafsCollection;
			}
		} 

		protected override void CreateLeafs()
		{
			this.leafsCollection = new Items(this);			
			if (((IStateManager)this).IsTrackingViewState)
				((IStateManager)this.leafsCollection).TrackViewState();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal bool HasItems { get { return this.leafsCollection != null; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public new Item Owner
		{
			get
			{
				if (null!=this._ownerLeafs)
					return (Item)this._ownerLeafs._ownerLeaf;				
				return null;
			}
		}
		public override string ToString()
		{
			// Both a null and an empty Text fall back to the localized "MenuItem" resource string,
			// so ToString never returns an empty string.
			if (this.Text == null || this.Text.Length == 0)
			{
				return	SR.GetString("MenuItem");
			}
			return	this.Text;
		}

		[NotifyParentProperty(true)]
		public object DataKey
		{
			get	{
					object temp	= this.ViewState["dataKey"];
					if (null!=temp)
					{
						return	temp;
					}
					return	null;
				}
			set {this.ViewState["dataKey"] = value;}
		}
		[NotifyParentProperty(true)]
			public string HoverImageUrl
		{
			get {
				object temp	= this.ViewState["HoverImageUrl"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["HoverImageUrl"] = value;}
		}
		[DefaultValue(false)]
			public bool Separator
		{
			get {
				object temp	= this.ViewState["Separator"];
				// A missing key reads as false, so only an explicit assignment ends up in view
				// state.
				return	(null!=temp)? (bool)temp  : false;
			}
			set {this.ViewState["Separator"] = value;}
		}
		
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Item NextItem 
		{ 
			get 
			{ 
				if (null!=this._ownerLeafs)
					return (Item)this._ownerLeafs.nextSibling(this);
				return null;
			} 
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Item PrevItem 
		{ 
			get 
			{
				if (null!=this._ownerLeafs)
					return (Item)this._ownerLeafs.prevSibling(this); 
				return null;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		private Item NextSiblingParent()
		{
			// Returns the next sibling, or else climbs owners until one has a next sibling. This
			// gives the item that follows this subtree, or null at the end of the tree.
			if (this.NextItem != null)
				return this.NextItem;
			if (this.Owner != null)
				return this.Owner.NextSiblingParent();
			return null;
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Item FirstItem 
		{ 
			get 
			{
				return this.Items[0];
			}
		}



		public void DataBind(ICollection dataSource, string dataMember)
		{
			UltraWebMenu menu = null;
			// The menu is found through the owning collection's Control. An item that is in no
			// collection has no menu and throws. A Control of another type fails the cast.
			if (null!=_ownerLeafs)
			{
				menu = (UltraWebMenu)_ownerLeafs.Control;
			}
			if (null==menu)
			{
				throw new Exception(SR.GetString("LE_V2_Exception_2"));
			}
			// A null data source is ignored without error. Otherwise the rows are bound into this
			// item's children, not into the menu's top level.
			if (null!=dataSource)
			{
				DataBinding dataBinding = new DataBinding(menu);
				if (dataSource is System.Data.DataSet)
				{
					// A DataSet needs dataMember to name one of its tables. That table's
					// DefaultView is then bound, while any other collection is passed through as
					// it is.
					if( null == dataMember || dataMember.Length < 1)
					{
						throw new DataException(SR.GetString("LE_V2_Exception_3"));
					}
					System.Data.DataSet dataset			= (System.Data.DataSet)dataSource;
					System.Data.DataView  dataView		= dataset.Tables[dataMember].DefaultView;
					dataBinding.DataBind (dataView, dataMember, this.Items);
				}
				else
				{
					dataBinding.DataBind (dataSource, dataMember, this.Items);
				}
			}
		}

		public override int	ReadXmlDoc(System.Xml.XmlDocument xmlDoc)
		{
			// Parses the document into this item's children and returns whatever count FillNodes
			// reports.
			XmlRead	read = new XmlRead();
			return	read.FillNodes(xmlDoc, this.Items);
		}
	}
}
