/*
 * Provides design-time support for the tree and menu controls: designer verbs, the node, item,
 * style, preset and template dialogs, and the HTML shown on the design surface. Each handler
 * checks whether the component is a tree or a menu and edits that control or its render
 * properties. On success it sets IsDirty and calls UpdateDesignTimeHtml so the change is kept and
 * redrawn. Template and project loading share LoadStyleTemplate, which clears existing styles
 * before reading the file. Rendering adds temporary sample nodes to an empty tree and shows fixed
 * placeholder HTML for an empty menu.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Microsoft.Win32;
using Infragistics.WebUI.UltraWebNavigator.Design;
using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.UltraWebNavigator
{
	public class UltraTreeDesigner : DesignerBase
	{
		#region Constants

		/// <summary>
		/// Placeholder markup for composite formatting: {0} takes the width, {1} the height and {2}
		/// the control's site name, shown in bold as a heading.
		/// </summary>
		private const string initDesignTimeTreeHTML= "<div Style=\"padding-left:5px; \r\n\t\toverflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;\r\n\t\tbackground-color:buttonface;border: solid 1px;\r\n\t\tborder-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow; \r\n\t\twidth:{0}; height:{1}; cursor:auto;\"><nobr>\r\n\t\t<div style=\"font-weight:bold; text-align:center;\">{2}</div>\r\n\t\t<br>\r\n\t\t<div>Root Node1</div>\r\n\t\t<div>\r\n\t\t<div style=\"margin-left:20;\">Child Node1</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node2</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node3</span></div>\r\n\t\t</div>\r\n\t\t<div>Root Node2</div>\r\n\t\t<div>\r\n\t\t<div style=\"margin-left:20;\">Child Node1</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node2</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node3</span></div>\r\n\t\t</div>\r\n\t\t<div>Root Node3</div>\r\n\t\t<div>\r\n\t\t<div style=\"margin-left:20;\">Child Node1</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node2</span></div>\r\n\t\t<div style=\"margin-left:20;\">Child Node3</span></div>\r\n\t\t</div>\r\n\t\t</nobr>\r\n\t\t</div>";
		/// <summary>
		/// Horizontal menu placeholder: one table row of three cells, the first holding the control
		/// name.
		/// </summary>
		private const string initDesignTimeMenuHTML= "<div Style=\"padding-left:8px; padding-right:8px;\r\n\t\toverflow:hidden; font-family:Tahoma;font-size:11px;color:buttontext;\r\n\t\tbackground-color:buttonface;border: solid 1px;\r\n\t\tborder-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow; \r\n\t\twidth:{0}; height:{1}; cursor:auto;\"><nobr>\r\n\t\t<span>\r\n\t\t<table width=\"100%\"border=1 style=\"font-family:Tahoma;font-size:11px;\"> \r\n\t\t<tr> \r\n\t\t<td style=\"font-weight:bold;\" align=\"center\">{2}</td>\r\n\t\t<td align=\"center\">MenuItem2</td>\r\n\t\t<td align=\"center\">MenuItem3</td>\r\n\t\t</tr></table></span>\r\n\t\t</nobr>\r\n\t\t</div>";	
		/// <summary>
		/// Vertical menu placeholder: the name as a heading above a one-column table of three rows.
		/// </summary>
		private const string initDesignTimeVerticalMenuHTML= "<div Style=\"padding-left:8px; padding-right:8px;\r\n\t\toverflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;\r\n\t\tbackground-color:buttonface;border: solid 1px;\r\n\t\tborder-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow; \r\n\t\twidth:{0}; height:{1}; cursor:default;\"><nobr>\r\n\t\t<div style=\"padding-bottom:4px; font-weight:bold; text-align:center;\">{2}</div>\r\n\t\t<span  ><table width=\"100%\"border=1> \r\n\t\t<tr> <td align=\"center\">New MenuItem1</td></tr>\r\n\t\t<tr><td align=\"center\">MenuItem2</td></tr>\r\n\t\t<tr><td align=\"center\">MenuItem3</td></tr>\r\n\t\t</table></span>\r\n\t\t</nobr>\r\n\t\t</div>";

		#endregion Constants
		
		#region Designer
		public UltraTreeDesigner()
		{
		}

        /// <summary>
        /// Returning true lets the host resize the control, and each resize re-renders through
        /// OnControlResize.
        /// </summary>
        public override bool AllowResize
		{
			
			get
			{ 
				return true;
			}
		}
		/// <summary>
		/// Set once default menu styles have been generated, so a menu whose styles are later all
		/// removed does not get them regenerated by this designer instance.
		/// </summary>
		bool bMenuStylesCreatedOnce = false;
		
		public override DesignerVerbCollection Verbs		
		{
			get
			{
                // The collection is rebuilt on every read and kept in the verbs field; the first
                // verb is labeled for nodes on a tree and for items on anything else.
                verbs = new DesignerVerbCollection();
                if (this.Component is UltraWebTree)
                    verbs.Add(new DesignerVerb(SR.GetString("EditNodes"), new EventHandler(OnEditItemsClick)));
                else
                    verbs.Add(new DesignerVerb(SR.GetString("EditMenuItems"), new EventHandler(OnEditItemsClick)));
				verbs.Add(new DesignerVerb(SR.GetString("EditStyleClasses"), new EventHandler(OnEditStylesClick)));
				verbs.Add(new DesignerVerb(SR.GetString("SelectStylePresets"), new EventHandler(OnPresetsClick)));
				verbs.Add(new DesignerVerb(SR.GetString("LoadTemplate"), new EventHandler(OnTemplatesClick)));
				verbs.Add(new DesignerVerb(SR.GetString("LoadUltraNavStudioProject"), new EventHandler(OnProjectClick)));

                verbs.Add(new DesignerVerb("Enable HTML Intellisense", new EventHandler(OnEnableIntellisenseClick)));

                // Creates the integration helper on first use, the same lazy step the Helper
                // property performs.
                if (helper == null)
                {
                    IWebFormReferenceManager rm = this.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;

                    helper = DesignerHelper.GetIntegrationHelper(this, rm);
                }

                // Base designer verbs follow this designer's own.
                verbs.AddRange(base.Verbs);
 
				return verbs;
			}
		}

		/// <summary>
		/// Opens the node editor for a tree or the item editor for a menu; other component types do
		/// nothing.
		/// </summary>
		public void OnEditItemsClick(object o, EventArgs e)
		{
			if(this.Component is UltraWebTree)
			{
				UltraWebTree wt = (UltraWebTree)this.Component;
                NodeEditorForm editor = new NodeEditorForm(wt, this);
				
				// Hands the control's style collection to ClassUIEditor before the modal dialog
				// opens.
				ClassUIEditor.SetStyles( wt.Styles);
				editor.ShowDialog();
				// Only an OK result marks the designer dirty and redraws; the form is disposed
				// after either result.
				if(editor.DialogResult == DialogResult.OK)
				{
					this.IsDirty = true;
					this.UpdateDesignTimeHtml();
				}
				editor.Dispose();
			}
			else if(this.Component is UltraWebMenu)
			{
				UltraWebMenu menu = (UltraWebMenu)this.Component;
                ItemEditor editor = new ItemEditor(menu, this);

				ClassUIEditor.SetStyles( menu.Styles);
				editor.ShowDialog();
				if(editor.DialogResult == DialogResult.OK)
				{
					this.IsDirty = true;
					this.UpdateDesignTimeHtml();
				}
				editor.Dispose();
			}
		}
		
		/// <summary>
		/// Edits the Styles collection of the tree or menu in a modal form, with the same OK-only
		/// dirty and redraw handling.
		/// </summary>
		public void OnEditStylesClick(object o, EventArgs e)
		{
			if(this.Component is UltraWebTree)
			{
				UltraWebTree wt = (UltraWebTree)this.Component;
				StyleEditorForm editor = new StyleEditorForm();
				editor.Styles = wt.Styles;
				editor.ShowDialog();
				if(editor.DialogResult == DialogResult.OK)
				{
					this.IsDirty = true;
					this.UpdateDesignTimeHtml();
				}
				editor.Dispose();
			}
			else if(this.Component is UltraWebMenu)
			{
				UltraWebMenu menu = (UltraWebMenu)this.Component;
				StyleEditorForm editor = new StyleEditorForm();
				editor.Styles = menu.Styles;
				editor.ShowDialog();
				if(editor.DialogResult == DialogResult.OK)
				{
					this.IsDirty = true;
					this.UpdateDesignTimeHtml();
				}
				editor.Dispose();
			}
		}

		/// <summary>
		/// Any component that is not a tree is cast to a menu, so a component of a third type would
		/// throw InvalidCastException.
		/// </summary>
		public void OnPresetsClick(object o, EventArgs e)
		{
			DialogResult result;
			if(this.Component is UltraWebTree)
			{
				TreeStylePresets editor = new TreeStylePresets();
				UltraWebTree wt = (UltraWebTree)this.Component;
				// Points the render properties back at this tree before the presets form receives
				// them.
				wt.rp.webTree = wt;
				editor.RenderProps = wt.rp;
				// When the tree has no nodes yet, default items are added along with the styles.
				if(wt.rp.Nodes.Count == 0)
		            editor.AddDefaultItems.Checked = true;
				// The form is disposed before the result is inspected; only the saved DialogResult
				// is used afterwards.
				result = editor.ShowDialog();
				editor.Dispose();
			}
			else
			{
				MenuStylePresets editor = new MenuStylePresets();
				UltraWebMenu menu = (UltraWebMenu)this.Component;
				menu.rp.webMenu = menu;
				editor.RenderProps = menu.rp;
				if(menu.rp.Items.Count == 0)
		            editor.AddDefaultItems.Checked = true;

				result = editor.ShowDialog();
				editor.Dispose();
			}

			if(result == DialogResult.OK)
			{
				if(this.Component is UltraWebTree)
				{
					UltraWebTree wt = (UltraWebTree)this.Component;
					this.IsDirty = true;
					// Reports the DefaultIslandClass, HoverClass and SeparatorClass members as
					// changed, for a tree and a menu alike.
					this.RaiseComponentChanged(null, "", "DefaultIslandClass");
					this.RaiseComponentChanged(null, "", "HoverClass");
					this.RaiseComponentChanged(null, "", "SeparatorClass");
				}
				else
				{
					UltraWebMenu menu = (UltraWebMenu)this.Component;
					this.IsDirty = true;
					this.RaiseComponentChanged(null, "", "DefaultIslandClass");
					this.RaiseComponentChanged(null, "", "HoverClass");
					this.RaiseComponentChanged(null, "", "SeparatorClass");
				}
				this.UpdateDesignTimeHtml();				
			}
		}

		/// <summary>
		/// Loads a style template (.igstyle) chosen from the Templates folder under the install
		/// root, applying its styles without nodes or items.
		/// </summary>
		public void OnTemplatesClick(object o, EventArgs e)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			string stylesFilename = null;
			// The process working directory is captured here and restored after the dialog,
			// because browsing in the dialog can change it.
			string current = Directory.GetCurrentDirectory();
            
			openFile.DefaultExt = "igstyle";
			openFile.Filter = "(*.igstyle)|*.igstyle";
			// When GetInstallRoot returns null, the concatenation yields just "Templates", a path
			// relative to the working directory.
			string pathTemplates = GetInstallRoot() + "Templates";
			openFile.InitialDirectory = pathTemplates;

			openFile.Title = SR.GetString("LoadNavStudio");
			if(openFile.ShowDialog() == DialogResult.OK)
			{
				stylesFilename = openFile.FileName;
				LoadStyleTemplate(stylesFilename, false);
				this.IsDirty = true;
				this.UpdateDesignTimeHtml();
			}
            Directory.SetCurrentDirectory( current);
		}

		/// <summary>
		/// Loads a project file (.igproj), passing true so its nodes or items replace the existing
		/// ones; LoadStyleTemplate itself sets IsDirty and redraws.
		/// </summary>
		public void OnProjectClick(object o, EventArgs e)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			string stylesFilename = null;
			string current = Directory.GetCurrentDirectory();

			openFile.DefaultExt = "igstyle";
			openFile.Title = SR.GetString("LoadNavStudioProject");
			openFile.Filter = "(*.igproj)|*.igproj";

			if(openFile.ShowDialog() == DialogResult.OK)
			{
				stylesFilename = openFile.FileName;
				LoadStyleTemplate(stylesFilename, true);
			}

            Directory.SetCurrentDirectory( current);
		}

		/// <summary>
		/// Clears the render properties' styles and base style, plus the existing nodes or items
		/// when bReadNodes is true, then reads the XML file into them. The base style read from the
		/// file is copied onto the control's own size, color, border, class and cursor properties,
		/// and a component change is raised.
		/// </summary>
		private void LoadStyleTemplate(string stylesFilename, bool bReadNodes)
		{
			RenderProps rp = null;
			ProjectProps pp = new ProjectProps();
			XmlRead read = new XmlRead();

			if(this.Component is UltraWebTree)
			{
				UltraWebTree wt = (UltraWebTree)this.Component;
				this.IsDirty = true;
				rp = wt.rp;
				// Because the collection is cleared first, only the file's styles remain after the
				// read; the tree's node margins and paddings are also dropped.
				rp.Styles.Clear();
				rp.Style.Reset();
				rp.NodeMargins = null;
				rp.NodePaddings = null;
				if(bReadNodes)
					rp.Nodes.Clear();
				// bReadNodes decides whether nodes are read along with the styles.
				read.ReadXmlFile(bReadNodes, true, stylesFilename, pp, rp);
				// reset these
				wt.Width = rp.Style.Width;
				wt.Height = rp.Style.Height;
				wt.BackColor = rp.Style.BackColor;
				wt.ForeColor = rp.Style.ForeColor;
				wt.BorderStyle = rp.Style.BorderStyle;
				wt.BorderWidth = rp.Style.BorderWidth;
				wt.BorderColor = rp.Style.BorderColor;
				wt.CssClass = rp.Style.CssClass;
				wt.Cursor = rp.Style.Cursor;
			}
			else if(this.Component is UltraWebMenu)
			{
				UltraWebMenu menu = (UltraWebMenu)this.Component;
				rp = menu.rp;
				rp.Styles.Clear();
				rp.Levels.Clear();
				rp.Style.Reset();
				if(bReadNodes)
					rp.Items.Clear();
				// The read always uses the horizontal menu target, whatever the menu's own
				// WebMenuTarget is.
				pp.ComponentTarget = ComponentTarget.HorizontalMenu;
				read.ReadXmlFile(bReadNodes, true, stylesFilename, pp, rp);

				// reset these
				menu.Width = rp.Style.Width;
				menu.Height = rp.Style.Height;
				menu.BackColor = rp.Style.BackColor;
				menu.ForeColor = rp.Style.ForeColor;
				menu.BorderStyle = rp.Style.BorderStyle;
				menu.BorderWidth = rp.Style.BorderWidth;
				menu.BorderColor = rp.Style.BorderColor;
				menu.CssClass = rp.Style.CssClass;
				menu.Cursor = rp.Style.Cursor;
			}

			// A change event that names only the component, with no member and no old or new
			// values, tells listeners the whole control may have changed.
			ComponentChangedEventArgs e = 
				new ComponentChangedEventArgs(this.Component, null, null, null);

			this.OnComponentChanged(this, //this is a global event handler
									e);

				this.IsDirty = true;
				this.UpdateDesignTimeHtml();
		}		

		/// <summary>
		/// Returns the default value of a registry key under HKEY_CLASSES_ROOT, or null when
		/// neither key path opens; a stored non-string value would make the final cast throw.
		/// </summary>
		public string GetInstallRoot()
		{
			RegistryKey subkey = Registry.ClassesRoot.
				OpenSubKey(@"Infragistics.UltraWebNavigator.NET\Version2\InstallDir");

			// case where the reg entry can't be found
			if(subkey == null)
			{
				// Creates the missing key if permitted; access failures are swallowed so the
				// lookup can continue.
				try
				{
					Registry.ClassesRoot.
						CreateSubKey(@"Infragistics.UltraWebNavigator.NET\Version2\InstallDir").Close();
				}
				catch(UnauthorizedAccessException)
				{
				}
				catch(System.Security.SecurityException)
				{
				}
				// Falls back to a second key path and returns null if that one is absent as well.
				subkey = Registry.ClassesRoot.
					   OpenSubKey(@"Infragistics.Web.UltraWebNavigator\Version2\InstallDir");
				if(subkey == null)
                return null;
			}

			// Passing null reads the key's default value; the key is closed before the value is
			// returned.
			object obj = subkey.GetValue(null);
			subkey.Close();
			return (string)obj;
		}
		
		/// <summary>
		/// Runs the tree or menu component editor, then marks dirty and redraws without checking
		/// the editor's return value.
		/// </summary>
		public void OnClick(object o, EventArgs e)
		{
			if(this.Component is UltraWebTree)
			{
				UltraWebTree wt = (UltraWebTree)this.Component;
				UltraTreeEditor editor = new UltraTreeEditor();
		        
				editor.EditComponent(wt);
				this.IsDirty = true;
				this.UpdateDesignTimeHtml();
			}
			else if(this.Component is UltraWebMenu)
			{
				UltraWebMenu menu = (UltraWebMenu)this.Component;
				UltraMenuEditor editor = new UltraMenuEditor();
		        
				editor.EditComponent(menu);
				this.IsDirty = true;
				this.UpdateDesignTimeHtml();

			}
		}

		protected override void OnControlResize()
		{
			// Just update the html
			this.UpdateDesignTimeHtml();
		}

        /// <summary>
        /// Created lazily from the IWebFormReferenceManager service by either Verbs or Helper,
        /// whichever runs first.
        /// </summary>
        Infragistics.WebUI.Design.DesignerHelper helper = null;
        /// <summary>
        /// Holds the collection most recently built by the Verbs getter.
        /// </summary>
        DesignerVerbCollection verbs;

        private DesignerHelper Helper
        {
            get
            {
                if (helper == null)
                {
                    IWebFormReferenceManager rm = this.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;

                    helper = DesignerHelper.GetIntegrationHelper(this, rm);
                }
                return helper;
            }
        }



		
		/// <summary>
		/// Builds the design-surface markup; the component must already be sited, since the site
		/// name is read first.
		/// </summary>
		public override string GetDesignTimeHtml()
		{	
			string name = this.Component.Site.Name;

			if(this.Component is UltraWebTree)
			{
				UltraWebTree wt = (UltraWebTree)this.Component;

				// UltraWebTree.site is static, so the site is shared by every tree and holds the
				// one rendered last.
				UltraWebTree.site = Component.Site;

				bool samples = false;

				// Three expanded root nodes with three children each match the layout of the tree
				// placeholder markup.
				if(wt.Nodes.Count == 0)
				{
					// sample nodes are shown at design time and cleared again afterwards
					samples = true;
					Node root = wt.Nodes.Add("Root Node1");

					root.Expanded = true;
					root.Nodes.Add("Child Node1");
					root.Nodes.Add("Child Node2");
					root.Nodes.Add("Child Node3");

					root = wt.Nodes.Add("Root Node2");
					root.Expanded = true;
					root.Nodes.Add("Child Node1");
					root.Nodes.Add("Child Node2");
					root.Nodes.Add("Child Node3");

					root = wt.Nodes.Add("Root Node3");
					root.Expanded = true;
					root.Nodes.Add("Child Node1");
					root.Nodes.Add("Child Node2");
					root.Nodes.Add("Child Node3");
				}
				wt.rp.DesignMode = true;
				// Design mode is set on the render properties before the base designer renders the
				// control.
				string s = base.GetDesignTimeHtml();
				// Only nodes added by this call are cleared, so a tree with real nodes is left
				// untouched.
				if(samples)
					wt.ClearAll();

				return s;

			}
			UltraWebMenu menu = (UltraWebMenu)this.Component;

			UltraWebMenu.site = Component.Site;

			if(menu.Items.Count > 0)
			{
				// Menu Style initialization!	
				if(menu.Styles.Count == 0 && !bMenuStylesCreatedOnce)
				{
					// Generating the defaults also marks the designer dirty and reports the three
					// class members as changed.
					menu.InitializeDefaultStyles();
					bMenuStylesCreatedOnce = true;
					this.IsDirty = true;
					this.RaiseComponentChanged(null, "", "DefaultIslandClass");
					this.RaiseComponentChanged(null, "", "HoverClass");
					this.RaiseComponentChanged(null, "", "SeparatorClass");
				}
				menu.rp.DesignMode = true;
				return base.GetDesignTimeHtml();
			}
			else
			{
				// default size if necessary			
				if(menu.Width == Unit.Empty)
					menu.Width = new Unit("40em");

				// An empty menu shows placeholder markup instead of a real render; its width was
				// just defaulted to 40em if empty, and that change stays on the control.
				if(menu.WebMenuTarget == WebMenuTarget.HorizontalMenu)
					return string.Format(initDesignTimeMenuHTML, menu.Width, menu.Height, name);
				else 
					return string.Format(initDesignTimeVerticalMenuHTML, menu.Width, menu.Height, name);

			}
		}		

		#endregion Designer
	}
}
