namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using System.IO;
	using System.Drawing.Design;
	using System.Data;
	using System.ComponentModel;
	using System.Collections;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.UltraWebNavigator.Design;
	using Style = Infragistics.WebUI.Shared.Style;
	
	/// <summary>
	/// The UltraWebTree is an extremely powerful component for browsing and interacting with hierarchical data on the Web.
	/// Through the use of Cascading Stylesheets (CSS) and Dynamic HTML (DHTML), it can offer
	/// a remarkably rich and responsive treeview experience.
	/// </summary>
	[
	UltraWebNavLicense( "UltraWebNavigator" ),
	ParseChildren(true),
	ToolboxData("<{0}:UltraWebTree runat=server></{0}:UltraWebTree>"),
	LicenseProvider(typeof(UltraLicenseProvider)),
	DefaultProperty("Nodes"),
	Designer(typeof(UltraTreeDesigner)),
	DefaultEvent("NodeClicked"),
	IntellisenseTargetNamespaceAttribute("http://schemas.vendor.example/ASPNET/WebControls/WebTree")
	]
	public class UltraWebTree : WebControl, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, IGetClientSideEvents
	{
		/// <summary>
		/// Static, so one value is shared by every tree in the application domain.
		/// </summary>
		internal static System.ComponentModel.ISite site;
		internal static ISite getSite() { return site; }
		UltraLicense license = null;

		/// <summary>
		/// Holds all the rendering properties for the tree
		/// </summary>
		internal RenderProps rp = null;

        string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
        {
            // The client-side name is the ID, not UniqueID or the stripped rp.Name.
            return this.ID;
        }

        object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
        {
            return this.ClientSideEvents;
        }
        
        Cursors cursor = Cursors.Default;
		WebTreeAutoPostback autoPostBackFlags = null;
		FileFlags fileFlags = FileFlags.StylesAndItems;
		NavRendererBase renderer = null;

		string fileUrl;
		string xslFile;

		/// <summary>
		/// Initializes the control
		/// </summary>
		public UltraWebTree()
		{
			// rp is created first because CreateControlStyle returns rp.Style and every property
			// below reads and writes through rp.
			rp = new RenderProps();
			rp.webTree = this;
			// Matches the DefaultValue on ImageDirectory, so the designer does not persist it
			// while unchanged.
			rp.ImageDirectory = "/ig_common/WebNavigator31";
			// Validate throws LicenseException when no valid license is found. A license of
			// another type leaves the field null, which Dispose allows for.
			license = System.ComponentModel.LicenseManager.Validate(
				typeof(UltraWebTree), this
				) as UltraLicense;

			rp.Nodes = new Nodes();

			rp.styles = new Styles();
			rp.Levels = new Levels();
			rp.Style = new Style(false );
			rp.projectProps = new ProjectProps();
			dataBinding = new DataBinding( this );

			// Defaults
			rp.CollapseImage = "ig_treeMinus.gif";
			rp.ExpandImage = "ig_treePlus.gif";
			rp.Expandable = true;

			// PreRenderTree builds the renderer and registers the scripts, so outside the designer
			// it has to run before Render.
			PreRender += new EventHandler(PreRenderTree);

			Init += new EventHandler( this.Control_Init );
		}
		private void Control_Init( object sender, System.EventArgs e )
		{
			// Attaches the node collection to this control at Init; LoadViewState does it again
			// after restoring state.
			this.Nodes.setControl( this );
		}

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// WebControl's ControlStyle and rp share this one Style instance, so Width, BackColor
			// and the like reach the renderer. WebControl caches it, so replacing rp.Style
			// afterwards would leave the two apart.
			return rp.Style;
		}
		
		/// <summary>
		/// Releases the license held by the control
		/// </summary>
        public override void Dispose()
        {
			// The license is released once; later calls find null.
			if(null != license) 
			{
				license.Dispose();
				license = null;
			}
            base.Dispose();
        }
		#region IUltraLicensedComponent implementation

		/// <summary>
		/// Returns the license information for the control
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get{ return this.license;}
		}

		#endregion

		/// <summary>
		/// Not Used
		/// </summary>
		[
		LocalizedCategory("LC_Design"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		ParenthesizePropertyName(true),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignOnly(true),
		Editor(typeof(AboutDialogEditor), typeof(UITypeEditor)),
		LocalizedDescription("LD_UltraWebTree_P_About")
		]
		public object About 
		{
			get 
			{ 
				return null;
			} 
		}
		/// <summary>
		/// Gets/sets the scrollTop amount
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(0),
		LocalizedDescription("LD_ScrollTop")
		]
		public int ScrollTopPos
		{
			get{return rp.ScrollTop;}
			set{rp.ScrollTop = value;}
		}
		/// <summary>
		/// Gets/sets the Section508Compliant value.
		/// </summary>
		[
		DefaultValue(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Section508Compliant")
		]
		public bool Section508Compliant
		{
			get{return rp.Section508Compliant;}
			set{ rp.Section508Compliant = value;}
		}
		/// <summary>
		/// Gets/sets the AllowDrag value.
		/// </summary>
		[
		DefaultValue (false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_AllowDrag")
		]
		public bool AllowDrag
		{
			get{return rp.TreeProps.AllowDrag;}
			set{
				rp.TreeProps.AllowDrag = value;
			}
		}
		/// <summary>
		/// Gets/sets the AllowDrop value.
		/// </summary>
		[
		LocalizedDescription("LD_AllowDrop"),
		DefaultValue (false),
		LocalizedCategory("LC_Behavior")
		]
		public  bool AllowDrop
		{
			get{return rp.TreeProps.AllowDrop;}
			set{
				rp.TreeProps.AllowDrop = value;
			}
		}
		/// <summary>
		/// Gets/sets target url for an entire control.
		/// Is applied only if node target url property has not been set.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetUrl")
		]
		public string TargetUrl
		{
			get{return rp.TargetUrl;}
			set{rp.TargetUrl = value;}
		}
		/// <summary>
		/// Gets/sets target frame for an entire control.
		/// Is applied only if node target url property has not been set.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetFrame")
		]
		public string TargetFrame
		{
			get{return rp.TargetFrame;}
			set{rp.TargetFrame = value;}
		}

		/// <summary>
		/// For descendant tree nodes, indicates how deeply the tree should be 
		/// bound to descendant levels in the data source.  -1 (the default) indicates unlimited.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue( -1 ),
		LocalizedDescription("LD_MaxDataBindDepth")
		]
		public int MaxDataBindDepth
		{
			get{return rp.MaxDataBindDepth;}
			set{ rp.MaxDataBindDepth = value;}
		}
		/// <summary>
		/// Gets or sets the initial level of the tree nodes that will be expanded by default.
		/// Zero means to expand nothing (i.e. no nodes will be expanded by default).
		/// One means to expand the top level tree nodes (i.e. all the root nodes will be 
		/// initially expanded but no darther). Two will expand top two levels, three - 
		/// three and so on. By default none of the tree nodes are expanded.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue( 0 ),
		LocalizedDescription("LD_InitialExpandDepth")
		]
		public int InitialExpandDepth
		{
			get{return rp.InitialExpandDepth;}
			set{rp.InitialExpandDepth = value;}
		}
		/// <summary>
		/// Specifies a default image to use for all tree leafs.
		/// If specified will take precedence over the DefaultImage property.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) ),
		LocalizedDescription("LD_LeafNodeImageUrl")
		]
		public string LeafNodeImageUrl
		{
			get{return rp.LeafNodeImageUrl;}
			set{rp.LeafNodeImageUrl = value;}
		}
		/// <summary>
		/// Returns all the nodes which have checked=true.  This collection is re-evaluated every time this property is accessed.
		/// </summary>
		[
		Browsable( false )
		]
		public ArrayList CheckedNodes
		{
			get
			{
				ArrayList checkedNodes = new ArrayList();
				// foreach works on the tree itself through its public GetEnumerator, which walks
				// nodes and subnodes. A new list is built on each access and is empty when nothing
				// is checked.
				foreach (Node node in this)
				{
					if (node.Checked == true)
					{
						checkedNodes.Add(node);
					}
				}
				return checkedNodes;
			}
		}
		/// <summary>
		/// Specifies a default image to use for all tree parents.
		/// If specified will take precedence over the DefaultImage property.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) ),
		LocalizedDescription("LD_ParentNodeImageUrl")
		]
		public string ParentNodeImageUrl
		{
			get{return rp.ParentNodeImageUrl;}
			set{rp.ParentNodeImageUrl = value;}
		}

		/// <summary>
		/// Specifies a default image to use for all tree roots
		/// If specified will take precedence over the DefaultImage property.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) ),
		LocalizedDescription("LD_RootNodeImageUrl")
		]
		public string RootNodeImageUrl
		{
			get{return rp.RootNodeImageUrl;}
			set{rp.RootNodeImageUrl = value;}
		}

		/// <summary>
		/// Gets/sets the NodeEditStyle.  This is the style which is applied to the node when editing is activated.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_NodeEditStyle")
		]
		public Style NodeEditStyle
		{
			get{return rp.TreeProps.NodeEditStyle;}
		}
		/// <summary>
		/// Gets/sets the DisabledStyle 
		/// This style is applied to the  disabled tree.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_DisabledStyle")
		]
		public Style DisabledStyle
		{
			get{return rp.TreeProps.DisabledStyle;}
		}
		/// <summary>
		/// Gets/sets the IslandStyle 
		/// This style is applied to the node's islands.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_IslandStyle")
		]
		public Style IslandStyle
		{
			get{return rp.TreeProps.IslandStyle;}
		}
		/// <summary>
		/// Gets/sets NodeStyle
		/// This sytle is applied to the all tree nodes (except the one 
		/// which are currently selected, disabled or being edited).
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_NodeStyle")
		]
		public Style NodeStyle
		{
			get{return rp.TreeProps.NodeStyle;}
		}
		/// <summary>
		/// Gets/sets RootNodeStyle
		/// This style is applied to all the tree root nodes
		/// which are not currently selected, disabled or being edited.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_RootNodeStyle")
		]
		public Style RootNodeStyle
		{
			get{return rp.TreeProps.RootNodeStyle;}
		}
		/// <summary>
		/// Gets/sets ParentNodeStyle
		/// This style is applied for all tree parents nodes 
		/// which are neither root nor currently selected, disabled or being edited.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_ParentNodeStyle")
		]
		public Style ParentNodeStyle
		{
			get{return rp.TreeProps.ParentNodeStyle;}
		}
		/// <summary>
		/// Gets/sets LeafNodeStyle.
		/// This style is applied to the tree leaf nodes (i.e. nodes which does not have children)
		/// which are not currently selected, disabled or being edited.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_LeafNodeStyle")
		]
		public Style LeafNodeStyle
		{
			get{return rp.TreeProps.LeafNodeStyle;}
		}
		
		/// <summary>
		/// Gets/sets HoverNodeStyle.
		/// This style is applied for all tree nodes over any thow the mouse.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_HoverNodeStyle")
		]
		public Style HoverNodeStyle
		{
			get{return rp.TreeProps.HoverNodeStyle;}
		}
		/// <summary>
		/// Gets/sets SelectedNodeStyle.
		/// This style is applied to the node which is currently selected.
		/// </summary>
		[
		Category("LC_Styles"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor(  typeof (Infragistics.WebUI.Design.StyleEditor ), 
		typeof(UITypeEditor) ),
		LocalizedDescription("LD_SelectedNodeStyle")
		]
		public Style SelectedNodeStyle
		{
			get{return rp.TreeProps.SelectedNodeStyle;}
		}
		/// <summary>
		/// Gets/shets LoadOnDemand property.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(typeof(LoadOnDemand), "NotSet")
		]
		public LoadOnDemand LoadOnDemand
		{
			get{return rp.LoadOnDemand;}
			set{ rp.LoadOnDemand = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether compact rendering should be done.  
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(true)
		]
		public bool CompactRendering
		{
			get{ return rp.CompactRendering; }
			set{ rp.CompactRendering = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating wheter single branch of the tree 
		/// can be expanded at any time.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(false)
		]
		public bool SingleBranchExpand
		{
			get{return rp.SingleBranchExpand;}
			set{rp.SingleBranchExpand = value;}
		}
		/// <summary>
		/// Gets/sets value indicating whether tree should render checkboxes next to tree nodes
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(false)
		]
		public bool CheckBoxes
		{
			get{ return rp.CheckBoxes; }
			set{ rp.CheckBoxes = value; }
		}
		/// <summary>
		/// Gets/sets the disabled style's class.
		/// When specified will take preceedence over DisabledStyle
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_DisabledClass"),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string DisabledClass
		{
			get{return rp.DisabledClass;}
			set{rp.DisabledClass = value;}
		}
		/// <summary>
		/// Used to configure which client side events to raise and what to do when they are raised 
		/// (user defined function to be executed or a action to invoke)
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), 
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_UltraWebTree_P_ClientSideEvents")
		]
		public TreeClientSideEvents ClientSideEvents
		{
			get{return rp.TreeClientSideEvents;}
			set{rp.TreeClientSideEvents = value;}
		}

		/// <summary>
		/// Gets/sets WebTreeTarget
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_WebTreeTarget")
		]
		public WebTreeTarget WebTreeTarget
		{
			get{ return rp.WebTreeTarget; }
			set{ rp.WebTreeTarget = value; }
		}

		/// <summary>
		/// Gets the tree's root nodes
		/// </summary>
		[
		PersistenceMode( PersistenceMode.InnerProperty ),
		LocalizedCategory("LC_Data"),
		Editor( typeof (Infragistics.WebUI.UltraWebNavigator.Design.NodeEditor), typeof( UITypeEditor ) ),
		LocalizedDescription("LD_UltraWebTree_P_Nodes"),
		
		]	
		public Nodes Nodes
		{
			get{return rp.Nodes;}
		}
		/// <summary>
		/// Gets/sets Styles collection.
		/// Can be used as an alternative way to set tree styles to the style specified in the CascadingStyle attribute of the Node object.
		/// Give style a key and reference it as follows: igtree_istyle('key') Supports client-side API.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		PersistenceMode( PersistenceMode.InnerProperty ),
		Editor( typeof (Infragistics.WebUI.UltraWebNavigator.Design.StyleEditor ), typeof( UITypeEditor ) ),
		LocalizedDescription("LD_UltraWebTree_P_Styles")
		]
		public Infragistics.WebUI.UltraWebNavigator.Styles Styles
		{
			get{ return rp.styles; }
		}
		/// <summary>
		/// Gets/sets levels collection.
		/// Allows to set different appearance to the tree nodes which are on the specified level.
		/// </summary>
		[
		PersistenceMode( PersistenceMode.InnerProperty ),
		Browsable(false),
		LocalizedDescription("LD_UltraWebTree_P_Levels")
		]
		public Infragistics.WebUI.UltraWebNavigator.Levels Levels
		{
			get{ return rp.Levels; }
		}
		/// <summary>
		/// Gets or sets the cursor
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue("Default"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor")
		]
		public Cursors Cursor 
		{
			// Kept outside rp and copied into rp.Style.Cursor at Render time.
			get { return cursor; }
			set { cursor = value; }
		}
		/// <summary>
		/// Gets/sets the margin of the nodes
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue(null),
		LocalizedDescription("LD_UltraWebTree_P_NodeMargins")
		]
		public Margin NodeMargins
		{
			get { return rp.NodeMargins;        }
			set { rp.NodeMargins = value;       }
		}
		/// <summary>
		/// Gets/sets the padding of the nodes
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue("null"),
		LocalizedDescription("LD_UltraWebTree_P_NodePaddings")
		]
		public Padding NodePaddings
		{
			get { return rp.NodePaddings;       }
			set { rp.NodePaddings = value;      }
		}
        [
        LocalizedCategory("LC_Appearance"),
        DefaultValue(null),
        LocalizedDescription("LD_UltraWebTree_P_Margin")
        ]
        public Margin Margin
        {
            // There is no setter: change the returned object, which belongs to the shared control
            // style.
            get { return rp.Style.Margin; }
        }
        [
        LocalizedCategory("LC_Appearance"),
        DefaultValue(null),
        LocalizedDescription("LD_UltraWebTree_P_Padding")
        ]
        public Padding Padding
        {
            // Same as Margin: edit the returned object.
            get { return rp.Style.Padding; }
        }
        /// <summary>
        /// Gets or sets the expandable
        /// </summary>
        [
		LocalizedCategory("LC_Behavior"),
		DefaultValue(true),
		LocalizedDescription("LD_UltraWebTree_P_Expandable")
		]
		public bool Expandable
        {
            get { return  rp.Expandable; }
            set { rp.Expandable = value; }
        }
		/// <summary>
		/// Gets/sets the editable value
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(false),
		LocalizedDescription("LD_UltraWebTree_M_Editable")
		]
		public bool Editable
		{
			get { return rp.Editable; }
			// Turning editing on also turns selection on; turning it off leaves Selectable
			// unchanged.
			set { rp.Editable = value; if (value) rp.Selectable = true; }
		}
        /// <summary>
        /// Gets or sets the selectable
        /// </summary>
        [
		LocalizedCategory("LC_Behavior"),
		DefaultValue(true),
		LocalizedDescription("LD_UltraWebTree_P_Selectable")
		]
		public bool Selectable
        {
            get { return  rp.Selectable; }
            set { rp.Selectable = value; }
        }

		/// <summary>
		/// Gets/sets the flags that determine which node events cause a postback.
		/// </summary>
		[
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		NotifyParentProperty( true ),
		LocalizedCategory("LC_Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("LD_UltraWebTree_P_AutoPostBackFlags")
		]
		public WebTreeAutoPostback AutoPostBackFlags
		{
			get
			{
				// Created on first access. If view-state tracking has already started, the new
				// object starts tracking too so that later changes are recorded.
				if ( this.autoPostBackFlags == null )
				{
					this.autoPostBackFlags = new WebTreeAutoPostback();
					if ( this.IsTrackingViewState )
					{
						((IStateManager)this.autoPostBackFlags).TrackViewState();
					}
				}
				return this.autoPostBackFlags;
			}
			set
			{
				this.autoPostBackFlags = value;
			}
		}
        /// <summary>
        /// Indicates whether the control initiates client side postback 
        /// whenever a client deals with the tree (clicks on the node, 
        /// collapses the tree or expands it, leaves the node in edit mode, 
        /// checks or unchecks it)
        /// </summary>
        [
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_UltraWebTree_P_AutoPostBack"),
        DefaultValue(false)
        ]
        public bool AutoPostBack
        {
            get { return  rp.AutoPostBack; }
            set { rp.AutoPostBack = value; }
        }
		/// <summary>
		/// Gets/sets renderAnchors.
		/// When true node text is encompassed in link tags.
		/// Default is false.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(false),
		LocalizedDescription("LD_UltraWebTree_P_RenderAnchors")
		]
		public bool RenderAnchors
		{
			get{ return rp.RenderAnchors; }
			set{ rp.RenderAnchors = value; }
		}
        /// <summary>
        /// Gets or sets the selected node object
        /// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedDescription("LD_UltraWebTree_P_SelectedNode")
		]
		public Node SelectedNode 
		{
			get { return rp.SelectedNode;  }
			set { rp.SelectedNode = value; }
		}

        /// <summary>
        /// Gets/sets images used to indicate clickable expandibility of tree nodes
        /// </summary>
        [
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandImage"),
        Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor))
		]
		public string ExpandImage
		{
			get{return rp.ExpandImage;}
			set{ rp.ExpandImage = value;}
		}
		/// <summary>
		/// Gets/sets image used to indicate clickable collapsibility of tree nodes
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_CollapseImage"),
        Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor))
		]
		public string CollapseImage
		{
			get{return rp.CollapseImage;}
			set{rp.CollapseImage = value;}
		}

		/// <summary>
		/// Gets/sets the base direcotry used to form expand, collapse, leaf and parent node image paths
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraWebTree_P_ImageDirectory"),
		DefaultValue("/ig_common/WebNavigator31")
		]
		public string ImageDirectory
		{
			get{ return rp.ImageDirectory; }
			set{ rp.ImageDirectory = value; }
		}
		/// <summary>
		/// Gets or sets a URL for an image for the background of a control. 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), 
		typeof(UITypeEditor) )
		]
		public string BackImageUrl
		{
			// Stored on the shared control style, not on rp directly.
			get { return rp.Style.BackgroundImage; }
			set { rp.Style.BackgroundImage = value; }
		}
		/// <summary>
		/// Gets or sets the style sheet DefaultItemClass 
		/// class to be used for the node's HTML elements if the node is 
		/// not currenlty selected, dsiabled nor being edited.
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_DefaultItemClass")
		]
		public string DefaultItemClass
		{
			get{return rp.DefaultItemClass;}
			set{rp.DefaultItemClass = value;}
		}
		/// <summary>
		/// Gets or sets the style sheet 
		/// class to be used for the node when it is in edit mode	.
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_NodeEditClass")
		]
		public string NodeEditClass
		{
			get{return rp.NodeEditClass;}
			set{rp.NodeEditClass = value;}
		}
		/// <summary>
		/// Specifies a default image to use for all nodes
		/// </summary>
		[
        LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) )
		]
		public string DefaultImage
		{
			get{ return rp.DefaultImage; }
			set{ rp.DefaultImage = value;}
		}

		/// <summary>
		/// Specifies the default image for the selected node
		/// </summary>
		[
        LocalizedCategory("LC_Images"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) )
		]
		public string DefaultSelectedImage
		{
			get{ return rp.TreeProps.DefaultSelectedImage; }
			set{ rp.TreeProps.DefaultSelectedImage = value;}
		}
		/// <summary>
		/// Gets/sets css class for the tree
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_CssClass"),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) )
		]
		public string CssClass
		{
			get{return rp.CssClass;}
			set{rp.CssClass = value;}
		}
		/// <summary>
		/// Gets or sets the CSS style class 
		/// to use for Nodes for which the Hilite property is true, 
		/// if the node is not diabled or being edited.
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_HiliteClass")
		]
		public string HiliteClass
		{
			get{return rp.HiliteClass;}
			set{rp.HiliteClass = value;}
		}
		/// <summary>
		/// Gets or sets the style sheet 
		/// class to be applied to the node when the mouse 
		/// icon is pointing over it.
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_HoverClass")
		]
		public string HoverClass
		{
			get{return rp.HoverClass;}
			set{rp.HoverClass = value;}
		}
		/// <summary>
		/// Gets/sets css class for the tree node islands.
		/// </summary>
		[
		Browsable(false),
		Editor( typeof( ClassUIEditor ), typeof( UITypeEditor ) ),
		LocalizedCategory("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_DefaultIslandClass")
		]
		public string DefaultIslandClass
		{
			get{return rp.DefaultIslandClass;}
			set{rp.DefaultIslandClass = value;}
		}

		/// <summary>
		/// Returns Url to a file to load nodes from.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		Editor(  typeof (System.Web.UI.Design.UrlEditor), typeof(UITypeEditor) ),
		Browsable(true),
		LocalizedDescription("LD_UltraWebTree_P_FileUrl")
		]
		public string FileUrl
		{
			get{ return fileUrl; }
			set{ fileUrl = value; }
		}
		#region DataKeyOnClient (Bug Id - 50738)

		/// <summary>
		///  Specifies whether the DataKey property of the Node object should go to the client.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue(false),
		LocalizedDescription("Specifies whether the DataKey property of Node object should be sent down to the client.")
		]
		public bool DataKeyOnClient
		{
			get
			{
				return this.rp.DataKeyOnClient;
			}
			set
			{
				this.rp.DataKeyOnClient = value;
			}
		}

		#endregion //DataKeyOnClient (Bug Id - 50738)

		/// <summary>
		/// Specifies the file flags (Styles/Items/StylesAndItems.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue(typeof(FileFlags), "StylesAndItems"),
		LocalizedDescription("LD_UltraWebTree_P_FileFlags")
		]
		public FileFlags FileFlags
		{
			get{ return fileFlags; }
			set{ fileFlags = value; }
		}

		/// <summary>
		/// Returns Url to the style sheet used to transform the data file.
		/// </summary>
		[
		LocalizedCategory("LC_File URLs"),
		DefaultValue(""),
		Editor(  typeof (System.Web.UI.Design.UrlEditor), typeof(UITypeEditor) ),
		LocalizedDescription("LD_UltraWebTree_P_XslFile")
		]
		public string XslFile
		{
			get{ return xslFile; }
			set{ xslFile = value; }
		}
		/// <summary>
		/// Gets/sets the path to the JavaScript used by the control
		/// </summary>
		[
		LocalizedCategory("LC_JavaScript_Files"),
		DefaultValue("/ig_common/WebNavigator31/ig_webtree.js"),
		LocalizedDescription("LD_UltraWebTree_P_JavaScriptFilename")
		]
		public string JavaScriptFilename
		{
			get{return rp.TreeProps.JavaScriptFileName;}
			set
			{
				// Two older script paths are mapped to the current default; any other value is
				// stored as given.
				if (value=="/ig_scripts2/ig_webtree2.js")
					rp.TreeProps.JavaScriptFileName = TreeRenderProps.javaScriptFileNameTreeDefault;
				else if (value=="/ig_common/WebNavigator3/ig_webtree.js")
					rp.TreeProps.JavaScriptFileName = TreeRenderProps.javaScriptFileNameTreeDefault;
				else
					rp.TreeProps.JavaScriptFileName = value;
			}
		}
		/// <summary>
		/// Gets/sets the path to the JavaScript used by the control
		/// </summary>
		[
		LocalizedCategory("LC_JavaScript_Files"),
		DefaultValue("/ig_common/scripts/ig_csom.js"),
		Editor(  typeof (Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor) )
		]
		public string JavaScriptFileNameCommon
		{
			get{return rp.JavaScriptFileNameCommon;}
			set{rp.JavaScriptFileNameCommon = value;}
		}

		/// <summary>
		/// Gets or sets the Browsertarget.  This determines the capabilities and rendering of the control.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(typeof(BrowserTarget), "Auto"),
		LocalizedDescription("LD_UltraWebTree_P_BrowserTarget")
		]
		public BrowserTarget BrowserTarget
		{
			get{ return rp.ProjectProps.BrowserTarget; }
			set{ rp.ProjectProps.BrowserTarget = value; }
		}

		/// <summary>
		/// Gets or sets the number of pixels that a node will indent for each nesting level.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Indentation")
		]
		public int Indentation
		{
			get{ return rp.Indentation; }
			set{ rp.Indentation = value; }
		}


		/// <summary>
		/// Resets all styles or sets predefined styles - classic tree or msdn tree.
		/// </summary>
		public void SetStylePresets(WebTreeStylePresets preset, bool resetStyles)
		{
            // Styles are reset before a preset is applied, so a preset starts from defaults only
            // when resetStyles is true.
            if ( resetStyles )
                TreeStylePresets.ResetStyles(rp);
			// rp.webTree is set again because the presets act on rp.
			rp.webTree = this;

			// A preset value with no branch here applies nothing beyond the optional reset.
			if(preset == WebTreeStylePresets.StandardTree)
			{
                TreeStylePresets.DoStandardTree(rp);
			}

            if(preset == WebTreeStylePresets.ClassicTree)
			{
                TreeStylePresets.DoClassicTree(rp);
			}

			if(preset == WebTreeStylePresets.MSDNTree)
			{
                TreeStylePresets.DoMSDNTree(rp);
			}

		}

		/// <summary>
		/// Sets default values for all tree nodes styles.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			rp.InitializeDefaultTreeStyles();
		}

		/// <summary>
		/// Clears all the nodes
		/// </summary>
		public void ClearAll()
		{
			rp.Nodes.Clear();
		}

		/// <summary>
		/// Resets all of the properties of the tree.
		/// </summary>
		public void Reset()
		{
			// Only the style and the three collections are cleared; other properties keep their
			// values.
			rp.Style.Reset();
			this.Nodes.Clear();
			this.Styles.Clear();
			this.Levels.Clear();
		}
		/// <summary>
		/// Expands all the nodes
		/// </summary>
		public void ExpandAll()
		{
			expandChildren(this.Nodes);
		}
		/// <summary>
		/// Expands all the nodes under specified node collection.
		/// </summary>
		/// <param name="nodes">Nodes collection.</param>
		private void expandChildren(Nodes nodes)
		{
			// Count is read once. Recursion depth equals tree depth, and the FirstNode check skips
			// the collections of leaf nodes.
			int count = nodes.Count;
            for (int i=0;i<count;i++)
			{
				Node node = nodes[i];
				node.Expanded = true;
				if (node.FirstNode != null)
				{
					expandChildren(node.Nodes);
				}
			}
		}
		/// <summary>
		/// Collapses all the nodes.
		/// </summary>
		public void CollapseAll()
		{
			collapseChildren(this.Nodes);
		}
		/// <summary>
		/// Collapses all the nodes under specified node collection.
		/// </summary>
		/// <param name="nodes">Nodes collection.</param>
		private void collapseChildren(Nodes nodes)
		{
			int count = nodes.Count;
            for (int i=0;i<count;i++)
			{
				Node node = nodes[i];
				node.Expanded = false;
				if (node.FirstNode != null)
				{
					collapseChildren(node.Nodes);
				}
			}           
		}
		/// <summary>
		/// Searches the tree for a node with the specified text.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="caseSensitive"></param>
		/// <returns></returns>
		public Node Find(string text, bool caseSensitive)
		{
			// A null startAfterNode searches from the top; FindNext passes a node to continue
			// after it.
			return Nodes.Search (text, null, null, caseSensitive);
		}

		/// <summary>
		/// Used to search the tree by dataTag.
		/// </summary>
		/// <param name="dataTag">dataTag.</param>
		/// <returns></returns>
		public Node Find(object dataTag)
		{
			// Search by dataTag ignores text, so case sensitivity does not apply.
			return this.Nodes.Search(null, dataTag, null, false);
		}
		
		/// <summary>
		/// Returns the next node with the specified text after the specific node.
		/// </summary>
		/// <param name="startAfterNode"></param>
		/// <param name="text"></param>
		/// <param name="caseSensitive"></param>
		/// <returns></returns>
		public Node FindNext(Node startAfterNode, string text, bool caseSensitive)
		{
			return Nodes.Search (text, null, startAfterNode, caseSensitive);
		}
		
		/// <summary>
		/// Returns the node, which has the specified dataTag value and the next in the hierarchy after the specific node.
		/// </summary>
		/// <param name="startAfterNode">Starting point in the tree.</param>
		/// <param name="dataTag">dataTag value.</param>
		/// <returns></returns>
		public Node FindNext(Node startAfterNode, object dataTag)
		{
			return Nodes.Search(null, dataTag, startAfterNode, false);
		}
		
		/// <summary>
		/// Returns an enumerator that iterates recursively through the nodes and subnodes.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
            return new NodeEnumerator(this);
		}
     		
		/// <summary>
		/// Returns the node, which has the specified target URL value. 
		/// </summary>
		/// <param name="Url">Target URL.</param>
		/// <param name="CaseSensitive">Case sensitive.</param>
		/// <returns></returns>
		public Node FindByTargetURL(string Url, bool CaseSensitive)
		{
			return Nodes.SearchByTargetURL(Url, null, CaseSensitive);
		}

		/// <summary>
		/// Renders tree based on user settings (Browsertarget and WebTreeTarget).
		/// </summary>
		/// <returns></returns>
		private NavRendererBase getRenderer()
		{
			// Designer support
			if ( this.Site != null && this.Site.DesignMode )
			{
				// Design mode always gets the DHTML renderer, without consulting the request.
				renderer = new RenderDhtmlTree( rp );
				return renderer;
			}
			//END designer support

			string name = this.Page.Request.Browser.Browser;
			string version = this.Page.Request.Browser.Version;
			// Only the first dotted part of the version is used. Example: "5.5" gives 5, and
			// "4.01" gives 4.
			string[] cols = version.Split('.');
			if (BrowserTarget == Infragistics.WebUI.UltraWebNavigator.BrowserTarget.DownLevel)
			{
				// DownLevel ignores the browser and picks the renderer from WebTreeTarget alone.
				rp.Browser = "Nav4";
				if (WebTreeTarget == WebTreeTarget.HierarchicalTree)
				{
					renderer = new RenderDownLevelTree(rp);
				}
				else
				{
					renderer = new RenderDownLevelClassicTree(rp);
				}
			}
			else if (BrowserTarget == BrowserTarget.UpLevel)
			{
				// UpLevel always uses DHTML; rp.Browser changes only for the "Netscape" name.
				renderer = new RenderDhtmlTree(rp);
				if (name == "Netscape")
				{
					rp.Browser = "Nav6";
				}
			}
			else
			{
                // safe version checking
                int browserMajor = 0;
                
                try
                {
                    if ( cols.Length > 0 )
                        browserMajor = Convert.ToInt32( cols[0] );
                }
                catch ( Exception ) {}
				
				// A major version above 4 gets DHTML. Version 4 or below, including an unparsable
				// version left at 0, falls to the down-level renderers.
				if (name == "IE") 
				{
					if (browserMajor > 4)
						renderer = new RenderDhtmlTree(rp);
                    else
                    {
                        if (this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
                        {
                            renderer = new RenderDownLevelTree(rp);
                        }
                        else if (this.WebTreeTarget == WebTreeTarget.ClassicTree)
                        {
                            renderer = new RenderDownLevelClassicTree(rp);
                        }
                        rp.Browser = "Nav4";
                    }
				}
				else if (name == "Netscape")
				{
					if (browserMajor > 4)
					{
						rp.Browser = "Nav6";
						renderer = new RenderDhtmlTree(rp);
					}
					else
					{
						rp.Browser = "Nav4";
						if (this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
						{
							renderer = new RenderDownLevelTree(rp);
						}
						else if (this.WebTreeTarget == WebTreeTarget.ClassicTree)
						{
							renderer = new RenderDownLevelClassicTree(rp);
						}
                        rp.Browser = "Nav4";
					}
				}
				else
				{
					// Any other browser name is served down-level in Auto mode.
					if (this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
					{
						renderer = new RenderDownLevelTree(rp);
					}
					else if (this.WebTreeTarget == WebTreeTarget.ClassicTree)
					{
						renderer = new RenderDownLevelClassicTree(rp);
					}
				}
			}

			// For a WebTreeTarget other than HierarchicalTree or ClassicTree, the down-level
			// branches assign nothing and the field keeps what it held before.
			return renderer;
		}
		/// <summary>
		/// PreRender event handler.
		/// </summary>
		private void PreRenderTree(object sender , System.EventArgs e)
		{
			rp.Name = this.UniqueID;
			
			// In IE the "ID" property was added automatically to the tag (when postback occured) 
			// with the value "tree + UniqueID". But in Netscape "ID" was not added. 
			// To be compatible with netscape and IE "ID" property should be set to
			// "tree" + UniqueID without all special characters.
			rp.Name = rp.Name.Replace(":","");
			rp.Name = rp.Name.Replace("$","");
			rp.Name = rp.Name.Replace("_","");
            // Example: UniqueID "ctl00$Tree_1" gives rp.Name "ctl00Tree1", while rp.UniqueID keeps
            // the unaltered value.
            rp.UniqueID = this.UniqueID;
			rp.webTree = this;
            
            // The renderer is built once and reused by Render. It must exist at this point because
            // the script blocks below come from it.
            if (renderer == null)
			{
				renderer = getRenderer();
			}

            // need to turn all events on if AutoPostBack property is set to true
            if (AutoPostBack)
            {
				// AutoPostBack switches every postback flag on, whether or not handlers are
				// attached; FireNodeSelectionChangedEvent is not set in this branch. Otherwise
				// Dropped, Changed, Expanded, Collapsed and Checked each need both a handler and
				// the matching AutoPostBackFlags entry.
				rp.FireNodeDroppedEvent = true;
                rp.FireNodeChangedEvent = true;
                rp.FireNodeClickedEvent = true;
                rp.FireNodeExpandedEvent = true;
                rp.FireNodeCollapsedEvent = true;
                rp.FireNodeCollapsedEvent = true;
                rp.FireNodeCheckedEvent = true;
                rp.FireDemandLoadEvent = true;
            }
            else
            {
				// Dragged event
				if ((this.NodeDropped != null) && AutoPostBackFlags.NodeDropped)
					rp.FireNodeDroppedEvent = true;
				else
					rp.FireNodeDroppedEvent = false;
                //NodeChanged
                if ((this.NodeChanged != null) && AutoPostBackFlags.NodeChanged)
                {
                    rp.FireNodeChangedEvent = true;
                }
                else
                {
                    rp.FireNodeChangedEvent = false;
                }

                //NodeClicked
                if(this.NodeClicked != null)
                {
                    // Clicks need only an attached handler; AutoPostBackFlags is not consulted.
                    rp.FireNodeClickedEvent = true;
                }
                else
                {
                    rp.FireNodeClickedEvent = false;
                }

                //NodeExpanded
                if ((this.NodeExpanded != null) && AutoPostBackFlags.NodeExpanded)
                {
                    rp.FireNodeExpandedEvent = true;
                }
                else
                {
                    rp.FireNodeExpandedEvent = false;
                }

                //NodeCollapsed
                if ((this.NodeCollapsed != null) && AutoPostBackFlags.NodeCollapsed)
                {
                    rp.FireNodeCollapsedEvent = true;
                }
                else
                {
                    rp.FireNodeCollapsedEvent = false;
                }

                //NodeSelectionChanged
                if (this.NodeSelectionChanged != null)
				{
					// Selection changes and demand loads likewise depend only on an attached
					// handler.
					rp.FireNodeSelectionChangedEvent = true;
				}
				else
				{
					rp.FireNodeSelectionChangedEvent = false;
				}

                //NodeChecked
                if ((this.NodeChecked != null) && AutoPostBackFlags.NodeChecked)
                {
                    rp.FireNodeCheckedEvent = true;
                }
                else
                {
                    rp.FireNodeCheckedEvent = false;
                }

                //DemandLoad
                if (this.DemandLoad != null)
                {
                    rp.FireDemandLoadEvent = true;
                }
                else
                {
                    rp.FireDemandLoadEvent = false;
                }
			}

            // Registered on every request so that the next postback calls both LoadPostData and
            // RaisePostBackEvent for this control.
            this.Page.RegisterRequiresRaiseEvent(this);
            this.Page.RegisterRequiresPostBack(this);
 
			// This key is shared by every tree on the page, so the common script is emitted once
			// and the first tree's JavaScriptFileNameCommon is the one used.
			this.Page.RegisterClientScriptBlock("IGCSOM", "<script language=\"javascript\" src=\""+ rp.JavaScriptFileNameCommon+"\"></script>");

			// Register the client script to set the scroll position, if required
			if ((rp.ScrollTop > 0) && (rp.scrollNode == null))
			{
				// Emitted only when ScrollTopPos is positive and no node was passed to
				// ScrollNodeIntoView, which takes precedence. Example: name "Tree1" with ScrollTop
				// 120 emits igtree_getElementById('T_Tree1').scrollTop=120; followed by the same
				// assignment through document.all.
				string scrollScript = "\r\n\t<script language=javascript>\r\n";
				scrollScript += "\tigtree_getElementById('T_" + rp.Name + "').scrollTop=" + rp.ScrollTop.ToString() + ";";
				scrollScript += "\tdocument.all['T_" + rp.Name + "'].scrollTop=" + rp.ScrollTop.ToString() + ";";
				scrollScript += "\r\n\t</script>";
				this.Page.RegisterStartupScript( rp.Name + "_scroll", scrollScript );
			}

			string sourceFunctionName = this.Page.GetPostBackEventReference( this );

			string generalScript = renderer.RenderGeneralJavaScript();
			// Also keyed once per page, so only the first tree's general script is emitted.
			this.Page.RegisterClientScriptBlock("IGServerTreeJS", generalScript );

			// Every ancestor of the selected node is expanded so the selection is visible. This
			// runs before the style and specific scripts are produced, and the walk ends at the
			// first null Owner.
			if (this.Expandable)
			{
				Node actualSelectedNode = this.SelectedNode;
				if ( actualSelectedNode != null)
				{
					Node parentNode = (Node) actualSelectedNode.Owner;

					while (parentNode != null)
					{
						parentNode.Expanded = true;

						parentNode = (Node) parentNode.Owner;
					}
				}
			}
			
			string styleClassesScript = renderer.RenderStyleClasses();

			// These two blocks are keyed by rp.Name, so each tree on a page gets its own.
			this.Page.RegisterClientScriptBlock("IGSTree_" + rp.Name, styleClassesScript);
			string script = renderer.RenderSpecificJavaScript();
			this.Page.RegisterClientScriptBlock(rp.Name + "JavaScript", script);
		}
		/// <summary>
		/// A virtual method override which is called to render the control.
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{
            rp.UniqueID = this.UniqueID;
			// Visual Studio's designer runs no PreRender: name the tree as PreRenderTree does, and write each design-time HTML afresh
			if (this.Site != null && this.Site.DesignMode)
			{
				rp.Name = this.UniqueID.Replace(":","").Replace("$","").Replace("_","");
				renderer = null;
			}
			if (renderer == null)
			{
				renderer = getRenderer();
			}
			// Control values are copied into rp on every render because the renderer reads only
			// rp. Changes made after this point are not rendered.
			rp.Style.Cursor = Cursor;
			rp.Enabled = Enabled;
			rp.Visible = this.Visible;
			rp.enableViewState = this.EnableViewState;

			// Keys missing from the inline style give null.
			rp.Left     = this.Attributes.CssStyle["LEFT"];
			rp.Top      = this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];
			renderer.Render(output);
		}



		DataBinding dataBinding;
		#region ViewState

		/// <summary>
		/// Tells the server control to begin tracking changes to its view state to optimize performance.
		/// </summary>
		protected override void TrackViewState()
		{
			// rp starts tracking together with the control, so its later changes reach
			// SaveViewState.
			base.TrackViewState();

			((IStateManager)(rp)).TrackViewState();
		}

		/// <summary>
		/// Saves any server control view-state changes that have occurred since the time the page was posted back to the server.
		/// </summary>
		/// <returns>Returns the server control's current view state. If there is no view state associated with the control, this method returns null.</returns>
		protected override object SaveViewState()
		{
			// Save the selected Note's ID in the view state.
			if (SelectedNode != null)
			{
				// The selection is stored as an id string that GetNodeFromId resolves on load. It
				// is written before base.SaveViewState so that it becomes part of the base state
				// saved below.
				string selectedNodeString = SelectedNode.GetIdString();
				ViewState["SelectedNode"] = selectedNodeString;
			}

			// The saved layout is [0] control state and [1] rp state, and LoadViewState depends on
			// this order. The result is null only when both parts are null.
			object baseViewStateObj	= base.SaveViewState();
			object rpViewStateObj	= ((IStateManager)(rp)).SaveViewState();
			if ( baseViewStateObj != null || rpViewStateObj != null)
			{
				object[] obj = new object[2];

				obj[0] = baseViewStateObj;
				obj[1] = rpViewStateObj;
				return obj;
			}
			return null;
		}

		/// <summary>
		/// Restores control state data from a previous page request that was saved by the System.Web.UI.WebControls.Style.SaveViewState() method.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{

			object		baseViewStateObj = null;
			object[]	obj				= null;
			if ( savedState != null )
			{
				obj = (object[]) savedState;
				// Anything other than the two-element array from SaveViewState is rejected.
				if (obj.Length != 2) 
				{
					throw new ArgumentException(SR.GetString("InvalidViewState"));
				}
				baseViewStateObj  = obj[0];
			}
			// Base state is loaded first, which makes the "SelectedNode" entry read below
			// available.
			base.LoadViewState(baseViewStateObj);


			if ( obj != null && obj[1] != null)
				((IStateManager)(rp)).LoadViewState(obj[1]);

			// The node collection is re-attached to this control after rp's state is loaded, as
			// Control_Init did earlier.
			rp.Nodes.setControl( this );
			dataBinding.rp = rp;

            // Restore the selected Node.
			if (this.rp.selectedNodeString != null && this.rp.selectedNodeString.Length >0) 
				this.rp.SelectedNode = this.GetNodeFromId("tree" + this.rp.selectedNodeString);
			// Applied after the selection restored from rp, so the control's own "SelectedNode"
			// entry wins when both are present. An id that resolves to nothing sets SelectedNode
			// to null.
			object selectedNodeObj = ViewState["SelectedNode"];
			if (selectedNodeObj != null)
			{
				string selectedNodeString = (string) selectedNodeObj;
				if ((selectedNodeString != null) && (selectedNodeString.Length > 0))
				{
					Node node = GetNodeFromId(selectedNodeString);
					this.SelectedNode = node;
				}
			}
		}
		#endregion

		#region Data
		/// <summary>
		/// Binds a data source to the invoked server control and all its child controls.
		/// </summary>
		public override void DataBind()
		{
			// base.DataBind runs first, so binding expressions on the control are evaluated before
			// nodes are loaded.
			base.DataBind ();

			// Any file is processed before DataSource.
			if ( fileUrl != null && fileUrl.Length > 0 )
			{
				// An XslFile makes the transform replace FileFlags handling, and
				// TransformXmlFileIn clears existing nodes first.
				if ( xslFile != null && xslFile.Length > 0 )
				{
					TransformXmlFileIn(fileUrl, xslFile );
				}
				else
				{
					if (fileFlags == FileFlags.ItemsOnly)
					{
						ReadXmlFile( fileUrl, true, false );
					} 
					if (fileFlags == FileFlags.StylesOnly)
					{
						ReadXmlFile( fileUrl, false, true );
					}
					if (fileFlags == FileFlags.StylesAndItems)
					{
						ReadXmlFile( fileUrl, true, true );
					}
				}
			}
			

			if (dataSource != null)
			{
				// DataSet is tested before IEnumerable, and it needs DataMember to name a table.
				if ( dataSource is DataSet )
				{
					if (dataMember == null || dataMember.Length == 0)
						throw new DataException(SR.GetString("LE_V2_Exception_3"));
					else
					{
						DataSet ds = (DataSet)dataSource;
						System.Data.DataView dv = ds.Tables[dataMember].DefaultView;
						// Only this path passes expandList, which LoadPostData filled in Automatic
						// load-on-demand mode.
						dataBinding.DataBind( dv, dataMember, rp.Nodes, expandList );
					}
				}
				else if (dataSource is IEnumerable)
				{
					// List support
					IEnumerable enumer = (IEnumerable)dataSource;
					dataBinding.DataBind(enumer, dataMember, rp.Nodes );
				}
				// Post data deferred by LoadPostData is applied once binding has rebuilt the
				// nodes. This happens only when DataSource is set.
				if ( this.bDeferPostDataProcessing ) 
					this.ProcessPostData( xmlPostDataNode );
			}
		}


		/// <summary>
		/// Gets or sets a specific table on which to bind the data.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue( null),
		Editor( "System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL",
		typeof(UITypeEditor) ),
		Browsable(false),
		LocalizedDescription("LD_UltraWebTree_P_DataMember")
		]
		public string DataMember
		{
			get
			{
				return dataMember;
			}

			set
			{
				// null is stored as "". The field starts as null, so the getter returns null until
				// the first assignment.
				dataMember = ( value == null ) ? "" : value;
			}
		}

		/// <summary>
		/// Gets or sets the source of the data for nodes.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue( null),
		TypeConverter( "System.Windows.Forms.Design.DataSourceConverter"),
		LocalizedDescription("LD_UltraWebTree_P_DataSource"),
		Browsable(false)
		]
		public object DataSource
		{
			get
			{
				return dataSource;
			}

			set
			{
				dataSource = value;
			}
		}

		private string dataMember = null;

		private object dataSource = null;

		#endregion
		#region Xml IO

		/// <summary>
		/// Reads an XML file from specified filename and location.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="bReadData"></param>
		/// <param name="bReadStyles"></param>
		public void ReadXmlFile( string filename, bool bReadData, bool bReadStyles )
		{
			string path = "";
			// Relative names resolve against the application's physical root from
			// APPL_PHYSICAL_PATH. An absolute filename replaces that root when the Uris are
			// combined.
			string rootPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			path += filename;
			XmlTextReader xmlReader = new XmlTextReader(new Uri(new Uri(rootPath), path).AbsoluteUri);
			// With no resolver, DTDs and external entities in the file are not fetched.
			xmlReader.XmlResolver = null;
			// The reader is closed even when parsing throws.
			try
			{
				this.ReadXmlText(xmlReader, bReadData, bReadStyles );
			}
			finally
			{
				xmlReader.Close();
			}
		}

		/// <summary>
		/// Reads an XML string as a node collection.
		/// </summary>
		/// <param name="xmlString"></param>
		/// <param name="bReadData"></param>
		/// <param name="bReadStyles"></param>
		public void ReadXmlString(string xmlString,  bool bReadData, bool bReadStyles )
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Set before LoadXml so external references in the string are not resolved.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xmlString);
			ReadXmlDoc( xmlDoc, bReadData, bReadStyles);
		}

		/// <summary>
		/// Reads xml based on the given xmlReaader
		/// </summary>
		/// <param name="xmlReader"></param>
		/// <param name="bReadData"></param>
		/// <param name="bReadStyles"></param>
		/// <returns></returns>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles )
		{
			// The caller's reader and its resolver settings are used as given, and the reader is
			// not closed here.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlReader);
			
			return this.ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}

		/// <summary>
		/// Reads xml document.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="bReadData"></param>
		/// <param name="bReadStyles"></param>
		/// <returns></returns>
		public int ReadXmlDoc( XmlDocument xmlDoc, bool bReadData, bool bReadStyles )
		{
			XmlRead xmlRead = new XmlRead();

			return xmlRead.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, rp.projectProps, rp );
		}


		/// <summary>
		/// Reads an XML string and transforms it into the appropriate tree node structure.
		/// </summary>
		/// <param name="dataUrl"></param>
		/// <param name="xslFile"></param>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// Existing nodes are cleared before the transform is applied.
			this.Nodes.Clear();

            string rootPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			// Both the XSL path and the data path resolve against the application root, as in
			// ReadXmlFile.
			Uri root = new Uri(rootPath);
			
			XmlRead xmlRead = new XmlRead();
			xmlRead.TransformXmlDocIn(new Uri(root, xslFile).AbsoluteUri, new Uri(root, dataUrl).AbsoluteUri, rp.projectProps, rp);
		}
		#endregion
		#region XmlTextWriter
		/// <summary>
		/// Writes XML to a mapped file with the specified filename.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="bWriteData"></param>
		/// <param name="bWriteStyles"></param>
		public void WriteXmlFile( string fileName, bool bWriteData, bool bWriteStyles )
		{
            string rootPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			// Path.Combine drops rootPath when fileName is rooted. An existing file is overwritten
			// in UTF-8, and the writer is closed even on failure.
			XmlTextWriter writer = new XmlTextWriter( Path.Combine( rootPath, fileName ), System.Text.Encoding.UTF8 );
			try
			{
				WriteXmlText( writer, bWriteData, bWriteStyles );
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Writes xml to a string based the given tree.
		/// </summary>
		/// <param name="bWriteData"></param>
		/// <param name="bWriteStyles"></param>
		/// <returns></returns>
		public string WriteXmlString( bool bWriteData, bool bWriteStyles )
		{
			// A new document is built on each call.
			XmlDocument xmlDoc = new XmlDocument();
			WriteXmlDoc( xmlDoc, bWriteData, bWriteStyles);
			return xmlDoc.OuterXml;
		}
		/// <summary>
		/// Writes XML to the given writer.
		/// </summary>
		/// <param name="xmlWriter"></param>
		/// <param name="bWriteData"></param>
		/// <param name="bWriteStyles"></param>
		public void WriteXmlText (XmlTextWriter xmlWriter, bool bWriteData, bool bWriteStyles )
		{
			XmlDocument xmlDoc = new XmlDocument();
			WriteXmlDoc( xmlDoc, bWriteData, bWriteStyles);
			xmlDoc.WriteTo (xmlWriter);
		}
		/// <summary>
		/// Writes XML based on the given xmlDoc.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="bWriteData"></param>
		/// <param name="bWriteStyles"></param>
		public void WriteXmlDoc(XmlDocument xmlDoc, bool bWriteData, bool bWriteStyles )
		{
			// If PreRender has not yet named the tree, a name is derived from UniqueID. Unlike
			// PreRenderTree, '_' is kept here. Example: "ctl00$Tree_1" gives "ctl00Tree_1".
			if(rp.Name == null || rp.Name.Length == 0)
				rp.Name = this.UniqueID.Replace(":","").Replace("$","");
			XmlWrite xmlWrite = new XmlWrite();
			xmlWrite.WriteXmlDoc(bWriteData, bWriteStyles, xmlDoc, rp.projectProps, rp);
		}
		#endregion

		#region Event handler declaration
		/// <summary>
		/// Fired when a node's children should be loaded on demand.
		/// </summary>
        public event DemandLoadEventHandler DemandLoad;

        /// <summary>
        /// Fired whenever a node is clicked.
        /// </summary>
        public event NodeClickedEventHandler NodeClicked;

		/// <summary>
		/// Fired when a node is expanded.
		/// </summary>
        public event NodeExpandedEventHandler NodeExpanded;

		/// <summary>
		/// Fired when a node is collapsed.
		/// </summary>
        public event NodeCollapsedEventHandler NodeCollapsed;

		/// <summary>
		/// Fired when a node is changed.
		/// </summary>
        public event NodeChangedEventHandler NodeChanged;

		/// <summary>
		/// Fired when a node is bound.
		/// </summary>
        public event NodeBoundEventHandler NodeBound;

		/// <summary>
		/// Fired whenever a node's selected property becomes true (selected).
		/// </summary>
        public event NodeSelectionChangeEventHandler NodeSelectionChanged;

		/// <summary>
		/// Fired when a node is dropped from one tree to another.
		/// </summary>
        public event NodeDroppedEventHandler NodeDropped;

		/// <summary>
		/// Fired when a node is added.
		/// </summary>
        public event NodeAddedEventHandler NodeAdded;

		/// <summary>
		/// Fired when a node is removed.
		/// </summary>
        public event NodeRemovedEventHandler NodeRemoved;

		/// <summary>
		/// Fired when a node is checked.
		/// </summary>
        public event NodeCheckedEventHandler NodeChecked;

		#endregion
    	#region GetNodeFromId
		/// <summary>
		/// Find node by its id. Additional holders keep id's in the object members.
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public Node GetNodeFromId (string address)
		{
			// Node ids are '_'-separated paths. The first segment is a prefix and is skipped; each
			// later segment is a 1-based position in the collection one level down. Example:
			// "tree_2_1" splits into {"tree","2","1"}, so the result is Nodes[1].Nodes[0].
			string[] cols = address.Split ('_');

			int colCount = cols.Length;
			Nodes nodes = this.Nodes;

			Node node = null;
			// An address with no '_' never enters the loop and yields null. So does any segment
			// that points past the end of its collection.
			for (int i = 1; i < colCount; i++)
			{				
				// Segments are parsed as Int16. A non-numeric or empty segment throws
				// FormatException, and a value above 32767 throws OverflowException, instead of
				// returning null.
				int index = Convert.ToInt16 (cols[i]) - 1;
				// A segment of "0" becomes index -1 and is treated as not found.
				if (index < 0 || index >= nodes.Count)
					return null;

				node = nodes[index];
				if (node == null)
					return null;
				nodes = node.Nodes;
			}
			// Lookup runs against the tree as it stands now, so the same id can resolve to a
			// different node once nodes are added, removed or rebound.
			return node;
		}
		#endregion




		
		#region IPostBackEventHandler Members

		/// <summary>
		/// Enables a server control to process an event raised when a form is posted to the server.
		/// </summary>
		/// <param name="eventArgument"></param>
        public void RaisePostBackEvent(string eventArgument)
        {
            // The argument has the form "nodeId:Action". "Dropped" is followed by two more
            // ':'-separated parts: the source name and the node data.
            if (eventArgument == null) 
                return;

            string[] Args = eventArgument.Split (new Char [] {':' });

            if (Args == null) return;
            // Arguments without an action, or whose id resolves to no node, are ignored.
            if (Args.Length < 2) return;

            Node node = GetNodeFromId(Args[0]);
            if (node == null) return;
			// for edit do nothing

            if (Args [1] == "Edit")
            {
                return;
            }

            //handle the clicking and selection event
            if (Args [1] == "Clicked" )
            {
				// Selection is set before NodeClicked is raised, so handlers see the clicked node
				// as SelectedNode.
				SelectedNode = node;
                OnNodeClicked(node);
				return;
			}

			if (Args [1] == "Expand")
			{
				// With SingleBranchExpand, every node is collapsed and then the ancestors of this
				// node are reopened, leaving only its branch open.
				if (SingleBranchExpand)        // true = single branch can be expanded at any time
				{
					CollapseAll();
					Node tempNode = node.Parent;
					while(tempNode != null)
					{
						tempNode.Expanded = true;
						tempNode = tempNode.Parent;
					}
				}
				node.Expanded = true;
				
				OnNodeExpand(node);
				return;
			}

			if (Args [1] == "Collapse")
			{
				// If the selected node lies under the collapsed node, selection moves to the
				// collapsed node and NodeClicked is raised for it. The walk starts at the selected
				// node's owner, so collapsing the selected node itself keeps it selected.
				Node tempNode=SelectedNode;
				if(tempNode!=null) {
					tempNode = (Node) tempNode.Owner;
					while(tempNode!=null) {
						if (tempNode==node){
							SelectedNode=node;
							OnNodeClicked(node);
						}
						tempNode = (Node) tempNode.Owner;
					}
				}
				node.Expanded = false;
				OnNodeCollapse(node);
				return;
			}

			//check
			if (Args [1] == "Checked")
			{
				// The previous checked state is passed so handlers can tell a real change from a
				// repeated one.
				bool oldChecked = node.Checked;
				node.Checked = true;
				OnNodeChecked( node, oldChecked );
				return;
			}
			//uncheck
			if (Args [1] == "Unchecked")
			{
				bool oldChecked = node.Checked;
				node.Checked = false;
				OnNodeChecked( node, oldChecked );
				return;
			}
			if (Args [1] == "DemandLoad")
			{
				// Same single-branch rule as Expand, except that the node itself is expanded
				// first.
				if (SingleBranchExpand)        // true = single branch can be expanded at any time
				{
					CollapseAll();
					node.Expanded = true;
					Node tempNode = node.Parent;
					while(tempNode != null)
					{
						tempNode.Expanded = true;
						tempNode = tempNode.Parent;
					}
				}
				// DemandLoad is raised only in Manual mode; in any other mode nothing is raised
				// here.
				if (this.LoadOnDemand == LoadOnDemand.Manual)
				{
					OnDemandLoad(node);
				}
			}

            //////////////////////////////
            //node dropped Event code
            //////////////////////////////
            if (Args [1] == "Dropped")
            {
				string sourceName = Args [2];
				string nodeData = Args [3];

				OnNodeDropped(node, sourceName, nodeData);
				return;
			}
		}

		#endregion

		#region IPostBackDataHandler Members

		private bool bDeferPostDataProcessing = false;
		private ArrayList eventList;
		private System.Xml.XmlNode xmlPostDataNode;
		private ArrayList expandList;
		private string _value = "";

		/// <summary>
		/// Loads post data upon the data being returned in posted back form
		/// </summary>
		/// <param name="postDataKey"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{
			// The client posts the tree state in the form field named by UniqueID.
			_value = values[this.UniqueID];
			
			// A missing or empty field returns false, so the page raises no data-changed event and
			// the tree stays as restored.
			if ((_value == null) || (_value.Length == 0) )
				return false;

			// don't modify anything unless data has been returned
			XmlDocument xmlTreeDoc = new XmlDocument();
			// Set before LoadXml so the posted document resolves no external DTDs or entities.
			xmlTreeDoc.XmlResolver = null;
			try
			{
				// The field arrives URL-encoded and is decoded and trimmed before parsing.
				xmlTreeDoc.LoadXml(HttpUtility.UrlDecode(_value).Trim());
			} 
			catch( Exception E )
			{
				throw new Exception( E.Message );
			}
			// A document with no nodes returns false and changes nothing.
			if (!xmlTreeDoc.HasChildNodes)
				return false;

			// Kept so that DataBind can apply the same data later when processing is deferred.
			xmlPostDataNode = xmlTreeDoc;

			// In Automatic load-on-demand mode, the ids of expanded nodes are collected before the
			// data is applied. DataBind later hands them to a DataSet bind.
			if ( this.LoadOnDemand == LoadOnDemand.Automatic )
				ProcessLoadOnDemandData(xmlPostDataNode);

            // The data is applied now when view state is on or nodes already exist. With view
            // state off and an empty tree, no id would resolve, so processing waits for DataBind
            // to rebuild the nodes.
            bDeferPostDataProcessing = false;
            if ( this.EnableViewState )
                ProcessPostData(xmlPostDataNode);
            else if ( this.Nodes.Count > 0 )
                ProcessPostData( xmlPostDataNode );
            else
                bDeferPostDataProcessing = true;

			// Returns true even when processing is deferred, so the page still calls
			// RaisePostDataChangedEvent. If a DataBind runs before then, it raises the events
			// itself and clears the list.
			return true;
		}

		/// <summary>
		/// Fills expandList with the names of node elements that carry an "Expanded" attribute,
		/// whatever its value. It also applies the WebTree element's own attributes.
		/// </summary>
		private void ProcessLoadOnDemandData(XmlNode doc)
		{
			XmlNode node = doc.FirstChild;

			// Rebuilt on every call. A post without a "WebTree" element leaves it empty.
			expandList = new ArrayList();
			// All changes to the tree happen within the scope of the WebTree element.
			if (node.Name.Equals("WebTree"))
			{
				ClientStateXmlParser.ProcessXmlData(this, node, this, true, this.eventList);

				node = node.FirstChild;
				for ( ; node != null; node = node.NextSibling)
				{
					if (node.Name.Equals("Nodes"))
					{
						for (XmlNode childNode = node.FirstChild; childNode != null; childNode = childNode.NextSibling)
						{
							Node treeNode = GetNodeFromId(childNode.Name);
							string name;
							// IF Node expanded
							foreach ( XmlAttribute attr in childNode.Attributes )
							{
								if ( attr.Name == "Expanded" )
								{
									name = childNode.Name;
									expandList.Add(name);
								}
							}
						}
					}
				}
			}
		}

		// Processes post data; used by both LoadPostData and DataBind
		private void ProcessPostData(XmlNode doc)
		{
			// doc is the parsed client data island. Only a first child named "WebTree" is
			// processed; anything else leaves the tree untouched.
			XmlNode node = doc.FirstChild;

			// A fresh list is built on each call. Entries queued by an earlier pass are dropped,
			// and RaisePostDataChangedEvent raises only what this pass found.
			this.eventList = new ArrayList();

			// All changes to the tree happen within the scope of the WebTree element.
			if (node.Name.Equals("WebTree"))
			{
				// Attributes on the WebTree element itself are applied to the tree first, and they
				// may queue events into the same list.
				ClientStateXmlParser.ProcessXmlData(this, node, this, true, this.eventList);

				node = node.FirstChild;
				for ( ; node != null; node = node.NextSibling)
				{
					if (node.Name.Equals("Nodes"))
					{
						// Here we need to process the "Add" and "Remove" attributes 
						// which are only available by querying the XmlAttributes
						//
						XmlNode childNode = node.FirstChild;

						// Each child of a "Nodes" element is named by a node id. It is handled by
						// exactly one of Add, Remove, Drop or a plain update, checked in that
						// order.
						while (childNode != null)
						{
							Node treeNode = null;

							// Process the "Add" attribute.
							if (childNode.Attributes["Add"] != null)
							{
								// An element marked both Add and Remove changes nothing and queues
								// no event.
								if (childNode.Attributes["Remove"] != null)
								{
									childNode = childNode.NextSibling;
									continue;
								}
								// Add a new Node
								treeNode = new Node();
								// The Add value is the target position: -1 appends, and any other
								// value inserts at that index in the parent's collection.
								int index = Convert.ToInt32(childNode.Attributes["Add"].Value);
								string id = childNode.Name;
								// The parent id is the element name up to its last '_'. Example:
								// "tree_3_2" with Add="0" inserts at position 0 under the third
								// root node. "tree_4" has parent id "tree", which resolves to null
								// and sends the node to the root collection.
								int pos = id.LastIndexOf('_');
								id = id.Substring(0, pos);
								string remainder= childNode.Name.Substring(pos);
								Node parent = GetNodeFromId(id);
								// Any parent id that resolves to no node, not only the bare
								// prefix, places the new node at root level.
								if (index == -1)
								{
									if (parent == null)
									{
										this.Nodes.Add(treeNode);
									}
									else
									{
										parent.Nodes.Add(treeNode);				
									}
								}
								else
								{
									if (parent == null)
									{
										this.Nodes.Insert(index, treeNode);				
									}
									else
									{
										parent.Nodes.Insert(index, treeNode);											
									}
								}
								// The new node is queued as AddNode. It then falls through to the
								// attribute step below, which fills in its properties from the
								// same element.
								Pair pair = new Pair(EventType.AddNode, treeNode);
								this.eventList.Add(pair);
							}
							// Process the "Remove" attribute.
							else if (childNode.Attributes["Remove"] != null)
							{
								// Remove detaches the node from its parent's collection, or from
								// the root collection when it has no Parent.
								treeNode = GetNodeFromId(childNode.Name);
								if (treeNode != null)
								{
									if (treeNode.Parent == null)
									{
										this.Nodes.Remove(treeNode);
									}
									else
									{
										treeNode.Parent.Nodes.Remove(treeNode);
									}
								}
								// The RemoveNode entry is queued even when the id resolves to no
								// node; in that case it carries null to NodeRemoved.
								Pair pair = new Pair(EventType.RemoveNode, treeNode);
								this.eventList.Add(pair);
								// Cleared so the attribute step below is not applied to a node
								// that has just left the tree.
								treeNode = null;
							}
							else if (childNode.Attributes["Drop"] != null)
							{
								treeNode = GetNodeFromId(childNode.Name);
								if (treeNode != null)
								{
									XmlAttribute nodeDataAttr = childNode.Attributes["nodeData"];
									
									string nodeData = null;
									if(nodeDataAttr!= null)
									{
										nodeData = nodeDataAttr.Value;													
									}

									// Drops are queued with the optional "nodeData" value, which
									// is null when the attribute is absent.
									// RaisePostDataChangedEvent raises nothing for DropNode;
									// NodeDropped comes only from RaisePostBackEvent.
									Triplet triplet = new Triplet(EventType.DropNode, treeNode, nodeData);
									this.eventList.Add(triplet);
								}
							}
							else
							{
								// Plain elements update an existing node. An id that resolves to
								// nothing skips the element.
								treeNode = GetNodeFromId(childNode.Name);
							}
							
							if (treeNode != null)
							{
								ClientStateXmlParser.ProcessXmlData(this, childNode, treeNode, true, this.eventList);
							}

							childNode = childNode.NextSibling;
						}
					}
				}

				// Process the attributes on the Document element of the Xml Data Island
				node = doc.FirstChild;
				// Selection is read after every Add and Remove has been applied. Its id is
				// therefore resolved against the updated tree and may name a node added in the
				// same post.
				XmlAttribute sel = node.Attributes["SelectedNode"];

				if (sel != null)
				{
					Node selectedNode = null;
					// Fire a SelectedNodeChanged event
					selectedNode = GetNodeFromId(sel.Value);

					// SelectionChange is queued only for an id that resolves; otherwise
					// SelectedNode keeps its value.
					if (selectedNode != null)
					{
						this.SelectedNode = selectedNode;
						Pair pair = new Pair(EventType.SelectionChange, selectedNode);
						this.eventList.Add(pair);
					}
				}
        
			}

            // In a deferred pass, which runs from DataBind, the queued events are raised at once.
            if ( this.bDeferPostDataProcessing )
                this.RaisePostDataChangedEvent();
		}

		/// <summary>
		/// Public method to invoke to raise a postback event server side event.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// Process changes to Tree hierarchy
			if (this.eventList != null)
			{
				// Events are raised in the order their entries were queued.
				foreach(object itemObj in eventList)
				{
					EventType eventType = EventType.None;
					Node node = null;
					object eventNodeData = null;

					// Entries are either a Pair (type, node) or a Triplet (type, node, data).
					if (itemObj is Pair)
					{
						Pair pairObj = (Pair) itemObj;
						eventType = (EventType) pairObj.First;
						node  = (Node) pairObj.Second;
						eventNodeData = null;
					}
					else if (itemObj is Triplet)
					{
						Triplet tripObj = (Triplet) itemObj;
						eventType = (EventType) tripObj.First;
						node  = (Node) tripObj.Second;
						eventNodeData = tripObj.Third;
					}
					
					switch (eventType)
					{
						case EventType.AddNode:
							this.OnNodeAdded(node);
							break;
						case EventType.RemoveNode:
							OnNodeRemoved(node);
							break;
						case EventType.SelectionChange:
							this.OnNodeSelectionChanged(node);
							break;
						case EventType.ExpandNode:
							OnNodeExpand(node);
							break;
						case EventType.CollapseNode:
							OnNodeCollapse(node);
							break;
						case EventType.EditNode:
							// For EditNode the data is the previous text. For CheckNode it is the
							// previous checked state as a bool.
							this.OnNodeChanged(node, (string) eventNodeData);
							break;
						case EventType.CheckNode:
							OnNodeChecked( node, (bool) eventNodeData );
							break;
						case EventType.DropNode:
							break;
						default:
							break;
					}
				}
				// raised once: a deferred DataBind raises them before the page does
				this.eventList = null;

			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Fired when a lazy node is expanded interactively.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnDemandLoad(Node node)
		{
            if (this.DemandLoad != null)
            {
                DemandLoad(this, new WebTreeNodeEventArgs(node));
            }
		}

		/// <summary>
		/// Fired when a node is clicked.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeClicked(Node node)
		{
            if (this.NodeClicked != null)
            {
                NodeClicked(this, new WebTreeNodeEventArgs(node));
            }
		}

		/// <summary>
		/// Fired when a node is expanded.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeExpand(Node node)
		{
            if (this.NodeExpanded != null)
            {
                this.NodeExpanded(this, new WebTreeNodeEventArgs(node));
            }
		}

		/// <summary>
		/// Fired when a node is collapsed.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeCollapse(Node node)
		{
            if (this.NodeCollapsed != null)
            {
                this.NodeCollapsed(this, new WebTreeNodeEventArgs(node));
            }
		}

		/// <summary>
		/// Fired when the node is changed.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="oldText"></param>
		public virtual void OnNodeChanged(Node node, string oldText)
		{
            if (this.NodeChanged != null)
            {
                this.NodeChanged(this, new WebTreeNodeEventArgs(node, oldText));
            }
		}

		/// <summary>
		/// Fired when the node gets checked (either by client or server interaction).
		/// </summary>
		/// <param name="oldChecked"></param>
		/// <param name="node"></param>
		public virtual void OnNodeChecked(Node node, bool oldChecked)
		{
            if (this.NodeChecked != null)
            {
                this.NodeChecked(this, new WebTreeNodeCheckedEventArgs( node, oldChecked ));
            }
		}

		/// <summary>
		/// Fired when each node is bound to its corrects tags (datakey, datafield).
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeBound(Node node)
		{
            if (this.NodeBound != null)
            {
                this.NodeBound(this, new WebTreeNodeEventArgs(node, null)); 
				
			}
		}

		/// <summary>
		/// Fired when a node is selected.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeSelectionChanged(Node node)
		{
            if (this.NodeSelectionChanged != null)
            {
                this.NodeSelectionChanged(this, new WebTreeNodeEventArgs(node, null)); 
			}
		}

		/// <summary>
		/// Fired when a node is dropped.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="sourceName"></param>
		/// <param name="nodeData"></param>
		public virtual void OnNodeDropped(Node node, string sourceName, string nodeData)
		{
            if (this.NodeDropped != null)
            {
                this.NodeDropped(this, new WebTreeNodeDroppedEventArgs(node, sourceName, nodeData ));
            }
		}

		/// <summary>
		/// Fired when a node is added.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeAdded(Node node)
		{
            if (this.NodeAdded != null)
            {
                this.NodeAdded(this, new WebTreeNodeEventArgs(node, null));
            }
		}

		/// <summary>
		/// Fired when a node is removed.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnNodeRemoved(Node node)
		{
            if (this.NodeRemoved != null)
            {
                this.NodeRemoved(this, new WebTreeNodeEventArgs(node, null));
            }
		}
		#endregion
		#region ScrollNodeIntoView
		/// <summary>
		/// Sets the node to be scrolled into view when the tree is rendered.
		/// </summary>
		/// <param name="node"></param>
		public void ScrollNodeIntoView(Node node)
		{
			// A node set here suppresses the ScrollTopPos script in PreRenderTree.
			rp.scrollNode = node;
		}
		#endregion


	}

}
