namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Text;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;

	/// <summary>
	/// This class is responsible for rendering the classic HTML tree on DownLevel browsers (Nav4 and older).  The tree
	/// is very rudimental, and all images must be provided.
	/// </summary>
	public class RenderDownLevelClassicTree : RenderDhtmlTree
	{
		/// <summary>
		/// Defaults apply only when the image is null, so an empty string set by the caller is
		/// kept. The defaults are written back into rp, so later readers of rp see them too.
		/// </summary>
		public RenderDownLevelClassicTree(RenderProps rp) : base(rp)
		{
            if (rp.ExpandImage == null)
            {
                rp.ExpandImage = "ig_treePlus.gif";
            }
            if (rp.CollapseImage == null)
            {
                rp.CollapseImage = "ig_treeMinus.gif";
            }
		}
		
    	public override string RenderGeneralJavaScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(" ");
			sb.Append(newLine);

			string filename = rp.TreeProps.JavaScriptFileName;
			sb.Append(@"<script language=""javascript"" src=""");
			sb.Append(filename + @"""></script>" + newLine);
			return sb.ToString();
		}
		
		public override string RenderSpecificJavaScript()
		{
			return "";
		}

		/// <summary>
		/// Clears the first 30 level counters, then writes the tree as one table inside a div.
		/// levelCounters must hold at least 30 entries.
		/// </summary>
		public override void RenderNodes()
		{
			// reset all counters
			for(int i = 0; i <30; i++)
			{
				this.levelCounters[i] = 0;
			}

			Node childNode = rp.Nodes[0];
			if (rp.Visible == false)
				return;

			
			bool bFlag = false;
			w(newLine); 
			iw("<div ");
			w("name=\"T_" + rp.Name + "\"");
			w(" style=\"");
			if (rp.Position == "absolute" )
			{
				w("position:absolute;");
				w("left:" + rp.Left + "; top:" + rp.Top + ";");
			}
			w("\"");
			wl(">");

			w ("<table cellspacing='0' cellpadding='0' border='0'");
		
			if (rp.CssClass != null && rp.CssClass.Length > 0)
				w(" class=\"" + rp.CssClass + "\"");
			
			w(" style=\"");
			// Clears the height on rp.Style itself, not a copy, so the table is sized by its rows
			// and the cleared height stays on rp.Style afterwards.
			rp.Style.Height = Unit.Empty;
			w(writeStyles(rp.Style,"",rp.ImageDirectory));
			wl("\">");
										
			

			// bFlag is always true once the opening div is written, so the closing div below is
			// always emitted.
			bFlag = true;
			while(childNode != null)
			{
				// levelCounters[0] counts the root-level nodes rendered so far, hidden ones
				// included, since the hidden check is inside RenderNode.
				this.levelCounters[0]++;
				RenderNode(childNode);
				childNode = childNode.NextNode;
			}
			
			wl("</table>");
			if (bFlag)
			{
				w("</div>");
				wl();
			}
			
			// Write out the hidden HTML control that stores the ActiveNodeID as well as other tree properties
			WriteHiddenDataField();
		}

		/// <summary>
		///  Renders one node as a table row: its line images, the expand or collapse link, its check box,
		///  image and text (a link that posts back Clicked), then its children when it is expanded.
		/// </summary>
		public override void RenderNode(Node node)
		{
			if (node.Hidden)
				return;
			int level = node.Level;
			iw("<tr><td nowrap>");
			WriteLineLevelImage(node, level);
			// ShowExpand gives a plus glyph even with no children. The minus glyph needs the node
			// to be expanded and to have children, so an expanded empty node still shows a plus.
			if (node.Nodes.Count > 0 || node.ShowExpand)
				w(node.Expanded && node.Nodes.Count > 0 ? WriteCollapseImage(node) : WriteExpandImage(node));
			else
				WriteJoinerImage(node);
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, level));
			WriteNodeStyles(node, level);
			// The text posts back "<Name><id>:Clicked" only when the node is enabled and neither
			// the tree nor the node has a TargetUrl.
			if (node.Enabled && rp.TargetUrl == null && (node.TargetUrl == null || node.TargetUrl.Length == 0))
				w("<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','" + rp.Name + IDFromNode(node) + ":Clicked')\">" + WriteNodeText(node) + "</a>");
			else
				w(WriteNodeText(node));
			wl("</font></td></tr>");

			// Collapsed subtrees are not emitted at all. A hidden node returns earlier, so its
			// children are skipped as well.
			if (node.Expanded)
			{
				RenderChildren(node);
			}
		}

		/// <summary>
		///  This method renders the images for a particular node.
		///     
		/// </summary>
		protected string WriteNodeImage(Node node, int level)
		{
			string imageString = "";
			string image = null;

			image = this.getLeafImage(node, level);

			// The value "None" suppresses the image just like a null or empty one.
			if (image != null && image.Length > 0 && image != "None")
			{
				string style = "";
				if (rp.Browser == "Nav4")
				{
					style = "";
				}
				else 
				{
					style = "style='margin-right:4px'";
				}

				imageString += "<img " + style + " align='absmiddle' src='" + this.resolveImage(image) + "'";
				if (node.Enabled)
				{
					imageString += " onclick=\"javascript:__doPostBack('"+ rp.UniqueID + "','" + rp.Name + this.IDFromNode(node) + ":Clicked');\"";
				}
				imageString += ">";
			}
			return imageString;
		}

		/// <summary>
		///  This method renders the styles and fonts for a particular node.
		///     
		/// </summary>
		protected void WriteNodeStyles(Node node, int level)
		{
			string textColor = this.GetNodeTextColor(node, level);
			string backColor = this.GetNodeBackColor(node, level);
			w("<font");
			if(textColor.Length > 0)
			{
				w(" color='"+ textColor +"'");
			}
			w(" size='2' ");
			w (" style=\"");
			if(textColor.Length > 0)
			{
				w("color:"+ textColor +"; ");
			}
			if(backColor.Length > 0)
			{
				w("background-color:"+ backColor +"; ");
			}
			w(" display:inline;font-size:10pt;font-face:Times;text-decoration:none;cursor:default;overflow:hidden;\">");

		}
		/// <summary>
		///  This method is used to get the correct forecolor of the text for a particular node.
		///  
		/// </summary>
		protected string GetNodeTextColor(Node node, int level)
		{
			// The checks run in this order: selected, then disabled, then node style, then control
			// style, then black when anchors are off. An empty result makes WriteNodeStyles leave
			// out every color attribute.
			if(rp.SelectedNode == node)
			{
				return "FFFFFF";
			}

			if(node.Enabled == false)
			{
				return "C0C0C0";
			}
			if(node.HasStyle)
			{
				if (node.Style.ForeColor.IsEmpty == false)
				{
					return this.tohex(node.Style.ForeColor.ToArgb());
				}
			}

			if (rp.Style.ForeColor.IsEmpty == false)
			{
				return this.tohex(rp.Style.ForeColor.ToArgb());
			}

			if (rp.RenderAnchors == false)
			{
				return "000000";
			}
            return "";
		}
		
		/// <summary>
		///  This method is used to get the correct background color of the text for a particular node.
		///  
		/// </summary>
		protected string GetNodeBackColor(Node node, int level)
		{
			// Only the selected node gets a background. All others return empty, so no
			// background-color is written.
			if(rp.SelectedNode == node)
			{
				return "000088";
			}
			return "";
		}

		/// <summary>
		///  This method actually calls other method to render the proper images that will be displayed in the front of
		///  nodes that.
		/// </summary>
		/// <param name="node">The node that we are rendering (called ChildNode).  We need this to render the image properly</param>
		/// <param name="level">The level (one more than the parent) of the node that we are rendering.</param>
		///

		protected virtual void WriteLineLevelImage(Node node, int level)
		{
			// Since the image has to be drawn from the root node, but we figure out which image by
			// looking backwards, we have to render this peice on the result of the next peice's processing
			// in reverse order.
			ArrayList backwardsArray = new ArrayList();

			// Collects the ancestors from nearest to root. For example, a node with two ancestors
			// gets two images, drawn root first.
			Node parent = node.Parent;
			while(parent != null)
			{
				backwardsArray.Add(parent);
				parent = parent.Parent;
			}	

			// Reverse the order so we render from the top of the tree
			for(int i = backwardsArray.Count-1; i >= 0; i--)
			{
				parent = (Node) backwardsArray[i];
				w("<img  align='top' border='0' src='");
				// An ancestor with a following sibling keeps its vertical line running past this
				// row. A last-child ancestor leaves a blank column.
				if (parent.NextNode != null)
				{
					w(this.resolveImage("ig_treeI.gif"));
				}
				else
				{
					w(this.resolveImage("ig_treewhite.gif"));
				}
				w("'>");
			}
		}
		
		/// <summary>
		///  This method renders the collapse image  when the node is defining the last child,
		///  or the glyph for the collapse image when this particular node is the last child.
		///  It returns the string which will eventually be renderd.
		///  /// </summary>
		protected virtual string WriteCollapseImage(Node node)
		{
			string retString = "";

			retString = retString + "<a href=\"javascript:__doPostBack('"+ rp.UniqueID + "','";
			retString = retString + rp.Name + this.IDFromNode(node) + ":Collapse')\">";
						
			retString += "<img align='top' border='0' src='";
			// The first root node takes the "f" glyph, any other last sibling the "l" glyph, and
			// everything else the "m" glyph. WriteExpandImage follows the same rule.
			if(node.Parent == null && node.PrevNode == null)
			{
				retString += this.resolveImage("ig_treefminus.gif");
			}
			else if(node.NextNode == null)
			{
				retString += this.resolveImage("ig_treelminus.gif");
			}
			else
			{
				retString += this.resolveImage("ig_treemminus.gif");
			}

			retString += "'></a>";

			return retString;
		}

		/// <summary>
		///	This method renders the expand image when the node is defining the last child, or the glyph for
		///	the expand image if this particular node is the last child.  Finally, it returns the string which
		///	will eventually be renderd.
		///	</summary>
		protected virtual string WriteExpandImage(Node node)
		{
			string retString = "";
		
			retString = retString + "<a href=\"javascript:__doPostBack('"+ rp.UniqueID + "','";
			retString = retString + rp.Name + this.IDFromNode(node) + ":Expand')\">";
						
			retString += "<img align='top' border='0' src='";
			if(node.Parent == null && node.PrevNode == null)
			{
				retString += this.resolveImage("ig_treefplus.gif");
			}
			else if(node.NextNode == null)
			{
				retString += this.resolveImage("ig_treelplus.gif");
			}
			else
			{
				retString += this.resolveImage("ig_treemplus.gif");
			}
			retString += "'></a>";
			
			return retString;
		}

		/// <summary>
		///	This method determines whether the join image to be rendered is an elbow shape or a
		///	straight edge shape.  This decision is based whether there is a new child in the parent azimuth of that
		///	node.
		///	</summary>
        protected void WriteJoinerImage(Node node)
		{
			string retString = "";
			retString += "<img align='top' border='0' src=\"";
			// A last sibling gets the elbow. Every other node gets the tee, whether or not it has
			// a previous sibling.
			if (node.NextNode == null)
			{
				retString += this.resolveImage("ig_treel.gif");
			}
			else if (node.PrevNode == null)
			{
				retString += this.resolveImage("ig_treet.gif");
			}
			else
			{
				retString += this.resolveImage("ig_treet.gif");
			}
			retString += "\">";
			w(retString);
		}
	}
}
