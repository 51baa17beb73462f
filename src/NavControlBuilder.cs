using System.Web.UI;
using System.Web.UI.WebControls;

using System.CodeDom;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Defines how tags are handled inside a control.
	/// </summary>
	public class NavControlBuilder : System.Web.UI.ControlBuilder
	{
		/// <summary>
		/// An empty constructor
		/// </summary>
		public NavControlBuilder() : base(){}
	}

}
