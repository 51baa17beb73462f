// Stand-in for the design-time and Visual Studio integration classes of the maker's shared assembly
// Infragistics.WebUI.Shared (namespaces Infragistics.WebUI.Shared and Infragistics.WebUI.Design),
// which is absent and can't be had. These belong to the host: plain stand-ins that let the project's code run.
using System;
using System.Drawing.Design;
using System.Web.UI.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Editor of the About property: shows nothing here.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A control whose client-side events a designer lists.
	/// </summary>
	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}

	/// <summary>
	/// The XML namespace of the control's HTML Intellisense schema.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.TargetNamespace = targetNamespace;
		}

		public string TargetNamespace { get; private set; }
	}

	/// <summary>
	/// The argument names of a client-side event handler.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.Arguments = arguments;
		}

		public string Arguments { get; private set; }
	}

	/// <summary>Editor of client-side event handlers: plain stand-in.</summary>
	public class ClientSideEventEditor : UITypeEditor
	{
	}

	/// <summary>Editor of file paths: plain stand-in.</summary>
	public class FilePathUIEditor : UITypeEditor
	{
	}

	/// <summary>Editor of a single style: plain stand-in.</summary>
	public class StyleEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Visual Studio integration of a designer: none here.
	/// </summary>
	public class DesignerHelper
	{
		public static DesignerHelper GetIntegrationHelper(ControlDesigner designer, IWebFormReferenceManager referenceManager)
		{
			return new DesignerHelper();
		}
	}

	/// <summary>
	/// Base of the controls' designers.
	/// </summary>
	public class DesignerBase : ControlDesigner
	{
		/// <summary>
		/// Turns on Visual Studio's HTML Intellisense for the control: nothing to do without Visual Studio.
		/// </summary>
		protected void OnEnableIntellisenseClick(object sender, EventArgs e)
		{
		}
	}
}
