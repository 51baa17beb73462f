/*
 * Component editor for the tree, reached from the designer's OnClick through the one-argument
 * overload, which passes a null context.
 */
using Infragistics.WebUI.UltraWebNavigator;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator 
{
    internal class UltraTreeEditor : ComponentEditor
    {
		internal UltraTreeEditor()
		{
		}
		
		internal bool EditComponent(object o)
		{
			return this.EditComponent(null, o);
		}

		public override bool EditComponent(ITypeDescriptorContext desc, object o)
		{	
			// The cast throws InvalidCastException for anything but a tree; otherwise true is
			// returned.
			UltraWebTree t = (UltraWebTree)o;
			return true;
		}
	}
}
