/*
 * Serves as the abstract base for tree elements such as menu items and nodes. Each element keeps
 * its simple properties in a lazily created StateBag, its children in a LeafCollection that a
 * subclass creates, and an optional Style. Navigation goes through the owning collection: owner,
 * siblings, index, level and the id string. The IStateManager implementation cascades tracking,
 * saving and loading to the bag, the children, the style and, for Node, margin and padding. It
 * packs their states into a positional array that LoadViewState checks by length. Calling
 * TrackViewState first matters, because only parts that exist or are created afterwards pick up
 * tracking.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public abstract class Leaf : IStateManager
	{
		/// <summary>
		/// Set to the collection that contains this leaf. Owner, siblings and Index are all
		/// resolved through it.
		/// </summary>
		internal LeafCollection _ownerLeafs = null;
		/// <summary>
		/// Stays null until Leafs or a subclass accessor creates it. HasLeafs tests this field, so
		/// it can check for children without allocating a collection.
		/// </summary>
		internal LeafCollection leafsCollection;
		private Infragistics.WebUI.Shared.Style style = null;
		private bool isTrackingViewState = false;
		private	StateBag		_viewState = null;

		protected abstract void CreateLeafs();
		public abstract int	ReadXmlDoc(System.Xml.XmlDocument xmlDoc);

		internal Leaf()
		{
		}

		[Browsable(false),	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal LeafCollection Leafs
		{
			// Reading Leafs always yields a collection, because CreateLeafs runs on first access.
			get { if (leafsCollection == null) {CreateLeafs();}	return this.leafsCollection;}
		}
		internal bool HasLeafs { get { return this.leafsCollection != null; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal Leaf Owner
		{
			get 
			{
				// The owning collection's _ownerLeaf is returned as it is. A leaf outside any
				// collection has no owner.
				if (null != this._ownerLeafs)
					return this._ownerLeafs._ownerLeaf;
				return null;
			}
		}
		internal void setOwnerLeafs(LeafCollection leafs)
		{
			_ownerLeafs = leafs;
		}
		/// <summary>
		/// Reads a bool property from view state, or defaultValue when it was never set.
		/// </summary>
		internal bool getBoolProp(string key, bool defaultValue)
		{
			object temp = this.ViewState[key];
			return (temp != null) ? (bool)temp : defaultValue;
		}
		/// <summary>
		/// Stores a bool property in view state; returns true when its value changed.
		/// </summary>
		internal bool toggleBoolProp(string key, bool value, bool defaultValue)
		{
			// The value is always written, even when it equals the default, so the key becomes
			// explicit. For example, with the key unset, default true and value true, the method
			// returns false but stores true.
			bool changed = getBoolProp(key, defaultValue) != value;
			this.ViewState[key] = value;
			return changed;
		}
		public string GetIdString()
		{
			string sid = "";
			// Builds the id by prefixing "_" plus Index+1 at each level while walking up the
			// owners. If a top-level leaf's Index is 0 and its child's Index is 2, the child's id
			// is "_1_3".
			for (Leaf item = this; null!= item; item = item.Owner)
			{
				sid = sid.Insert(0, "_" + (item.Index+1).ToString());
			}
			return sid;
		}
		public	int	ReadXmlFile(string filename)
		{
			int ret;
			XmlTextReader r	= new XmlTextReader(filename);
			// With a null resolver, references to external resources in the XML are not fetched
			// while loading. The reader is closed in the finally block even when parsing throws.
			r.XmlResolver = null;
			try
			{
				ret	= this.ReadXmlText(r);
			}
			finally
			{
				r.Close();
			}
			return ret;
		}
		public int	ReadXmlText(XmlTextReader xmlReader)
		{
			XmlDocument	doc	= new XmlDocument();
			doc.XmlResolver = null;
			if (null != xmlReader)
				xmlReader.XmlResolver = null;
			doc.Load(xmlReader);
			// Parsing is left to the subclass's ReadXmlDoc, which decides where the content goes.
			return	this.ReadXmlDoc(doc);
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null), LocalizedCategory("LC_Behavior"), NotifyParentProperty(true)] 
		public object Tag
		{
			get {return this.ViewState["tag"];}
			set {this.ViewState["tag"] = value;}
		}
        [NotifyParentProperty(true), Browsable(false), DefaultValue(null), LocalizedCategory("LC_Behavior"), EditorBrowsable(EditorBrowsableState.Never) ]
		public string TagString
		{
			get	{return	(this.Tag is string)? (string)this.Tag : null;}
			set	{this.Tag = value;}
		}
		[NotifyParentProperty(true)]
			public string Text
		{
			get {
				object temp	= this.ViewState["text"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {
				// The exact string "NotSet" is stored as "NotSet " with a trailing space, so that
				// literal never reaches view state. Any other value, including null, is stored
				// unchanged.
				if ("NotSet".Equals(value))
				{
					value += " ";
				}
				this.ViewState["text"] = value;
			}
		}
		[DefaultValue(CheckBoxes.NotSet), NotifyParentProperty(true)]
		public CheckBoxes CheckBox
		{
			get {
				object temp	= this.ViewState["checkbox"];
				if (null!=temp)
				{
					return	(CheckBoxes)temp;
				}
				return CheckBoxes.NotSet;
			}
			set {this.ViewState["checkbox"] = value;}
		}

		[DefaultValue(false), NotifyParentProperty(true), LinkedEvent("OnNodeChecked") ]
		public bool Checked
		{
			get {
				object temp	= this.ViewState["check"];
				return	(temp!=null)? (bool)temp:false;
			}
			set {this.ViewState["check"] = value;}
		}
		[NotifyParentProperty(true), DefaultValue(true)]
		public bool Enabled
		{
			get {
				object temp	= this.ViewState["enabled"];
				// Enabled defaults to true when never set, unlike Checked and Hidden, which
				// default to false.
				return	(temp!=null)? (bool)temp:true;
			}
			set {this.ViewState["enabled"] = value;}
		}
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Hidden
		{
			get {
				object temp	= this.ViewState["hidden"];
				return	(null!=temp)? (bool)temp : false;
			}
			set {this.ViewState["hidden"] = value;}
		}

		[NotifyParentProperty(true)]
		public string CssClass
		{
			get {
				object temp	= this.ViewState["cssClass"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["cssClass"] = value;}
		}

		[NotifyParentProperty(true)]
		public string IslandClass
		{
			get {
				object temp	= this.ViewState["islandClass"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["islandClass"] = value;}
		}

		[NotifyParentProperty(true)]
		public string HoverClass
		{
			get {
				object temp	= this.ViewState["hoverClass"];
				if (temp!=null)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["hoverClass"] = value;}
		}

		[NotifyParentProperty(true)]
		public string HiliteClass
		{
			get {
				object temp	= this.ViewState["hiliteClass"];
				if (temp!=null)
					return	(string)temp;
				else
					return null;
			}
			set {this.ViewState["hiliteClass"] = value;}
		}
		
		[PersistenceMode(PersistenceMode.InnerProperty), Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor)) ]
		public Infragistics.WebUI.Shared.Style Style
		{
			get	{
					if      (null == style)	
					{
						// The style is created on first read and is told whether this leaf tracks.
						// Read HasStyle instead when you must not allocate one.
						style = new  Infragistics.WebUI.Shared.Style(this.isTrackingViewState);
						if (((IStateManager)this).IsTrackingViewState)
							((IStateManager)style).TrackViewState();
					}
					return	style;
				}
			set {style = value;}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal bool HasStyle { get { return this.style != null; } }

		[NotifyParentProperty(true)]
		public string TargetUrl
		{
			get {
				object temp	= this.ViewState["targetUrl"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["targetUrl"] = value;}
		}
		[NotifyParentProperty(true)]
		public string TargetFrame
		{
			get {
				object temp	= this.ViewState["targetFrame"];
				if (null!=temp)
				{
					return	(string)temp;
				}
				return	null;
			}
			set {this.ViewState["targetFrame"] = value;}
		}

		[NotifyParentProperty(true)]
		public string ImageUrl
		{
			get	{
					object temp	= this.ViewState["imageUrl"];
					if (null!=temp)
					{
						return	(string)temp;
					}
					return	null;
				}
			set {this.ViewState["imageUrl"] = value;}
		}
		
		public bool IsChild(Leaf leaf)	
		{ 
			// Looks only at direct children, walking from FirstLeaf through NextLeaf. It returns
			// false at once when no child collection exists.
			for (Leaf item = this.FirstLeaf; item != null; item = item.NextLeaf)
				if (item == leaf)
					return true;
			return false;
		}
		internal bool IsDescendant(Leaf leaf)
		{ 
			// A depth-first search: it checks direct children first and then recurses into each
			// child's subtree.
			if (this.IsChild(leaf))
				return true;
			for (Leaf item = this.FirstLeaf; item != null; item = item.NextLeaf)
				if (item.IsDescendant(leaf))
					return true;
			return false;
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal Leaf NextLeaf 
		{ 
			get 
			{
				if (null!=this._ownerLeafs)
					return this._ownerLeafs.nextSibling(this);
				return null;
			} 
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal Leaf PrevLeaf 
		{ 
			get 
			{
				if (null!=this._ownerLeafs)
					return this._ownerLeafs.prevSibling(this); 
				return null;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal Leaf NextSiblingParent()
		{
			// Gives the next sibling, or else the nearest owner's next sibling. This is the leaf a
			// pre-order walk reaches after skipping this leaf's descendants, or null at the end of
			// the tree.
			if (this.NextLeaf != null)
				return this.NextLeaf;
			if (this.Owner != null)
				return this.Owner.NextSiblingParent();
			return null;
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		internal Leaf FirstLeaf 
		{ 
			get 
			{
				// Unlike Leafs, it returns null without creating a collection when this leaf has
				// no children.
				if(this.HasLeafs)
					return this.Leafs.Index(0);
				return	null;
			}
		}
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public int Level
		{
			get 
			{
				// Counts owners up to the top. A leaf with no owner is level 0, and a child of a
				// top-level leaf is level 1.
				Leaf n = this.Owner;
				if (n==null)
					return 0;
				int i=0;
				while (n!=null)
				{
					i++;
					n = n.Owner;
				}
				return i;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public int Index
		{
			// Delegates to the owning collection, so it depends on _ownerLeafs having been set.
			get { return this._ownerLeafs.index(this); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					// The bag is created lazily and is case-sensitive, since StateBag(false) does
					// not ignore case. If tracking has already begun, it starts tracking at once
					// so later writes count as changes.
					this._viewState = new StateBag(false);
					if (isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}

				return this._viewState;
			}
		}
		
		
		internal void SetDirty()
		{
			if (null!=this._viewState)
			{
				// Marks every existing key dirty so that SaveViewState includes values set before
				// tracking began. Nothing happens when no bag has been created.
				foreach(string key in _viewState.Keys)
				{
					this._viewState.SetItemDirty(key, true);
				}
				if (this.HasStyle)
				{
					// Re-assigns each listed style property to its current value so that the
					// style's setters run again under tracking. Properties not listed here are not
					// touched.
					this.Style.BackColor = this.Style.BackColor;
					this.Style.BackgroundImage = this.Style.BackgroundImage;
					this.Style.BorderColor = this.Style.BorderColor;
					this.Style.BorderStyle = this.Style.BorderStyle;
					this.Style.BorderWidth = this.Style.BorderWidth;
					this.Style.CssClass = this.Style.CssClass;
					this.Style.Cursor = this.Style.Cursor;
					this.Style.CustomRules	= this.Style.CustomRules;
					this.Style.Font.Bold = this.Style.Font.Bold;
					this.Style.Font.Italic = this.Style.Font.Italic;
					this.Style.Font.Name = this.Style.Font.Name;
					this.Style.Font.Size = this.Style.Font.Size;
					this.Style.Font.Underline = this.Style.Font.Underline;
					this.Style.ForeColor = this.Style.ForeColor;
					this.Style.Height = this.Style.Height;
					this.Style.Width = this.Style.Width;
				}
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return isTrackingViewState;
			}
		}

		object IStateManager.SaveViewState()
		{
			object baseState = null;
			object leafState = null;
			object		styleState	= null;
			object		marginState	= null;
			object		paddingState = null;

			if (this._viewState != null) 
			{
				baseState = ((IStateManager) this._viewState).SaveViewState();
			}
			if (this.HasLeafs)
			{
				leafState = ((IStateManager)this.leafsCollection).SaveViewState();
			}
			if (this.HasStyle)
			{
				styleState = ((IStateManager)this.Style).SaveViewState(); 
			}
			if (this is Node)
			{
				Node node	= (Node)this;
				if (node.HasMargin)
				{
					marginState = ((IStateManager)node.Margin).SaveViewState();
				}
				if (node.HasPadding)
				{
					paddingState = ((IStateManager)node.Padding).SaveViewState();
				}
			}

			// When nothing has state, the method returns null so that no entry is saved. Otherwise
			// the array is positional: 0 is the bag, 1 is the children, 2 is the style and, only
			// for Node, 3 is the margin and 4 is the padding. Any slot may be null.
			if (baseState != null || leafState != null || styleState != null || marginState != null  || paddingState != null)
			{
				object[] state;
				if (this is Node)
				{
					state		= new object[5];
				}
				else
				{
					state		= new object[3];
				}
				state[0]	= baseState;
				state[1]	= leafState;
				state[2]	= styleState;
				if (this is Node)
				{
					state[3]	= marginState;
					state[4]	= paddingState;
				}
				return state;
			}

			return null;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set before the cascade. Parts created lazily later (the bag, style or
			// children) see it and begin tracking on creation.
			isTrackingViewState = true;

			if (this._viewState != null) {
				((IStateManager)this._viewState).TrackViewState();
			}

			if (this.HasLeafs) {
				((IStateManager)this.leafsCollection).TrackViewState();
			}
			
			if (this.HasStyle)
			{
				((IStateManager)this.Style).TrackViewState();
			}

			if (this is Node)
			{
				if (((Node)this).HasMargin)
				{
					((IStateManager)((Node)this).Margin).TrackViewState();
				}
				if (((Node)this).HasPadding)
				{
					((IStateManager)((Node)this).Padding).TrackViewState();
				}
			}

		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[]	state = null;
			object		baseState = null;
			if (savedState != null) 
			{
				state		= (object[])savedState;
				// The array length must match the layout that SaveViewState uses for this leaf's
				// type: 5 for Node and 3 otherwise. Any other length throws ArgumentException.
				if (this is Node)
				{
					if (state.Length != 5)
					{           
						throw new  System.ArgumentException("Invalid ViewState"); 
					}
				}
				else
				{
					if (state.Length != 3)
					{           
						throw new  System.ArgumentException("Invalid ViewState"); 
					}
				}
				baseState	= state[0];
			}
			((IStateManager)this.ViewState).LoadViewState(baseState);
			if (state != null && state[1] != null) 
			{
				((IStateManager)this.Leafs).LoadViewState(state[1]);
			}
			if (state != null && state[2] != null) 
			{
				((IStateManager)this.Style).LoadViewState(state[2]);
			}
			if (this is Node)
			{
				Node node = (Node)this;
				if (state != null && state[3] != null) 
				{
					((IStateManager)node.Margin).LoadViewState(state[3]);
				}
				if (state != null && state[4] != null) 
				{ 
					((IStateManager)node.Padding).LoadViewState(state[4]);
				}
			}

		}
	}
}
