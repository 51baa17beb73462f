using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// The menu's style presets, and the dialog that applies one.
	/// </summary>
	public class MenuStylePresets : Form
	{
		/// <summary>
		/// Checked to add sample items along with the styles.
		/// </summary>
		public CheckBox AddDefaultItems = new CheckBox();

		private RenderProps renderProps;

		/// <summary>
		/// The menu's render properties the chosen preset is applied to.
		/// </summary>
		public RenderProps RenderProps
		{
			get { return this.renderProps; }
			set { this.renderProps = value; }
		}

		public static void ResetStyles(RenderProps rp)
		{
		}

		public static void DoWebStandardMenu(RenderProps rp)
		{
		}

		public static void DoJetBlackMenu(RenderProps rp)
		{
		}

		public static void DoOffice2003Silver(RenderProps rp)
		{
		}

		public static void DoOffice2003Blue(RenderProps rp)
		{
		}

		public static void DoOffice2003Olive(RenderProps rp)
		{
		}

		public static void DoWinClientMenu(RenderProps rp)
		{
		}

		public static void DoXPClientMenuSilver(RenderProps rp)
		{
		}

		public static void DoXPClientMenuBlue(RenderProps rp)
		{
		}

		public static void DoXPClientMenuOlive(RenderProps rp)
		{
		}

		public static void DoMSDNMenu(RenderProps rp)
		{
		}
	}
}
