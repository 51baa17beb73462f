using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// The tree's style presets, and the dialog that applies one.
	/// </summary>
	public class TreeStylePresets : Form
	{
		/// <summary>
		/// Checked to add sample nodes along with the styles.
		/// </summary>
		public CheckBox AddDefaultItems = new CheckBox();

		private RenderProps renderProps;

		/// <summary>
		/// The tree's render properties the chosen preset is applied to.
		/// </summary>
		public RenderProps RenderProps
		{
			get { return this.renderProps; }
			set { this.renderProps = value; }
		}

		public static void ResetStyles(RenderProps rp)
		{
		}

		public static void DoStandardTree(RenderProps rp)
		{
		}

		public static void DoClassicTree(RenderProps rp)
		{
		}

		public static void DoMSDNTree(RenderProps rp)
		{
		}
	}
}
