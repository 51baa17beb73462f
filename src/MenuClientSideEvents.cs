using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Server-side menu event bindings for client-side
	/// (javascript) code.
	/// </summary>
	[Serializable()]
	public class MenuClientSideEvents : IStateManager
	{
		private bool _isTrackingViewState = false;
		/// <summary>
		/// Created only on first use, so an object with no handlers set saves nothing.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Default constructor
		/// </summary>
		public MenuClientSideEvents() { }

		#region Public properties
		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is invoked when the menu has been initialized on the client
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("menuId")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_InitializeMenu")]
		public string InitializeMenu
		{
			get
			{
				// A handler that was never set reads as null, not as the empty string.
				object oVal = ViewState["InitializeMenu"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["InitializeMenu"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is invoked when an item's check box is checked or unchecked
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("menuId, itemId, bChecked")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemChecked")]
		public string ItemChecked
		{
			get
			{
				object oVal = ViewState["ItemChecked"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["ItemChecked"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is invoked when an item is clicked
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("menuId, itemId")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemClick")]
		public string ItemClick
		{
			get
			{
				object oVal = ViewState["ItemClick"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["ItemClick"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is invoked when a sub-menu is shown or hidden
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("menuId, itemId, bDisplay")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_SubMenuDisplay")]
		public string SubMenuDisplay
		{
			get
			{
				object oVal = ViewState["SubMenuDisplay"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["SubMenuDisplay"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is invoked when the mouse moves over or off an item
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("menuId, itemId, bHover")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemHover")]
		public string ItemHover
		{
			get
			{
				object oVal = ViewState["ItemHover"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["ItemHover"] = value;
			}
		}
		#endregion

		#region ViewState
		[Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				if( _viewState == null )
				{
					// The constructor argument is false, so keys are matched case-sensitively and
					// must be spelled exactly as in the accessors.
					_viewState = new StateBag( false );

					// A bag created after tracking has begun must track at once, or handlers set
					// later would not be saved.
					if( _isTrackingViewState )
						( (IStateManager)_viewState ).TrackViewState();
				}

				return _viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Loading goes through the property so that the bag exists to receive the state. Saving
		/// reads the field, so it never creates a bag just to return null.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			( (IStateManager)ViewState ).LoadViewState( savedState );
		}

		object IStateManager.SaveViewState()
		{
			return ( _viewState != null ) ? ( (IStateManager)_viewState ).SaveViewState() : null;
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;

			// If there is no bag yet, the ViewState getter starts tracking it when it is created,
			// based on _isTrackingViewState.
			if( _viewState != null )
				( (IStateManager)_viewState ).TrackViewState();
		}

		#endregion	//ViewState
	}
}
