/*
 * Server-side ASP.NET menu control that keeps almost all of its settings in one RenderProps
 * object, rp, and exposes them through designer-facing properties that read and write rp. Items
 * come from markup, from an XML file (optionally passed through an XSL transform), or from a
 * DataSet or IEnumerable in DataBind. At PreRender it picks a renderer from design mode,
 * BrowserTarget or the requesting browser, and registers the scripts that renderer produces;
 * Render later hands the output writer to that same cached renderer. Postbacks arrive either as an
 * "address:action" event argument or as a posted value string. Both are resolved to items by
 * walking underscore-separated, 1-based indices through nested Items collections. View state is a
 * two-slot array holding the base control state and rp's state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design ;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.Web.UI.Design;
using System.Security.Permissions;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared ;
using Infragistics.WebUI.UltraWebNavigator.Design ;

namespace Infragistics.WebUI.UltraWebNavigator
{	
	/// <summary> Provides a menu to the user with Items.
	/// <para>Use this menu to follow the Windows, MSDN or Office style of rendering.
	/// </para>
	/// </summary>
	[
	ParseChildrenAttribute(true),
		UltraWebNavLicense("UltraWebNavigator"),
		ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>"),
		DefaultEvent("MenuItemClicked"),
		DefaultProperty("Items"),
	 LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)),
		IntellisenseTargetNamespaceAttribute("http://schemas.webmenu.example/ASPNET/WebControls/WebMenu"),
	Designer(typeof(Infragistics.WebUI.UltraWebNavigator.UltraTreeDesigner))
	]
 
	public class UltraWebMenu : System.Web.UI.WebControls.WebControl,
		System.Web.UI.IPostBackEventHandler,System.Web.UI.IPostBackDataHandler,
 Infragistics.WebUI.Shared.IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents
	{    

		/// <summary>
		/// Static, so one value is shared by every instance of the control in the process; getSite
		/// returns it unchanged.
		/// </summary>
		internal static ISite site = null ;
		internal static ISite getSite()
		{
			return site;
		}

		// The license
		private UltraLicense license = null;

		private string fileUrl;
  
		private string xslFile;     

		/// <summary>
		/// Central settings object: nearly every property below is a thin wrapper over rp, and the
		/// renderer is built around this same instance, so changes made through properties reach
		/// rendering without copying.
		/// </summary>
		internal RenderProps rp = null; 
		private Cursors cursor = Cursors.Default;
		/// <summary>
		/// The default makes DataBind read both styles and items from FileUrl when no XSL file is
		/// set.
		/// </summary>
		private FileFlags fileFlags = FileFlags.StylesAndItems;
		/// <summary>
		/// Raw posted value stored by LoadPostData and parsed later by RaisePostDataChangedEvent.
		/// </summary>
		private string _value = "" ;        

		private string dataMember = null ;
		private object dataSource = null ;
		/// <summary>
		/// Created lazily by getRenderer on the first PreRenderMenu or Render call, then reused for
		/// the rest of this instance's life.
		/// </summary>
		private NavRendererBase renderer = null ;
		private int[] levelCounters = new int[30];
		/// <summary>
		/// Builds rp and its Items, Styles, Levels and ProjectProps before anything else, because
		/// every property wrapper dereferences them. It then hooks Init, which links items to this
		/// control, and PreRender, which chooses the renderer and registers scripts, into the page
		/// lifecycle.
		/// </summary>
		public UltraWebMenu()
		{						
			rp = new RenderProps();
			rp.ImageDirectory = "/ig_common/WebNavigator31";
			rp.ExpandImage = "ig_menuTri.gif";
            license = LicenseManager.Validate(typeof(UltraWebMenu), this) as UltraLicense;			
              
			rp.Items = new Items();
			rp.styles = new Styles();		
			rp.Levels = new Levels();
			rp.projectProps = new ProjectProps();
			// Horizontal is also what the WebMenuTarget getter falls back to for an unrecognised
			// target.
			rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
			dataBinding = new DataBinding(this);

			PreRender += new EventHandler(PreRenderMenu);
			Init += new EventHandler(Control_Init);		
		}
		string IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID ;
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.MenuClientSideEvents;
		}

		/// <summary>
		/// Gives the item collection a reference back to this control at Init. LoadViewState
		/// repeats this after restoring items from view state.
		/// </summary>
		private void Control_Init(object sender, EventArgs e)
		{
			Items.setControl(this);
		}

		// override of the method to create the UltraWebMenu's ControlStyle property
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return rp.Style;
		}

		// dispose our license
		public override void Dispose() 
		{
			// The license is disposed only once and then nulled, so a second Dispose call skips it
			// and only runs the base disposal.
			if (license != null) 
			{
				license.Dispose();
				license = null;
			}
			base.Dispose();
		}
		/// <summary>
		/// Returns a reference to the license object used to license the sealed control.
		/// </summary>
		UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License 
		{
			get { return license; } 
		}

        /// <summary>
        /// Provides information about this Software.       
        /// </summary>		
        [
        Editor(typeof(Infragistics.WebUI.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)),       
        ParenthesizePropertyName(true),
        DesignOnly(true),       
        LocalizedDescription("LD_UltraWebMenu_P_About"),
        LocalizedCategory("LC_Design"),
        EditorBrowsable(EditorBrowsableState.Never),  
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)        
        ]
        public object About 
		{
            // Always null; the property exists only as a hook for the design-time editor named in
            // its attributes.
            get {return null;}
		}

		[                              
			LocalizedCategory("LC_Behavior"),
			DefaultValue(false),
			LocalizedDescription("LD_Section508Compliant")
		]
		public bool Section508Compliant
		{

			get 
			{
				return rp.Section508Compliant;
			}
			set 
			{
				rp.Section508Compliant = value;
			}
		}

		// Delegates
		// event handlers are delegates like these
		public event MenuItemClickedEventHandler MenuItemClicked;
		/// <summary>
		/// Raised through OnMenuItemChecked when a postback argument carries a Check or Uncheck
		/// action.
		/// </summary>
		public event MenuItemCheckedEventHandler MenuItemChecked;
		/// <summary>
		/// Raised through OnMenuItemBound; nothing in this class calls that method itself.
		/// </summary>
		public event MenuItemBoundEventHandler MenuItemBound;
 
		/// <summary>
		/// Default -1, passed straight to rp for use during data binding.
		/// </summary>
		[                
			LocalizedCategory("LC_Behavior"),
			DefaultValue(-1),
			LocalizedDescription("Default value: -1")
		]
		public int MaxDataBindDepth	 
		{
			get 
			{
				return rp.MaxDataBindDepth;
			}
			set 
			{
				rp.MaxDataBindDepth = value;
			}
		}

		[
			LocalizedCategory("LC_Behavior")
		]
		public string TargetUrl
		{
			get 
			{
				return rp.TargetUrl;
			}

			set 
			{
				rp.TargetUrl = value;
			}
		}

		[
			LocalizedCategory("LC_Behavior")
		]          
		public string TargetFrame
		{
			get 
			{
				return rp.TargetFrame;
			}

			set 
			{
				rp.TargetFrame = value;
			}
		}


		[
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			PersistenceMode(PersistenceMode.InnerProperty),       
			Category("Styles"),
			NotifyParentProperty(true),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style TopSelectedStyle  
		{
			get 
			{
				// Get-only; the returned style is owned by rp.MenuProps, so callers and markup
				// edit it in place rather than replacing it.
				return rp.MenuProps.TopSelectedStyle;
			}
		}

		[              
			PersistenceMode(PersistenceMode.InnerProperty),       
			Category("Styles"),
			NotifyParentProperty(true),
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style SeparatorStyle  
		{
			get 
			{
				return rp.MenuProps.SeparatorStyle;
			}
		}

		[         
			PersistenceMode(PersistenceMode.InnerProperty),       
			NotifyParentProperty(true),
			Category("Styles"),
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style DisabledStyle  
		{
			get 
			{
				return rp.MenuProps.DisabledStyle;
			}
		}


		[         
			PersistenceMode(PersistenceMode.InnerProperty),       
			NotifyParentProperty(true),
			Category("Styles"),
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style IslandStyle  
		{
			get 
			{
				return rp.MenuProps.IslandStyle;
			}
		}

		[         
			PersistenceMode(PersistenceMode.InnerProperty),       
			NotifyParentProperty(true),
			Category("Styles"),
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style ItemStyle  
		{
			get 
			{
				return rp.MenuProps.ItemStyle;
			}
		}


		[         
			PersistenceMode(PersistenceMode.InnerProperty),       
			Category("Styles"),
			NotifyParentProperty(true),
			Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public Infragistics.WebUI.Shared.Style HoverItemStyle  
		{
			get 
			{
				return rp.MenuProps.HoverItemStyle;
			}
		}


		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(true)
		]
		public bool HideDropDowns	 
		{
			get  
			{
				return rp.MenuProps.hideDropDowns; 
			}
			set
			{
				rp.MenuProps.hideDropDowns = value; 
			}
		}


		[
			LocalizedCategory("LC_Behavior"),   
			DefaultValue(false)
		]
		public bool LeftHandDisplay	 
		{
			get  
			{
				return rp.MenuProps.leftHandDisplay; 
			}
			set
			{
				rp.MenuProps.leftHandDisplay = value; 
			}
		}


		[    
			LocalizedCategory("LC_Appearance"),    
			DefaultValue(false)
		]
		public bool BorderCollapse		 
		{
			get  
			{
				return rp.MenuProps.borderCollapse; 
			}
			set
			{
				rp.MenuProps.borderCollapse = value; 
			}
		}


		[
			LocalizedCategory("LC_Images"),
			DefaultValue("ig_menuXPSpacer1.gif"),            
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]          
		public string XPSpacerImage		 
		{ 
			get  
			{ 
				return rp.MenuProps.XpSpacerImage; 
			}
			set 
			{
				rp.MenuProps.XpSpacerImage = value; 
			}
		}       
	
		[			
		LocalizedCategory("LC_Images"),
		DefaultValue(typeof(Unit), "25px")
		]
		public Unit XPSpacerWidth
		{ 
			get  
			{ 
				return rp.MenuProps.XpSpacerWidth; 
			}
			set 
			{
				rp.MenuProps.XpSpacerWidth = value; 
			}
		}

		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(true)
		]
		public bool CompactRendering	 
		{
			get  
			{
				return rp.CompactRendering; 
			}
			set
			{
				rp.CompactRendering = value; 
			}
		}


		[
			PersistenceMode(PersistenceMode.InnerProperty),
			LocalizedCategory("LC_Behavior"),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			TypeConverter(typeof(ExpandableObjectConverter))
		]
          
		public ExpandEffects ExpandEffects  
		{
			get 
			{
				return rp.ExpandEffects;
			}
			set 
			{
				rp.ExpandEffects = value;
			}
		}


		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(false)
		]
		public bool CheckBoxes	 
		{
			get  
			{
				return rp.CheckBoxes; 
			}
			set
			{
				rp.CheckBoxes = value; 
			}
		}


		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(WebMenuStyle.WebStandard)
		]
		public WebMenuStyle WebMenuStyle	 
		{
			get  
			{
				return rp.MenuProps.WebMenuStyle; 
			}
			set
			{
				rp.MenuProps.WebMenuStyle = value; 
			}
		}


		[          
			LocalizedCategory("LC_Appearance"),
			DefaultValue(TextAlignment.Left)
		]
		public TextAlignment TopAligment	 
		{
			get  
			{
				return rp.TopAlignment; 
			}
			set
			{
				rp.TopAlignment = value; 
			}
		}

		[
			LocalizedCategory("LC_Images"),
			DefaultValue(""),
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string CheckedImage	 
		{
			get  
			{
				return rp.CheckedImage; 
			}
			set
			{
				rp.CheckedImage = value; 
			}
		}

		[			
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(2)

		]
		public int ItemPaddingTop	 
		{
			get  
			{
				return rp.ItemPaddingTop; 
			}
			set
			{
				rp.ItemPaddingTop = value; 
			}
		}


		[			
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(1)
		]
		public int ItemSpacingTop	 
		{
			get  
			{
				return rp.ItemSpacingTop; 
			}
			set
			{
				rp.ItemSpacingTop = value; 
			}
		}

		[			
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(2)

		]
		public int ItemPaddingSubMenus	 
		{
			get  
			{
				return rp.ItemPaddingSubMenus; 
			}
			set
			{
				rp.ItemPaddingSubMenus = value; 
			}
		}


		[			
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(0)

		]
		public int ItemSpacingSubMenus	 
		{
			get  
			{
				return rp.ItemSpacingSubMenus; 
			}
			set
			{
				rp.ItemSpacingSubMenus = value; 
			}
		}


		[
			LocalizedCategory("LC_Images"),
			DefaultValue(""),
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]          
		public string UncheckedImage	 
		{
			get  
			{
				return rp.UncheckedImage; 
			}
			set
			{
				rp.UncheckedImage = value; 
			}
		}


		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),      
			Browsable(false),
			LocalizedDescription("LD_UltraWebMenu_P_DisabledClass"),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DisabledClass	 
		{
			get  
			{
				return rp.DisabledClass; 
			}
			set
			{
				rp.DisabledClass = value; 
			}
		}


		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),        
			Browsable(false),
			LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass"),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string TopSelectedClass	 
		{
			get  
			{
				return rp.MenuProps.topSelectedClass; 
			}
			set
			{
				rp.MenuProps.topSelectedClass = value; 
			}
		}


		[
			PersistenceMode(PersistenceMode.InnerProperty),
			NotifyParentProperty(true),
			TypeConverter(typeof(ExpandableObjectConverter)),
			LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents"),
			LocalizedCategory("LC_Behavior")
		]
          
		public MenuClientSideEvents MenuClientSideEvents 
		{
			get 
			{
				return rp.MenuClientSideEvents;
			}
			set 
			{
				rp.MenuClientSideEvents = value;
			}
		}     


		[
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget"),
			DefaultValue(typeof(WebMenuTarget), "HorizontalMenu")
		]
		public WebMenuTarget WebMenuTarget 
		{
			// Maps the internal ComponentTarget to the public enum. Any ComponentTarget other than
			// the three menu targets reads back as HorizontalMenu.
			get 
			{
				if (rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
					return WebMenuTarget.HorizontalMenu;
				if (rp.ProjectProps.ComponentTarget == ComponentTarget.VerticalMenu)
					return WebMenuTarget.VerticalMenu;
				if (rp.ProjectProps.ComponentTarget == ComponentTarget.PopupMenu)
					return WebMenuTarget.PopupMenu;
				return WebMenuTarget.HorizontalMenu ;
			}
			set 
			{
				// Each value is tested separately. A value outside the three known targets leaves
				// ComponentTarget unchanged.
				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.VerticalMenu;
				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.PopupMenu;
			}
		}


		[
			PersistenceMode(PersistenceMode.InnerProperty),       
			LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_UltraWebMenu_P_Items"),
			Editor(typeof(Infragistics.WebUI.UltraWebNavigator.Design.NodeEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
          
		public Items Items 
		{
			get
			{
				return rp.Items;
			}
		}

		[
			PersistenceMode(PersistenceMode.InnerProperty),
			Browsable(false)          
		]
		public Levels Levels 
		{
			get
			{
				return rp.Levels;
			}            
		}

		[
			LocalizedCategory("LC_Appearance"),
			DefaultValue("Default")
		]
		public Cursors Cursor  
		{
			get
			{
				// Kept in this control rather than in rp; Render copies it into rp.Style.Cursor
				// just before output.
				return cursor;
			}
			set 
			{
				this.cursor = value;
			}
		}


		[
			LocalizedCategory("LC_Behavior"),
			DefaultValue(false),
			LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors")
		]
		public bool RenderAnchors 
		{
			get  
			{
				return rp.RenderAnchors; 
			}
			set
			{
				rp.RenderAnchors = value; 
			}
		}

		[
			LocalizedCategory("LC_Appearance"),
			DefaultValue(null),
			LocalizedDescription("LD_UltraWebMenu_P_Padding")
		]
		public Padding Padding 
		{
			get 
			{ 
				// Get-only view of the shared rp.Style padding, so settings made here are rendered
				// with the control style.
				return rp.Style.Padding ; 
			}
		}

		[
			LocalizedCategory("LC_Appearance"),
			DefaultValue(null),
			LocalizedDescription("LD_UltraWebMenu_P_Margin")
		]
		public Margin Margin 
		{
			get 
			{ 
				return rp.Style.Margin ; 
			}
		}





		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("ig_menuTri.gif"),       
			Description("Image file used to show that a submenu is present for an item")
		]
		public string SubMenuImage 
		{
			get 
			{
				return rp.SubMenuImage ;
			}

			set 
			{
				rp.SubMenuImage = value;
			}
		}


		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("igmenu_scrollup.gif")
		]    
      
		public string ScrollImageTop 
		{
			get 
			{
				return rp.ScrollImageTop ;
			}

			set 
			{
				rp.ScrollImageTop = value;
			}
		}

		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("igmenu_scrolldown.gif")			
		]    
      
		public string ScrollImageBottom 
		{
			get 
			{
				return rp.ScrollImageBottom ;
			}

			set 
			{
				rp.ScrollImageBottom = value;
			}
		}

		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("igmenu_scrollup_disabled.gif")
		]    
      
		public string ScrollImageTopDisabled 
		{
			get 
			{
				return rp.ScrollImageTopDisabled ;
			}

			set 
			{
				rp.ScrollImageTopDisabled = value;
			}
		}


		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("igmenu_scrolldown_disabled.gif")
		]    
      
		public string ScrollImageBottomDisabled 
		{
			get 
			{
				return rp.ScrollImageBottomDisabled ;
			}

			set 
			{
				rp.ScrollImageBottomDisabled = value;
			}
		}


		[
			LocalizedCategory("LC_Images"),   
			DefaultValue("/ig_common/WebNavigator31/")
		]
		public string ImageDirectory		 
		{
			get 
			{
				return rp.ImageDirectory ;
			}

			set 
			{
				rp.ImageDirectory = value;
			}
		}

		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),
			DefaultValue("")       
			]
		public string BackImageUrl
		{
			get 
			{
				return rp.Style.BackgroundImage ;
			}

			set 
			{
				rp.Style.BackgroundImage = value;
			}
		}


		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),        
			Browsable(false),
			DefaultValue(""),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]          
		public string DefaultItemClass		 
		{ 
			get 
			{ 
				return rp.DefaultItemClass ; 
			}
			set 
			{
				rp.DefaultItemClass = value ; 
			}
		}

		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			LocalizedCategory("LC_Images"),       
			DefaultValue("")
		]

		public string DefaultImage 
		{ 
			get 
			{ 
				return rp.DefaultImage ; 
			}
			set 
			{
				rp.DefaultImage = value; 
			}
		}                    


		[
			LocalizedCategory("LC_CSS Classes"),
			DefaultValue(""),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string CssClass	 
		{
			get  
			{
				return rp.CssClass; 
			}
			set
			{
				rp.CssClass = value; 
			}
		}

		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),      
			Browsable(false),
			DefaultValue(""),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]          
		public string HoverClass		 
		{ 
			get 
			{ 
				return rp.HoverClass ; 
			}
			set 
			{
				rp.HoverClass = value ; 
			}
		}

		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),        
			Browsable(false),
			DefaultValue(""),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]          
		public string SeparatorClass		 
		{ 
			get 
			{ 
				return rp.SeparatorClass ; 
			}
			set 
			{
				rp.SeparatorClass = value ; 
			}
		}


		[
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),        
			Browsable(false),
			DefaultValue(""),
			Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
			NotifyParentProperty(true)
		]          
		public string DefaultIslandClass		 
		{ 
			get 
			{ 
				return rp.DefaultIslandClass ; 
			}
			set 
			{
				rp.DefaultIslandClass = value ; 
			}
		}

		[
			PersistenceMode(PersistenceMode.InnerProperty),
			LocalizedCategory("LC_Appearance"),
			Editor(typeof(Infragistics.WebUI.UltraWebNavigator.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
			LocalizedDescription("LD_UltraWebMenu_P_Styles"),
			DefaultValue("")
		]
          
		public Styles Styles 
		{
			get
			{
				return rp.styles;
			}
		}                 
    
		[
			LocalizedCategory("LC_Data"),
			DefaultValue(typeof(FileFlags), "StylesAndItems"),
			Browsable(true),
			Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
			LocalizedDescription("LD_UltraWebMenu_M_FileUrl")
		]
		public string FileUrl
		{
			get
			{
				return fileUrl;
			}
			set
			{
				// Trimmed on set, while null is stored as null. DataBind treats null or an empty
				// trimmed string as "no file".
				fileUrl = value;
				if (fileUrl != null)
					fileUrl = fileUrl.Trim();
			}
		}

		[
			LocalizedCategory("LC_Data"),
			DefaultValue(typeof(FileFlags), "StylesAndItems"),
			LocalizedDescription("LD_UltraWebMenu_P_FileFlags")
		]
          
		public FileFlags FileFlags 
		{
			get 
			{
				return fileFlags ;
			}
			set 
			{
				this.fileFlags = value;
			}
		}

		[
			DefaultValue(""),
			LocalizedDescription("LD_UltraWebMenu_P_XSLFile"),
			LocalizedCategory("LC_File URLs"),
			Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string XSLFile	    	
		{
			get 
			{
				return xslFile;
			}
			set 
			{
				xslFile = value;		
			}
		}

		[                  
			LocalizedCategory("LC_JavaScript_Files"),
			LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename"),
			DefaultValue("/ig_common/WebNavigator31/ig_webmenu.js")
		]
		public string JavaScriptFilename		
		{
			get 
			{
				return rp.MenuProps.JavaScriptFileName ;
			}
			set 
			{              
				// allowing an old 3.0 project to upgrade easier into 3.1
				if (value == "/ig_scripts2/ig_webmenu2.js")
					rp.MenuProps.JavaScriptFileName = MenuRenderProps.javaScriptFileNameMenuDefault;
				else

					rp.MenuProps.JavaScriptFileName = value;
			}
		}

		[
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),          
			DefaultValue("/ig_common/scripts/ig_csom.js"),                  
			LocalizedCategory("LC_JavaScript_Files")
		]
		public string JavaScriptFileNameCommon		
		{
			get 
			{
				return rp.JavaScriptFileNameCommon ;
			}
			set 
			{
				rp.JavaScriptFileNameCommon = value;				
			}
		}
     


		[
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget"),
			DefaultValue(typeof(BrowserTarget), "Auto")
		]
          
		public BrowserTarget BrowserTarget 
		{
			get 
			{
				return rp.ProjectProps.BrowserTarget;
			}
			set 
			{
				rp.ProjectProps.BrowserTarget = value;
			}
		} 


		[
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack"),
			DefaultValue(false)
		]          
		public bool AutoPostBack		 
		{
			get 
			{
				return rp.AutoPostBack ;
			}
			set 
			{
				rp.AutoPostBack = value;
			}
		}

		/// <summary>
		/// Created in the constructor with this control, and used by DataBind to fill rp.Items from
		/// a data source.
		/// </summary>
		private DataBinding dataBinding;


		public void InitializeDefaultStyles()
		{
			rp.InitializeDefaultMenuStyles();
		}           

     
		private void ClearAll()
		{   
			// Clears only the items; styles, levels and properties stay as they are.
			rp.Items.Clear();
		}

		/// <summary>
		/// Clears the control style and the Items, Styles and Levels collections. Scalar properties
		/// such as image names, CSS classes and targets are left untouched.
		/// </summary>
		public void Reset()
		{
			rp.Style.Reset();
			Items.Clear();
			Styles.Clear();
			Levels.Clear();
		}
	
		/// <summary>
		/// When resetStyles is true the styles are cleared first, so the preset applies to a clean
		/// base; otherwise it layers over current styles. rp.webMenu is set before the preset runs
		/// so preset code can reach this control through rp. Each preset is a separate test, so a
		/// value matching none of them changes nothing beyond the optional reset.
		/// </summary>
		public void  SetStylePresets(WebMenuStylePresets preset, bool resetStyles)
		{
			if (resetStyles)
				MenuStylePresets.ResetStyles(rp);

			rp.webMenu = this;

			if (preset == WebMenuStylePresets.StandardMenu)
				MenuStylePresets.DoWebStandardMenu(rp);
			if (preset == WebMenuStylePresets.JetBlack)
				MenuStylePresets.DoJetBlackMenu(rp);
			if (preset == WebMenuStylePresets.Office2003Silver)
				MenuStylePresets.DoOffice2003Silver(rp);
			if (preset == WebMenuStylePresets.Office2003Blue)
				MenuStylePresets.DoOffice2003Blue(rp);
			if (preset == WebMenuStylePresets.Office2003Olive)
				MenuStylePresets.DoOffice2003Olive(rp);
			if (preset == WebMenuStylePresets.Win2000)
				MenuStylePresets.DoWinClientMenu(rp);
			if (preset == WebMenuStylePresets.WinXPSilver)
				MenuStylePresets.DoXPClientMenuSilver(rp);
			if (preset == WebMenuStylePresets.WinXPBlue)
				MenuStylePresets.DoXPClientMenuBlue(rp);
			if (preset == WebMenuStylePresets.WinXPOlive)
				MenuStylePresets.DoXPClientMenuOlive(rp);
			if (preset == WebMenuStylePresets.MSDN)
				MenuStylePresets.DoMSDNMenu(rp);                
		} // End of SetStylePresets


		internal void OnMenuItemClick(Item item)
		{
			// Does nothing when no handler is attached; RaisePostBackEvent is the caller here.
			if (MenuItemClicked!= null)
				MenuItemClicked(this, new 
					WebMenuItemEventArgs(item));
		}


		/// <summary>
		/// oldChecked is the state before the postback changed it, so handlers can compare it with
		/// item.Checked.
		/// </summary>
		public virtual void OnMenuItemChecked(Item item, bool oldChecked) 
		{
			if (MenuItemChecked != null)
				MenuItemChecked(this, 
					new WebMenuItemCheckedEventArgs(item, oldChecked));
		}

		internal void OnMenuItemBound(Item item)
		{
			if (MenuItemBound!= null)
				MenuItemBound(this, new 
					WebMenuItemEventArgs(item));
		}

		// Methods for public programmatic access
		protected Item NodeFromAddress(string address)
		{ 
			char [] delimiterChars = {'_'};      
			string [] items = address.Split(delimiterChars);
			int cnt = items.Length;
			Items curItems = this.Items;
			Item i = null;      
		
			for (int j = 1; j < cnt; j++) 
			{
				// Convert.ToInt16 means each segment must be a number in short range; subtracting
				// 1 turns the posted 1-based index into a 0-based one.
				int k = Convert.ToInt16(items[j]) - 1;

				if (k < 0 || k >= curItems.Count) 
				{
					return null;
				}
				i = curItems[k];
				if (i == null) 
				{
					// unexpected
					return null;
				}
				curItems = i.Items;
			}
			return i;
		}

		/// <summary>
		/// Public counterpart of NodeFromAddress with the same walk. For example, "x_1" returns the
		/// first top-level item, and "x_1_5" returns null when that item has fewer than five
		/// children.
		/// </summary>
		public Item GetItemFromId(string address)
		{ 
			char [] delimiterChars = {'_'};      
			string [] items = address.Split(delimiterChars);
			int cnt = items.Length;
			Items curItems = this.Items;
			Item i = null;      
		
			for (int j = 1; j < cnt; j++) 
			{
				int k = Convert.ToInt16(items[j]) - 1;

				if (k < 0 || k >= curItems.Count) 
				{
					return null;
				}
				i = curItems[k];
				if (i == null) 
				{
					// unexpected
					return null;
				}
				curItems = i.Items;
			}
			return i;
		}

		/// <summary>
		/// Expects "address:action", for example "M_1_2:Check". Anything that does not split on ':'
		/// into exactly two parts is ignored. MenuClick raises MenuItemClicked. Check and Uncheck
		/// set Checked and raise MenuItemChecked with the previous value. An unknown action or an
		/// unresolved address does nothing.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument) 
		{
			if (eventArgument == null)
				return;
      
			char [] delimiterChars = {':'};      
			string [] items = eventArgument.Split(delimiterChars);
			if (items == null) return;
			if (items.Length != 2) return;

			Item node = NodeFromAddress(items[0]);	
			
			if (node != null && items[1] == "MenuClick") 
			{
				OnMenuItemClick(node);
			}
			else if (node != null && items[1] == "Check") 
			{
				bool oldChecked = node.Checked;
				node.Checked = true;
				OnMenuItemChecked(node, oldChecked);     
			}
			// Kept as a separate if; since the action strings differ, at most one of the three
			// branches runs for a given argument.
			if (node != null && items[1] == "Uncheck") 
			{
				bool oldChecked = node.Checked;
				node.Checked = false;
				OnMenuItemChecked(node, oldChecked);     
			}

		}


		/// <summary>
		/// Looks the value up by UniqueID rather than postDataKey. A true return makes the page
		/// call RaisePostDataChangedEvent, so only a non-empty value leads to parsing.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			_value = values[ this.UniqueID ];
			if (_value != null && _value.Length > 0) 
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Parses _value as records, each ended by "&lt;%;". For example, "M_1_2:Chck=1&lt;%;"
		/// gives the record "M_1_2:Chck=1": the action is the four characters after the first colon
		/// ("Chck"), the text after '=' is "1", so the item at Items[0].Items[1] gets Checked =
		/// true. Any other text after '=' means false. Text after the last terminator is never
		/// read.
		/// </summary>
		public virtual void RaisePostDataChangedEvent() 
		{
			int start = 0;
			int endIndex = _value.IndexOf("<%;", 0);
			Item node = null;
			while (endIndex >= 0) 
			{
				string str = _value.Substring(start, endIndex-start);
				// Takes exactly four characters after the colon, so every record needs at least
				// that many characters following its first ':'.
				string action = str.Substring(str.IndexOf(":")+1, 4);
				string val = null;
				bool bVal = false;
				if (action == "Chck") 
				{
					val = str.Substring(str.IndexOf("=")+1);
					if (val == "1") 
					{
						bVal = true;
					}
					else 
					{
						bVal = false;
					}
				}
				string id = str.Substring(0,str.IndexOf(":"));
				char [] delimiterChars = {'_'};
        
				string [] items = id.Split(delimiterChars);
				int cnt = items.Length;
				Items curItems = this.Items;
				for (int j = 1; j < cnt; j++) 
				{
					// Indices here stay 1-based and are checked against 1..Count before the n-1
					// lookup; an out-of-range index clears node and stops the walk.
					int n = Convert.ToInt16(items[j]);
					if (n < 1 || n > curItems.Count) 
					{
						node = null;
						break;
					}
					node = curItems[n-1];
					if (node != null) 
					{
						curItems = node.Items;
					}
				}
				// Only "Chck" records change state, and the item is set directly without raising
				// MenuItemChecked.
				if (node != null && action == "Chck") 
				{
					node.Checked = bVal;
				}
				// Adds 3 to skip the "<%;" terminator so the next record starts right after it.
				start = endIndex+3;
				endIndex = _value.IndexOf("<%;", start);
			}
		}
               
		/// <summary>
		/// Runs the base binding first, then loads from a file, then binds DataSource into the same
		/// rp.Items. When both a file and a data source are set, the file contents are loaded first
		/// and binding works on that result.
		/// </summary>
		public override void DataBind() 
		{
			base.DataBind();
			if (fileUrl != null && fileUrl.Length > 0) 
			{
				// An XSL file takes precedence: the transform replaces the items and FileFlags is
				// not consulted.
				if (xslFile != null && xslFile.Length > 0) 
				{
					TransformXmlFileIn(fileUrl, xslFile);
				}
				else 
				{
					BrowserTarget targ = BrowserTarget; // save the original
					// Each flag picks whether items, styles or both are read from the file; a
					// FileFlags value matching none of the three reads nothing.
					if (fileFlags == FileFlags.ItemsOnly) 
					{
						ReadXmlFile(fileUrl, true, false);
					}
					if (fileFlags == FileFlags.StylesOnly) 
					{
						ReadXmlFile(fileUrl, false, true);
					}              
					if (fileFlags == FileFlags.StylesAndItems) 
					{
						ReadXmlFile(fileUrl, true, true);
					}              
					BrowserTarget = targ; // restore the original instead of XML value
				}
			}

			if (dataSource != null) 
			{
				// A DataSet needs DataMember to name the table whose DefaultView is bound; without
				// one a DataException is thrown. Any other IEnumerable is bound directly, and a
				// source that is neither is ignored.
				if (dataSource is System.Data.DataSet) 
				{                   
					if (dataMember == null || dataMember.Length == 0) 
					{
 						throw new System.Data.DataException(SR.GetString("LE_V2_Exception_3"));
					}
					DataSet ds = (DataSet)dataSource;
					DataView dv = ds.Tables[dataMember].DefaultView;					 
					this.dataBinding.DataBind(dv, this.dataMember, rp.Items);
				}
				else if (dataSource is IEnumerable) 
				{
					IEnumerable enumer = (IEnumerable)dataSource;					
					this.dataBinding.DataBind(enumer, this.dataMember, rp.Items);
				}
			}
		}

		[
			LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_UltraWebMenu_P_DataMember"),
			DefaultValue(null),
			Browsable(false),
			Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(System.Drawing.Design.UITypeEditor))
		]		
		public string DataMember 
		{
			get
			{
				return dataMember;
			}
			set
			{
				// Null is stored as "", so after any assignment the getter returns a string;
				// before the first assignment it returns null.
				dataMember = (value == null) ? "" : value;
			}
		}

		[
			DefaultValue(null),
			LocalizedCategory("LC_Data"),
			Browsable(false),
			LocalizedDescription("LD_UltraWebMenu_P_DataSource"),
			TypeConverter("System.Windows.Forms.Design.DataSourceConverter")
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

		/// <summary>
		/// Resolves filename against the application's physical path through Uri, so a relative
		/// name like "menu.xml" becomes a file URI under the application root. The reader is closed
		/// in the finally block even when parsing throws; the return value is whatever ReadXmlDoc
		/// reports.
		/// </summary>
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			string xmlFileName = "";
			string application_path = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			xmlFileName += filename;
			XmlTextReader xmlReader = new XmlTextReader(new Uri(new Uri(application_path), xmlFileName).AbsoluteUri);
			try
			{
				return ReadXmlText(xmlReader,bReadData,bReadStyles);
			}
			finally
			{
				xmlReader.Close();
			}
		}
    
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{      
			XmlDocument xmlDoc = new XmlDocument();
			// Clearing the resolver on both the document and the reader stops external DTDs and
			// entities from being fetched while loading.
			xmlDoc.XmlResolver = null;
			if (xmlReader != null)
				xmlReader.XmlResolver = null;
			xmlDoc.Load(xmlReader);	  	

			return ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}
    
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			// A new XmlRead is used per call; it writes what it reads into rp and rp.projectProps,
			// which is why DataBind saves BrowserTarget around this path.
			XmlRead xmlRead = new XmlRead();
			return xmlRead.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, rp.projectProps, rp);
		}

		/// <summary>
		/// Clears existing items before transforming, so the transformed file replaces the menu's
		/// items instead of adding to them. Both paths are resolved against the application root,
		/// as in ReadXmlFile.
		/// </summary>
		public void TransformXmlFileIn(string dataUrl, string xslFile) 
		{   
			this.Items.Clear() ; // clear out the items

			string application_path = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			Uri root = new Uri(application_path);

			XmlRead xmlRead = new XmlRead();
			xmlRead.TransformXmlDocIn(new Uri(root, xslFile).AbsoluteUri, new Uri(root, dataUrl).AbsoluteUri, rp.projectProps, rp);
		}

		public Item Find(string text, bool caseSensitive)		
		{	
			// foreach works over this control through its public GetEnumerator; the first item
			// whose Text matches is returned, or null when none does.
			foreach (Item node in this) 
			{		
				if (compare(text, node.Text, caseSensitive)) 
				{
					return node;
				}
			}

			return null;
		}


		public Item Find(object dataTag) 
		{
			foreach(Item node in this) 
			{ 
				// Calls Equals on dataTag, so dataTag must not be null; items whose Tag is null
				// simply do not match.
				if (dataTag.Equals(node.Tag)) 
				{
					return node;
				}
			}
			return null;
		}

		public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
		{
			// The enumerator is started after startAfterItem, so repeated calls that pass the
			// previous result walk through successive matches.
			IEnumerator e = new ItemEnumerator(this, startAfterItem);

			bool b = e.MoveNext();
			while(b) 
			{	
				Item node = (Item)e.Current;

				if (node != null && compare(text, node.Text, caseSensitive )) 
				{
					return node;
				}

				b = e.MoveNext();
			}

			return null;
		}

		private bool compare(string a, string b, bool bCase)
		{
			// ignoreCase is the inverse of bCase, and the comparison uses the current culture, so
			// case-insensitive matches follow that culture's casing rules.
			return (String.Compare(a, b, !bCase, System.Globalization.CultureInfo.CurrentCulture) == 0);
		}

		public Item FindNext(Item startAfterItem, object dataTag) 
		{
			IEnumerator e = new ItemEnumerator(this, startAfterItem);

			bool b = e.MoveNext();
			while(b) 
			{
				Item node = (Item)e.Current;
				if (node != null && dataTag.Equals(node.Tag)) 
				{
					return node;
				}

				b = e.MoveNext();
			}

			return null;
		}

		/// <summary>
		/// The control does not declare IEnumerable; foreach in the Find methods binds to this
		/// public method by pattern.
		/// </summary>
		public IEnumerator GetEnumerator() 
		{
			return new ItemEnumerator(this);
		}
    
		// Settings Rendered
		private NavRendererBase getRenderer()
		{
			// At design time the DHTML renderer is always used, whatever BrowserTarget says.
			if (base.Site != null && base.Site.DesignMode)
			{
				renderer = new RenderDhtmlMenu(rp);
				return renderer;
			}

			// DownLevel also sets rp.Browser to "Nav4" before building the down-level renderer.
			if (BrowserTarget == BrowserTarget.DownLevel) 
			{
				this.rp.Browser = "Nav4";
				renderer = new RenderDownLevelMenu(rp);
			}
			else if (BrowserTarget == BrowserTarget.UpLevel) 
			{
				renderer = new RenderDhtmlMenu(rp);
			}
			else 
			{
				// Auto mode reads the major version from the request's browser capabilities: "6.0"
				// gives 6, which is DHTML for IE or Netscape, while "4.72" gives 4, which is
				// down-level. A version that fails to parse leaves verNum at 0, and any other
				// browser name always gets the down-level renderer.
				string app    = this.Page.Request.Browser.Browser;
				string version = this.Page.Request.Browser.Version;
				char [] delimiterChars = {'.'};     
				string [] versionItems = version.Split(delimiterChars);
				int verNum = 0;
				try 
				{
					if (versionItems.Length > 0) 
					{
						verNum = Convert.ToInt32(versionItems[0]);            
					}
				}
				catch (System.Exception)
				{
				}
          
				if (app == "IE") 
				{			
					if (verNum > 4) 
					{
						renderer = new RenderDhtmlMenu(rp);
					}
					else 
					{
						renderer = new RenderDownLevelMenu(rp);
					}

				}
				else if (app == "Netscape") 
				{			
					if (verNum > 4) 
					{
						renderer = new RenderDhtmlMenu(rp);
					}
					else 
					{
						renderer = new RenderDownLevelMenu(rp);
					}
				}
				else 
				{              
					renderer = new RenderDownLevelMenu(rp);
				}
			}

			return renderer;
		}

		/// <summary>
		/// Derives the client name by stripping ':' and '_' from UniqueID, so "ctl0:Menu_1" becomes
		/// "ctl0Menu1". It then sets up the renderer and registers every script block before Render
		/// runs.
		/// </summary>
		public void PreRenderMenu(object sender, EventArgs e)
		{
			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace(":","");            
			rp.Name = rp.Name.Replace("_","");            
			
			rp.UniqueID = this.UniqueID;
			rp.webMenu = this;

			if (renderer == null) 
				renderer = getRenderer();

			// AutoPostBack turns on both server events; otherwise each event is enabled only when
			// a server handler is attached, so the client posts back only for events that
			// something handles.
			if (AutoPostBack) 
			{
				rp.FireMenuItemClickedEvent = true;
				rp.FireMenuItemCheckedEvent = true;
			}
			else 
			{
				if (this.MenuItemClicked != null) 
				{
					rp.FireMenuItemClickedEvent = true;
				}
				else 
				{
					rp.FireMenuItemClickedEvent = false;
				}
				if (this.MenuItemChecked != null) 
				{
					rp.FireMenuItemCheckedEvent = true;
				}
				else 
				{
					rp.FireMenuItemCheckedEvent = false;
				}
			}
			string application_path = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			// Builds a physical file path by appending "HM_Arrays.js" to the application's
			// physical path.
			rp.MenuProps.javaArraysFileName = application_path;
			rp.MenuProps.javaArraysFileName += "HM_Arrays.js";
			// Registering for RaiseEvent makes the page route postback arguments to
			// RaisePostBackEvent, and requesting a postback reference makes the page emit its
			// postback script.
			this.Page.RegisterRequiresRaiseEvent(this);
			this.Page.GetPostBackEventReference(this);

			// The common script uses a fixed key, so it is emitted once per page no matter how
			// many menus are present.
			this.Page.RegisterClientScriptBlock("IGCSOM",
				"<script language=\"javascript\" src=\"" + 
				rp.JavaScriptFileNameCommon + "\"></script>");

			string str = renderer.RenderGeneralJavaScript();
			// The general script is keyed by whether it references "HM_Loader.js", so each
			// renderer kind's shared script is registered once per page.
			int foundLoader = str.IndexOf("HM_Loader.js");
			if (foundLoader != -1)
			{
				this.Page.RegisterClientScriptBlock("IGServerMenuDownLevel",str);
			}
			else
			{
				this.Page.RegisterClientScriptBlock("IGServerMenuJS",str);
			}

			str = renderer.RenderStyleClasses();
			// Style classes and instance-specific script are keyed by rp.Name, so every menu on
			// the page gets its own blocks.
			this.Page.RegisterClientScriptBlock("IGSMenu_" + rp.Name,str);

			str = renderer.RenderSpecificJavaScript();
			this.Page.RegisterClientScriptBlock(rp.Name + "JavaScript",str);
		}



		protected override void Render(HtmlTextWriter output) 
		{                                                              
			// Repeats the naming and renderer setup from PreRenderMenu, so Render still has a name
			// and a renderer if that handler has not set them.
			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace(":","");            
			rp.Name = rp.Name.Replace("_","");            
			rp.UniqueID = this.UniqueID;
			rp.webMenu = this;

			if (renderer == null) 
				renderer = getRenderer();              

			// Copies live control state into rp just before output: cursor, enabled, visible, view
			// state flag, and any LEFT, TOP or POSITION inline CSS set through Attributes.
			rp.Style.Cursor = this.Cursor;				
			rp.Enabled = this.Enabled;
			rp.Visible = this.Visible;
			rp.enableViewState = this.EnableViewState;
			rp.Left = this.Attributes.CssStyle["LEFT"];
			rp.Top = this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];

			renderer.Render(output);
		}



		/// <summary>
		/// Accepts null or the two-element array built by SaveViewState; any other length throws
		/// ArgumentException. Base state is restored first, then rp's state, and the items are
		/// re-linked to each other and to this control because restored items lack those
		/// references.
		/// </summary>
		protected override void LoadViewState(object savedState) 
		{
			
			object baseState = null;
			object[] controlState = null;

			// Load and set the base state first.
			if (savedState != null) 
			{
				controlState = (object[])savedState;
				if (controlState.Length != 2) 
				{
					throw new ArgumentException("Invalid ViewState");
				}

				baseState = controlState[0];
			}

			base.LoadViewState(baseState); 

         
			if ((controlState != null) && (controlState[1] != null)) 
			{
				((IStateManager)rp).LoadViewState(controlState[1]);
			}                        
			rp.Items.setReferences(null);
			rp.Items.setControl(this);
		}

		/// <summary>
		/// Starts tracking on rp together with the base control, so later changes to rp land in
		/// SaveViewState.
		/// </summary>
		protected override void TrackViewState() 
		{
			base.TrackViewState();         
			((IStateManager)rp).TrackViewState();
		}

		/// <summary>
		/// Returns null when neither part has state, so nothing is persisted; otherwise it returns
		/// the [base, rp] pair that LoadViewState expects.
		/// </summary>
		protected override Object SaveViewState() 
		{
			Object baseState = base.SaveViewState();
			Object controlState = ((IStateManager)rp).SaveViewState();

			if ((baseState != null) || (controlState != null)) 
			{
				object[] state = new object[] {  baseState, 
												   controlState };
				return state;
			}
			return null;
		}           
       
	}

  
}
