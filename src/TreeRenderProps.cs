/*
 * Keeps the tree's rendering settings: CSS class names, lazily created node styles, the client
 * script path, a default selected image, and drag and drop flags. Each style getter creates its
 * Style on first read and starts view-state tracking on it when the owning RenderProps already
 * tracks, so changes made after creation are tracked like the owner's own. The Has... properties
 * test only the field, so callers can check for a style without creating one. The drag and drop
 * flags are not fields but entries in the owner's ViewState, so they live in the owner's state
 * rather than in this object.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using Infragistics.WebUI.Shared;
	using System.Web.UI;


	/// <summary>
	/// Summary description for TreeRenderProps.
	/// </summary>
	public class TreeRenderProps
	{
		/// <summary>
		/// Default client script path; JavaScriptFileName starts with it and may replace it.
		/// </summary>
		internal const string javaScriptFileNameTreeDefault = "/ig_common/WebNavigator31/ig_webtree.js";
		
		private string javaScriptFileName = javaScriptFileNameTreeDefault;
		/// <summary>
		/// Null until set; nothing in this class supplies a fallback image.
		/// </summary>
		private string defaultSelectedImage = null;

		string nodeEditClass = null;
		string nodeClass = null;
		string disabledClass = null;
		string rootNodeClass = null;
		string parentNodeClass = null;
		string leafNodeClass = null;
		string selectedNodeClass = null;
		string hoverNodeClass = null;
		string islandClass = null;

		Infragistics.WebUI.Shared.Style nodeEditStyle = null;
		Infragistics.WebUI.Shared.Style disabledStyle = null;
		Infragistics.WebUI.Shared.Style islandStyle = null;
		Infragistics.WebUI.Shared.Style nodeStyle = null;
		Infragistics.WebUI.Shared.Style rootNodeStyle = null;
		Infragistics.WebUI.Shared.Style parentNodeStyle = null;
		Infragistics.WebUI.Shared.Style leafNodeStyle = null;
		Infragistics.WebUI.Shared.Style hoverNodeStyle = null;
		Infragistics.WebUI.Shared.Style selectedNodeStyle = null;

		/// <summary>
		/// Owner whose view state and tracking flag this object shares; it must be non-null and
		/// implement IStateManager, as the constructor already reads a style through it.
		/// </summary>
		private RenderProps rp;

		internal TreeRenderProps(RenderProps rp)
		{
			this.rp = rp;

			// Reading SelectedNodeStyle creates it now, so HasSelectedNodeStyle is true for every
			// instance, while the other Has... properties stay false until their style is read.
			Style t = this.SelectedNodeStyle;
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

		public string DefaultSelectedImage
		{
			get
			{
				return this.defaultSelectedImage;
			}
			set
			{
				this.defaultSelectedImage = value;
			}
		}

		public bool AllowDrag
		{
			get
			{
				// A missing key reads as false, so a fresh owner allows no dragging; once set, the
				// entry is a boxed bool and the cast relies on that.
				object allowDragObj = rp.ViewState["AllowDrag"];
				return ((allowDragObj != null) && (bool)allowDragObj);
			}
			set
			{
				rp.ViewState["AllowDrag"] = value;
			}
		}
		
		public bool AllowDrop
		{
			get
			{
				object allowDropObj = rp.ViewState["AllowDrop"];
				return ((allowDropObj != null) && (bool)allowDropObj);
			}
			set
			{
				// The setter stores true or false explicitly, so after one assignment the key
				// exists even when the value is false.
				rp.ViewState["AllowDrop"] = value;
			}
		}

		
		/// <summary>
		/// The class-name properties are plain fields with no defaults and, unlike AllowDrag and
		/// AllowDrop, are not kept in the owner's ViewState.
		/// </summary>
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

		public string NodeEditClass
		{	
			get
			{
				return this.nodeEditClass;
			}
			set
			{
				this.nodeEditClass = value;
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

		public string NodeClass
		{
			get
			{
				return this.nodeClass;
			}
			set
			{
				this.nodeClass = value;
			}
		}

		public string RootNodeClass
		{
			get
			{
				return this.rootNodeClass;
			}
			set
			{
				this.rootNodeClass = value;
			}
		}

		public string ParentNodeClass
		{
			get
			{
				return this.parentNodeClass;
			}
			set
			{
				this.parentNodeClass = value;
			}
		}

		public string LeafNodeClass
		{
			get
			{
				return this.leafNodeClass;
			}
			set
			{
				this.leafNodeClass = value;
			}
		}

		public string SelectedNodeClass
		{
			get
			{
				return this.selectedNodeClass;
			}
			set
			{
				this.selectedNodeClass = value;
			}
		}

		public string HoverNodeClass
		{
			get
			{
				return this.hoverNodeClass;
			}
			set
			{
				this.hoverNodeClass = value;
			}
		}

		public Infragistics.WebUI.Shared.Style NodeEditStyle
		{
			get
			{
				if (this.nodeEditStyle == null)
				{
					// Created at most once per instance; later reads return the same style, so
					// settings made through the getter accumulate.
					this.nodeEditStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					// If the owner is not yet tracking, the new style is left untracked here.
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.nodeEditStyle).TrackViewState();
					}
				}

				return this.nodeEditStyle;
			}
		}
		/// <summary>
		/// Reads the field, not the property, so the check itself never creates the style.
		/// </summary>
		public bool HasNodeEditStyle
		{
			get { return !(this.nodeEditStyle == null); }
		}

		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				if (this.disabledStyle == null)
				{
					this.disabledStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.disabledStyle).TrackViewState();
					}
				}

				return this.disabledStyle;
			}
		}

		public bool HasDisabledStyle
		{
			get { return !(this.disabledStyle == null); }
		}

		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				if (this.islandStyle == null)
				{
					this.islandStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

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

		/// <summary>
		/// NodeStyle, RootNodeStyle, ParentNodeStyle and LeafNodeStyle are separate objects; this
		/// class does not merge them.
		/// </summary>
		public Infragistics.WebUI.Shared.Style NodeStyle
		{
			get
			{
				if (this.nodeStyle == null)
				{
					this.nodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.nodeStyle).TrackViewState();
					}
				}

				return this.nodeStyle;
			}
		}
		public bool HasNodeStyle
		{
			get { return !(this.nodeStyle == null); }
		}

		public Infragistics.WebUI.Shared.Style RootNodeStyle
		{
			get 
			{
				if (this.rootNodeStyle == null)
				{
					this.rootNodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.rootNodeStyle).TrackViewState();
					}
				}
		
				return this.rootNodeStyle;
			}
		}
		public bool HasRootNodeStyle
		{
			get { return !(this.rootNodeStyle == null); }
		}
	
		public Infragistics.WebUI.Shared.Style ParentNodeStyle
		{
			get 
			{ 
				if (this.parentNodeStyle == null)
				{
					this.parentNodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);
					
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.parentNodeStyle).TrackViewState();
					}
				}
		 
				return this.parentNodeStyle; 
			}
		}
		public bool HasParentNodeStyle
		{
			get { return !(this.parentNodeStyle == null); }
		}
	
		public Infragistics.WebUI.Shared.Style LeafNodeStyle
		{
			get 
			{ 
				if (this.leafNodeStyle == null)
				{
					this.leafNodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.leafNodeStyle).TrackViewState();
					}
				}
		
				return this.leafNodeStyle; 
			}
		}
		public bool HasLeafNodeStyle
		{
			get { return !(this.leafNodeStyle == null); }
		}

		/// <summary>
		/// The hover style gets no default colors here, unlike the menu's hover style.
		/// </summary>
		public Infragistics.WebUI.Shared.Style HoverNodeStyle
		{
			get
			{
				if (this.hoverNodeStyle == null)
				{
					this.hoverNodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);
					
					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.hoverNodeStyle).TrackViewState();
					}
				}
		 
				return this.hoverNodeStyle;
			 }
		}
		public bool HasHoverNodeStyle
		{
			get { return !(this.hoverNodeStyle == null); }
		}

		/// <summary>
		/// Because the constructor reads this property, the null branch has already run by the time
		/// outside code calls it.
		/// </summary>
		public Infragistics.WebUI.Shared.Style SelectedNodeStyle
		{
			get
			{
				if (this.selectedNodeStyle == null)
				{
					this.selectedNodeStyle = new Infragistics.WebUI.Shared.Style(((IStateManager)rp).IsTrackingViewState);

					if (((IStateManager)rp).IsTrackingViewState == true)
					{
						((IStateManager)this.selectedNodeStyle).TrackViewState();
					}
				}
		 
				return this.selectedNodeStyle;
			}
		}
		public bool HasSelectedNodeStyle
		{
			get { return !(this.selectedNodeStyle == null); }
		}

	}
}
