/*
 * Holds a project's output HTML file name, component target and browser target, starting as
 * HierarchicalTree and BrowserTarget.Auto.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for ProjectProps.
	/// </summary>
	public class ProjectProps
	{
		private string htmlFilename = null;
		private ComponentTarget componentTarget = ComponentTarget.HierarchicalTree;
		private BrowserTarget browserTarget = BrowserTarget.Auto;
		
		public ProjectProps()
		{
		}


		public string HtmlFilename
		{
			get
			{
				return htmlFilename;
			}
			set
			{
				htmlFilename = value;
			}
		}
		
		public ComponentTarget ComponentTarget
		{
			get
			{
				return componentTarget;
			}
			set
			{
				componentTarget = value;
			}
		}
		
		public BrowserTarget BrowserTarget
		{
			get
			{
				return browserTarget;
			}
			set
			{
				browserTarget = value;
			}
		}

		public bool IsMenu()
		{
			// Only the horizontal, vertical and popup menu targets count as menus;
			// HierarchicalTree, the default, and every other target return false.
			if (( ComponentTarget == ComponentTarget.HorizontalMenu ) || 
				( ComponentTarget == ComponentTarget.VerticalMenu ) || 
				( ComponentTarget == ComponentTarget.PopupMenu ))
			{
				return true;
			}
			return false;
		}



	}
}
