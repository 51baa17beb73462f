/*
 * Lets the user edit a multi-line string. The constructor lays out a text box with OK and Cancel
 * buttons, and EditText reads and writes the box's text. When the dialog is shown with ShowDialog,
 * either button closes it with its DialogResult, so a caller sets EditText first and reads it back
 * after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// A dialog that edits a text value in a multi-line text box.
	/// </summary>
	public class TextValueForm : Form
	{
		private TextBox textBox;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		public TextValueForm()
		{
			this.textBox = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.textBox.Multiline = true;
			// Enter adds a line break in the box instead of pressing the AcceptButton (OK).
			this.textBox.AcceptsReturn = true;
			this.textBox.ScrollBars = ScrollBars.Both;
			this.textBox.Location = new Point(8, 8);
			this.textBox.Size = new Size(376, 200);
			// Anchored on all four sides, the box grows with the form while both buttons stay at
			// the bottom right.
			this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(228, 216);
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(309, 216);
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.Text = "Text";
			// Fits the layout: the box spans x 8 to 384 and y 8 to 208, leaving an 8-pixel margin,
			// and the buttons sit at y 216, below it.
			this.ClientSize = new Size(392, 248);
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.Controls.AddRange(new Control[] { this.textBox, this.okButton, this.cancelButton });
		}

		/// <summary>
		/// The text being edited.
		/// </summary>
		public string EditText
		{
			// No separate copy is kept: the value lives only in the box.
			get { return this.textBox.Text; }
			set { this.textBox.Text = value; }
		}
	}
}
