// Stand-in for RendererBase and RenderPropsBase of the maker's shared assembly Infragistics.WebUI.Shared,
// which is absent and can't be had. Written from the callers in src/.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Writes a control's HTML through indenting writer helpers.
	/// </summary>
	public abstract class RendererBase
	{
		/// <summary>The writer that Render hands on.</summary>
		protected HtmlTextWriter o;
		/// <summary>Written at each line's end.</summary>
		protected string newLine = "\r\n";
		/// <summary>Written once per indent level.</summary>
		protected string inchar = "\t";
		private int level;

		protected virtual void indent()
		{
			this.level++;
		}

		protected virtual void outdent()
		{
			this.level--;
		}

		protected virtual void wi()
		{
			for (int i = 0; i < this.level; i++)
			{
				this.o.Write(this.inchar);
			}
		}

		protected virtual void w(string t)
		{
			this.o.Write(t);
		}

		protected virtual void wl(string t)
		{
			this.w(t);
			this.wl();
		}

		protected virtual void wl()
		{
			this.w(this.newLine);
		}

		protected virtual void iw(string t)
		{
			this.wi();
			this.w(t);
		}

		protected virtual void iwl(string t)
		{
			this.iw(t);
			this.wl();
		}

		/// <summary>
		/// The CSS name of a border style.
		/// </summary>
		protected string borderStyleToString(BorderStyle bs)
		{
			return bs.ToString().ToLowerInvariant();
		}

		/// <summary>
		/// Writes the control to output.
		/// </summary>
		public virtual void Render(HtmlTextWriter output)
		{
			this.o = output;
			this.VisitObjects(output);
		}

		/// <summary>
		/// Writes the control's parts.
		/// </summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
		}
	}

	/// <summary>
	/// The rendering properties of a control, kept in view state.
	/// </summary>
	public abstract class RenderPropsBase
	{
		private StateBag viewState = new StateBag();
		private bool isTrackingViewState;

		/// <summary>
		/// True for the trial version. No licence is ever found, so it is always true.
		/// </summary>
		protected bool demo = true;

		/// <summary>The client-side name of the control.</summary>
		public string Name { get; set; }

		/// <summary>The control's unique id.</summary>
		public string UniqueID { get; set; }

		/// <summary>The common client script file.</summary>
		public string JavaScriptFileNameCommon
		{
			get { return (string)this.viewState["JavaScriptFileNameCommon"]; }
			set { this.viewState["JavaScriptFileNameCommon"] = value; }
		}

		/// <summary>Writes the HTML without line breaks and indents.</summary>
		public bool CompactRendering
		{
			get
			{
				object o = this.viewState["CompactRendering"];
				return o != null && (bool)o;
			}
			set { this.viewState["CompactRendering"] = value; }
		}

		protected StateBag ViewState
		{
			get { return this.viewState; }
		}

		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		protected void TrackViewState()
		{
			this.isTrackingViewState = true;
			((IStateManager)this.viewState).TrackViewState();
		}
	}
}
