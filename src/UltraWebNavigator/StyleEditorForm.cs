using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// The editor of a control's Styles collection.
	/// </summary>
	public class StyleEditor : UITypeEditor
	{
	}

	/// <summary>
	/// The dialog that edits a Styles collection.
	/// </summary>
	public class StyleEditorForm : Form
	{
		private Styles styles;

		/// <summary>
		/// The styles being edited.
		/// </summary>
		public Styles Styles
		{
			get { return this.styles; }
			set { this.styles = value; }
		}
	}
}
