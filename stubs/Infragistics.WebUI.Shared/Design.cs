// Stand-in for the design-time and Visual Studio integration classes of the maker's shared assembly
// Infragistics.WebUI.Shared (namespaces Infragistics.WebUI.Shared and Infragistics.WebUI.Design),
// which is absent and can't be had. These belong to the host: plain stand-ins that let the project's code run.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Web.UI;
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
	/// Base of the controls' designers. Mono leaves the web ControlDesigner's members unimplemented (even its
	/// constructor throws, so a host there makes the designer without running constructors): this stand-in
	/// keeps, itself, the members of ControlDesigner that a designer uses.
	/// </summary>
	public class DesignerBase : ControlDesigner
	{
		private IComponent component;
		private bool isDirty;

		/// <summary>
		/// Takes the control this designer works on.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// The control this designer works on.
		/// </summary>
		public new IComponent Component
		{
			get { return this.component; }
		}

		/// <summary>
		/// Whether the control was changed since the page was last written.
		/// </summary>
		public new bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		/// <summary>
		/// The control's site answers for the host.
		/// </summary>
		protected override object GetService(Type serviceType)
		{
			return this.component == null || this.component.Site == null ? null : this.component.Site.GetService(serviceType);
		}

		/// <summary>
		/// Tells the host's change service that a member of the control changed.
		/// </summary>
		protected new void RaiseComponentChanged(MemberDescriptor member, object oldValue, object newValue)
		{
			IComponentChangeService changes = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changes != null)
			{
				changes.OnComponentChanged(this.component, member, oldValue, newValue);
			}
		}

		/// <summary>
		/// A change marks the control dirty.
		/// </summary>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			this.isDirty = true;
		}

		/// <summary>
		/// The host asks for GetDesignTimeHtml again when it shows the control.
		/// </summary>
		public override void UpdateDesignTimeHtml()
		{
		}

		/// <summary>
		/// The control rendered as it renders itself.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			StringWriter html = new StringWriter();
			((Control)this.component).RenderControl(new HtmlTextWriter(html));
			return html.ToString();
		}

		/// <summary>
		/// Turns on Visual Studio's HTML Intellisense for the control: nothing to do without Visual Studio.
		/// </summary>
		protected void OnEnableIntellisenseClick(object sender, EventArgs e)
		{
		}
	}
}
