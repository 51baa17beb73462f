/*
 * Renders an UltraWebTree for down-level browsers, where expand and collapse are full-page
 * postbacks. Each expand or collapse image is wrapped in a __doPostBack link whose argument is the
 * tree name, the node id and an action suffix. Indentation is built from spacer images.
 */
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class RenderDownLevelTree: RenderDownLevelClassicTree
	{
		public RenderDownLevelTree(RenderProps rp)
			:base(rp)
		{
			// Default images apply only when none is given; an empty string is kept.
			if(rp.ExpandImage == null)
				rp.ExpandImage = "ig_treePlus.gif";
			if(rp.CollapseImage == null)
				rp.CollapseImage = "ig_treeMinus.gif";
		}

		protected override string WriteCollapseImage(Node node)
		{
			string renderStr="";
			
			renderStr += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','" ;
			renderStr += rp.Name + IDFromNode(node)+":Collapse')\">";
			renderStr+="<img align='middle' border='0' src='";
			renderStr+=resolveImage(rp.CollapseImage);
			renderStr+="'></a>";
			return renderStr;				
		}

		protected override string WriteExpandImage(Node node)
		{
			string renderStr="";	
			
			// NotSet and Automatic both post back :Expand; only Manual asks for :DemandLoad.
			if( rp.LoadOnDemand == LoadOnDemand.NotSet )
			{
				renderStr+="<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','" ;
				renderStr+= rp.Name + IDFromNode(node);
				renderStr+=":Expand')\">";
			}
			else if( rp.LoadOnDemand == LoadOnDemand.Manual )
			{
				renderStr+="<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','" ;
				renderStr+= rp.Name + IDFromNode(node);
				renderStr+=":DemandLoad')\">";
			}
			else if( rp.LoadOnDemand == LoadOnDemand.Automatic )
			{
				renderStr+="<a href=\"javascript:";
				renderStr+="__doPostBack('" + rp.UniqueID + "','" ;
				renderStr+= rp.Name + IDFromNode(node);
				renderStr+=":Expand')\">";
			}
					
			renderStr+="<img align='middle' border='0' src='";
			renderStr+=resolveImage(rp.ExpandImage);
			renderStr+="'></a>";			
			return renderStr;				
		}

		protected override void WriteLineLevelImage(Node node, int level)
		{
			Node temp = node.Parent ; // skip the parent of the owner
			// One spacer per ancestor, so a node under a child of a root gets two.
			while(temp!= null)
			{
				temp = temp.Parent;				
				w("<img  align='middle' border='0' src='");
				w(resolveImage("ig_treewhite.gif"));
				w("'>");
			}

			if(node.Owner != null)
			{
				// An extra spacer is added when the parent has a following sibling.
				if(node.Parent.NextNode != null)
				{
					w("<img  align='middle' border='0' src='");
					w(resolveImage("ig_treewhite.gif"));
					w("'>");
				}
			}
		}
	}
}
