using Xunit;

namespace UltraWebNavigator.Tests
{
	public class TreePageTests
	{
		[Fact]
		public void PageRendersEveryDeclaredNode()
		{
			string html = PageHost.Site.Get("Tree.aspx", "");

			foreach (string text in new string[] { "Fruit", "Apple", "Pear", "Vegetables", "Carrot", "Leek" })
			{
				Assert.Contains(text, html);
			}
		}

		[Fact]
		public void RendererFollowsBrowserTargetOutsideDesignMode()
		{
			string upLevel = PageHost.Site.Get("Tree.aspx", "target=UpLevel");
			string downLevel = PageHost.Site.Get("Tree.aspx", "target=DownLevel");

			Assert.Contains("igtree_initTree('Tree1')", upLevel);
			Assert.DoesNotContain("Tree1_1:Collapse", upLevel);
			Assert.Contains("__doPostBack('Tree1','Tree1_1:Collapse')", downLevel);
			Assert.DoesNotContain("igtree_initTree", downLevel);
		}
	}
}
