// Stand-in for the style classes of the maker's shared assembly Infragistics.WebUI.Shared
// (Style, Margin, Padding, BorderDetails, Cursors), which is absent and can't be had.
// Written from the callers in src/: the extra style properties live in the style's own
// view state like the base class's properties, so CopyFrom, Reset, IsEmpty and view state include them.
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Mouse cursors a style can name.
	/// </summary>
	public enum Cursors
	{
		NotSet,
		Auto,
		Default,
		Hand
	}

	/// <summary>
	/// A web style with a background image, custom CSS rules, a cursor, margins, paddings and per-side borders.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style, IStateManager
	{
		private Margin margin;
		private Padding padding;
		private BorderDetails borderDetails;

		/// <summary>
		/// Creates a style that does not track view state yet.
		/// </summary>
		public Style()
		{
		}

		/// <summary>
		/// Creates a style, tracking view state at once when asked.
		/// </summary>
		public Style(bool isTrackingViewState)
		{
			if (isTrackingViewState)
			{
				((IStateManager)this).TrackViewState();
			}
		}

		/// <summary>
		/// The background image; a bare file name is looked up in the control's image directory.
		/// </summary>
		public string BackgroundImage
		{
			get { return (string)this.ViewState["BackgroundImage"]; }
			set { this.ViewState["BackgroundImage"] = value; }
		}

		/// <summary>
		/// Extra CSS declarations, separated by semicolons.
		/// </summary>
		public string CustomRules
		{
			get { return (string)this.ViewState["CustomRules"]; }
			set { this.ViewState["CustomRules"] = value; }
		}

		/// <summary>
		/// The mouse cursor; Auto writes none.
		/// </summary>
		public Cursors Cursor
		{
			get
			{
				object o = this.ViewState["Cursor"];
				return o == null ? Cursors.Auto : (Cursors)o;
			}
			set { this.ViewState["Cursor"] = value; }
		}

		private T Tracked<T>(ref T part) where T : StateObject, new()
		{
			if (part == null)
			{
				part = new T();
				if (this.IsTrackingViewState)
				{
					((IStateManager)part).TrackViewState();
				}
			}
			return part;
		}

		/// <summary>
		/// The style's margins.
		/// </summary>
		public Margin Margin
		{
			get { return this.Tracked(ref this.margin); }
		}

		/// <summary>
		/// The style's paddings.
		/// </summary>
		public Padding Padding
		{
			get { return this.Tracked(ref this.padding); }
		}

		/// <summary>
		/// True once per-side border details have been asked for.
		/// </summary>
		public bool HasBorderDetails
		{
			get { return this.borderDetails != null; }
		}

		/// <summary>
		/// Colors and widths of each border side.
		/// </summary>
		public BorderDetails BorderDetails
		{
			get { return this.Tracked(ref this.borderDetails); }
		}

		public override bool IsEmpty
		{
			get
			{
				return base.IsEmpty && this.BackgroundImage == null && this.CustomRules == null && this.ViewState["Cursor"] == null
					&& (this.margin == null || this.margin.IsEmpty()) && (this.padding == null || this.padding.IsEmpty())
					&& (this.borderDetails == null || this.borderDetails.IsEmpty());
			}
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Style style = s as Style;
			if (style != null && style != this)
			{
				if (style.BackgroundImage != null) this.BackgroundImage = style.BackgroundImage;
				if (style.CustomRules != null) this.CustomRules = style.CustomRules;
				if (style.ViewState["Cursor"] != null) this.Cursor = style.Cursor;
				if (style.margin != null) this.Margin.CopyFrom(style.margin);
				if (style.padding != null) this.Padding.CopyFrom(style.padding);
				if (style.borderDetails != null) this.BorderDetails.CopyFrom(style.borderDetails);
			}
		}

		public override void Reset()
		{
			base.Reset();
			this.ViewState.Remove("BackgroundImage");
			this.ViewState.Remove("CustomRules");
			this.ViewState.Remove("Cursor");
			this.margin = null;
			this.padding = null;
			this.borderDetails = null;
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
			if (this.margin != null) ((IStateManager)this.margin).TrackViewState();
			if (this.padding != null) ((IStateManager)this.padding).TrackViewState();
			if (this.borderDetails != null) ((IStateManager)this.borderDetails).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[] {
				base.SaveViewState(),
				this.margin == null ? null : ((IStateManager)this.margin).SaveViewState(),
				this.padding == null ? null : ((IStateManager)this.padding).SaveViewState(),
				this.borderDetails == null ? null : ((IStateManager)this.borderDetails).SaveViewState() };
			return Array.TrueForAll(state, delegate(object o) { return o == null; }) ? null : state;
		}

		void IStateManager.LoadViewState(object state)
		{
			object[] parts = state as object[];
			if (parts == null)
			{
				base.LoadViewState(state);
				return;
			}
			base.LoadViewState(parts[0]);
			if (parts[1] != null) ((IStateManager)this.Margin).LoadViewState(parts[1]);
			if (parts[2] != null) ((IStateManager)this.Padding).LoadViewState(parts[2]);
			if (parts[3] != null) ((IStateManager)this.BorderDetails).LoadViewState(parts[3]);
		}
	}

	/// <summary>
	/// A set of values kept in a state bag of its own.
	/// </summary>
	public abstract class StateObject : IStateManager
	{
		private StateBag viewState = new StateBag();

		internal StateBag ViewState
		{
			get { return this.viewState; }
		}

		internal Unit GetUnit(string key)
		{
			object o = this.viewState[key];
			return o == null ? Unit.Empty : (Unit)o;
		}

		internal Color GetColor(string key)
		{
			object o = this.viewState[key];
			return o == null ? Color.Empty : (Color)o;
		}

		/// <summary>
		/// True when no value is set.
		/// </summary>
		public bool IsEmpty()
		{
			return this.viewState.Count == 0;
		}

		internal void CopyFrom(StateObject source)
		{
			foreach (string key in source.viewState.Keys)
			{
				this.viewState[key] = source.viewState[key];
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)this.viewState).IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)this.viewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)this.viewState).TrackViewState();
		}
	}

	/// <summary>
	/// Space around each side of an element.
	/// </summary>
	public abstract class Sides : StateObject
	{
		/// <summary>Top side.</summary>
		public Unit Top { get { return this.GetUnit("Top"); } set { this.ViewState["Top"] = value; } }
		/// <summary>Left side.</summary>
		public Unit Left { get { return this.GetUnit("Left"); } set { this.ViewState["Left"] = value; } }
		/// <summary>Right side.</summary>
		public Unit Right { get { return this.GetUnit("Right"); } set { this.ViewState["Right"] = value; } }
		/// <summary>Bottom side.</summary>
		public Unit Bottom { get { return this.GetUnit("Bottom"); } set { this.ViewState["Bottom"] = value; } }

		/// <summary>
		/// The CSS value of the four sides ("top right bottom left"), or "" when none is set.
		/// </summary>
		public override string ToString()
		{
			if (this.IsEmpty())
			{
				return "";
			}
			return this.Top + " " + this.Right + " " + this.Bottom + " " + this.Left;
		}
	}

	/// <summary>
	/// The margins of an element.
	/// </summary>
	public class Margin : Sides
	{
	}

	/// <summary>
	/// The paddings of an element.
	/// </summary>
	public class Padding : Sides
	{
	}

	/// <summary>
	/// The color and width of each border side.
	/// </summary>
	public class BorderDetails : StateObject
	{
		/// <summary>Left border color.</summary>
		public Color ColorLeft { get { return this.GetColor("ColorLeft"); } set { this.ViewState["ColorLeft"] = value; } }
		/// <summary>Top border color.</summary>
		public Color ColorTop { get { return this.GetColor("ColorTop"); } set { this.ViewState["ColorTop"] = value; } }
		/// <summary>Right border color.</summary>
		public Color ColorRight { get { return this.GetColor("ColorRight"); } set { this.ViewState["ColorRight"] = value; } }
		/// <summary>Bottom border color.</summary>
		public Color ColorBottom { get { return this.GetColor("ColorBottom"); } set { this.ViewState["ColorBottom"] = value; } }
		/// <summary>Left border width.</summary>
		public Unit WidthLeft { get { return this.GetUnit("WidthLeft"); } set { this.ViewState["WidthLeft"] = value; } }
		/// <summary>Top border width.</summary>
		public Unit WidthTop { get { return this.GetUnit("WidthTop"); } set { this.ViewState["WidthTop"] = value; } }
		/// <summary>Right border width.</summary>
		public Unit WidthRight { get { return this.GetUnit("WidthRight"); } set { this.ViewState["WidthRight"] = value; } }
		/// <summary>Bottom border width.</summary>
		public Unit WidthBottom { get { return this.GetUnit("WidthBottom"); } set { this.ViewState["WidthBottom"] = value; } }
	}
}
