/*
 * Base class for menu renderers. The constructor fills in default menu CSS classes, and subclasses
 * supply the node, general-script and specific-script output. While items render, writeCssClass
 * and WriteMenuNodeLink produce their attributes, and UpdateState records each checkbox item's
 * checked state in viewstateString. WriteHiddenDataField later emits that buffer as the value of a
 * hidden input named by the control's UniqueID, so every UpdateState call has to come before it.
 */
using System.Web;
using System.Web.UI;


namespace Infragistics.WebUI.UltraWebNavigator
{
	public abstract class MenuRendererBase : NavRendererBase
	{
		internal System.Text.StringBuilder viewstateString = null;

		public MenuRendererBase(RenderProps props) : base(props)
		{
			viewstateString = new System.Text.StringBuilder();
			// Set the css classes if they are not specifically defined
			rp.SetMenuClasses();
		}

		#region abstract methods

		public abstract override void RenderNodes();

		public abstract override string RenderGeneralJavaScript();

		public abstract override string RenderSpecificJavaScript();

		#endregion

		/// <summary>
		/// Picks exactly one class, first match wins: the disabled class for disabled leaves, then
		/// the leaf's own CssClass unless it is "None", then its Style's CssClass, then its level's
		/// class unless it is "None", then the menu-wide ItemClass. If none of these applies, no
		/// class attribute is written.
		/// </summary>
		internal void writeCssClass(Leaf leaf)
		{
			string szLeafClass = null;

			if (!leaf.Enabled)
				szLeafClass = rp.MenuProps.DisabledClass;

			else if (leaf.CssClass != null && leaf.CssClass.Length > 0 && leaf.CssClass != "None")
				szLeafClass = leaf.CssClass;

			else if (leaf.HasStyle && leaf.Style.CssClass != null && leaf.Style.CssClass.Length > 0)
				szLeafClass = leaf.Style.CssClass;

			else
			{
				int iLevel = leaf.Level;

				if (rp.Levels[iLevel].LevelClass != null && rp.Levels[iLevel].LevelClass.Length > 0 && rp.Levels[iLevel].LevelClass != "None")
				{
					szLeafClass = rp.Levels[iLevel].LevelClass;
				}

				else if (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0)
					szLeafClass = rp.MenuProps.ItemClass;

			} // end else

			if (szLeafClass != null)
				w(" class=\"" + EncodeAttribute(szLeafClass) + "\"");
		}


		protected virtual string WriteMenuNodeLink(Item node)
		{
			string szNodeLink = "";
			// When anchors are rendered, the link lives in the anchor itself, so no attributes are
			// returned and the result is an empty string. igFrame is added only when a TargetUrl
			// is present.
			if(!rp.RenderAnchors)
			{
				if (node.TargetUrl != null && node.TargetUrl.Length > 0)
				{
					szNodeLink += "igUrl=\"" + EncodeAttribute(node.TargetUrl) + "\"";
					if (node.TargetFrame != null && node.TargetFrame.Length > 0)
						szNodeLink += "igFrame='" + EncodeAttribute(node.TargetFrame) + "'";
				}
			}
			return szNodeLink;
		}


		private static string EncodeAttribute(string value)
		{
			if (value == null)
				return value;
			// Replacing ' with &#39; lets the encoded value also sit inside single-quoted
			// attributes such as igFrame='...'.
			return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
		}

		internal void WriteHiddenDataField()
		{
			iw("<input type=\"hidden\" id=\""+ rp.UniqueID+ "\" name=\""+ rp.UniqueID + "\" value=\"");
			w( viewstateString.ToString());
			wl( "\">");
		}

		internal void UpdateState(Item item)
		{
			if (HasCheckBox(item))
			{
				// The buffer gets nothing for items without a checkbox, so only checkbox items
				// appear in the hidden field's value.
				viewstateString.Append(IDFromNode(item));
				viewstateString.Append(item.Checked ? ":Chck=1<%;" : ":Chck=0<%;");
			}
		}

	}


} // namespace Infragistics.WebUI.UltraWebNavigator
