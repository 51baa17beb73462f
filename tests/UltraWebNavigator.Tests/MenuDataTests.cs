/*
 * Checks how MenuData.aspx binds its menus to a DataSet, to lists and to files, by reading the
 * HTML of the page served through PageHost; the query picks the data source.
 */
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class MenuDataTests
	{
		[Fact]
		public void DataSetBindsItemsThroughTheLevelsRelation()
		{
			string html = PageHost.Site.Get("MenuData.aspx", "source=set");

			Assert.Contains(">Fruit(1);Apple();Vegetables(2);Leek();</span>", html);
			Assert.Contains("<td align='left' id='Menu1_2' igChildId='Menu1_2M' igTop='1'>", html);
			Assert.Contains("<tr id='Menu1_2_1'>", html);
		}

		[Fact]
		public void ListsBindWithTheirKeysAndADataSetWithoutDataMemberFails()
		{
			// The query names the source: none binds the default list, list binds another, and
			// nomember makes the page show the DataSet's error message in its span.
			Assert.Contains(">Red();Green();</span>", PageHost.Site.Get("MenuData.aspx", ""));
			Assert.Contains(">Fruit(1);Vegetables(2);(3);</span>", PageHost.Site.Get("MenuData.aspx", "source=list"));
			Assert.Contains(">There is no explicit DataMember set for the DataSet data source.</span>", PageHost.Site.Get("MenuData.aspx", "source=nomember"));
		}

		[Fact]
		public void FilePropertiesReadAProjectFileOrTransformADataFile()
		{
			string html = PageHost.Site.Get("MenuData.aspx", "source=set");

			Assert.Contains("<tr id='Menu2_1' igChildId='Menu2_1M' igTop='1'>", html);
			Assert.Contains("igtxt='1'>Undo</div>", html);
			Assert.Contains("<td align='left' id='Menu3_2' igTop='1'>Vega", html);
		}
	}
}
