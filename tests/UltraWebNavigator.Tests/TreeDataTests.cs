/*
 * Loads Bound.aspx through PageHost.Site with a query that chooses the data source (DataSet,
 * DataView, list, or DataSet without DataMember), a bind depth or load on demand. The tests then
 * search the HTML for the bound texts and the messages the page writes into a span.
 */
using System.Web;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class TreeDataTests
	{
		private static string Bind(string query)
		{
			return PageHost.Site.Get("Bound.aspx", query);
		}

		[Fact]
		public void DataSetBindsEachLevelThroughItsRelationAndColumns()
		{
			string html = Bind("source=set");

			// All three levels are bound, and Fruit renders checked, with an image, URL and frame;
			// Tree1_2_1 is marked as having children.
			Assert.Contains(">Fruit(1);Apple();Pear();Conference();Vegetables(2);Leek();Musselburgh();</span>", html);
			Assert.Contains("<input type=checkbox igchk='1' class='igt_align' checked><img igimg='1' align='absmiddle' src='/ig_common/WebNavigator31/fruit.gif'><span style=\"width:4px;\">&nbsp;</span><span igTxt='1' igUrl=\"fruit.html\" igFrame='main'>Fruit</span>", html);
			Assert.Contains("<div id='Tree1_2_1' igLevel='1' igChd='1'>", html);
		}

		[Fact]
		public void MaxDataBindDepthStopsAtItsLevel()
		{
			// Depth counts from 0: 0 binds only the roots, 1 adds their children and 2 reaches the
			// third level.
			string html = Bind("source=set&depth=0");

			Assert.Contains(">Fruit(1);Vegetables(2);</span>", html);
			Assert.DoesNotContain("Apple", html);
			Assert.Contains(">Fruit(1);Apple();Pear();Vegetables(2);Leek();</span>", Bind("source=set&depth=1"));
			Assert.Contains(">Fruit(1);Apple();Pear();Conference();Vegetables(2);Leek();Musselburgh();</span>", Bind("source=set&depth=2"));
		}

		[Fact]
		public void DataViewAndListsBindTheirRows()
		{
			Assert.Contains(">Vegetables(2);Leek();Musselburgh();</span>", Bind("source=view"));
			Assert.Contains(">one();two();</span>", Bind("source=list"));
		}

		[Fact]
		public void DataSetWithoutDataMemberFailsWithItsMessage()
		{
			Assert.Contains(">There is no explicit DataMember set for the DataSet data source.</span>", Bind("source=nomember"));
		}

		[Fact]
		public void AutomaticLoadOnDemandBindsOnlyTheChildrenOfExpandedNodes()
		{
			// The GET binds only the roots, with Tree1_1 flagged as having children. The posted
			// state expands Tree1_1, so only Fruit's children are bound and NodeExpanded is
			// raised; Leek under the unexpanded Vegetables never appears.
			string html = Bind("source=set&demand=1");
			string expanded = PageHost.Site.PostBack("Bound.aspx", "source=set&demand=1", html, "", "",
				"Tree1", HttpUtility.UrlEncode("<WebTree><Nodes><Tree1_1 Expanded=\"true\"/></Nodes></WebTree>"));

			Assert.DoesNotContain("Apple", html);
			Assert.Contains("<div id='Tree1_1' igLevel='0' igChd='1'>", html);
			Assert.Contains("Apple();Pear();Vegetables(2);NodeExpanded:Fruit;</span>", expanded);
			Assert.DoesNotContain("Leek", expanded);
		}
	}
}
