/*
 * Holds five on/off flags for tree events in a lazily created StateBag, so they persist across
 * postbacks through the IStateManager methods. Each getter returns its default when no value is
 * stored: true for every flag except NodeChanged, which defaults to false.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Win32;
using Infragistics.WebUI.UltraWebNavigator.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class WebTreeAutoPostback : IStateManager
	{
		public WebTreeAutoPostback()
		{
		}

		#region Properties

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("")]
		public bool NodeDropped
		{
			get
			{
				// A null entry means the flag was never set, so the getter returns the same value
				// as the DefaultValue attribute.
				if (ViewState["NodeDropped"] == null)
					return true;
				return (bool)ViewState["NodeDropped"];
			}
			set
			{
				ViewState["NodeDropped"] = value;
			}
		}

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("")]
		public bool NodeExpanded
		{
			get
			{
				if (ViewState["NodeExpanded"] == null)
					return true;
				return (bool)ViewState["NodeExpanded"];
			}
			set
			{
				ViewState["NodeExpanded"] = value;
			}
		}

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("")]
		public bool NodeCollapsed
		{
			get
			{
				if (ViewState["NodeCollapsed"] == null)
					return true;
				return (bool)ViewState["NodeCollapsed"];
			}
			set
			{
				ViewState["NodeCollapsed"] = value;
			}
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("")]
		public bool NodeChanged
		{
			get
			{
				if (ViewState["NodeChanged"] == null)
					return false;
				return (bool)ViewState["NodeChanged"];
			}
			set
			{
				ViewState["NodeChanged"] = value;
			}
		}

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("")]
		public bool NodeChecked
		{
			get
			{
				if (ViewState["NodeChecked"] == null)
					return true;
				return (bool)ViewState["NodeChecked"];
			}
			set
			{
				ViewState["NodeChecked"] = value;
			}
		}

		#endregion Properties

		#region ViewState methods

		/// <summary>
		/// Set by TrackViewState; a StateBag created afterwards starts tracking at once.
		/// </summary>
		private bool isTrackingViewState;
		private StateBag _viewState;
		
		protected bool IsTrackingViewState { get { return isTrackingViewState; } set { isTrackingViewState = value; } }
		
		// Expose ViewState to child classes
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get 
			{ 
				if (_viewState == null)
				{
					_viewState = new StateBag();
					// Without this, values set on a bag created after tracking began would not be
					// marked dirty and would be left out of the saved state.
					if (IsTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState; 
			}
		}

		/// <summary>
		/// Marks every stored key dirty, so the next save includes values set before tracking
		/// began; nothing happens before the bag exists.
		/// </summary>
		internal void SetDirty()
		{
			if (_viewState != null)
			{
				ICollection keys = _viewState.Keys;
				foreach (string key in keys)
				{
					_viewState.SetItemDirty(key, true);
				}
			}
		}

		// ---------------------------------- IStateManager Methods ----------------------------------

		bool IStateManager.IsTrackingViewState 
		{
			get { return IsTrackingViewState; }
		}

		/// <summary>
		/// Expects the one-element array produced by SaveViewState; an empty slot means nothing was
		/// stored, and loading creates the bag on demand.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = null;

			if (savedState == null)
				return;

			state = (object[])savedState;

			if (state[0] != null)
				((IStateManager)ViewState).LoadViewState(state[0]);

		}

		object IStateManager.SaveViewState()
		{
			Object[] state = new object[1];

			// The slot stays null when no flag was ever touched, so no empty bag is created just
			// to save it.
			if ( _viewState != null)
				state[0] = ((IStateManager)_viewState).SaveViewState();
			
			return state;
		}

		void IStateManager.TrackViewState()
		{
			IsTrackingViewState = true;
			if ( _viewState != null )
				((IStateManager)_viewState).TrackViewState();			
		}

		#endregion ViewState methods
		
		/// <summary>
		/// Returns an empty string, so any display of this object shows no text.
		/// </summary>
		public override string ToString()
		{
			return "";

		}


	}
}
