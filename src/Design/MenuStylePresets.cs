using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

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
		public System.Windows.Forms.CheckBox AddDefaultItems = new System.Windows.Forms.CheckBox();

		private System.Windows.Forms.ListBox presetList = new System.Windows.Forms.ListBox();
		private System.Windows.Forms.Button okButton = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button cancelButton = new System.Windows.Forms.Button();
		private RenderProps renderProps;

		/// <summary>
		/// Creates the dialog: the presets to choose from, AddDefaultItems, OK and Cancel.
		/// </summary>
		public MenuStylePresets()
		{
			this.Text = "Select Style Presets";
			this.ClientSize = new Size(260, 230);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.presetList.SetBounds(10, 10, 240, 140);
			// The list shows the enum names in declaration order. OnOkClick casts the list index
			// back to the enum, so the enum values must run 0, 1, 2 and so on with no gaps.
			this.presetList.Items.AddRange(Enum.GetNames(typeof(WebMenuStylePresets)));
			// Preselecting the first entry means OK always has a preset to apply.
			this.presetList.SelectedIndex = 0;
			this.AddDefaultItems.SetBounds(10, 160, 240, 20);
			this.AddDefaultItems.Text = "Add default items";
			this.okButton.SetBounds(90, 195, 75, 25);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.SetBounds(175, 195, 75, 25);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange(new Control[] { this.presetList, this.AddDefaultItems, this.okButton, this.cancelButton });
		}

		/// <summary>
		/// The menu's render properties the chosen preset is applied to.
		/// </summary>
		public RenderProps RenderProps
		{
			get { return this.renderProps; }
			set { this.renderProps = value; }
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			// RenderProps must be set before OK is pressed. The form still closes afterwards
			// through the button's DialogResult.
			this.renderProps.webMenu.SetStylePresets((WebMenuStylePresets)this.presetList.SelectedIndex, true);
			if (this.AddDefaultItems.Checked)
			{
				// The sample items are appended to the existing items and nothing is cleared. That
				// gives three top items with two children each.
				for (int i = 1; i <= 3; i++)
				{
					Item top = this.renderProps.Items.Add("Menu " + i);
					top.Items.Add("Item 1");
					top.Items.Add("Item 2");
				}
			}
		}

		/// <summary>
		/// Takes every style, class, level and image setting back to the menu's plain defaults.
		/// </summary>
		public static void ResetStyles(RenderProps rp)
		{
			// This clears the class styles and levels as well, so a TopClass added by Apply is
			// gone afterwards.
			MenuRenderProps mp = rp.MenuProps;
			rp.Styles.Clear();
			rp.Levels.Clear();
			rp.Style.Reset();
			// Only the styles the Has flags report are reset.
			if (mp.HasItemStyle) mp.ItemStyle.Reset();
			if (mp.HasHoverItemStyle) mp.HoverItemStyle.Reset();
			if (mp.HasIslandStyle) mp.IslandStyle.Reset();
			if (mp.HasDisabledStyle) mp.DisabledStyle.Reset();
			if (mp.HasSeparatorStyle) mp.SeparatorStyle.Reset();
			if (mp.HasTopSelectedStyle) mp.TopSelectedStyle.Reset();
			rp.HoverClass = null;
			rp.DefaultItemClass = null;
			rp.DefaultIslandClass = null;
			rp.DisabledClass = null;
			rp.SeparatorClass = null;
			mp.TopSelectedClass = null;
			mp.WebMenuStyle = WebMenuStyle.WebStandard;
			rp.SubMenuImage = "ig_menuTri.gif";
		}

		// the parts every preset sets: the kind of menu, the island, the items' font, hover and top selection
		private static void Apply(RenderProps rp, WebMenuStyle menuStyle, Color back, Color fore, Color hoverBack, Color hoverFore, Color border, string font)
		{
			// Nothing is reset first. Settings this method does not set keep their earlier values,
			// so call ResetStyles beforehand for a clean result.
			MenuRenderProps mp = rp.MenuProps;
			mp.WebMenuStyle = menuStyle;
			mp.IslandStyle.BackColor = back;
			mp.IslandStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			mp.IslandStyle.BorderWidth = Unit.Pixel(1);
			mp.IslandStyle.BorderColor = border;
			mp.ItemStyle.ForeColor = fore;
			mp.ItemStyle.Font.Name = font;
			mp.ItemStyle.Font.Size = FontUnit.Point(8);
			mp.HoverItemStyle.BackColor = hoverBack;
			mp.HoverItemStyle.ForeColor = hoverFore;
			// The top selected item uses the same colors as the hover.
			mp.TopSelectedStyle.BackColor = hoverBack;
			mp.TopSelectedStyle.ForeColor = hoverFore;
			mp.DisabledStyle.ForeColor = Color.Gray;
			rp.Style.BackColor = back;
			// the top items' class, as the default menu styles give it: the design-time HTML takes item styles from classes
			Style top = rp.Styles.StyleFromKey("TopClass");
			// An existing TopClass is reused, so applying a preset again adds no duplicate key and
			// simply overwrites its colors and font.
			if (top == null)
				top = rp.Styles.Add("TopClass", new Style());
			top.ForeColor = fore;
			top.Font.Name = font;
			top.Font.Size = FontUnit.Point(8);
			// Level 0 is the top items, and they pick up the shared class by name.
			rp.Levels[0].LevelClass = "TopClass";
		}

		/// <summary>
		/// The light web menu: silver island, dark blue hover.
		/// </summary>
		public static void DoWebStandardMenu(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.WebStandard, Color.Silver, Color.Black, Color.DarkBlue, Color.White, Color.Gray, "Verdana");
		}

		/// <summary>
		/// A dark menu: black island, white text, grey hover.
		/// </summary>
		public static void DoJetBlackMenu(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.WebStandard, Color.Black, Color.White, Color.DimGray, Color.White, Color.DimGray, "Verdana");
		}

		/// <summary>
		/// Office 2003, silver scheme.
		/// </summary>
		public static void DoOffice2003Silver(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.FromArgb(243, 243, 247), Color.Black, Color.FromArgb(255, 238, 194), Color.Black, Color.FromArgb(124, 124, 148), "Tahoma");
		}

		/// <summary>
		/// Office 2003, blue scheme.
		/// </summary>
		public static void DoOffice2003Blue(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.FromArgb(246, 246, 246), Color.Black, Color.FromArgb(255, 238, 194), Color.Black, Color.FromArgb(0, 45, 150), "Tahoma");
		}

		/// <summary>
		/// Office 2003, olive scheme.
		/// </summary>
		public static void DoOffice2003Olive(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.FromArgb(244, 244, 238), Color.Black, Color.FromArgb(255, 238, 194), Color.Black, Color.FromArgb(117, 141, 94), "Tahoma");
		}

		/// <summary>
		/// Windows 2000: grey raised menus with a navy hover.
		/// </summary>
		public static void DoWinClientMenu(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.WinClient, Color.LightGray, Color.Black, Color.Navy, Color.White, Color.Gray, "MS Sans Serif");
			// This must follow Apply, which sets the island border to Solid.
			rp.MenuProps.IslandStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Outset;
		}

		/// <summary>
		/// Windows XP, silver scheme.
		/// </summary>
		public static void DoXPClientMenuSilver(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.WhiteSmoke, Color.Black, Color.FromArgb(182, 189, 210), Color.Black, Color.FromArgb(167, 166, 170), "Tahoma");
		}

		/// <summary>
		/// Windows XP, blue scheme.
		/// </summary>
		public static void DoXPClientMenuBlue(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.WhiteSmoke, Color.Black, Color.FromArgb(49, 106, 197), Color.White, Color.FromArgb(0, 84, 227), "Tahoma");
		}

		/// <summary>
		/// Windows XP, olive scheme.
		/// </summary>
		public static void DoXPClientMenuOlive(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.XPClient, Color.WhiteSmoke, Color.Black, Color.FromArgb(147, 160, 112), Color.White, Color.FromArgb(143, 165, 110), "Tahoma");
		}

		/// <summary>
		/// The MSDN library's menu: white island, small Verdana text, pale blue hover.
		/// </summary>
		public static void DoMSDNMenu(RenderProps rp)
		{
			Apply(rp, WebMenuStyle.WebStandard, Color.White, Color.Black, Color.FromArgb(182, 189, 210), Color.Black, Color.FromArgb(10, 36, 106), "Verdana");
		}
	}
}
