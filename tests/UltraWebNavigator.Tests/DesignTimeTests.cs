/*
 * Drives the node, text, style and class editors and the tree and menu designers the way a
 * property grid would, with EditorContext as both the context and the editor service. Each dialog
 * test queues its clicks with EditorContext.Answer before calling EditValue or a verb, because the
 * dialog opens modally inside that call and the act runs from a timer once the form shows; a form
 * the act leaves open is cancelled. Select, MoveAll and Texts steer the editor's TreeView and
 * flatten the result for one comparison.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.UltraWebNavigator.Design;
using UltraWebNavigator.Designer;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

namespace UltraWebNavigator.Tests
{
	public class DesignTimeTests
	{
		/// <summary>
		/// Follows path as child indices from the roots; an empty path leaves node null and so
		/// clears the selection.
		/// </summary>
		private static void Select(Form form, params int[] path)
		{
			TreeView view = (TreeView)form.Controls.Find("TreeView", true)[0];
			TreeNodeCollection nodes = view.Nodes;
			TreeNode node = null;
			foreach (int i in path)
			{
				node = nodes[i];
				nodes = node.Nodes;
			}
			view.SelectedNode = node;
		}

		/// <summary>
		/// Called right after clearing the selection, so each move button is clicked with no node
		/// selected.
		/// </summary>
		private static void MoveAll(Form form)
		{
			foreach (string button in new string[] { "MoveUp", "MoveDown", "MoveLeft", "MoveRight" })
			{
				EditorContext.Click(form, button);
			}
		}

		/// <summary>
		/// Writes each node's text, its children in brackets, then a comma: Fruit holding Root,
		/// followed by Child, gives "Fruit[Root,],Child,".
		/// </summary>
		private static string Texts(Nodes nodes)
		{
			string texts = "";
			foreach (Node node in nodes)
			{
				texts += node.Text + (node.Nodes.Count > 0 ? "[" + Texts(node.Nodes) + "]" : "") + ",";
			}
			return texts;
		}

		[Fact]
		public void NodeEditorWritesBackTheHierarchyBuiltThroughItsButtons()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.Nodes.Add("Fruit");
			EditorContext context = new EditorContext(tree);
			Form shown = null;

			// Queued before EditValue, which blocks in ShowDialog until the act closes the form;
			// shown lets the test check afterwards that the editor disposed it.
			EditorContext.Answer(delegate (Form form)
			{
				shown = form;
				Select(form);
				MoveAll(form);
				Select(form, 0);
				EditorContext.Click(form, "AddChild");
				EditorContext.Click(form, "AddRoot");
				Select(form, 1);
				EditorContext.Click(form, "MoveUp");
				Select(form, 1, 0);
				EditorContext.Click(form, "MoveLeft");
				Select(form, 0);
				EditorContext.Click(form, "MoveDown");
				Select(form, 2);
				EditorContext.Click(form, "MoveDown");
				Select(form, 1);
				EditorContext.Click(form, "MoveRight");
				EditorContext.Click(form, "MoveLeft");
				EditorContext.Click(form, "MoveRight");
				// The clicks end with Child second among the roots, so view node 1 and tree node 1
				// are the same node; its TargetUrl, changed on the property object in the view
				// node's Tag, must reach the tree on OK.
				TreeView view = (TreeView)form.Controls.Find("TreeView", true)[0];
				((NodePropertyObject)((IGNode)view.Nodes[1]).Tag).TargetUrl = "child.html";
				EditorContext.Click(form, "OK");
			});
			new NodeEditor().EditValue(context, context, tree.Nodes);

			Assert.Equal("Fruit[Root,],Child,", Texts(tree.Nodes));
			Assert.Equal("child.html", tree.Nodes[1].TargetUrl);
			Assert.Equal(1, context.Changes);
			Assert.True(shown.IsDisposed);
		}

		/// <summary>
		/// The first dialog adds a root and cancels, so the menu keeps one item; the second adds
		/// and removes a child of File and moves the new root in and back out before OK.
		/// </summary>
		[Fact]
		public void ItemEditorWritesItemsOnOkAndNothingOnCancel()
		{
			UltraWebMenu menu = new UltraWebMenu();
			menu.Items.Add("File");
			EditorContext context = new EditorContext(menu);

			EditorContext.Answer(delegate (Form form)
			{
				Select(form);
				MoveAll(form);
				EditorContext.Click(form, "AddRoot");
				EditorContext.Click(form, "Cancel");
			});
			new NodeEditor().EditValue(context, context, menu.Items);
			Assert.Single(menu.Items);
			EditorContext.Answer(delegate (Form form)
			{
				Select(form, 0);
				EditorContext.Click(form, "AddChild");
				Select(form, 0, 0);
				EditorContext.Click(form, "Remove");
				EditorContext.Click(form, "AddRoot");
				Select(form, 1);
				EditorContext.Click(form, "MoveRight");
				EditorContext.Click(form, "MoveLeft");
				EditorContext.Click(form, "OK");
			});
			new NodeEditor().EditValue(context, context, menu.Items);

			Assert.Equal(2, menu.Items.Count);
			Assert.Equal("Root", menu.Items[1].Text);
			Assert.Empty(menu.Items[0].Items);
		}

		[Fact]
		public void TextEditorReturnsTheNewTextOnOkAndTheOldOnCancel()
		{
			NodePropertyObject node = new NodePropertyObject();
			EditorContext context = new EditorContext(node);
			Assert.False(System.ComponentModel.TypeDescriptor.GetProperties(node)["Title"].ShouldSerializeValue(node));

			// AcceptButton returns the new text with its line break; CancelButton below returns
			// the value passed in.
			EditorContext.Answer(delegate (Form form)
			{
				((TextValueForm)form).EditText = "Two\r\nlines";
				((Button)form.AcceptButton).PerformClick();
			});
			Assert.Equal("Two\r\nlines", new NodeTextUIEditor().EditValue(context, context, "Old"));
			EditorContext.Answer(delegate (Form form)
			{
				((TextValueForm)form).EditText = "Lost";
				((Button)form.CancelButton).PerformClick();
			});
			Assert.Equal("Old", new NodeTextUIEditor().EditValue(context, context, "Old"));
		}

		/// <summary>
		/// After Cancel nothing changed; after OK big is removed, the added class renamed huge
		/// follows small, and only that OK counts as a change.
		/// </summary>
		[Fact]
		public void StyleEditorAddsRenamesAndRemovesStylesOnlyOnOk()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.Styles.Add("big", new Style());
			tree.Styles.Add("small", new Style());
			EditorContext context = new EditorContext(tree);

			EditorContext.Answer(delegate (Form form)
			{
				EditorContext.Click(form, "RemoveStyle");
				EditorContext.Click(form, "AddStyle");
				form.Controls.Find("ClassName", true)[0].Text = "huge";
				EditorContext.Click(form, "Rename");
				EditorContext.Click(form, "Cancel");
			});
			new StyleEditor().EditValue(context, context, tree.Styles);
			Assert.Equal("big", tree.Styles[0].CssClass);
			EditorContext.Answer(delegate (Form form)
			{
				EditorContext.Click(form, "RemoveStyle");
				EditorContext.Click(form, "AddStyle");
				form.Controls.Find("ClassName", true)[0].Text = "huge";
				EditorContext.Click(form, "Rename");
				EditorContext.Click(form, "OK");
			});
			new StyleEditor().EditValue(context, context, tree.Styles);

			Assert.Equal(2, tree.Styles.Count);
			Assert.Equal("small", tree.Styles[0].CssClass);
			Assert.Equal("huge", tree.Styles[1].CssClass);
			Assert.Equal(1, context.Changes);
		}

		/// <summary>
		/// SetStyles is static, so the drop-down lists whatever it last got. Pick becomes the
		/// list's SelectedIndex: 1 gives small, while -1 selects nothing and the value passed in,
		/// gone, comes back.
		/// </summary>
		[Fact]
		public void ClassEditorListsTheClassesLastHandedToSetStyles()
		{
			Styles styles = new Styles();
			styles.Add("big", new Style());
			styles.Add("small", new Style());
			ClassUIEditor.SetStyles(styles);
			EditorContext context = new EditorContext(new NodePropertyObject());
			context.Pick = 1;

			Assert.Equal("small", new ClassUIEditor().EditValue(context, context, "big"));
			context.Pick = -1;
			Assert.Equal("gone", new ClassUIEditor().EditValue(context, context, "gone"));
		}

		/// <summary>
		/// Sample nodes appear in the tree's HTML but not in its Nodes, and the HTML is the same on
		/// each call; the empty menu shows its name, then placeholder rows once vertical.
		/// </summary>
		[Fact]
		public void DesignerShowsSampleNodesOrPlaceholdersAndOffersItsVerbs()
		{
			DesignerWindow window = new DesignerWindow();

			string tree = window.TreeDesigner.GetDesignTimeHtml();
			Assert.Contains(">Child Node3</span>", tree);
			Assert.Contains("<div id='UltraWebTree1_1' igLevel='0'", tree);
			Assert.Equal(tree, window.TreeDesigner.GetDesignTimeHtml());
			Assert.Empty(window.Tree.Nodes);
			string menu = window.MenuDesigner.GetDesignTimeHtml();
			Assert.Contains("<td style=\"font-weight:bold;\" align=\"center\">UltraWebMenu1</td>", menu);
			window.Menu.WebMenuTarget = WebMenuTarget.VerticalMenu;
			Assert.Contains("<tr> <td align=\"center\">New MenuItem1</td></tr>", window.MenuDesigner.GetDesignTimeHtml());
			window.Menu.Items.Add("File").Items.Add("Open");
			menu = window.MenuDesigner.GetDesignTimeHtml();
			Assert.Contains("File", menu);
			Assert.Equal(System.Drawing.Color.DarkBlue, window.Menu.HoverItemStyle.BackColor);
			DesignerVerbCollection verbs = window.TreeDesigner.Verbs;
			Assert.Equal("Edit Nodes", verbs[0].Text);
			Assert.Equal(6, verbs.Count);
			Assert.Equal("Enable HTML Intellisense", verbs[5].Text);
		}

		/// <summary>
		/// Verbs[2] opens the presets dialog, whose first control is the list; index 1 with
		/// AddDefaultItems checked gives a ClassicTree with two nodes and marks the designer dirty.
		/// </summary>
		[Fact]
		public void PresetsVerbsApplyTheChosenPresetWithSampleItems()
		{
			DesignerWindow window = new DesignerWindow();

			EditorContext.Answer(delegate (Form form)
			{
				((ListBox)form.Controls[0]).SelectedIndex = 1;
				Assert.True(((TreeStylePresets)form).AddDefaultItems.Checked);
				((Button)form.AcceptButton).PerformClick();
			});
			window.TreeDesigner.Verbs[2].Invoke();

			Assert.Equal(WebTreeTarget.ClassicTree, window.Tree.WebTreeTarget);
			Assert.Equal(2, window.Tree.Nodes.Count);
			Assert.True(window.TreeDesigner.IsDirty);
			Assert.Contains("<span igTxt='1' class=\"UltraWebTree1Root\">", window.TreeDesigner.GetDesignTimeHtml());
			EditorContext.Answer(delegate (Form form)
			{
				((ListBox)form.Controls[0]).SelectedIndex = (int)WebMenuStylePresets.JetBlack;
				((Button)form.AcceptButton).PerformClick();
			});
			window.MenuDesigner.Verbs[2].Invoke();
			Assert.Equal(3, window.Menu.Items.Count);
			string menu = window.MenuDesigner.GetDesignTimeHtml();
			Assert.Contains("style=\" font-family:Verdana;  font-size:8pt;  font-weight:normal; color:#FFFFFF;\"", menu);
			Assert.DoesNotContain("TopHover", menu);
		}

		/// <summary>
		/// Verbs[4] opens a file dialog whose editable name box gets the path of Pages/tree.xml in
		/// the test output; the tree then holds that file's nodes and styles.
		/// </summary>
		[Fact]
		public void ProjectVerbReadsTheChosenFilesNodesAndStyles()
		{
			DesignerWindow window = new DesignerWindow();
			string file = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Pages", "tree.xml");

			EditorContext.Answer(delegate (Form form)
			{
				ComboBox name = FindFileName(form);
				name.Text = file;
				((Button)form.AcceptButton).PerformClick();
			});
			window.TreeDesigner.Verbs[4].Invoke();

			Assert.Equal("Planets", window.Tree.Nodes[0].Text);
			Assert.Equal("big", window.Tree.Styles[0].CssClass);
		}

		/// <summary>
		/// Searches depth first and returns the first ComboBox with DropDownStyle DropDown, or null
		/// when there is none.
		/// </summary>
		private static ComboBox FindFileName(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					return (ComboBox)control;
				ComboBox found = FindFileName(control);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
