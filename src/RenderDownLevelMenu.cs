/*
 * Renders an UltraWebMenu for down-level browsers as nested JavaScript arrays named HM_Array1,
 * HM_Array1_1 and so on, one per Items collection. RenderNodes starts RenderIsland, which builds
 * one array and then recurses into each shown item's children. The top-level array opens with the
 * settings from writeMenuProperties. When bControlRender is set, a writer on javaArraysFileName is
 * opened before the same call and then flushed and closed.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Text;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class RenderDownLevelMenu : MenuRendererBase
	{
		string menuName;

		public RenderDownLevelMenu(RenderProps rp)
			:base(rp)
		{
		        
		}

		public override void RenderNodes()
		{
			for(int i=0;i<30;i++)
			{
				levelCounters[i] = 0;
			}
			Item item = rp.Items[0];
			if(item== null)
				return;
			menuName = "HM_Array";
			menuName +="1";

			System.IO.StreamWriter stream = null;
			HtmlTextWriter tw = null;
			
			if(bControlRender)
			{
				// A failure to open the file is rethrown as an IOException whose message ends with
				// the file name.
				try
				{
					stream = new StreamWriter(rp.MenuProps.javaArraysFileName);
					tw = new HtmlTextWriter(stream);
				}
				catch(IOException)
				{					
					throw new IOException(SR.GetString("UnableToWriteFile") + rp.MenuProps.javaArraysFileName);
				}				
				//write java array to that file
				o = tw;
				_level++;
				RenderIsland(rp.Items , menuName, 1 );
				_level--;
				tw.Flush();
				tw.Close();
				return;
			}
			RenderIsland(rp.Items , menuName, 1 );
		}
		
		internal string IDFromNode(Leaf node)
		{			
			return node.GetIdString();
		}
		
		/// <summary>
		/// Each visible, non-separator item becomes ["text","url", 1,0,1], with its text and URL
		/// JavaScript-string encoded. Level 1 begins with the properties array, and deeper levels
		/// put an empty [] in that slot.
		/// </summary>
		private void RenderIsland(Items nodes, string name, int level )
		{
			w(newLine);
			wl( name + " = [");
			if( level == 1)
				writeMenuProperties();
			else
				wl("[],");

			for(int i=0; i < nodes.Count; i++)
			{
				Item node = nodes[i];
    			if(node.Hidden)
				    continue;

			    if( node.Separator )
				    continue;
			    w("[\"");
			    w(HttpUtility.JavaScriptStringEncode(node.Text));
			    w("\",\"");
			    // The URL is TargetUrl when set. Otherwise, if the click event is wanted, it is a
			    // __doPostBack whose argument is the control name, the item id and :MenuClick.
			    // With neither, the URL is empty.
			    if(node.TargetUrl != null && node.TargetUrl.Length > 0 )
			    {
				    w(HttpUtility.JavaScriptStringEncode(node.TargetUrl));
			    }
			    else if(rp.FireMenuItemClickedEvent)
			    {
				    w("javascript:__doPostBack('");
				    w(rp.UniqueID);
				    w("', '");
				    w(rp.Name + IDFromNode(node) + ":MenuClick");
				    w("');");
			    }
				w("\", 1,0,1]");

				if( i != nodes.Count -1  )
				{						
					wl(",");
				}
				else
				{					
					wl();
				}
			}

			wl("]");			

			// Only items that got an entry are counted, so a child array's suffix matches its
			// entry position. If the first item is hidden, the next shown item with children gets
			// HM_Array1_1.
			int written = 0;
			for(int i=0; i < nodes.Count; i++)
			{
				if(nodes[i].Hidden || nodes[i].Separator)
					continue;
				written++;
				if(nodes[i].FirstItem == null)
					continue;

				Items itemChild = nodes[i].Items;
				string tmpName = name + "_" + written.ToString();

				RenderIsland( itemChild, tmpName, level+1 );

			}
		}
		
		private void writeMenuProperties()
		{			
			Infragistics.WebUI.Shared.Style style = rp.Style;
			w("[");
			double width;
			if( style.Width.IsEmpty)
				wl("150,\t\t// width");
			else
			{
				width = style.Width.Value;
				if( rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				{
					// Horizontal menus share the width among top-level items, with a floor of 40.
					// A width of 600 over 4 items gives 150; over 20 items it gives 30, which is
					// raised to 40.
					width = width / rp.Items.Count;
					width = Math.Max(width, 40);
				}
				wl(width.ToString() + ",\t\t// width" );
			}
	
			wl(rp.MenuProps.Left.ToString() + ",\t\t// Left postition");
			wl(rp.MenuProps.Top.ToString() + ",\t\t// Top position");

			if(!rp.Style.ForeColor.IsEmpty)
				wl("\"#" + tohex(rp.Style.ForeColor.ToArgb()) + "\",\t// font_color");
			else
				wl("\"black\",\t// font_color");

			// set mouseover foreground color
			Style hoverStyle = null;

			// Hover colours come from the HoverClass style when one is named, else from
			// HoverItemStyle. Each colour falls back to a fixed name when unset.
			if(rp.HoverClass !=null && rp.HoverClass.Length >0)
				hoverStyle = rp.Styles.StyleFromKey(rp.HoverClass);
			else
				hoverStyle = rp.MenuProps.HoverItemStyle;
			
			if(hoverStyle!=null && !hoverStyle.ForeColor.IsEmpty)
				wl("\"#" + tohex(hoverStyle.ForeColor.ToArgb()) + "\",\t// mouseover foreground color");
			else
				wl("\"white\",\t// mouseover foreground color");
				
			if(!rp.Style.BackColor.IsEmpty)
				wl("\"#" + tohex(rp.Style.BackColor.ToArgb()) + "\",\t// background_color"); 
			else
				wl("\"silver\",\t// background_color"); 

			if(hoverStyle!=null && !hoverStyle.BackColor.IsEmpty)
				wl("\"#" + tohex(hoverStyle.BackColor.ToArgb()) + "\",\t// mouseover background color");
			else
				wl("\"darkblue\",\t// mouseover background color");
			
			if(!rp.Style.BorderColor.IsEmpty)
			{
				wl("\"#" + tohex(rp.Style.BorderColor.ToArgb()) + "\",\t// border_color");
				wl("\"#" + tohex(rp.Style.BorderColor.ToArgb()) + "\",\t// separator_color");
			}
			else
			{
				wl("\"black\",\t\t// border color");
				wl("\"black\",\t// separator color");
			}
			
			if( rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu)
				wl("0,\t\t// top is permanent");
			else
				wl("1,\t\t// top is permanent");

			if( rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				wl("1,\t\t// top is horizontal");
			else
				wl("0,\t\t// top is vertical");
	
			wl("0,\t\t// tree is not horizontal");
				
			wl("1,\t\t// position under");
			
			if( rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				wl("0,\t\t// top more images visible");
			else
				wl("1,\t\t// top more images visible");
	
			wl("1,\t\t// tree more images visible");

			wl("\"null\",\t\t// evaluate upon tree show");
			wl("\"null\",\t\t// evaluate upon tree hide");
			wl("],");
		}		

		public override string RenderGeneralJavaScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(" ");
			sb.Append(newLine);

			sb.Append("<script language=\"javascript\" src=\"");
			sb.Append("/ig_scripts2/HM_Loader.js\"></script>" + "\r\n");

			return sb.ToString();
		}

		public override string RenderSpecificJavaScript()
		{
			return "";
		}

	}
}
