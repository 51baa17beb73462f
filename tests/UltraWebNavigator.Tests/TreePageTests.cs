/*
 * Renders Tree.aspx, Dhtml.aspx and UserControl.aspx through PageHost.Site and asserts on the
 * HTML. Get fetches a page. PostBack fetches it and posts the form back with an id:action event
 * argument, while PostState instead posts client-state XML as the value of the tree's field. The
 * page echoes each server event as Name:Text; in order, so the event sequence can be asserted. The
 * target query picks the up-level or down-level renderer.
 */
using System.Web;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class TreePageTests
	{
		private static string Get(string query)
		{
			return PageHost.Site.Get("Tree.aspx", query);
		}

		private static string PostBack(string query, string argument)
		{
			// Fetches the page first, so the postback carries that response's HTML.
			return PageHost.Site.PostBack("Tree.aspx", query, Get(query), "Tree1", argument);
		}

		private static string PostState(string query, string html, string clientState)
		{
			// Unlike PostBack, the two event slots stay empty and the state is URL-encoded as the
			// value of the field named Tree1.
			return PageHost.Site.PostBack("Tree.aspx", query, html, "", "", "Tree1", HttpUtility.UrlEncode(clientState));
		}

		[Fact]
		public void PageRendersEveryDeclaredNode()
		{
			string html = Get("");

			foreach (string text in new string[] { "Fruit", "Apple", "Pear", "Vegetables", "Carrot", "Leek" })
			{
				Assert.Contains(text, html);
			}
		}

		[Fact]
		public void RendererFollowsBrowserTargetOutsideDesignMode()
		{
			// Up-level output starts the client script and has no postback links; down-level
			// output is plain links that post id:action, with no script.
			string upLevel = Get("target=UpLevel");
			string downLevel = Get("target=DownLevel");

			Assert.Contains("igtree_initTree('Tree1')", upLevel);
			Assert.DoesNotContain("Tree1_1:Collapse", upLevel);
			Assert.Contains("__doPostBack('Tree1','Tree1_1:Collapse')", downLevel);
			Assert.DoesNotContain("igtree_initTree", downLevel);
		}

		[Fact]
		public void DhtmlTreeWritesNodesWithTheirImagesClassesAndCheckBoxes()
		{
			string html = PageHost.Site.Get("Dhtml.aspx", "");

			// Checked in turn: an expanded root's minus glyph and image, a checked leaf with its
			// level class and target, a last child's L glyph, a hidden collapsed node, a disabled
			// checkbox and text, a per-node class, a hidden _c children container, and the margin
			// and padding CSS.
			Assert.Contains("<div id='Tree1_1' igLevel='0' igChd='1'><img style='vertical-align:middle;' src='/images/ig_treefminus.gif' imgType='exp'><img igimg='1' align='absmiddle' src='/images/fruit.gif'>", html);
			Assert.Contains("<input type=checkbox igchk='1' class='igt_align' checked><img igimg='1' align='absmiddle' src='/images/leaf.gif'><span style=\"width:4px;\">&nbsp;</span><span igTxt='1' class=\"second\" igUrl=\"apple.html\" igFrame='main'>Apple</span>", html);
			Assert.Contains("src='/images/ig_treeL.gif'><img igimg='1' align='absmiddle' src='/images/leaf.gif'><span style=\"width:4px;\">&nbsp;</span><span igTxt='1' class=\"second\">Pear</span>", html);
			Assert.Contains("<div id='Tree1_1_3' igLevel='1' style='display:none;'>", html);
			Assert.Contains("<input type=checkbox igchk='1' class='igt_align' disabled>", html);
			Assert.Contains("class=\"Tree1Disabled\" igDisabled='1'>Carrot</span>", html);
			Assert.Contains("<span igTxt='1' class=\"big\">Vegetables</span>", html);
			Assert.Contains("<div id='Tree1_2_1_c' style='display:none;'>", html);
			Assert.Contains(" margin:2px 0 3px 0 ; padding:1px 0 0 4px ;", html);
		}

		[Fact]
		public void ClassicDownLevelTreeGivesAnOnlyChildTheLastGlyph()
		{
			string html = PageHost.Site.Get("Dhtml.aspx", "target=DownLevel");

			// Carrot, the only child of Tree1_2, gets the L-shaped minus glyph.
			Assert.Contains("'Tree1_2_1:Collapse')\"><img align='top' border='0' src='/images/ig_treelminus.gif'>", html);
		}

		[Fact]
		public void DhtmlTreeWritesItsPropsLevelsEventsAndClientState()
		{
			string html = PageHost.Site.Get("Dhtml.aspx", "");

			Assert.Contains("igtree_Tree1_Tree=[\r\n\"Tree1\",\"Tree1Sel\",\"Tree1Hover hov\",\"/images/ig_treePlus.gif\",\"/images/ig_treeMinus.gif\",true,false,\"/images/\",true,", html);
			Assert.Contains(",\"\",\"Tree1_2_1\",0,true,", html);
			Assert.Contains("igtree_Tree1_Levels = [\r\n[1,2,\"second\",,,,,]\r\n];", html);
			Assert.Contains("[\"nodeClicked\",0]", html);
			Assert.Contains("igtree_Tree1_Events = [\r\n[\"\",0],[\"\",0],[\"\",0],[\"\",0],[\"\",0],[\"\",0],[\"\",0],[\"\",0],[\"\",1],", html);
			Assert.Contains("igtree_Tree1_cs=[[\"_1\",1],[\"_1_1\",3],[\"_2\",1]];", html);
			Assert.Contains("<input type=\"hidden\" id=\"Tree1\" name=\"Tree1\" value=\"\">", html);
		}

		[Fact]
		public void DownLevelTreeLeavesCollapsedChildrenOut()
		{
			// Collapsing Fruit drops its children from down-level output and turns its link into
			// Expand.
			string html = PostBack("target=DownLevel", "Tree1_1:Collapse");

			Assert.Contains("NodeCollapsed:Fruit;", html);
			Assert.DoesNotContain("Apple", html);
			Assert.Contains("__doPostBack('Tree1','Tree1_1:Expand')", html);
			Assert.Contains("__doPostBack('Tree1','Tree1_2_1:Clicked')", html);
		}

		[Fact]
		public void ClickedSelectsTheNodeAndRaisesNodeClicked()
		{
			string html = PostBack("target=UpLevel", "Tree1_1_2:Clicked");

			Assert.Contains("NodeClicked:Pear;", html);
			Assert.Contains(",\"Tree1_1_2\",", html);
			Assert.Contains("ig_treewhite.gif'><span igTxt='1' class=\"Tree1Sel\">Pear</span>", html);
		}

		[Fact]
		public void ExpandWithSingleBranchExpandCollapsesTheOtherBranches()
		{
			// Expanding Carrot with single-branch expand collapses Fruit, so Apple is no longer
			// rendered.
			string html = PostBack("target=DownLevel&single=1", "Tree1_2_1:Expand");

			Assert.Contains("NodeExpanded:Carrot;", html);
			Assert.DoesNotContain("Apple", html);
			Assert.Contains("Leek", html);
		}

		[Fact]
		public void CheckedAndUncheckedRaiseNodeCheckedWithTheOldValue()
		{
			// The second postback reuses the first response, so Apple starts out checked; each
			// event reports the value before the change.
			string html = PostBack("target=DownLevel", "Tree1_1_1:Checked");
			string again = PageHost.Site.PostBack("Tree.aspx", "target=DownLevel", html, "Tree1", "Tree1_1_1:Unchecked");

			Assert.Contains("NodeChecked(False):Apple;", html);
			Assert.Contains("NodeChecked(True):Apple;", again);
		}

		[Fact]
		public void DemandLoadLetsThePageAddChildren()
		{
			string html = PostBack("target=DownLevel&demand=Manual", "Tree1_1_1:DemandLoad");

			Assert.Contains("DemandLoad:Apple;", html);
			Assert.Contains("Loaded", html);
		}

		[Fact]
		public void DroppedRaisesNodeDroppedWithItsSource()
		{
			// After the id and action, the argument carries the drag source and data that
			// NodeDropped receives.
			string html = PostBack("target=DownLevel", "Tree1_2:Dropped:Tree2:data");

			Assert.Contains("NodeDropped(Tree2,data):Vegetables;", html);
		}

		[Fact]
		public void AnIdThatNamesNoNodeIsIgnored()
		{
			// Tree1_9 names no node, yet the page still renders fully with no exception text.
			string html = PostBack("target=DownLevel", "Tree1_9:Expand");

			Assert.Contains("Leek", html);
			Assert.DoesNotContain("Exception", html);
		}

		[Fact]
		public void PostedClientStateChangesTheTreeAndRaisesItsEvents()
		{
			// One state XML makes several changes, and the events fire in this order: collapse,
			// check, text change (old text in parentheses), the add of Bean, then its change from
			// empty text, the removal of Pear, and the selection change last. Tree1_2 also gets a
			// style with cssclass x.
			string html = PostState("target=UpLevel", Get("target=UpLevel"),
				"<WebTree SelectedNode=\"Tree1_2_1\"><Nodes><Tree1_1 Expanded=\"false\"/><Tree1_2><style cssclass=\"x\"/></Tree1_2><Tree1_1_1 Checked=\"true\"/><Tree1_2_2 Text=\"Onion\"/>"
				+ "<Tree1_2_3 Add=\"-1\" Text=\"Bean\"/><Tree1_1_2 Remove=\"1\"/></Nodes></WebTree>");

			Assert.Contains("NodeCollapsed:Fruit;NodeChecked(False):Apple;NodeChanged(Leek):Onion;NodeAdded:Bean;NodeChanged():Bean;NodeRemoved:Pear;NodeSelectionChanged:Carrot;", html);
			Assert.Contains("<div id='Tree1_1_c' style='margin-left:20px;display:none;'>", html);
			Assert.DoesNotContain("<span igTxt='1'>Pear</span>", html);
			Assert.Contains("<span igTxt='1'>Bean</span>", html);
			Assert.Contains("<span igTxt='1' class=\"x\" style=\"\">Vegetables</span>", html);
		}

		[Fact]
		public void ATreeInAUserControlNamesItsNodesSoItsClientStateParses()
		{
			string html = PageHost.Site.Get("UserControl.aspx", "");
			// In a user control, the field is posted as W$Tree1 while node ids take the prefix W
			// with no separator, and the posted state must use those ids.
			string posted = PageHost.Site.PostBack("UserControl.aspx", "", html, "", "", "W$Tree1", HttpUtility.UrlEncode(
				"<WebTree SelectedNode=\"WTree1_2\"><Nodes><WTree1_1 Expanded=\"false\"/><WTree1_1_1 Checked=\"true\"/></Nodes></WebTree>"));

			Assert.Contains("<div id='WTree1_1_1' igLevel='1'>", html);
			Assert.Contains("<div id='WTree1_1_c' style='margin-left:20px;display:none;'>", posted);
			Assert.Contains("class='igt_align' checked>", posted);
			Assert.Contains(",\"WTree1_2\",", posted);
		}

		[Fact]
		public void WithoutViewStateClientStateWaitsForDataBind()
		{
			// With bind=1 the tree is rebuilt by binding, and the posted text for Tree1_2 is
			// applied after that, so NodeChanged reports the bound text Green.
			string html = PostState("target=UpLevel&bind=1", Get("target=UpLevel&bind=1"),
				"<WebTree><Nodes><Tree1_2 Text=\"Blue\"/></Nodes></WebTree>");

			Assert.Contains(">NodeChanged(Green):Blue;</span>", html);
			Assert.Contains("<span igTxt='1'>Blue</span>", html);
		}

		[Fact]
		public void NodesAddedInCodeKeepTheirStateAcrossAPostback()
		{
			// Nodes added in code, a third root and its child, still render after a postback with
			// empty state, and Tree1_3 remains in the client props.
			string html = PostState("target=UpLevel&add=1", Get("target=UpLevel&add=1"), "");

			Assert.Contains("<span igTxt='1'>Child</span>", html);
			Assert.Contains("igtree_Tree1_cs=[[\"_1\",1],[\"_2\",1],[\"_3\",1],[\"_3_1\",3]];", html);
			Assert.Contains(",\"Tree1_3\",", html);
		}
	}
}
