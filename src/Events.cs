using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
    #region WebTreeNodeEventArgs Class

	/// <summary>
	/// Provides data for the Node-related events of the UltraWebTree control.
	/// </summary>
	public class WebTreeNodeEventArgs : EventArgs 
	{
		/// <summary>
		/// The Node associated with this event.
		/// </summary>
		Node node = null;

		/// <summary>
		/// The old text associated with this event.
		/// </summary>
		string oldText = null;

		#region Constructors
		/// <summary>
		/// Creates an instance of WebTreeNodeEventArgs.
		/// </summary>
		/// <param name="node">The associated node.</param>
		internal WebTreeNodeEventArgs(Node node) 
		{
			// The constructors are internal, so only this assembly can raise events with these
			// arguments; OldText stays null with this constructor.
			this.node = node;
		}

		/// <summary>
		/// Creates an instance of WebTreeNodeEventArgs.
		/// </summary>
		/// <param name="node">The associated node.</param>
		/// <param name="oldText">The old text associated with this event.</param>
		internal WebTreeNodeEventArgs(Node node, string oldText)
		{
			this.node = node;
			// OldText is null whenever the one-argument constructor was used, so handlers cannot
			// tell that case from an old text of null.
			this.oldText = oldText;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Gets the node associated with this UltraWebTree event.
		/// </summary>
		public Node Node { get { return node; } }
		
		/// <summary>
		/// Sets and Gets old text associated with this UltraWebTree event.
		/// </summary>
		public string OldText
		{
			get { return oldText; }
			// Public setter: handlers can overwrite the value on the args object.
			set { oldText = value; }
		}

		#endregion
	}
	#endregion

	#region WebTreeNodeCheckedEventArgs Class

	/// <summary>
	/// Provides data for the Node-check related events of the UltraWebTree control.
	/// </summary>
	public class WebTreeNodeCheckedEventArgs : WebTreeNodeEventArgs 
	{
		/// <summary>
		/// The old Checked state associated with this event.
		/// </summary>
		private bool oldChecked = false;

		#region Constructors
		/// <summary>
		/// Creates an instance of WebTreeNodeCheckedEventArgs.
		/// </summary>
		/// <param name="node">The associated node.</param>
		internal WebTreeNodeCheckedEventArgs(Node node, bool oldChecked) : base(node) 
		{ 
			// base(node) leaves OldText null for check events.
			this.oldChecked = oldChecked;
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// Sets/Gets the Old Checked state associated with this UltraWebTree event.
		/// </summary>
		public bool OldChecked
		{
			get { return oldChecked; }
			set { oldChecked = value; }
		}

		#endregion
	}
	#endregion

	#region WebTreeNodeDroppedEventArgs Class


	/// <summary>
	/// Provides data for the Node drag/drop associated events of the UltraWebTree control.
	/// </summary>
	public class WebTreeNodeDroppedEventArgs : EventArgs 
	{
		#region private members
		/// <summary>
		/// The  Source Name associated with this event.
		/// </summary>
		private string sourceName = null;

		/// <summary>
		/// The  Source Data associated with this event.
		/// </summary>
		private string sourceData = null;
		
		/// <summary>
		/// The Node being dropped onto.
		/// </summary>
		private Node node = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates an instance of WebTreeNodeDroppedEventArgs.
		/// </summary>
		/// <param name="node">The associated node that the user dropped on.</param>
		internal WebTreeNodeDroppedEventArgs(Node node, string sourceName, string sourceData) 
		{ 
			// Parameters arrive as (node, sourceName, sourceData); Node is the leaf dropped onto
			// and is read-only, while the two source strings can be replaced by handlers.
			this.sourceName = sourceName;
			this.sourceData = sourceData;
			this.node = node;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Gets or sets Source Name associated with this UltraWebTree event.
		/// </summary>
		public string SourceName
		{
			get { return sourceName; }
			set { sourceName = value; }
		}
		/// <summary>
		/// Gets or sets the Source Data associated with this UltraWebTree event.
		/// </summary>
		public string SourceData 
		{
			get { return sourceData; }
			set { sourceData = value; }
		}
		/// <summary>		
		/// The Node associated with this UltraWebTree event.
		/// </summary>
		public Node Node { get { return node; } }
		#endregion

	}
	#endregion

	#region WebMenuItemEventArgs Class


	/// <summary>
	/// Provides data for the Item-related events of the UltraWebMenu control.
	/// </summary>
	public class WebMenuItemEventArgs : EventArgs 
	{
		/// <summary>
		/// The Item associated with this event.
		/// </summary>
		private Item item = null;

		#region Constructors
		/// <summary>
		/// Creates an instance of WebMenuItemEventArgs.
		/// </summary>
		/// <param name="item">The associated item.</param>
		internal WebMenuItemEventArgs(Item item) 
		{
			// The item is fixed at construction; only the checked subclass adds state.
			this.item = item;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Gets the item associated with this UltraWebMenu event.
		/// </summary>
		public Item Item { get { return item; } }
		#endregion
	}
	#endregion

	#region WebMenuItemCheckedEventArgs Class


	/// <summary>
	/// Provides data for the Item-check related events of the UltraWebMenu control.
	/// </summary>
	public class WebMenuItemCheckedEventArgs : WebMenuItemEventArgs 
	{
		/// <summary>
		/// The old Checked state associated with this event.
		/// </summary>
		private bool oldChecked = false;

		#region Constructors
		/// <summary>
		/// Creates an instance of WebMenuItemCheckedEventArgs.
		/// </summary>
		/// <param name="item">The associated item.</param>
		internal WebMenuItemCheckedEventArgs(Item item, bool oldChecked) : base(item) 
		{ 
			// OldChecked holds the state passed in by the raiser and can be overwritten by
			// handlers.
			this.oldChecked = oldChecked;
		}
		#endregion
		
		#region Public Properties

		/// <summary>
		/// Sets/Gets the Old Checked state associated with this UltraWebMenu event.
		/// </summary>
		public bool OldChecked
		{
			get { return oldChecked; }
			set { oldChecked = value; }
		}

		#endregion
	}
	#endregion

	#region TreeCompareEventArgs Class


	/// <summary>
	/// Provides data for the SortCompare event.
	/// </summary>
	public class TreeCompareEventArgs : EventArgs 
	{
		/// <summary>
		/// The Node being passed with this event.
		/// </summary>
		private Node node = null;

		/// <summary>
		/// The generic object being passed with this event.
		/// </summary>
		private object data = null;

		#region Constructors
		/// <summary>
		/// Creates an instance of TreeCompareEventArgs.
		/// </summary>
		/// <param name="node">The associated node.</param>
		internal TreeCompareEventArgs(Node node, object data) 
		{ 
			// data may be any object or null; it is exposed read-only as CompareObject.
			this.node = node;
			this.data = data;
		}
		#endregion
		
		#region Public Properties
		/// <summary>		
		/// The Node associated with this UltraWebTree event.
		/// </summary>
		public Node Node { get { return node; } }
		
		/// <summary>		
		/// The object being sent with this event.
		/// </summary>
		public object CompareObject { get { return data; } }
		#endregion
	}
	#endregion

	#region WebTreeSelectEventArgs Class

	/// <summary>
	/// Provides data for the Node-Select related events of the UltraWebTree control.
	/// </summary>
	public class WebTreeSelectEventArgs : EventArgs 
	{
		#region Members
		/// <summary>
		/// The Tree node that was selected.
		/// </summary>
		private Node newNode = null;

		/// <summary>
		/// The Tree node that was previously selected.
		/// </summary>
		private Node oldNode = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates an instance of WebTreeSelectEventArgs.
		/// </summary>
		/// <param name="newNode">The node that was selected.</param>
		/// <param name="oldNode">The node that was selected before.</param>
		internal WebTreeSelectEventArgs(Node newNode, Node oldNode) 
		{
			// Both nodes are stored; only NewNode has a public getter.
			this.newNode = newNode;
			this.oldNode = oldNode;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Gets the new node associated.  This node has been selected by the user.
		/// </summary>
		public Node NewNode { get { return newNode; } }
		#endregion
	}
	#endregion

	#region ExpandEffects Class

	/// <summary>
	/// Specifies Animation Effects
	/// </summary>
	public class ExpandEffects : IStateManager
	{
		/// <summary>
		/// Every setting lives in a StateBag created on first use; an unset property returns its
		/// fallback without storing it, so nothing reaches view state until a setter runs.
		/// </summary>
		private bool _isTrackingViewState;
		private StateBag _viewState;

		/// <summary>
		/// The class constructor
		/// </summary>
		public ExpandEffects()
		{
		}

		/// <summary>
		/// Set/Get the ExpandEffect Type
		/// </summary>
		[ DefaultValue(ExpandEffectType.NotSet),
		  NotifyParentProperty(true) ]
		public ExpandEffectType Type 
		{     
			get 
			{               
				// A missing key reads as NotSet; only values assigned through the setter are
				// stored.
				object o = ViewState["ExpandEffectType"];                           
				if (o != null)                       
					return (ExpandEffectType)o;             
				else                           
					return ExpandEffectType.NotSet;         

			}
			set 
			{ 
				ViewState["ExpandEffectType"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect duration
		/// </summary>
		[ DefaultValue(300),
		  NotifyParentProperty(true) ]
		public int Duration 
		{     
			get 
			{               
				// The fallback comes from MenuRenderProps, not a literal; the designer compares
				// against the DefaultValue attribute, so a value is left out of markup only when
				// it equals 300.
				object o = ViewState["Duration"];                           
				if (o != null)                       
					return (int)o;             
				else                           
					return MenuRenderProps.defExpandEffectDuration;         

			}
			set 
			{ 
				ViewState["Duration"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect opacity
		/// </summary>
		[ DefaultValue(100),
		  NotifyParentProperty(true) ]
		public int Opacity 
		{     
			get 
			{               
				// Same pattern as Duration: stored value first, else the MenuRenderProps default.
				object o = ViewState["Opacity"];                           
				if (o != null)                       
					return (int)o;             
				else                           
					return MenuRenderProps.defExpandEffectOpacity;         

			}
			set 
			{ 
				ViewState["Opacity"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect shadow color
		/// </summary>
		[ DefaultValue(""),
		  NotifyParentProperty(true) ]
		public System.Drawing.Color ShadowColor
		{     
			get 
			{               
				object o = ViewState["ShadowColor"];                           
				if (o != null)                       
					return (System.Drawing.Color)o;             
				else                           
					return System.Drawing.Color.LightGray;         
			}
			set 
			{ 
				ViewState["ShadowColor"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect shadow Width
		/// </summary>
		[ DefaultValue(5),
		  NotifyParentProperty(true) ]
		public int ShadowWidth 
		{     
			get 
			{               
				// Stored value, else MenuRenderProps.defExpandEffectShadowWidth.
				object o = ViewState["ShadowWidth"];                           
				if (o != null)                       
					return (int)o;             
				else                           
					return MenuRenderProps.defExpandEffectShadowWidth;         

			}
			set 
			{ 
				ViewState["ShadowWidth"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect delay
		/// </summary>
		[ DefaultValue(200),
		  NotifyParentProperty(true) ]
		public int Delay 
		{     
			get 
			{               
				// Stored value, else MenuRenderProps.defExpandEffectDelay.
				object o = ViewState["Delay"];                           
				if (o != null)                       
					return (int)o;             
				else                           
					return MenuRenderProps.defExpandEffectDelay;         

			}
			set 
			{ 
				ViewState["Delay"] = value; 
			}   
		}

		/// <summary>
		/// Set/Get the Effect removal delay
		/// </summary>
		[ DefaultValue(1000),
		  NotifyParentProperty(true) ]
		public int RemovalDelay 
		{     
			get 
			{               
				// This fallback is the literal 1000, the same figure as its DefaultValue
				// attribute.
				object o = ViewState["RemovalDelay"];                           
				if (o != null)                       
					return (int)o;             
				else                           
					return 1000;         

			}
			set 
			{ 
				ViewState["RemovalDelay"] = value; 
			}   
		}

		/// <summary>
		/// The to string method
		/// </summary>
		/// <returns>A string of the ExpandEffects</returns>
		public override string ToString() {
			// Returns an empty string whatever the settings.
			return "";
		}	

		/// <summary>
		/// Resets the viewstate
		/// </summary>
		public void Reset()
		{
			// Dropping the bag makes every property read its fallback; the next access builds a
			// new bag, tracking again if tracking had already started.
			_viewState = null;
		}

		#region IStateManager

		/// <summary>
		/// Gets the viewstate
		/// </summary>
		[ Browsable(false),
		  DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden) ]
		protected StateBag ViewState {
			get {
				if (_viewState == null) 
				{
					// A bag created after TrackViewState has to track too; a StateBag marks items
					// dirty only while tracking, and SaveViewState saves only dirty items, so
					// values set later would otherwise be lost on postback.
					_viewState = new StateBag();
					if (_isTrackingViewState) {
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}
		/// <summary>
		/// If its tracking the viewstate.
		/// </summary>
		bool    IStateManager.IsTrackingViewState {
			get {
				return _isTrackingViewState;
			}
		}
		/// <summary>
		/// Load the viewstate.
		/// </summary>
		/// <param name="savedState">The viewstate</param>
		void    IStateManager.LoadViewState(object savedState) {
			((IStateManager)ViewState).LoadViewState(savedState);
		}
		/// <summary>
		/// Save the viewstate.
		/// </summary>
		/// <returns>The viewstate</returns>
		object IStateManager.SaveViewState() {
			// No bag means nothing was set since creation or the last Reset, so null is saved and
			// no bag is allocated.
			if (_viewState != null) 
			{
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}
		/// <summary>
		/// Track the viewstate.
		/// </summary>
		void    IStateManager.TrackViewState() {
			// The flag is set first so a bag created later starts tracking on its own.
			_isTrackingViewState = true;
			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();
		}

		#endregion
	}



	#endregion
} // namespace Infragistics.WebUI.UltraWebNavigator
