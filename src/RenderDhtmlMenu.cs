using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Renders a menu as HTML tables plus positional script arrays for the client script. All
	/// markup goes through the base class writers w, iw, wl and iwl.
	/// </summary>
	public class RenderDhtmlMenu : MenuRendererBase
	{
		#region constructors
		/// <summary>
		/// Compact rendering empties the line break and indent strings, so everything written later
		/// runs together on one line.
		/// </summary>
		public RenderDhtmlMenu(RenderProps props) : base(props)
		{
			if (rp.CompactRendering)
			{
				newLine = "";
				inchar = "";
			}
		}
		#endregion

		#region implemented methods

		/// <summary>
		/// In demo mode, when the control itself renders, a trial alert is added only when the
		/// current second is a multiple of five, which is about one render in five.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append(" ");
			sb.Append( newLine);
			sb.Append( "<script language=\"javascript\" src=\"");
			sb.Append( rp.MenuProps.JavaScriptFileName + "\"></script>\r\n");
			if (rp.Demo && bControlRender )
			{
				if (DateTime.Now.Second % 5 == 0 )
				{
					sb.Append( "<script language=\"javascript\">\r\n");
					sb.Append( "\talert(\"UltraWebNavigator Trial Version.  Copyright 2002, Infragistics, Inc.  All rights reserved.\");");
					sb.Append("</script>\r\n");
				}
			}
			return sb.ToString();
		} // RenderGeneralJavaScript

		/// <summary>
		/// In design mode the script block is written empty, without the props or events arrays.
		/// </summary>
		public override string RenderSpecificJavaScript()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append (newLine);
			sb.Append ("<script language=\"javascript\">\r\n");
			if (!rp.DesignMode)
			{
				sb.Append (RenderMenuProps() + newLine );
				sb.Append(RenderMenuClientSideEvents());
			}
			sb.Append ("</script>\r\n");
			return sb.ToString();
		}

		#endregion

		#region render methods

		/// <summary>
		/// Builds igmenu_&lt;Name&gt;_Menu. The client reads the entries by position, so the order
		/// of the appends is part of the contract, and inserting or moving one entry shifts every
		/// later index. Null or empty strings are written as "".
		/// </summary>
		protected string RenderMenuProps()
		{
			string tmpStr = "";
			tmpStr = tmpStr + "igmenu_" + rp.Name + "_Menu=[" + newLine;
			tmpStr = tmpStr + "\"" + rp.UniqueID + "\",";
			// HorizontalMenu gives 1, VerticalMenu gives 2, and any other target gives 3.
			tmpStr = tmpStr + ((rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu) ? "1" : 
									(rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu ? "2" : "3")) + ",";
			// WebStandard gives 1, WinClient gives 2, and any other style gives 3.
			tmpStr = tmpStr + (rp.MenuProps.WebMenuStyle == WebMenuStyle.WebStandard ? "1" : 
									(rp.MenuProps.WebMenuStyle == WebMenuStyle.WinClient ? "2" : "3")) + ",";

			tmpStr = tmpStr + "\"" + ((rp.HiliteClass != null && rp.HiliteClass.Length > 0 )? rp.HiliteClass : "") + "\",";
			tmpStr += "\"";
			if (rp.MenuProps.HoverItemClass != null && rp.MenuProps.HoverItemClass.Length > 0 )
				tmpStr += rp.MenuProps.HoverItemClass;
			tmpStr += "\",";

			tmpStr += "\"";
			if (rp.MenuProps.TopSelectedStyleClass != null && rp.MenuProps.TopSelectedStyleClass.Length > 0 )
				tmpStr += rp.MenuProps.TopSelectedStyleClass;
			tmpStr += "\",";



			tmpStr += "\"" + ((rp.SubMenuImage != null && rp.SubMenuImage.Length > 0) ? resolveImage(rp.SubMenuImage) : "" ) + "\",";

			tmpStr += ((rp.RenderAnchors)? "true," : "false,");
			tmpStr += "\"" + rp.ExpandEffects.Duration.ToString() +"\",";
			tmpStr += "\"" + rp.ExpandEffects.Opacity.ToString() +"\",";
			tmpStr += "\"" + rp.ExpandEffects.Type.ToString() +"\",";
			// The shadow color is written as "#" followed by tohex of its ARGB value.
			tmpStr += "\"#" + tohex(rp.ExpandEffects.ShadowColor.ToArgb()) +"\",";
			tmpStr += "\"" + rp.ExpandEffects.ShadowWidth +"\",";
			tmpStr += "\"" + rp.ExpandEffects.Delay +"\",";
			tmpStr += "\"" + rp.ExpandEffects.RemovalDelay +"\",";

			tmpStr += "\"" + ((rp.CheckedImage != null && rp.CheckedImage.Length > 0 )? resolveImage(rp.CheckedImage) : "")  + "\",";
			tmpStr += "\"" + ((rp.UncheckedImage != null && rp.UncheckedImage.Length > 0 )? resolveImage(rp.UncheckedImage) : "")  + "\",";

			tmpStr += "\"";
			if (rp.MenuProps.DisabledClass != null && rp.MenuProps.DisabledClass.Length > 0 )
				tmpStr += rp.MenuProps.DisabledClass;
			tmpStr += "\",";

			tmpStr += "\"";
			if (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0 )
				tmpStr += rp.MenuProps.ItemClass;
			tmpStr += "\",";

			tmpStr += "\"" + ((rp.ScrollImageTop != null && rp.ScrollImageTop.Length > 0 )? resolveImage(rp.ScrollImageTop) : "")  + "\",";
			tmpStr += "\"" + ((rp.ScrollImageTopDisabled != null && rp.ScrollImageTopDisabled.Length > 0 )? resolveImage(rp.ScrollImageTopDisabled) : "")  + "\",";

			tmpStr += "\"" + ((rp.ScrollImageBottom != null && rp.ScrollImageBottom.Length > 0 )? resolveImage(rp.ScrollImageBottom) : "")  + "\",";
			tmpStr += "\"" + ((rp.ScrollImageBottomDisabled != null && rp.ScrollImageBottomDisabled.Length > 0 )? resolveImage(rp.ScrollImageBottomDisabled) : "")  + "\",";

			tmpStr += ((rp.MenuProps.leftHandDisplay)? "true," : "false,");
			tmpStr += ((rp.MenuProps.hideDropDowns  )? "true," : "false,");

			tmpStr += "\"" + ((rp.TargetUrl != null && rp.TargetUrl.Length > 0 )? rp.TargetUrl : "")  + "\",";
			// The last entry has no trailing comma before the closing bracket.
			tmpStr += "\"" + ((rp.TargetFrame != null && rp.TargetFrame.Length > 0 )? rp.TargetFrame : "") + "\"";


			tmpStr += "];\r\n";

			return tmpStr;
		}

		/// <summary>
		/// Builds igmenu_&lt;Name&gt;_Events as [handler, flag] pairs in a fixed order. The flag is
		/// 1 only when the matching Fire...Event setting is on. InitializeMenu, SubMenuDisplay and
		/// ItemHover always carry 0.
		/// </summary>
		protected string RenderMenuClientSideEvents()
		{
			string tmpStr = "";
			tmpStr = tmpStr + "igmenu_" + rp.Name + "_Events = [";
			tmpStr = tmpStr + newLine;
			tmpStr = tmpStr + "[\"" + rp.MenuClientSideEvents.InitializeMenu + "\",0],";
			tmpStr = tmpStr + "[\"" + rp.MenuClientSideEvents.ItemChecked + "\"," + (rp.FireMenuItemCheckedEvent ? "1" : "0") + "],";
			tmpStr = tmpStr + "[\"" + rp.MenuClientSideEvents.ItemClick + "\"," + (rp.FireMenuItemClickedEvent ? "1" : "0") + "],";
			tmpStr = tmpStr + "[\"" + rp.MenuClientSideEvents.SubMenuDisplay + "\",0],";
			tmpStr = tmpStr + "[\"" + rp.MenuClientSideEvents.ItemHover + "\",0]";
			tmpStr += "];\r\n";
			return tmpStr;
		}
        
		#endregion

		/// <summary>
		/// Writes the top-level table first, then one table per sub-menu, then the hidden field and
		/// the init script. Outside nav studio and design mode, everything after the top table is
		/// buffered and registered as a startup script.
		/// </summary>
		public override void RenderNodes()
		{
			int i = 0;

			// All 30 level counters start at zero on every render.
			for( ; i < 30; i++)
			{
				levelCounters[i] = 0;
			}

			_level = 0;
			// If the first top-level item is null, nothing is written at all.
			if (rp.Items[0] == null)
			{
				return;
			}
			// the nodes have to be traversed two times in order to get the child count right.
			// the nodeChildCounter has to see how long the first level is first;
			w(newLine);
			int firstCounter = levelCounters[_level];
			// A popup menu outside design mode renders its top level as a visible, absolutely
			// positioned table. Every other case uses the in-flow top table.
			if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && !rp.DesignMode)
			{
				RenderTable( rp.Items, "_Main", true);
			}
			else
			{
				RenderTopTable(rp.Items, "_Main");
			}

			// in order to preserve the parent counters one have to catch up with the top level
			// for every level of depth other than the top.
			//
			// now only the topLevel is renderd and right here is the point where the top level
			// table has closed.  Right here we have to start the buffering.
			// we also have to close the clientside initialized 
			// for Asp.net 01/13/2002
			if (!rp.IsNavStudio && !rp.DesignMode)
			{	
				// From this point output is buffered instead of written. The sub-menu tables,
				// hidden field and init script then reach the page only through
				// RegisterStartupScript below.
				BufferOutput = true;
			}
            
			// Rendering the top table moved the current level's counter. The traversal starts from
			// the value it had before, then the post-render value is put back.
			int rememberCounter = levelCounters[_level];
			levelCounters[_level] = firstCounter;
			TraverseLevel(rp.Items);
			levelCounters[_level] = rememberCounter;

			WriteHiddenDataField();

			if (!rp.DesignMode)
			{
				RenderInitialization();
			}
            
			// we have to add the menuinitialzation
			// for Asp.net 01/13/2002
			if (!rp.IsNavStudio && !rp.DesignMode)
			{
				// The key includes the menu name, so each menu on a page registers its own startup
				// script.
				string tmpStr = GetBufferOutput();

				rp.webMenu.Page.RegisterStartupScript("ig" + rp.Name + "startup", tmpStr);
			}
			// Buffering is switched off on every path, so later writes go straight out.
			BufferOutput = false;
		}

		/// <summary>
		/// Written after every table, so igmenu_initMenu runs once all of the menu's markup is in
		/// place.
		/// </summary>
		protected void RenderInitialization()
		{
			iw("<script language='javascript'> <!--\r\n");
			iwl("\tigmenu_initMenu('" + rp.Name + "');");
			iw("\r\n--> </script>\r\n");
		}

		/// <summary>
		/// Encodes for HTML and also turns single quotes into &amp;#39;, because these values are
		/// placed inside single-quoted attributes. A null value is returned unchanged.
		/// </summary>
		private static string EncodeAttribute(string value)
		{
			if (value == null)
				return value;
			return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
		}

		private void RenderScriptHandlers()
		{
			w(" onselectstart=\"javascript:igmenu_selectStart();\"");
			w(" onmouseover=\"javascript:igmenu_mouseover(this, event);\"");
			w(" onmouseout=\"javascript:igmenu_mouseout(this, event);\"");
			w(" onmousedown=\"javascript:igmenu_mousedown(this, event);\"");
			w(" onmouseup=\"javascript:igmenu_mouseup(this, event);\"");
		}

		/// <summary>
		/// A separator is a row with one empty cell. Hidden separators write nothing. Top-level
		/// separators in a horizontal menu are skipped, because that level is a single row of
		/// cells.
		/// </summary>
		public void RenderSeparator(Item item, bool bTopLevel)
		{
			if (item.Hidden)
				return;

			// this one does not make sense for the horizontal menu
			if (bTopLevel && rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				return;

			/*
			 * Render a separator starting with <tr> since separators will only
			 * exist at the vertical menus
			 */ 
			w("<tr igSep='1' ");

			// set id
			w("id='" + rp.Name + IDFromNode(item) + "'");

			// set tag
			if (item.Tag != null)
			 {
				 // Only string and int tags are written; tags of any other type are left out.
				 if (item.Tag is string || item.Tag is int)
					 w("igTag='" + EncodeAttribute(item.Tag.ToString()) + "' ");
			 }

			// write class styles or add them to the TR
			writeCssClass(item);
			string trStr = "";
		
			// write TR styles 
			if (trStr.Length > 0)
				w("style=\"" + trStr + "\" ");
			w(">");
			// no need for enabled, if the matter is separator

			// 1 insert a td
			string cssClass = rp.MenuProps.SeparatorClass;
			// grab item's style, a bit silly though
			if (item.CssClass != null && item.CssClass.Length > 0)
				cssClass = item.CssClass;

			w( "<td class='" + EncodeAttribute(cssClass) + "'></td>" );
			w("");
		}

		// render a node that is directly under the menu
		// it will not include the drop-down arror, since drop-down will not be used at this level
		public void RenderTopHorizontalItem(Item item)
		{
			if (item.Hidden)
				return;

			string tmpAlign;

			// Vertical and popup top levels use one row per item. A horizontal top level uses one
			// cell per item inside a single row.
			if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu)
			{
				w("<tr ");
			}
			else
			{
				if (rp.TopAlignment == TextAlignment.Left)
					tmpAlign = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					tmpAlign = "center";
				else
					tmpAlign = "right";
				w("<td align='" + tmpAlign + "' ");
			}

			// set id
			w("id='" + rp.Name + IDFromNode(item) + "'");

			// set tag
			if (item.Tag != null)
			{
				if (item.Tag is string || item.Tag is int)
					w(" igTag='" + EncodeAttribute(item.Tag.ToString()) + "' ");
			}

			// In Section 508 mode each item's text is repeated as its title.
			if (rp.Section508Compliant)
				w(" title='" + EncodeAttribute(item.Text) + "'");

            
			// write class styles
			string trStr = "";
			if (rp.DesignMode)
				trStr += writeDesignTimeCssClassStyles(item);
			else
				writeCssClass(item);
			// write TR styles 
            
			// these things have to be checked separately to prevent closed div
			trStr += writeStyles(item.Style, "", rp.ImageDirectory );
			if (trStr.Length > 0)
				w("style=\"" + trStr + "\" ");

			if ( !item.Enabled )
				w(" igDisabled='1'");        
			// close tag
			if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
				w(" ighovimage='" + EncodeAttribute(resolveImage(item.HoverImageUrl)) + "'");
			writeHiliteClass(item);

			// The item's hover class takes precedence over its level's hover class. With neither
			// set, no igHov attribute is written.
			if (item.HoverClass != null && item.HoverClass.Length > 0 )
				w("igHov='" + EncodeAttribute(item.HoverClass) + "'");
			else if (rp.Levels[item.Level].LevelHoverClass != null && rp.Levels[item.Level].LevelHoverClass.Length > 0 )
				w("igHov='" + EncodeAttribute(rp.Levels[item.Level].LevelHoverClass) + "'");

			// check if the node has child nodes and provide the information for the child ID
			if (item.FirstItem != null)
				w(" igChildId='" + rp.Name + IDFromNode(item) + "M'");
           
			w(WriteMenuNodeLink(item)); 
			w(" igTop='1'");
			// igChk is written only for items that IsItemCheckBox treats as check boxes; it is 1
			// when checked and 0 otherwise.
			if (IsItemCheckBox(item, _level))
			{ 
				w( "");

				if (item.Checked)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}
			w(">");
			/*
			 * This function has either <div> or <table> inside depending on the TargetComponent
			 */
			if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu)
			{
				// This spacer cell is XpSpacerWidth wide and holds the item image or check glyph.
				w("<td style='width:" + rp.MenuProps.XpSpacerWidth + "'>"); // spacer td
				string imgstr = WriteMenuItemImage(item, _level);
				if(imgstr.Length > 0)
					w(imgstr);
				else
					w("");
				w("</td><td");

				if (rp.TopAlignment == TextAlignment.Left)
					tmpAlign = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					tmpAlign = "center";
				else
					tmpAlign = "right";
				w(" align='" + tmpAlign + "'");

				/*
				 * As the width is set at the top level, some width might come here as well.
				 */
				if (item.Style.Width != Unit.Empty)
					w(" style=\"width:" + item.Style.Width.ToString() + "\" ");
				
				w(" igtxt='1'>"); // changed for bug 2377
				w( WriteNodeText(item));
				w(""); // moved here for the bug 2377
			}
			else
			{
				// if item has an image, have to write an HTML img element
				string imgstr =  WriteMenuItemImage(item, _level);
				if(imgstr.Length > 0)
					w(imgstr);
				w( WriteNodeText(item));
				w("");
			}

			// if there are childnodes....
			if (item.FirstItem != null )
			{
				if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )									
				{
					w("<td style='width:15px;' >"); //dd arrow cell
					// The value "igNone" suppresses the sub-menu arrow image, but the 15px arrow
					// cell is still written.
					if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0 && rp.SubMenuImage != "igNone")
						w("<img " + _altText + "src=\"" + resolveImage(rp.SubMenuImage) + "\">");
					if (rp.SubMenuImage != "igNone")
						w("");
					w("");
				}
			}
			else
			{
				if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu  )									
				{
					w("<td>"); // dd arrow cell for rows
					w("");
					w("");
				}	
			}	
			if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
				w("");
			wl();
			if (!rp.enableViewState)
				UpdateState(item);
		}

		public void RenderItem(Item item)
		{
			if (item.Hidden)
				return;

			// this is the generic method
			// the item is inside td

			w("<tr ");
			w("id='" + rp.Name + IDFromNode(item) + "'");
			// set tag
			if (item.Tag != null)
			 {
				if (item.Tag is string || item.Tag is int)
					 w(" igTag='" + EncodeAttribute(item.Tag.ToString()) + "' ");
			 }
			if ( !item.Enabled )
				w(" igDisabled='1'");

			if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
				w(" ighovimage='" + EncodeAttribute(resolveImage(item.HoverImageUrl)) + "'");
                        
			writeHiliteClass(item);


			if (item.HoverClass != null && item.HoverClass.Length > 0 )
				w("igHov='" + EncodeAttribute(item.HoverClass) + "'");
			else if (rp.Levels[item.Level].LevelHoverClass != null && rp.Levels[item.Level].LevelHoverClass.Length > 0 )
				w("igHov='" + EncodeAttribute(rp.Levels[item.Level].LevelHoverClass) + "'");

			// check if the node has child nodes and provide the information for the child ID
			if (item.FirstItem != null)
				w(" igChildId='" + rp.Name + IDFromNode(item) + "M'");
                
			w(WriteMenuNodeLink(item));  

			// Level-0 items rendered through RenderTable, such as a popup's top level, are marked
			// igTop as well.
			if (item.Level == 0)
				w(" igTop='1'"); // 1 == first level child
			if (IsItemCheckBox(item, _level))
			{ 
				w("");
				if (item.Checked)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}
			wl(">");

			// close the item
			w("<td ");
			if (rp.Section508Compliant)
				w(" title='" + EncodeAttribute(item.Text) + "'");
            
			string tdstr = "";
			if (rp.DesignMode)
				tdstr += writeDesignTimeCssClassStyles(item);
			else
				writeCssClass(item);
			// write TR styles 
            
			// separate this item since it has to be checked seperately, won't write otherwise
			tdstr += writeStyles(item.Style, "", rp.ImageDirectory);

			if (tdstr.Length > 0)
				w(" style=\"" + tdstr + "\" ");
            
			wl(">");
            
			// if item has an image, have to write an HTML img element
			string imgstr =  WriteMenuItemImage(item, _level);
			if(imgstr.Length > 0)
				w(imgstr);


			if (item.FirstItem != null)
			{
				if( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )									
				{ 
					if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0 && rp.SubMenuImage != "igNone")
						wl("<img " + _altText + "style=\"float:right;margin:5;\" src=\"" + resolveImage(rp.SubMenuImage) + "\">");
				}
				else if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != null && rp.SubMenuImage.Length > 0)
					wl("<img " + _altText + "style=\"float:right;margin:5;\" src=\"" + resolveImage(rp.SubMenuImage) + "\">");

			}
			// The text is offset by XpSpacerWidth, the same width as the spacer cell used for
			// top-level rows.
			w("<div style=\"margin-top:2;margin-left:" + rp.MenuProps.XpSpacerWidth + "\" igtxt='1'>");
			w( WriteNodeText(item));
			wl("</div>");
			w("");
			w("");
			wl(); // a normal lb
			if (!rp.enableViewState)
				UpdateState(item);
		}

		/// <summary>
		/// The item's setting wins, then the level's, then the menu-wide CheckBoxes. NotSet at the
		/// item and level falls through to the next check. If nothing is set, the result is false.
		/// </summary>
		protected virtual bool IsItemCheckBox (Item item, int level)
		{
			bool isCheckBox = false;
			if ( item.CheckBox == CheckBoxes.True ) 
				isCheckBox = true;
			else if ( item.CheckBox == CheckBoxes.False )
				isCheckBox = false;
			else if ( rp.Levels[level].LevelCheckBoxes == CheckBoxes.True)
				isCheckBox = true;
			else if ( rp.Levels[level].LevelCheckBoxes == CheckBoxes.False )
				isCheckBox = false;
			else if ( rp.CheckBoxes == true )       
				isCheckBox = true;

			return isCheckBox;
		} // IsItemCheckBox

		/// <summary>
		/// A check-box item gets only its check image. A webdings glyph span stands in when no
		/// checked or unchecked image is set. Any other item uses its own image, then the level
		/// image, then the default. "None" or an empty result writes no image.
		/// </summary>
		protected virtual string WriteMenuItemImage(Item item, int level)
		{
			string strImage = "";			
			string itemImage =null;

			if (IsItemCheckBox(item, level))
			{
				if ( item.Checked == true )
				{
					if ( rp.CheckedImage == null || rp.CheckedImage.Length == 0)
						return "<span igchkimg='1' style='float:left;margin-left:2;font-family:webdings'>a</span>";
					else
						itemImage = rp.CheckedImage;
				}
				else
				{
					if ( rp.UncheckedImage == null || rp.UncheckedImage.Length == 0)
						return "<span igchkimg='1' style='float:left;font-family:webdings'></span>";
					else
						itemImage = rp.UncheckedImage;
				}
				strImage += "<img " + _altText + "igchkimg='1' style='float:left;margin-left:2;' src='" + EncodeAttribute(resolveImage(itemImage)) + "'>";
				return strImage;
			}
			/*
			 * For top level nodes of a horizontal menu, don't write a default image at all
			 */

			if (rp.DefaultImage != null && rp.DefaultImage.Length > 0 && (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu) || level > 0)
				itemImage = rp.DefaultImage;

			if (rp.Levels[level].LevelImage != null && rp.Levels[level].LevelImage.Length > 0)
				itemImage = rp.Levels[level].LevelImage;

			if (item.ImageUrl != null && item.ImageUrl.Length > 0 )
				itemImage = item.ImageUrl;
            
			if (itemImage == null || itemImage.Length == 0 || itemImage == "None")
				return "";

			strImage += "<img " + _altText + "style='float:left;margin-left:2;' src='" + EncodeAttribute(resolveImage(itemImage)) + "'>";

			return strImage;
		} // WriteMenuItemImage

		#region Table rendering

		// the menu's own table: one row of cells for a horizontal menu, one row per item otherwise
		private void RenderTopTable(Items items, string suffix)
		{
			// A horizontal menu opens one row for all item cells and closes it together with the
			// table.
			bool horizontal = rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu;
			iw("<table id='" + rp.Name + suffix + "' cellspacing='0' cellpadding='0' " + writeLevelIslandClass(null));
			string tableStyle = writeStyles(rp.Style, "", rp.ImageDirectory);
			if (rp.Position == "absolute")
				tableStyle = "position:absolute;left:" + rp.Left + "; top:" + rp.Top + ";" + tableStyle;
			if (tableStyle.Length > 0)
				w(" style=\"" + tableStyle + "\"");
			RenderScriptHandlers();
			wl(horizontal ? "><tr>" : ">");
			// The counter is reset for this table and then counts every item in it, separators and
			// hidden items included.
			this.levelCounters[this._level] = 0;
			foreach (Item item in items)
			{
				this.levelCounters[this._level]++;
				if (item.Separator)
					RenderSeparator(item, true);
				else
					RenderTopHorizontalItem(item);
			}
			iwl(horizontal ? "</tr></table>" : "</table>");
		}

		// a sub-menu (or a popup menu's top): a table of rows positioned by the client script,
		// named by the id that its parent's igChildId gives
		private void RenderTable(Items items, string suffix, bool visible)
		{
			// The table id is Name + suffix. For sub-menus this matches the igChildId (Name +
			// IDFromNode + "M") written on the parent item. A hidden table gets display:none, and
			// only a visible one takes the Left/Top position.
			iw("<table id='" + rp.Name + suffix + "' cellspacing='0' cellpadding='0' " + writeLevelIslandClass(items.OwnerLeaf));
			w(" style=\"position:absolute;");
			if (visible && rp.Position == "absolute")
				w("left:" + rp.Left + "; top:" + rp.Top + ";");
			if (!visible)
				w("display:none;");
			w("\"");
			RenderScriptHandlers();
			wl(">");
			this.levelCounters[this._level] = 0;
			foreach (Item item in items)
			{
				this.levelCounters[this._level]++;
				if (item.Separator)
					RenderSeparator(item, false);
				else
					RenderItem(item);
			}
			iwl("</table>");
		}

		// writes the table of every sub-menu below these items, depth first
		private void TraverseLevel(Items items)
		{
			// The counter is bumped for every item, including skipped ones, so it counts the same
			// items that RenderTopTable and RenderTable counted.
			foreach (Item item in items)
			{
				this.levelCounters[this._level]++;
				// Items without children, hidden items and separators get no sub-menu table.
				if (item.FirstItem == null || item.Hidden || item.Separator)
					continue;
				string suffix = IDFromNode(item) + "M";
				indent();
				RenderTable(item.Items, suffix, false);
				this.levelCounters[this._level] = 0;
				TraverseLevel(item.Items);
				outdent();
			}
		}

		#endregion Table rendering

    }
} // namespace Infragistics.WebUI.UltraWebNavigator
