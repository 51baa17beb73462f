/*
 * Supplies a design-time drop-down for choosing a CSS class name. EditValue gets the Windows Forms
 * editor service and builds a list box. The list holds the CssClass of each style from the edited
 * UltraWebTree or UltraWebMenu, or from the static set given to SetStyles for any other instance.
 * A click or Enter in the list closes the drop-down through the stored service, and the selected
 * string becomes the new value. With no selection the old value is kept.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public sealed class ClassUIEditor : UITypeEditor 
	{
		/// <summary>
		/// Shared by every editor instance. It is used only when the edited object is neither a
		/// tree nor a menu, so SetStyles must run before such an edit.
		/// </summary>
		private static Styles _styles;

		public static void SetStyles(Styles styles)
		{
			_styles = styles;
		}
		/// <summary>
		/// Closing the drop-down makes DropDownControl in EditValue return, so the selection can be
		/// read.
		/// </summary>
		private void OnListClick(object sender, EventArgs e)
		{
			if (edSvc != null )
			{
				edSvc.CloseDropDown();
			}
		}

		private class ClassEditorListBox : System.Windows.Forms.ListBox 
		{
			private ClassUIEditor editor;
			internal ClassEditorListBox(ClassUIEditor editor) 
			{
				this.editor = editor;
				this.Visible = true;
				this.IntegralHeight = false;
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			/// <summary>
			/// Claiming Enter as an input key lets it reach OnKeyDown rather than being consumed by
			/// the hosting window.
			/// </summary>
			protected override bool IsInputKey(Keys keyData)
			{
				if (keyData == Keys.Enter )
				{
					return true;
				}
				return base.IsInputKey (keyData);
			}

			/// <summary>
			/// Enter raises Click, which the editor handles as a confirmed choice just like a mouse
			/// click.
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter )
				{
					OnClick (EventArgs.Empty);
					return;
				}
				base.OnKeyDown (e);
			}
		}

		/// <summary>
		/// Set in EditValue before the list is shown, so OnListClick can close the drop-down it
		/// opened.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;

		private System.Windows.Forms.ListBox CreateListBox(ITypeDescriptorContext context, object value)
		{
			ClassEditorListBox clb = new ClassEditorListBox(this);
			clb.Click += new EventHandler(this.OnListClick);
			FillValues (clb, context, (string)value);
			return clb;
		}

		private void FillValues(System.Windows.Forms.ListBox listBox, ITypeDescriptorContext context, string value)
		{
			Styles styles;
			if (context.Instance is UltraWebTree)
			{
				styles = ((UltraWebTree)context.Instance).Styles;
			}
			else if (context.Instance is UltraWebMenu)
			{
				styles = ((UltraWebMenu)context.Instance).Styles;
			}
			else
			{
				styles = _styles;
			}

			for (int i = 0, count = styles.Count; i < count; i++)
			{
				listBox.Items.Add(styles[i].CssClass);
			}

			// Preselects the current value only when it is non-empty and the list has entries.
			if (listBox.Items.Count > 0 && value != null && value.ToString().Length > 0)
			{
				listBox.SelectedItem = value;
			}
		}

		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					System.Windows.Forms.ListBox lb = CreateListBox (context, value);
					edSvc.DropDownControl (lb);
					// Replaces the value only if an entry was selected; otherwise the value passed
					// in is returned unchanged.
					if (lb.SelectedItem != null)
						value = lb.SelectedItem;
					lb.Dispose();
				}
			}
			return value;	
		}

		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return false;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			// Without a real instance there is no style source, so the base edit style is used
			// instead of a drop-down.
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
	}
}
