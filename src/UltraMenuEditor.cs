/*
 * Supplies a component editor for menus whose edit call casts the given object to UltraWebMenu and
 * reports success.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security;
using System.Security.Policy;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator;

#endregion

namespace Infragistics.WebUI.UltraWebNavigator
{
    internal class UltraMenuEditor : ComponentEditor
    {
        internal UltraMenuEditor()
        {
        }

        internal bool EditComponent(object o)
        {
            // Passes a null context to the public override.
            return this.EditComponent(null, o);
        }

        public override bool EditComponent(ITypeDescriptorContext desc, object o)
        {
            // An object that is not an UltraWebMenu throws InvalidCastException here, while null
            // passes the cast.
            UltraWebMenu m = (UltraWebMenu)o;

            return true;

        }

    }
}
