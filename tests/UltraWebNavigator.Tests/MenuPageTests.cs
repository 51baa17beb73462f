/*
 * Serves Menu.aspx through PageHost and checks the HTML and script it writes for each menu target,
 * the arrays file of the down-level menu, and what postbacks do to items, checks and view state.
 * The query string chooses the page's variant; a postback first needs a GET whose view state it
 * carries back, so state set on one request is seen by the next.
 */
using System.IO;
using System.Web;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class MenuPageTests
	{
		private static string Get(string query)
		{
			return PageHost.Site.Get("Menu.aspx", query);
		}

		/// <summary>
		/// A null argument posts an empty event target and argument, so no menu event runs and the
		/// page gets only the view state and the check state field named Menu1.
		/// </summary>
		private static string PostBack(string query, string argument, string checkState)
		{
			return PageHost.Site.PostBack("Menu.aspx", query, Get(query), argument == null ? "" : "Menu1", argument == null ? "" : argument, "Menu1", checkState);
		}

		[Fact]
		public void HorizontalMenuWritesTopCellsAndEverySubMenuTable()
		{
			string html = Get("target=UpLevel");

			Assert.Contains("<table id='Menu1_Main' cellspacing='0' cellpadding='0'  style=\" cursor:Default;\" onselectstart=\"javascript:igmenu_selectStart();\" onmouseover=\"javascript:igmenu_mouseover(this, event);\"", html);
			Assert.Contains("<td align='left' id='Menu1_1' igChildId='Menu1_1M' igTop='1'>File", html);
			Assert.Contains("<td align='left' id='Menu1_2' igTop='1'><img style='float:left;margin-left:2;' src='/images/help.gif'>Help", html);
			Assert.Contains("<table id='Menu1_1M' cellspacing='0' cellpadding='0'  style=\"position:absolute;display:none;\"", html);
			Assert.Contains("<tr id='Menu1_1_1' ighovimage='/images/open-hover.gif'igUrl=\"open.html\"igFrame='main'>\r\n<td  class=\"sub\">\r\n<img style='float:left;margin-left:2;' src='/images/sub.gif'><div style=\"margin-top:2;margin-left:0px\" igtxt='1'>Open</div>", html);
			// Item 2 is a separator, item 3 a checked item drawn with a webdings glyph, item 4 has
			// its own submenu table, and item 6 is disabled.
			Assert.Contains("<tr igSep='1' id='Menu1_1_2' class=\"sub\"><td class=''></td>", html);
			Assert.Contains("<tr id='Menu1_1_3' igChk='1'>\r\n<td  class=\"sub\">\r\n<span igchkimg='1' style='float:left;margin-left:2;font-family:webdings'>a</span>", html);
			Assert.Contains("<tr id='Menu1_1_4' igChildId='Menu1_1_4M'>", html);
			Assert.Contains("<table id='Menu1_1_4M'", html);
			Assert.Contains("<tr id='Menu1_1_4_1'>", html);
			Assert.DoesNotContain("Gone", html);
			Assert.Contains("<tr id='Menu1_1_6' igDisabled='1'>", html);
			Assert.Contains("igmenu_Menu1_Events = [\r\n[\"\",0],[\"\",1],[\"itemClicked\",1],", html);
			// Submenu tables come after the page's Events span in the output.
			Assert.True(html.IndexOf("<table id='Menu1_1M'") > html.IndexOf("<span id=\"Events\">"));
		}

		[Fact]
		public void AnchorsFallBackToTheMenusUrlAndAnUncheckedItemShowsTheUncheckedImage()
		{
			string html = Get("target=UpLevel&anchors=1");

			Assert.Contains("<a href=\"home.html\">Help</a>", html);
			Assert.Contains("<img igchkimg='1' style='float:left;margin-left:2;' src='/images/off.gif'>", html);
		}

		[Fact]
		public void LeftHandDisplayTurnedOffStaysOffOnLaterPostbacks()
		{
			string on = Get("target=UpLevel&left=1");
			// Each postback carries the previous response's view state, so the third request, with
			// no left in its query, still gets the menu array written after left=0.
			string off = PageHost.Site.PostBack("Menu.aspx", "target=UpLevel&left=0", on, "", "", "Menu1", "");
			string later = PageHost.Site.PostBack("Menu.aspx", "target=UpLevel", off, "", "", "Menu1", "");

			Assert.Equal(Props(off), Props(later));
			Assert.NotEqual(Props(on), Props(later));
		}

		private static string Props(string html)
		{
			// Returns the menu's property array up to its first closing bracket, or empty text
			// when it is absent.
			return System.Text.RegularExpressions.Regex.Match(html, "igmenu_Menu1_Menu=\\[[^\\]]*").Value;
		}

		[Fact]
		public void VerticalAndPopupMenusWriteTopItemsAsRows()
		{
			string vertical = Get("target=UpLevel&menu=VerticalMenu");
			string popup = Get("target=UpLevel&menu=PopupMenu");

			Assert.Contains("<tr id='Menu1_1' igChildId='Menu1_1M' igTop='1'><td style='width:0px'></td><td align='left' igtxt='1'>File<td style='width:15px;' ><img src=\"/images/ig_menuTri.gif\">", vertical);
			Assert.Contains("<table id='Menu1_Main' cellspacing='0' cellpadding='0'  style=\"position:absolute;\"", popup);
			Assert.Contains("<tr id='Menu1_1' igChildId='Menu1_1M' igTop='1'>", popup);
			Assert.Contains("<table id='Menu1_1M'", popup);
		}

		[Fact]
		public void DownLevelMenuWritesItsArraysFileAndTheLoaderScript()
		{
			string html = Get("target=DownLevel");
			string arrays = PageHost.Site.ReadFile("HM_Arrays.js");

			Assert.Contains("<script language=\"javascript\" src=\"/ig_scripts2/HM_Loader.js\"></script>", html);
			// File posts a MenuClick for its id back to Menu1, while Open links to open.html.
			Assert.Contains("[\"File\",\"javascript:__doPostBack('Menu1', 'Menu1_1:MenuClick');\", 1,0,1],", arrays);
			Assert.Contains("HM_Array1_1 = [\r\n[],\r\n[\"Open\",\"open.html\", 1,0,1],\r\n[\"Wrap\",", arrays);
			Assert.Contains("HM_Array1_1_3 = [", arrays);
			Assert.Contains("\"#FFFF00\",\t// mouseover foreground color", arrays);
			Assert.Contains("\"#000080\",\t// mouseover background color", arrays);
		}

		[Fact]
		public void DownLevelArraysEscapeTheItemsText()
		{
			Get("target=DownLevel&anchors=1");

			// The text Say "hi"\ is written with each quote as \" and the backslash as \\, so the
			// string stays closed.
			Assert.Contains("[\"Say \\\"hi\\\"\\\\\",", PageHost.Site.ReadFile("HM_Arrays.js"));
		}

		[Fact]
		public void DownLevelItemsPastTheNinthPostTheirOwnIds()
		{
			Get("target=DownLevel&months=1");
			string arrays = PageHost.Site.ReadFile("HM_Arrays.js");

			// Item ids past the ninth keep both digits: M10 posts Menu1_3_10.
			Assert.Contains("[\"M10\",\"javascript:__doPostBack('Menu1', 'Menu1_3_10:MenuClick');\", 1,0,1]", arrays);
			Assert.Contains("[\"M12\",\"javascript:__doPostBack('Menu1', 'Menu1_3_12:MenuClick');\", 1,0,1]", arrays);
		}

		[Fact]
		public void AnAbsolutelyPlacedMenuWritesItsPlaceOnItsTopTable()
		{
			// The horizontal menu keeps cursor:Default after its place; the popup writes only the
			// place.
			Assert.Contains("<table id='Menu1_Main' cellspacing='0' cellpadding='0'  style=\"position:absolute;left:200px; top:120px; cursor:Default;\"", Get("target=UpLevel&absolute=1"));
			Assert.Contains("<table id='Menu1_Main' cellspacing='0' cellpadding='0'  style=\"position:absolute;left:200px; top:120px;\"", Get("target=UpLevel&absolute=1&menu=PopupMenu"));
		}

		[Fact]
		public void MenuClickRaisesMenuItemClicked()
		{
			// A click on Menu1_1_4_1 names One.txt in the Events span, while Menu1_7 leaves it
			// empty.
			Assert.Contains(">MenuItemClicked:One.txt;<", PostBack("target=UpLevel", "Menu1_1_4_1:MenuClick", ""));
			Assert.Contains("<span id=\"Events\"></span>", PostBack("target=UpLevel", "Menu1_7:MenuClick", ""));
		}

		[Fact]
		public void CheckAndUncheckSetCheckedAndRaiseMenuItemChecked()
		{
			string unchecked_ = PostBack("target=UpLevel", "Menu1_1_3:Uncheck", "");
			// Posts back on the unchecked page's view state, so Check acts on the state left by
			// Uncheck; igChk goes 1, 0, 1 across the three responses.
			string checked_ = PageHost.Site.PostBack("Menu.aspx", "target=UpLevel", unchecked_, "Menu1", "Menu1_1_3:Check", "Menu1", "");

			Assert.Contains(">MenuItemChecked(True):Wrap;<", unchecked_);
			Assert.Contains("<tr id='Menu1_1_3' igChk='0'>", unchecked_);
			Assert.Contains(">MenuItemChecked(False):Wrap;<", checked_);
			Assert.Contains("<tr id='Menu1_1_3' igChk='1'>", checked_);
		}

		[Fact]
		public void PostedCheckStateSetsEachNamedItem()
		{
			// With add=1, items 3 and 7 of File get the posted 0 and 1.
			string html = PostBack("target=UpLevel&add=1", null, "Menu1_1_3:Chck=0<%;Menu1_1_7:Chck=1<%;Menu1_9:Chck=1<%;");

			Assert.Contains("<tr id='Menu1_1_3' igChk='0'>", html);
			Assert.Contains("<tr id='Menu1_1_7' igChk='1'>", html);
		}

		[Fact]
		public void ItemsAddedInCodeSurviveAPostback()
		{
			// The item added in code for add=1 is rendered again on the postback, unchecked.
			string html = PostBack("target=UpLevel&add=1", null, "");

			Assert.Contains("<tr id='Menu1_1_7' igChk='0'>", html);
			Assert.Contains(">Added</div>", html);
		}
	}
}
