/*
 * Lets a property grid edit a node's text in a modal dialog. GetEditStyle asks for a modal editor
 * whenever an instance is being edited, and EditValue then opens a TextValueForm seeded with the
 * current text and returns the edited text on OK.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using Infragistics.WebUI.UltraWebNavigator;

namespace Infragistics.WebUI.UltraWebNavigator.Design 
{
	public sealed class NodeTextUIEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;

        public NodeTextUIEditor() : base()
        {
        }

        [ComVisible(false)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context, an instance or a provider, the incoming value is returned
            // unchanged. The same happens when the editor service is missing or the dialog is
            // cancelled.
            if(context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
                    // Create an instance of the UI editor form and
                    // display it.
                    TextValueForm dlgUI = new TextValueForm();
					dlgUI.EditText = (string)value;
                    if(dlgUI.ShowDialog() == DialogResult.OK) 
					{
                        value = dlgUI.EditText;
					}
				}
			}
			return value;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if ((context != null) && (context.Instance != null)) 
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			// No preview is drawn beside the value.
			return false;
		}
    }

}
