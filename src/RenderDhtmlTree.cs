namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Text;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;

	/// <summary>
	/// This class is responsible for rendering the DHTML client tree.
	/// </summary>
	public class RenderDhtmlTree : TreeRendererBase
	{
		/// <summary>
		/// Compact rendering empties the line break and indent strings for all output that follows.
		/// </summary>
		public RenderDhtmlTree(RenderProps props) : base(props) 
		{
			if(rp.CompactRendering)
			{
				newLine = "";
				inchar = "";
			}
		}
		/// <summary>
		/// Returns the tree's script include. In demo mode the trial alert appears only when the
		/// current second is a multiple of five. Non-menu targets also get the igt_align style
		/// class.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(" ");
			sb.Append(newLine);

			string filename = rp.TreeProps.JavaScriptFileName;
			sb.Append(@"<script language=""javascript"" src=""");
			sb.Append(filename + @"""></script>" + newLine);
			
			// Write code to check whether control for the Trial version expires
			if(rp.Demo && bControlRender)
			{
				if((DateTime.Now.Second)%5 == 0)
				{
					sb.Append(@"<script language=""javascript"">" + newLine);
					sb.Append(@"	alert(""UltraWebNavigator Trial Version.  Copyright 2002, Infragistics, Inc.  All rights reserved."");");
					sb.Append(@"</script>");
				}
			}

			if(!rp.ProjectProps.IsMenu())
			{
				sb.Append("<style type=\"text/css\">\r\n<!--\r\n");
				sb.Append(".igt_align {vertical-align:middle;}\r\n");
				sb.Append("-->" + newLine + "</style>");
			}

			return sb.ToString();
		}

		/// <summary>
		/// The tree, levels and events arrays share one script block wrapped in HTML comment
		/// markers.
		/// </summary>
		public override string RenderSpecificJavaScript()
		{
			string retValue = "";
			retValue += @"<script language=""javascript""><!--" + "\r\n";
			retValue += RenderTreeProps();
			retValue += RenderLevels();
			retValue += RenderClientSideEvents();
			retValue += " --></script>";
			return retValue;
		}

		/// <summary>
		/// Builds igtree_&lt;Name&gt;_Tree. The client reads it by position, so the order of the
		/// appends is part of the contract. The final Expandable entry has no trailing comma.
		/// </summary>
		protected string RenderTreeProps()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("igtree_" + rp.Name + "_Tree=[" + newLine);		
			
			// It is the actual unique name in the form, so it can be easily found by ASP.NET and the 
			// OnPostBackEvent method is called for our tree.  For example, the unique name might be: 
			// ctl03$WebTreeView1.
			sb.Append("\""+rp.UniqueID + "\",");
			sb.Append("\"" + (rp.TreeProps.SelectedNodeClass != null && rp.TreeProps.SelectedNodeClass.Length>0 ? rp.TreeProps.SelectedNodeClass : "") + "\",");
			sb.Append("\"" + (rp.TreeProps.HoverNodeClass != null && rp.TreeProps.HoverNodeClass.Length>0 ? rp.TreeProps.HoverNodeClass : "") + "\",");
			sb.Append("\"" + (rp.ExpandImage != null && rp.ExpandImage.Length>0 ? this.resolveImage(rp.ExpandImage) : "") + "\",");
			sb.Append("\"" + (rp.CollapseImage != null && rp.CollapseImage.Length>0 ? this.resolveImage(rp.CollapseImage) : "") + "\",");
			sb.Append(rp.Selectable ? "true," : "false,");
			sb.Append(rp.Editable ? "true," : "false,");

			sb.Append("\"" + (rp.ImageDirectory != null && rp.ImageDirectory.Length>0 ? rp.ImageDirectory : "") + "\",");
			sb.Append(rp.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree ? "true," : "false,");

			sb.Append(rp.SingleBranchExpand ? "true," : "false,");
			
			// NotSet gives 0, Manual gives 1, and any other value gives 2.
			sb.Append((rp.LoadOnDemand == LoadOnDemand.NotSet ? "0" : (rp.LoadOnDemand == LoadOnDemand.Manual ? "1" : "2")) + ",");

			sb.Append(rp.RenderAnchors ? "true," : "false,");
			sb.Append("\"" + this.resolveImage(rp.TreeProps.DefaultSelectedImage) + "\",");
			sb.Append("\"" + this.resolveImage(rp.DefaultImage) + "\",");
			sb.Append("\"" + (rp.TreeProps.DisabledClass != null && rp.TreeProps.DisabledClass.Length>0 ? rp.TreeProps.DisabledClass : "") + "\",");

			// Render the SelectedNodeID that indicates which node is selected
			string selectedNodeID = "";
			// The selected id is Name followed by "_" and the 1-based index of each node, from the
			// root down to the selected one. It is built by inserting at the front while walking
			// up the parents. For example, index 2 under a root at index 0 gives Name + "_1_3". It
			// stays "" unless the tree is Selectable and a node is selected.
			if(rp.Selectable && rp.SelectedNode != null)
			{
				Node n = rp.SelectedNode;
				do 
				{
					selectedNodeID = selectedNodeID.Insert(0, (n.Index+1).ToString());
					selectedNodeID = selectedNodeID.Insert(0, "_");
					n = n.Parent;
				} while(n != null);
				selectedNodeID = rp.Name + selectedNodeID;
			}
			sb.Append("\"" + (selectedNodeID != null && selectedNodeID.Length>0 ? selectedNodeID : "") + "\",");

			// Render the ScrollNodeID that indicates which node should be displayed at the top of the
			// visible tree.
			string scrollNodeID = "";
			// The scroll node id is Name followed by the node's GetIdString; it stays "" when no
			// scroll node is set.
			if(rp.scrollNode != null)
			{
				scrollNodeID = rp.Name + rp.scrollNode.GetIdString();
			}

			sb.Append("\"" +(scrollNodeID != null && scrollNodeID.Length>0 ? scrollNodeID : "") + "\",");
			sb.Append(rp.ScrollTop.ToString() + ",");

			// Without a webTree, the enabled entry is sent as false.
			if(rp.webTree != null)
				sb.Append((rp.webTree.Enabled ? "true," : "false,"));
			else
				sb.Append("false,");
			sb.Append("\"" + rp.TargetUrl + "\",");
			sb.Append("\"" + rp.TargetFrame + "\",");
			sb.Append((rp.TreeProps.AllowDrag ? "true," : "false,"));
			sb.Append((rp.TreeProps.AllowDrop ? "true," : "false,"));
			sb.Append(rp.Indentation.ToString() + ",");
			sb.Append(rp.CheckBoxes ? "true," : "false,");

			sb.Append("\"" + rp.TreeProps.RootNodeClass + "\",");
			sb.Append("\"" + rp.TreeProps.ParentNodeClass + "\",");
			sb.Append("\"" + rp.TreeProps.LeafNodeClass + "\",");

			sb.Append("\"" + rp.RootNodeImageUrl + "\",");
			sb.Append("\"" + rp.ParentNodeImageUrl + "\",");
			sb.Append("\"" + rp.LeafNodeImageUrl + "\",");
			sb.Append((rp.Expandable ? "true" : "false"));

			sb.Append("];\r\n");
			return sb.ToString();		
		}

		/// <summary>
		/// Builds igtree_&lt;Name&gt;_Levels with one entry per level that is not IsNull. Unset
		/// strings leave an empty slot (",") rather than "". Every entry ends with a comma before
		/// its closing "]".
		/// </summary>
		protected string RenderLevels()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("igtree_" + rp.Name + "_Levels = [" + newLine);		
			bool renderedOnce = false;
			foreach(Level lev in rp.Levels)
			{
				if(!lev.IsNull())
				{
					// Seperate each of the levels with a comma except for the last one
					if(renderedOnce)
						sb.Append("," + newLine);
					
					sb.Append("[");
					sb.Append(lev.Index.ToString() + ",");
					// NotSet gives 0, False gives 1, and any other value gives 2.
					sb.Append(lev.LevelCheckBoxes == CheckBoxes.NotSet ? "0," : (lev.LevelCheckBoxes == CheckBoxes.False ? "1," : "2,"));
					sb.Append(lev.LevelClass != null && lev.LevelClass.Length > 0 ? "\"" + lev.LevelClass + "\"," : ",");
					sb.Append(lev.LevelHiliteClass != null && lev.LevelHiliteClass.Length > 0 ? "\"" + lev.LevelHiliteClass + "\"," : ",");
					sb.Append(lev.LevelHoverClass != null && lev.LevelHoverClass.Length > 0 ? "\"" + lev.LevelHoverClass + "\"," : ",");
					sb.Append(lev.LevelImage != null && lev.LevelImage.Length > 0 ? "\"" + lev.LevelImage + "\"," : ",");
					sb.Append(lev.LevelIslandClass != null && lev.LevelIslandClass.Length > 0 ? "\"" + lev.LevelIslandClass + "\"," : ",");
					sb.Append("]");
					renderedOnce = true;
				}
			}	
			sb.Append(newLine + "];" + newLine);
			return sb.ToString();
		}

		/// <summary>
		/// Builds igtree_&lt;Name&gt;_Events as [handler, flag] pairs in a fixed order. The flag is
		/// 1 only when the matching Fire...Event setting is on. DemandLoad is also flagged when
		/// LoadOnDemand is Automatic.
		/// </summary>
		protected string RenderClientSideEvents()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("igtree_" + rp.Name + "_Events = [" + newLine);		
			sb.Append("[\"" + rp.TreeClientSideEvents.AfterBeginNodeEdit + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.AfterEndNodeEdit + "\"," + (rp.FireNodeChangedEvent ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.AfterNodeSelectionChange + "\"," + (rp.FireNodeSelectionChangedEvent ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.AfterNodeUpdate + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.BeforeBeginNodeEdit + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.BeforeEndNodeEdit + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.BeforeNodeSelectionChange + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.BeforeNodeUpdate + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.NodeChecked + "\"," + (rp.FireNodeCheckedEvent ? "1" : "0") + "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.EditKeyDown + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.EditKeyUp + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.InitializeTree + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.KeyDown + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.KeyUp + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.NodeClick + "\"," + (rp.FireNodeClickedEvent ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.NodeCollapse + "\"," + (rp.FireNodeCollapsedEvent ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.NodeExpand + "\"," + (rp.FireNodeExpandedEvent ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DemandLoad + "\"," + (rp.FireDemandLoadEvent || rp.LoadOnDemand == LoadOnDemand.Automatic ? "1" : "0") +  "],");
			sb.Append("[\"" + rp.TreeClientSideEvents.Drag + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DragEnd + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DragEnter+ "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DragLeave + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DragOver + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.DragStart + "\",0],");
			sb.Append("[\"" + rp.TreeClientSideEvents.Drop + "\"," + (rp.FireNodeDroppedEvent ? "1" : "0") + "],");
			sb.Append("];\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Order: open the client-state array, reset the counters, apply the initial expansion,
		/// write the tree markup and node editor, then the hidden field and a script with the
		/// client state and igtree_initTree.
		/// </summary>
		public override void RenderNodes()
		{
			// The client-state array is opened before anything else, even when an invisible tree
			// returns below without writing any markup.
			viewstateString.Append("igtree_" + rp.Name + "_cs=[");

			// In DesignMode, call RenderStyleClasses to generate the style string for the
			// client-side tree.
			if(rp.DesignMode)
			{
				w(RenderStyleClasses());
			}

			// reset all counters
			int i;
			for(i = 0; i <30; i++)
			{
				this.levelCounters[i] = 0;
			}

			// expand initial-expand-depth nodes
			if (rp.InitialExpandDepth >= 1 && !rp.DesignMode)
			{
				int ilevel = rp.InitialExpandDepth-1;
				foreach(Node n in rp.webTree)
				{
					if (n.Level <= ilevel)
						n.Expand(false);
				}
			}


			{
			Node childNode = rp.Nodes[0];
			// An invisible tree returns after the counter reset and the expansion, writing no
			// markup.
			if (rp.Visible == false)
				return;

            
			w(newLine);
			iw("<div ");
			w("id='T_" + rp.Name + "'");
			if (rp.CssClass != null && rp.CssClass.Length > 0)
				w(" class=\"" + rp.CssClass + "\"");

			// Write out all the javascript event handlers for the HTML-based tree.  If we do
			// not write out all of these, not all of our events will steal focus from one another
			w(" onmouseover=\"javascript:igtree_mouseover(event,'" + rp.Name + "');\"");
			w(" onmouseout=\"javascript:igtree_mouseout(event,'" + rp.Name + "');\"");
			w(" onkeydown=\"javascript:igtree_keydown(event,'" + rp.Name + "');\"");
			w(" onkeyup=\"javascript:igtree_keyup(event,'" + rp.Name + "');\"");
			w(" onclick=\"javascript:igtree_nodeclick(event,'" + rp.Name + "');\"");
			w(" ondblclick=\"javascript:igtree_dblclick(event,'" + rp.Name + "');\"");
			w(" oncontextmenu=\"javascript:igtree_contextmenu(event,'" + rp.Name + "');\"");
			w(" onselectstart=\"javascript:igtree_selectStart();\"");
			w(" onscroll=\"javascript:igtree_onscroll('" + rp.Name + "');\"");

			// Set event handler attributes only if dragging and dropping is turned on
			if(rp.TreeProps.AllowDrag)
			{
				w(" ondragstart=\"javascript:igtree_dragstart(event,'" + rp.Name + "');\"");
				w(" ondrag=\"javascript:igtree_drag(event,'" + rp.Name + "');\"");
				w(" ondragend=\"javascript:igtree_dragend(event,'" + rp.Name + "');\"");
			}
			if(rp.TreeProps.AllowDrop)
			{
				w(" ondragenter=\"javascript:igtree_dragenter(event,'" + rp.Name + "');\"");
				w(" ondragover=\"javascript:igtree_dragover(event,'" + rp.Name + "');\"");
				w(" ondragleave=\"javascript:igtree_dragleave(event,'" + rp.Name + "');\"");
				w(" ondrop=\"javascript:igtree_drop(event,'" + rp.Name + "');\"");
			}

			w(" style=\"overflow:auto; ");

			//since we only have one style properties in the RenderProps object
			//we will render out the styles of web tree, but if they are not set
			//render out the absolute position
			System.Collections.IEnumerator enumerator = null;  

			// When the control has a CssStyle collection, its entries are written in place of the
			// Left/Top position. Absolute positioning from rp is used only when that collection is
			// null.
			if (rp.webTree != null && rp.webTree.Attributes.CssStyle != null)
			{
				enumerator = rp.webTree.Attributes.CssStyle.Keys.GetEnumerator();
				while(enumerator.MoveNext())
				{
					object s = enumerator.Current; 
					w(s + ":" + rp.webTree.Attributes.CssStyle[((string)s)] + ";");
				}
			}
			else
			{
				if (rp.Position == "absolute" )
				{
					w("position:absolute;");
					w("left:" + rp.Left + "; top:" + rp.Top + ";");
				}
			}
			
			//now, add in the style properties
			w(writeStyles(rp.Style,"",rp.ImageDirectory));
			
			w("\"");
			w(">");
			wl("<nobr>");
			wl("<div align='left' id=M_" + rp.Name + ">");
			
			
			// levelCounters[0] counts the root nodes, walked through NextNode from the first one.
			while(childNode != null)
			{
				// Increment level
				levelCounters[0]++;
				RenderNode(childNode);
				childNode = childNode.NextNode;
			}
			iwl("</div>");

			iwl("</nobr>");

			//write the node editor
			iwl("<input " + this._altText + "type=text id='" + rp.Name + "_tb' ");
			if(rp.TreeProps.NodeEditClass != null && rp.TreeProps.NodeEditClass.Length > 0)
			{
				w("class='" + rp.TreeProps.NodeEditClass + "' ");
				w("style=\"overflow:hidden;position:absolute;left:0px;top:0px;cursor:text;display:none;\" onfocusout=\"igtree_endedit(true);\" value=\"\" onkeydown=\"igtree_editKeyDown(event,'" + rp.Name + "');\" onkeyup=\"igtree_editKeyUp(event,'" + rp.Name + "');\" ondblclick=\"igtree_editClickHandler();\" onclick=\"igtree_editClickHandler();\">");
			}
			else
			{
				w("style=\"overflow:hidden;position:absolute;left:0px;top:0px;cursor:text;border:indent;border-width:1;display:none;\" onfocusout=\"igtree_endedit(true);\" value=\"\" onkeydown=\"igtree_editKeyDown(event,'" + rp.Name + "');\" onkeyup=\"igtree_editKeyUp(event,'" + rp.Name + "');\" ondblclick=\"igtree_editClickHandler();\" onclick=\"igtree_editClickHandler();\">");
			}

			w("</div>");
			wl();

			// Write out the hidden HTML control that stores the ActiveNodeID as well as other tree properties
			WriteHiddenDataField();

			// Write the client state and the tree initialization script
			iw("<script language='javascript'> <!--\r\n");
			indent();
			// The client state is written in the same script, ahead of the igtree_initTree call.
			WriteClientState();
			w("\r\n");
			iwl("var o" + rp.Name + " = igtree_initTree('" + rp.Name + "');");
			outdent();
			iw("\r\n--> </script>\r\n");

			}
		}

		/// <summary>
		///  Renders one node: a div named by the node's id holding its line and expand images, check box, image
		///  and text, then a div with its children, hidden while the node is collapsed so the client can open it.
		/// </summary>
		public override void RenderNode(Node node)
		{
			int level = node.Level;
			bool classic = rp.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree;
			// A node with ShowExpand counts as a parent for igChd and the expand image, but its
			// child div is written only when Nodes has entries.
			bool hasChildren = node.Nodes.Count > 0 || node.ShowExpand;
			// UpdateState runs for every node before its markup, hidden nodes included.
			UpdateState(node);
			iw("<div id='" + rp.Name + IDFromNode(node) + "' igLevel='" + level + "'");
			if (hasChildren)
				w(" igChd='1'");
			// Hidden nodes are still written, only styled display:none.
			if (node.Hidden)
				w(" style='display:none;'");
			w(">");
			if (classic)
				WriteLineLevelImage(node, level);
			// The expand or collapse image is written only when the tree is Expandable. Classic
			// trees use the line-style plus/minus images. Other trees use ExpandImage or
			// CollapseImage. imgType='exp' marks the image in both cases.
			if (hasChildren && rp.Expandable)
			{
				if (classic)
					w(node.Expanded ? WriteCollapseImage(node) : WriteExpandImage(node));
				else
					w("<img " + _altText + "style='vertical-align:middle;' src='" + resolveImage(node.Expanded ? rp.CollapseImage : rp.ExpandImage) + "' imgType='exp'>");
			}
			else if (classic)
				WriteJoinerImage(node);
			else
				w("<img " + _altText + "style='vertical-align:middle;' src='" + resolveImage("ig_treewhite.gif") + "'>");
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, level));
			w("<span igTxt='1'");
			writeCssClass(node);
			writeHoverClass(node);
			writeHiliteClass(node);
			WriteTreeNodeLink(node);
			if (!node.Enabled)
				w(" igDisabled='1'");
			if (node.HasStyle)
				w(" style=\"" + writeStyles(node.Style, "", rp.ImageDirectory) + "\"");
			w(">" + WriteNodeText(node) + "</span>");
			wl("</div>");

			if (node.Nodes.Count > 0)
			{
				// The child div's id is the node's id plus "_c". Non-classic trees indent it by
				// Indentation pixels, and a collapsed node's child div starts hidden.
				iw("<div id='" + rp.Name + IDFromNode(node) + "_c'" + writeLevelIslandClass(node) + " style='");
				if (!classic)
					w("margin-left:" + rp.Indentation + "px;");
				wl((node.Expanded ? "" : "display:none;") + "'>");
				RenderChildren(node);
				iwl("</div>");
			}
		}

		/// <summary>
		///  This method actually calls other method to render the proper images that will be displayed in the front of
		///  nodes that.
		/// </summary>
		/// <param name="node">The node that we are rendering (called ChildNode).  We need this to render the image properly</param>
		/// <param name="level">The level (one more than the parent) of the node that we are rendering.</param>
		///

		protected void WriteLineLevelImage(Node node, int level)
		{
			// Since the image has to be drawn from the root node, but we figure out which image by
			// looking backwards, we have to render this peice on the result of the next peice's processing
			// in reverse order.
			ArrayList backwardsArray = new ArrayList();

			// Writes one image per ancestor, root first: a vertical line where that ancestor's
			// next sibling is visible, blank otherwise. Only the immediate next sibling is
			// checked.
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
				w("<img align='absmiddle' " + this._altText);
				w("src='");
				if (parent.NextNode != null && !parent.NextNode.Hidden)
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
		protected string WriteCollapseImage(Node node)
		{
			// For a root node: no visible neighbour gives ominus, no visible previous gives
			// fminus, no visible next gives lminus, and otherwise mminus. For other nodes only the
			// next sibling decides between lminus and mminus. Only the immediate neighbours are
			// checked.
			string retString = "";
		

			retString += "<img " + this._altText + "style='vertical-align:middle;' src='";
			if(node.Parent == null)
			{
				if((node.PrevNode == null || node.PrevNode.Hidden) && (node.NextNode == null || node.NextNode.Hidden))
				{
					retString += this.resolveImage("ig_treeominus.gif");
				}
				else if(node.PrevNode == null || node.PrevNode.Hidden)
				{
					retString += this.resolveImage("ig_treefminus.gif");
				}
				else if(node.NextNode == null || node.NextNode.Hidden)
				{
					retString += this.resolveImage("ig_treelminus.gif");
				}
				else
				{
					retString += this.resolveImage("ig_treemminus.gif");
				}
			}
			else
			{
				if(node.PrevNode == null || node.PrevNode.Hidden)
				{
					if(node.NextNode == null || node.NextNode.Hidden)
					{
						retString += this.resolveImage("ig_treelminus.gif");
					}
					else
					{
						retString += this.resolveImage("ig_treemminus.gif");
					}
				}
				else
				{
					if(node.NextNode == null || node.NextNode.Hidden)
					{
						retString += this.resolveImage("ig_treelminus.gif");
					}
					else
					{
						retString += this.resolveImage("ig_treemminus.gif");
					}
				}
			}

			retString = retString + "' imgType='exp'" + this._altText + ">";
			return retString;
		}

		/// <summary>
		///	This method renders the expand image when the node is defining the last child, or the glyph for
		///	the expand image if this particular node is the last child.  Finally, it returns the string which
		///	will eventually be renderd.
		///	</summary>
		protected string WriteExpandImage(Node node)
		{
			// Uses the same choice as WriteCollapseImage, with the plus images: oplus, fplus,
			// lplus or mplus.
			string retString = "";
		

			retString += "<img " + this._altText + "style='vertical-align:middle;' src='";
			if(node.Parent == null)
			{
				if((node.PrevNode == null || node.PrevNode.Hidden) && (node.NextNode == null || node.NextNode.Hidden))
				{
					retString += this.resolveImage("ig_treeoplus.gif");
				}
				else if(node.PrevNode == null || node.PrevNode.Hidden)
				{
					retString += this.resolveImage("ig_treefplus.gif");
				}
				else if(node.NextNode == null || node.NextNode.Hidden)
				{
					retString += this.resolveImage("ig_treelplus.gif");
				}
				else
				{
					retString += this.resolveImage("ig_treemplus.gif");
				}
			}
			else
			{
				if(node.PrevNode == null || node.PrevNode.Hidden)
				{
					if(node.NextNode == null || node.NextNode.Hidden)
					{
						retString += this.resolveImage("ig_treelplus.gif");
					}
					else
					{
						retString += this.resolveImage("ig_treemplus.gif");
					}
				}
				else
				{
					if(node.NextNode == null || node.NextNode.Hidden)
					{
						retString += this.resolveImage("ig_treelplus.gif");
					}
					else
					{
						retString += this.resolveImage("ig_treemplus.gif");
					}
				}
			}

			retString = retString + "' imgType='exp'" + this._altText + ">";
			return retString;
		}

		/// <summary>
		///	This method determines whether the join image to be rendered is an elbow shape or a
		///	straight edge shape.  This decision is based whether there is a new child in the parent azimuth of that
		///	node.
		///	</summary>
		protected void WriteJoinerImage(Node node)
		{
			// Hidden next siblings are skipped when finding the next one. The first root gets F, a
			// node with no visible next sibling gets L, and any other node gets T. The first-root
			// test checks PrevNode only for null, not for hidden.
			string retString = "";
			Node next = node.NextNode;
			while (next != null && next.Hidden)
				next = next.NextNode;
			
			retString += @"<img " + this._altText + @"style=""vertical-align:middle;"" src='";
			if (node.Parent == null && node.PrevNode == null)
			{
				retString += this.resolveImage("ig_treeF.gif");
			}
			else if (next == null)
			{
				retString += this.resolveImage("ig_treeL.gif");
			}
			else if (node.PrevNode == null)
			{
				retString += this.resolveImage("ig_treeT.gif");
			}
			else
			{
				retString += this.resolveImage("ig_treeT.gif");
			}
			retString = retString + "'" + this._altText + ">";
			w(retString);
		}

    }
}
