using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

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
		public System.Windows.Forms.CheckBox AddDefaultItems = new System.Windows.Forms.CheckBox();

		private System.Windows.Forms.ListBox presetList = new System.Windows.Forms.ListBox();
		private System.Windows.Forms.Button okButton = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button cancelButton = new System.Windows.Forms.Button();
		private RenderProps renderProps;

		/// <summary>
		/// Creates the dialog: the presets to choose from, AddDefaultItems, OK and Cancel.
		/// </summary>
		public TreeStylePresets()
		{
			this.Text = "Select Style Presets";
			this.ClientSize = new Size(260, 170);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.presetList.SetBounds(10, 10, 240, 80);
			// Names come from Enum.GetNames, ordered by value; OnOkClick casts SelectedIndex back
			// to WebTreeStylePresets, so list position i matches a preset only while the enum
			// values run 0, 1, 2, … without gaps.
			this.presetList.Items.AddRange(Enum.GetNames(typeof(WebTreeStylePresets)));
			// Starting at index 0 means OK never casts -1 into WebTreeStylePresets.
			this.presetList.SelectedIndex = 0;
			this.AddDefaultItems.SetBounds(10, 100, 240, 20);
			this.AddDefaultItems.Text = "Add default nodes";
			this.okButton.SetBounds(90, 135, 75, 25);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			// Click runs before the OK DialogResult closes the form; the handler dereferences
			// renderProps, so RenderProps has to be set before the dialog is shown.
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.SetBounds(175, 135, 75, 25);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange(new Control[] { this.presetList, this.AddDefaultItems, this.okButton, this.cancelButton });
		}

		/// <summary>
		/// The tree's render properties the chosen preset is applied to.
		/// </summary>
		public RenderProps RenderProps
		{
			get { return this.renderProps; }
			set { this.renderProps = value; }
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			this.renderProps.webTree.SetStylePresets((WebTreeStylePresets)this.presetList.SelectedIndex, true);
			if (this.AddDefaultItems.Checked)
			{
				// Two roots, "Root Node 1" and "Root Node 2", each with "Child Node 1" and "Child
				// Node 2": six nodes in all.
				for (int i = 1; i <= 2; i++)
				{
					Node root = this.renderProps.Nodes.Add("Root Node " + i);
					root.Nodes.Add("Child Node 1");
					root.Nodes.Add("Child Node 2");
				}
			}
		}

		/// <summary>
		/// Takes every style, class, level and image setting back to the tree's plain defaults.
		/// </summary>
		public static void ResetStyles(RenderProps rp)
		{
			TreeRenderProps tp = rp.TreeProps;
			// Collections are cleared first, then the shared style, then each per-role style the
			// tree reports it has.
			rp.Styles.Clear();
			rp.Levels.Clear();
			rp.Style.Reset();
			if (tp.HasNodeStyle) tp.NodeStyle.Reset();
			if (tp.HasRootNodeStyle) tp.RootNodeStyle.Reset();
			if (tp.HasParentNodeStyle) tp.ParentNodeStyle.Reset();
			if (tp.HasLeafNodeStyle) tp.LeafNodeStyle.Reset();
			if (tp.HasHoverNodeStyle) tp.HoverNodeStyle.Reset();
			if (tp.HasSelectedNodeStyle) tp.SelectedNodeStyle.Reset();
			if (tp.HasIslandStyle) tp.IslandStyle.Reset();
			if (tp.HasDisabledStyle) tp.DisabledStyle.Reset();
			if (tp.HasNodeEditStyle) tp.NodeEditStyle.Reset();
			rp.HiliteClass = null;
			rp.HoverClass = null;
			rp.DefaultIslandClass = null;
			rp.DefaultItemClass = null;
			rp.DisabledClass = null;
			rp.NodeEditClass = null;
			rp.DefaultImage = null;
			rp.RootNodeImageUrl = null;
			rp.ParentNodeImageUrl = null;
			rp.LeafNodeImageUrl = null;
			// Restored to the same image names that DoStandardTree and DoMSDNTree set, not to
			// null.
			rp.ExpandImage = "ig_treePlus.gif";
			rp.CollapseImage = "ig_treeMinus.gif";
			rp.WebTreeTarget = WebTreeTarget.HierarchicalTree;
			// 20 is the reset indentation; only DoMSDNTree changes it, to 12.
			rp.Indentation = 20;
		}

		/// <summary>
		/// A light tree: plus and minus images, a plain font, underlined hover and a pale selection.
		/// </summary>
		public static void DoStandardTree(RenderProps rp)
		{
			// The Do* presets set only what they change; every other setting keeps its current
			// value, so an earlier preset's choices stay unless ResetStyles runs first.
			rp.WebTreeTarget = WebTreeTarget.HierarchicalTree;
			rp.ExpandImage = "ig_treePlus.gif";
			rp.CollapseImage = "ig_treeMinus.gif";
			rp.Style.Font.Name = "Verdana";
			rp.Style.Font.Size = FontUnit.Point(8);
			rp.Style.BackColor = Color.White;
			rp.TreeProps.HoverNodeStyle.Font.Underline = true;
			rp.TreeProps.SelectedNodeStyle.BackColor = Color.LightSteelBlue;
			rp.TreeProps.SelectedNodeStyle.ForeColor = Color.Black;
		}

		/// <summary>
		/// The classic tree: joining lines, bold root nodes and a dark blue selection.
		/// </summary>
		public static void DoClassicTree(RenderProps rp)
		{
			// Leaves ExpandImage and CollapseImage as they are.
			rp.WebTreeTarget = WebTreeTarget.ClassicTree;
			rp.Style.Font.Name = "Arial";
			rp.Style.Font.Size = FontUnit.Point(9);
			rp.Style.BackColor = Color.Ivory;
			rp.TreeProps.RootNodeStyle.Font.Bold = true;
			rp.TreeProps.HoverNodeStyle.ForeColor = Color.Red;
			rp.TreeProps.SelectedNodeStyle.BackColor = Color.DarkBlue;
			rp.TreeProps.SelectedNodeStyle.ForeColor = Color.White;
		}

		/// <summary>
		/// The MSDN library's table of contents: small Verdana text, narrow indentation, a grey selection box.
		/// </summary>
		public static void DoMSDNTree(RenderProps rp)
		{
			rp.WebTreeTarget = WebTreeTarget.HierarchicalTree;
			rp.Indentation = 12;
			rp.Style.Font.Name = "Verdana";
			rp.Style.Font.Size = FontUnit.Point(7);
			rp.Style.BackColor = Color.White;
			rp.TreeProps.NodeStyle.ForeColor = Color.Black;
			rp.TreeProps.HoverNodeStyle.ForeColor = Color.FromArgb(0, 51, 204);
			rp.TreeProps.HoverNodeStyle.Font.Underline = true;
			rp.TreeProps.SelectedNodeStyle.BackColor = Color.FromArgb(204, 204, 204);
			rp.TreeProps.SelectedNodeStyle.ForeColor = Color.Black;
			rp.TreeProps.SelectedNodeStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			rp.TreeProps.SelectedNodeStyle.BorderWidth = Unit.Pixel(1);
			rp.TreeProps.SelectedNodeStyle.BorderColor = Color.Gray;
			rp.ExpandImage = "ig_treePlus.gif";
			rp.CollapseImage = "ig_treeMinus.gif";
		}
	}
}
