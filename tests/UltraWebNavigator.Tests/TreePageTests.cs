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
	}
}
