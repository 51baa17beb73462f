/*
 * Supplies the modal design-time editor for a tree's or menu's items. When the edited component is
 * an UltraWebTree it opens NodeEditorForm; when it is an UltraWebMenu it opens ItemEditor. Either
 * way it hands the dialog the component, the component's Styles and the descriptor context, then
 * disposes the dialog once it closes. The incoming value is returned unchanged, so any edits reach
 * the host through the dialog acting on the component and the context.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using System.Drawing.Design;
using Infragistics.WebUI.UltraWebNavigator;
using System.Web.UI.Design;

using Microsoft.Win32;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// Used to define a custom editor for a Node.
	/// </summary>
	public sealed class NodeEditor : UITypeEditor
	{
		#region Methods

		/// <summary>
		/// Overridden. Creates the UI-based editor
		/// </summary>
		[ComVisible(false)]
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value )	
		{
			// Without an instance and a service provider there is nothing to edit, so the value
			// falls through unchanged.
			if( context != null && context.Instance != null && provider != null )
			{
				if( context.Instance is UltraWebTree )
				{
					UltraWebTree webTree = (UltraWebTree)context.Instance;

					NodeEditorForm nodeEditor	= new NodeEditorForm();
					
					nodeEditor.UWTree			= webTree;
					
					ClassUIEditor.SetStyles(webTree.Styles);
					nodeEditor.Context = context;
					
					// ShowDialog blocks until the form closes; the Dispose that follows also runs
					// the form's override, which writes its position and size to the registry.
					nodeEditor.ShowDialog();
					nodeEditor.Dispose();
				}
				else if( context.Instance is UltraWebMenu )
				{
					UltraWebMenu     webMenu		= (UltraWebMenu)(context.Instance);
					ItemEditor       itemEditor = new ItemEditor();					
					
					itemEditor.UWMenu			= webMenu;
					itemEditor.Context = context;
					itemEditor.WebMenu = true;

					ClassUIEditor.SetStyles(webMenu.Styles);

					itemEditor.ShowDialog();
					itemEditor.Dispose();
				}	
			}
			
			// The same object is always returned; edits are applied to the component, not to this
			// value.
			return value;
		}	
		
		/// <summary>
		/// Overriden. Gets the edit style of the editor
		/// </summary>
		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context)
		{
			// The dialog style is offered only when there is an instance to open it on; otherwise
			// the base style is used.
			if( context != null && context.Instance != null )
				return UITypeEditorEditStyle.Modal;
			
			return base.GetEditStyle( context );
		}


		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// No small preview of the value is painted in the property grid.
			return false;
		}

		#endregion //Methods
	}
}
