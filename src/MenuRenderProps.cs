/*
 * Keeps the menu's rendering settings: CSS class names, lazily created styles, script file paths,
 * position, layout flags and XP spacer values. Each style getter creates its Style on first read
 * and starts view-state tracking on it when the owning RenderProps already tracks, so later
 * changes to that style are tracked like the owner's own. The Has... properties report whether a
 * style has been created, letting callers skip unused styles without creating them. The owning
 * RenderProps must be non-null and implement IStateManager, since the constructor already reads a
 * style through it.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using Infragistics.WebUI.Shared;
	using System.Web.UI;
	using System.Drawing;
	using System.Web.UI.WebControls;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// Summary description for MenuRenderProps.
	/// </summary>
	public class MenuRenderProps
	{
		// properties

		string separatorClass = null;
		string topSelectedStyleClass = null;
		string disabledClass = null;
		string islandClass = null;
		string itemClass = null;
		string hoverItemClass = null;

		Infragistics.WebUI.Shared.Style topSelectedStyle = null;
		Infragistics.WebUI.Shared.Style separatorStyle = null;
		Infragistics.WebUI.Shared.Style disabledStyle = null;
		Infragistics.WebUI.Shared.Style islandStyle = null;
		Infragistics.WebUI.Shared.Style itemStyle = null;
		Infragistics.WebUI.Shared.Style hoverItemStyle = null;

		/// <summary>
		/// Default client script path; javaScriptFileName starts with it and JavaScriptFileName can
		/// replace it.
		/// </summary>
		internal const string javaScriptFileNameMenuDefault = "/ig_common/WebNavigator31/ig_webmenu.js";
		/// <summary>
		/// Expand-effect defaults are internal constants, so other code in the assembly can read
		/// them.
		/// </summary>
		internal const int defExpandEffectDuration = 300;
		internal const int defExpandEffectDelay = 200;
		internal const int defExpandEffectOpacity = 100;
		internal const int defExpandEffectShadowWidth = 5;
		string javaScriptFileName = javaScriptFileNameMenuDefault;

		internal string javaArraysFileName = null;
		
		/// <summary>
		/// Left is backed by a private field, while _top and the layout flags below are internal,
		/// so assembly code can change them without going through the properties.
		/// </summary>
		int _left = 20;
		internal int _top = 20;
		internal bool leftHandDisplay = false;
		internal bool borderCollapse = false;
		internal bool hideDropDowns = true;
		internal string topSelectedClass = null;
		private string xpSpacerImage = defaultXPSpacerImage;
		private Unit   xpSpacerWidth = defaultXPSpacerWidth;

		private RenderProps rp;
		private WebMenuStyle webMenuStyle;

		internal const string defaultXPSpacerImage = "ig_menuXPSpacer1.gif";
		/// <summary>
		/// Shared by all instances and copied into xpSpacerWidth when each instance is built; it is
		/// a static field because Unit is a struct and cannot be const.
		/// </summary>
		internal static Unit defaultXPSpacerWidth = Unit.Pixel(0);

		internal MenuRenderProps(RenderProps rp)
		{
			this.rp = rp;

			// Reading HoverItemStyle here creates the hover style at construction, with its dark
			// blue and white defaults, so HasHoverItemStyle is true for every instance.
			Style t = this.HoverItemStyle;
		}


		// accessors


		public string SeparatorClass
		{
			get
			{
				return this.separatorClass;
			}
			set
			{
				this.separatorClass = value;
			}
		}

		public string TopSelectedStyleClass
		{
			get
			{
				return topSelectedStyleClass;
			}
			set
			{
				topSelectedStyleClass = value;
			}
		}

		public string DisabledClass
		{
			get
			{
				return this.disabledClass;
			}
			set
			{
				this.disabledClass = value;
			}
		}

		public string HoverItemClass
		{
			get
			{
				return this.hoverItemClass;
			}
			set
			{
				this.hoverItemClass = value;
			}
		}

		public string ItemClass
		{
			get
			{
				return this.itemClass;
			}
			set
			{
				this.itemClass = value;
			}
		}

		public string IslandClass
		{
			get
			{
				return this.islandClass;
			}
			set
			{
				this.islandClass = value;
			}
		}

		public Style TopSelectedStyle
		{
			get
			{
				if (this.topSelectedStyle == null)
				{
					// Creation happens once; later reads return the same instance, so edits made
					// through the getter accumulate on one style.
					this.topSelectedStyle = new Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.topSelectedStyle).TrackViewState();
					}
				}

				return this.topSelectedStyle;
			}
		}

		/// <summary>
		/// Checks the field rather than the property, so asking does not create the style.
		/// </summary>
		public bool HasTopSelectedStyle
		{
			get { return !(this.topSelectedStyle == null); }
		}

		public Style SeparatorStyle
		{
			get
			{
				if (this.separatorStyle == null)
				{
					this.separatorStyle = new Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.separatorStyle).TrackViewState();
					}
				
				}

				return this.separatorStyle;
			}
		}
		public bool HasSeparatorStyle
		{
			get { return !(this.separatorStyle == null); }
		}

		public Style DisabledStyle
		{
			get 
			{
				if (this.disabledStyle == null)
				{
					this.disabledStyle = new Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)disabledStyle).TrackViewState();
					}
				}

				return this.disabledStyle;
			}

		}
		public bool HasDisabledStyle
		{
			get { return !(this.disabledStyle == null); }
		}

		public Style IslandStyle
		{
			get 
			{
				if (this.islandStyle == null)
				{
					this.islandStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.islandStyle).TrackViewState();
					}
				}

				return this.islandStyle;
			}

		}
		public bool HasIslandStyle
		{
			get { return !(this.islandStyle == null); }
		}

		public Style ItemStyle
		{
			get 
			{
				if (this.itemStyle == null)
				{
					this.itemStyle = new Style(((IStateManager)rp).IsTrackingViewState);
					
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.itemStyle).TrackViewState();
					}
				}

				return this.itemStyle;
			}

		}
		public bool HasItemStyle
		{
			get { return !(this.itemStyle == null); }
		}

		public Style HoverItemStyle
		{
			get 
			{
				if (this.hoverItemStyle == null)
				{
					this.hoverItemStyle = new Style(((IStateManager)rp).IsTrackingViewState);

					// The hover colors are set before the style starts tracking, so under the
					// IStateManager contract they are baseline values rather than tracked changes.
					this.hoverItemStyle.BackColor = Color.DarkBlue;
					this.hoverItemStyle.ForeColor = Color.White;
					
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.hoverItemStyle).TrackViewState();
					}
				}

				return this.hoverItemStyle;
			}
		}
		public bool HasHoverItemStyle
		{
			get { return !(this.hoverItemStyle == null); }
		}

		public string JavaScriptFileName
		{
			get
			{
				return this.javaScriptFileName;
			}
			set
			{
				this.javaScriptFileName = value;
			}
		}

		public string JavaArraysFileName
		{
			get
			{
				return this.javaArraysFileName;
			}
			set
			{
				this.javaArraysFileName = value;
			}
		}

		public int Left
		{
			get { return this._left; } 
			set { this._left = value; } 
		}

		public int Top
		{
			get { return this._top; } 
			set { this._top = value; } 
		}

		/// <summary>
		/// Plain field with no initializer; it holds default(WebMenuStyle) until set.
		/// </summary>
		public WebMenuStyle WebMenuStyle
		{
			get { return webMenuStyle; }
			set { webMenuStyle = value; }
		}

		public bool LeftHandDisplay
		{
			get { return this.leftHandDisplay; }
			set { this.leftHandDisplay = value; }
		}

		public bool BorderCollapse
		{
			get { return this.borderCollapse; }
			set { this.borderCollapse = value; }
		}

		public string TopSelectedClass
		{
			get { return this.topSelectedClass; }
			set { this.topSelectedClass = value; }
		}

		/// <summary>
		/// Holds only the image file name; nothing in this class joins a path to it.
		/// </summary>
		public string XpSpacerImage
		{
			get { return this.xpSpacerImage; }
			set { this.xpSpacerImage = value; }
		}

		/// <summary>
		/// Starts from defaultXPSpacerWidth, a zero-pixel width, until set.
		/// </summary>
		public System.Web.UI.WebControls.Unit XpSpacerWidth
		{
			get { return this.xpSpacerWidth; }
			set { this.xpSpacerWidth = value; }
		}
	}
}
