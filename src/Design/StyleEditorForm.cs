/*
 * StyleEditor shows a modal StyleEditorForm on a control's Styles collection and reports a change
 * to the context only when the dialog returns OK. The form builds a new Style for each original
 * with CopyFrom and its class name, so list edits, renames and grid edits act on those working
 * objects. The list box is rebuilt from them after every edit. OK_Click then empties the original
 * collection and refills it with them, a step Cancel never runs. The Styles setter has to be
 * called before the dialog is shown, since it loads the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// The editor of a control's Styles collection: opens the StyleEditorForm on it.
	/// </summary>
	public class StyleEditor : UITypeEditor
	{
		/// <summary>
		/// Overridden. Edits the Styles collection in the dialog and tells the context when OK kept the changes.
		/// </summary>
		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Styles styles = value as Styles;
			// A value that is not a Styles, or a missing context or provider, skips the dialog and
			// hands the value back unchanged.
			if (context != null && provider != null && styles != null)
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				StyleEditorForm editor = new StyleEditorForm();
				editor.Styles = styles;
				// Without the host's editor service the form is shown as an ordinary modal dialog.
				DialogResult result = edSvc != null ? edSvc.ShowDialog(editor) : editor.ShowDialog();
				if (result == DialogResult.OK)
				{
					// OK_Click has already rewritten the collection in place, so this call only
					// lets the host record the change; value is returned as the same object.
					context.OnComponentChanged();
				}
				editor.Dispose();
			}
			return value;
		}

		/// <summary>
		/// Overridden. The editor is a modal dialog.
		/// </summary>
		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	/// <summary>
	/// The dialog that edits a Styles collection: the styles listed by class name, added, removed,
	/// renamed and edited in a property grid. OK keeps the changes in the Styles it was given.
	/// </summary>
	public class StyleEditorForm : Form
	{
		private Styles styles;
		/// <summary>
		/// The working styles in list order; FillList keeps StyleList's index i matching edited[i].
		/// </summary>
		private ArrayList edited = new ArrayList();
		private System.Windows.Forms.ListBox StyleList = new System.Windows.Forms.ListBox();
		private System.Windows.Forms.TextBox ClassName = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.Button AddStyle = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button RemoveStyle = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button Rename = new System.Windows.Forms.Button();
		private System.Windows.Forms.PropertyGrid PropertyGrid = new System.Windows.Forms.PropertyGrid();
		private System.Windows.Forms.Button OK = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button Cancel = new System.Windows.Forms.Button();

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		public StyleEditorForm()
		{
			this.Text = "Style Classes";
			this.ClientSize = new Size(560, 360);
			this.StyleList.SetBounds(8, 8, 200, 240);
			this.StyleList.Name = "StyleList";
			this.StyleList.SelectedIndexChanged += new EventHandler(this.StyleList_SelectedIndexChanged);
			this.ClassName.SetBounds(8, 256, 200, 20);
			this.ClassName.Name = "ClassName";
			this.SetButton(this.AddStyle, "AddStyle", "Add", 8, 284, new EventHandler(this.AddStyle_Click));
			this.SetButton(this.RemoveStyle, "RemoveStyle", "Remove", 76, 284, new EventHandler(this.RemoveStyle_Click));
			this.SetButton(this.Rename, "Rename", "Rename", 144, 284, new EventHandler(this.Rename_Click));
			this.PropertyGrid.SetBounds(216, 8, 336, 300);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			this.SetButton(this.OK, "OK", "OK", 396, 324, new EventHandler(this.OK_Click));
			this.SetButton(this.Cancel, "Cancel", "Cancel", 476, 324, null);
			this.OK.DialogResult = DialogResult.OK;
			this.Cancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;
			this.Controls.AddRange(new Control[] { this.StyleList, this.ClassName, this.AddStyle, this.RemoveStyle, this.Rename, this.PropertyGrid, this.OK, this.Cancel });
		}

		private void SetButton(System.Windows.Forms.Button button, string name, string text, int x, int y, EventHandler click)
		{
			// OK and Cancel are 75 pixels wide, the other buttons 64.
			button.SetBounds(x, y, name == "OK" || name == "Cancel" ? 75 : 64, 26);
			button.Name = name;
			button.Text = text;
			if (click != null)
				button.Click += click;
		}

		/// <summary>
		/// The styles being edited. The dialog works on copies until OK.
		/// </summary>
		public Styles Styles
		{
			get { return this.styles; }
			set
			{
				this.styles = value;
				this.edited.Clear();
				// A null value throws here, since foreach needs a collection.
				foreach (Style style in value)
				{
					Style copy = new Style();
					copy.CopyFrom(style);
					// CssClass is assigned explicitly so each copy carries the class name the list
					// shows.
					copy.CssClass = style.CssClass;
					this.edited.Add(copy);
				}
				// The first style is selected, or none (-1) for an empty collection.
				this.FillList(this.edited.Count > 0 ? 0 : -1);
			}
		}

		private void FillList(int selected)
		{
			this.StyleList.Items.Clear();
			foreach (Style style in this.edited)
				this.StyleList.Items.Add(style.CssClass);
			// After the clear, setting the index raises SelectedIndexChanged, which reloads the
			// grid and the name box for the new selection.
			this.StyleList.SelectedIndex = selected;
		}

		private void StyleList_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = this.StyleList.SelectedIndex;
			this.PropertyGrid.SelectedObject = i >= 0 ? this.edited[i] : null;
			this.ClassName.Text = i >= 0 ? ((Style)this.edited[i]).CssClass : "";
		}

		private void AddStyle_Click(object sender, EventArgs e)
		{
			Style style = new Style();
			// Example: with Style1, Style2 and Style4 listed, n starts at 4, Style4 is taken, so
			// the new class is Style5.
			int n = this.edited.Count + 1;
			while (this.StyleList.Items.Contains("Style" + n))
				n++;
			style.CssClass = "Style" + n;
			this.edited.Add(style);
			this.FillList(this.edited.Count - 1);
		}

		private void RemoveStyle_Click(object sender, EventArgs e)
		{
			int i = this.StyleList.SelectedIndex;
			if (i < 0)
				return;
			this.edited.RemoveAt(i);
			// Selects the style now at i, or the last one when the removed style was last:
			// removing index 2 of 3 selects index 1, and removing the only style gives -1.
			this.FillList(Math.Min(i, this.edited.Count - 1));
		}

		private void Rename_Click(object sender, EventArgs e)
		{
			int i = this.StyleList.SelectedIndex;
			// An empty name is ignored, so every renamed style keeps a class name.
			if (i < 0 || this.ClassName.Text.Length == 0)
				return;
			((Style)this.edited[i]).CssClass = this.ClassName.Text;
			this.FillList(i);
		}

		private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Rebuilding the list shows a CssClass changed in the grid.
			this.FillList(this.StyleList.SelectedIndex);
		}

		private void OK_Click(object sender, EventArgs e)
		{
			// The copies replace the original contents in list order, before the OK button's
			// DialogResult closes the form.
			this.styles.Clear();
			foreach (Style style in this.edited)
				this.styles.Add(style);
		}
	}
}
