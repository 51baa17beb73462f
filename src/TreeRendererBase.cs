/*
 * Base class for tree renderers. The constructor fills in default tree CSS classes, and subclasses
 * supply RenderNode and the script output. RenderChildren walks a node's sibling chain one level
 * deeper, and the helpers write class, checkbox, image and link attributes for each node.
 * UpdateState and WriteClientState share viewstateString and the firstTime flag, so their entries
 * form one comma-separated list. WriteClientState closes that list with "];" and writes it out, so
 * it must run after every UpdateState call.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region Class TreeRendererBase
	public abstract class TreeRendererBase : NavRendererBase
	{
		internal System.Text.StringBuilder viewstateString = null;
		/// <summary>
		/// Stays true until the first entry is appended, so no comma precedes the first entry in
		/// viewstateString.
		/// </summary>
		private bool firstTime = true;
		public TreeRendererBase(RenderProps props) : base(props)
		{
			viewstateString = new System.Text.StringBuilder();
			// Set the css classes if they are not specifically defined
			rp.SetTreeClasses();
		}

		public abstract override void RenderNodes();

		public abstract override string RenderGeneralJavaScript();

		public abstract override string RenderSpecificJavaScript();

		/// <summary>
		/// Does nothing here; RenderChildren calls it for each child, so subclasses that override
		/// it produce the tree's markup.
		/// </summary>
		public virtual void RenderNode(Node node)
		{
		}

		/// <summary>
		/// Renders a node's children one level deeper, counting them for their ids.
		/// </summary>
		protected void RenderChildren(Node node)
		{
			indent();
			// The counter for the current level restarts at zero and is incremented before each
			// child, so the first child is rendered with a count of 1.
			this.levelCounters[this._level] = 0;
			for (Node child = node.Nodes[0]; child != null; child = child.NextNode)
			{
				this.levelCounters[this._level]++;
				RenderNode(child);
			}
			outdent();
		}

		internal void writeCssClass(Leaf leaf)
		{
			string szLeafClass = null;
			Node node = null;
			if (leaf is Node)
				node = (Node)leaf;

			// The selected node takes precedence only when the tree is Selectable. It then gets
			// the disabled class or the SelectedNodeClass, and if SelectedNodeClass is empty, no
			// class is written.
			if (node != null && rp.SelectedNode == node && rp.Selectable == true)
			{
				if (!leaf.Enabled)
					szLeafClass = rp.TreeProps.DisabledClass;

				else
				{
					if (rp.TreeProps.SelectedNodeClass != null && rp.TreeProps.SelectedNodeClass.Length > 0)
						szLeafClass = rp.TreeProps.SelectedNodeClass;
				}
			}
		
			else if (!leaf.Enabled)
				szLeafClass = rp.TreeProps.DisabledClass;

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

				else 
				{
					// NodeClass is only a default; any non-null root, parent or leaf class set
					// below replaces it. For example, a level-0 node with RootNodeClass null and
					// children present gets ParentNodeClass if that is set.
					if (rp.TreeProps.NodeClass != null && rp.TreeProps.NodeClass.Length > 0)
						szLeafClass = rp.TreeProps.NodeClass;

					if (leaf.Level == 0 && rp.TreeProps.RootNodeClass != null)
						szLeafClass = rp.TreeProps.RootNodeClass;
					else if (leaf.HasLeafs && rp.TreeProps.ParentNodeClass != null)
						szLeafClass = rp.TreeProps.ParentNodeClass;
					else if (rp.TreeProps.LeafNodeClass != null)
						szLeafClass = rp.TreeProps.LeafNodeClass;

				}

			}
											

			if (szLeafClass != null)
				w(" class=\"" + EncodeAttribute(szLeafClass) + "\"");

		}

	    
		protected virtual void WriteTreeNodeCheckBox( Node node )
		{
			bool isCheckBox = HasCheckBox(node);
			// if checkbox, write clientside script

			if (isCheckBox )
			{
				w("<input type=checkbox igchk='1' class='igt_align'");
				w(_altText);
				if (!node.Enabled)
					w(" disabled");
				if (node.Checked == true)
					w(" checked");

				// Only the down-level classic tree posts back on click. It sends the state the box
				// is about to take: ":Unchecked" when the box is checked now, ":Checked"
				// otherwise.
				if (this is RenderDownLevelClassicTree)
				{
					w(" onclick=\"javascript:__doPostBack('" + rp.UniqueID + "','" + rp.Name + IDFromNode(node));
						if (node.Checked)
							w(":Unchecked');\"");
						else
							w(":Checked');\"");
				}

				w(">");
			}

		}

		protected string WriteNodeImage(Node node, int level)
		{
			string itemImage = null;
			string nodeImgStr = "";

			// For the selected node, the image is chosen in this order: the node's
			// SelectedImageUrl, then the tree's DefaultSelectedImage, then the ordinary leaf
			// image. "None" or an empty result writes no image.
			if (rp.SelectedNode == node)
			{
				string selImage = null;
				// get selimage:  node -> global -> leaf image
				if (node.SelectedImageUrl != null && node.SelectedImageUrl.Length > 0)
					selImage = node.SelectedImageUrl;
				else if (rp.TreeProps.DefaultSelectedImage != null && rp.TreeProps.DefaultSelectedImage.Length > 0)
					selImage = rp.TreeProps.DefaultSelectedImage;
				if (selImage == null)
					selImage = getLeafImage(node, level);
				if (selImage != null && selImage.Length > 0 && selImage != "None")
				{
					nodeImgStr += "<img " + _altText + "igimg='1' style=\"vertical-align:middle;\" src='" + EncodeAttribute(resolveImage(selImage)) + "'>";
					nodeImgStr += "<span style=\"width:4px;\">&nbsp;</span>";
				}
			}
			else
			{
				itemImage = getLeafImage(node, level);
				if (itemImage == null || itemImage.Length == 0 || itemImage == "None")
					return nodeImgStr;

				// The span after the image adds a small gap before the node text.
				nodeImgStr += "<img " + _altText + "igimg='1' align='absmiddle' src='" + EncodeAttribute(resolveImage(itemImage)) + "'>";
				nodeImgStr += "<span style=\"width:4px;\">&nbsp;</span>";
			}
			return nodeImgStr;
		} // WriteNodeImage


		/// <summary>
		/// Both attributes are written straight to the output through w, so the returned string is
		/// always empty.
		/// </summary>
		protected virtual string WriteTreeNodeLink( Node node )
		{
			string szNodeLink = "";
			if (node.TargetUrl != null && node.TargetUrl.Length > 0)
				w(" igUrl=\"" + EncodeAttribute(node.TargetUrl) + "\"");
		    
			if (node.TargetFrame != null && node.TargetFrame.Length > 0)
				w(" igFrame='" + EncodeAttribute(node.TargetFrame) + "'");

			return szNodeLink;
		}


		private static string EncodeAttribute(string value)
		{
			if (value == null)
				return value;
			return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
		}

		internal void WriteHiddenDataField()
		{
			// The hidden field is written only when the tree is editable, selectable or
			// expandable, and its value starts out empty.
			if (rp.Editable == true || rp.Selectable == true || rp.Expandable == true)
			{
				iw("<input type=\"hidden\" id=\""+ rp.UniqueID+ "\" name=\""+ rp.UniqueID + "\" value=\"");
				wl( "\">");
			}
		}


		internal void WriteClientState()
		{
			// The selected node is added only when viewstate is off.
			if( !rp.enableViewState && rp.SelectedNode!=null)
			{
				if(!firstTime)
					viewstateString.Append(",");
				firstTime = false;

				viewstateString.Append("[\"");
				viewstateString.Append(rp.SelectedNode.GetIdString());
				viewstateString.Append("\",0]," );
			}
			// The terminator and the write happen even when nothing was appended, so this must be
			// called exactly once, after rendering.
			viewstateString.Append("];");
			w(viewstateString.ToString());

		}

		internal void UpdateState(Node node)
		{
			// An expanded node with children adds an entry ending in ,1 and a checked checkbox
			// node adds one ending in ,3. A node that is both adds two entries, ["X",1] then
			// ["X",3], where X is its IDFromNode value.
			if (node.HasLeafs && node.Expanded)
			{
				if(!firstTime)
					viewstateString.Append(",");
				firstTime = false;

				viewstateString.Append("[\"");
				viewstateString.Append(IDFromNode(node));
				viewstateString.Append(node.Expanded ? "\",1]" : "\",2]");
			}

			if (HasCheckBox(node) && node.Checked)
			{
				if(!firstTime)
					viewstateString.Append(",");
				firstTime = false;
				
				viewstateString.Append("[\"");
				viewstateString.Append(IDFromNode(node));
				viewstateString.Append(node.Checked ? "\",3]" : "\",4]");				
			}
		}

	}
	#endregion

} // namespace Infragistics.WebUI.UltraWebNavigator
