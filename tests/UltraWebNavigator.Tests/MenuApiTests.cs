/*
 * Calls the menu's search, style and reset methods directly on a menu built in code, without a
 * page. Each test builds its own menu with MakeMenu, so none sees another's changes.
 */
using System.Drawing;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class MenuApiTests
	{
		/// <summary>
		/// File holds open and Close, Help holds Open; both opens carry the tag o, so search by
		/// text or tag has two matches in order.
		/// </summary>
		private static UltraWebMenu MakeMenu()
		{
			UltraWebMenu menu = new UltraWebMenu();
			menu.ID = "Menu1";
			Item file = menu.Items.Add("File");
			file.Items.Add("open").Tag = "o";
			file.Items.Add("Close");
			menu.Items.Add("Help").Items.Add("Open").Tag = "o";
			return menu;
		}

		[Fact]
		public void FindAndFindNextWalkEveryItemByTextOrTag()
		{
			UltraWebMenu menu = MakeMenu();

			// The second argument turns on case: "OPEN" with false finds File's open first, and
			// "Open" with true skips it. Item ids are the menu ID and 1-based positions, so
			// Menu1_1_2 is Close and Menu1_3 matches nothing.
			Item first = menu.Find("OPEN", false);
			Assert.Same(menu.Items[0].Items[0], first);
			Assert.Same(menu.Items[1].Items[0], menu.FindNext(first, "open", false));
			Assert.Same(menu.Items[1].Items[0], menu.Find("Open", true));
			Assert.Same(menu.Items[1].Items[0], menu.FindNext(first, (object)"o"));
			Assert.Null(menu.FindNext(menu.Items[1].Items[0], (object)"o"));
			Assert.Same(menu.Items[0].Items[1], menu.GetItemFromId("Menu1_1_2"));
			Assert.Null(menu.GetItemFromId("Menu1_3"));
		}

		[Fact]
		public void ResetAndDefaultStylesChangeTheMenusStyles()
		{
			UltraWebMenu menu = MakeMenu();

			menu.InitializeDefaultStyles();
			Assert.Equal("HoverClass", menu.HoverClass);
			Assert.Equal(6, menu.Styles.Count);
			Assert.Equal("TopClass", menu.Levels[0].LevelClass);
			menu.Reset();
			Assert.Empty(menu.Items);
			Assert.Empty(menu.Styles);
		}

		[Fact]
		public void StylePresetsKeepOrResetTheMenusStyles()
		{
			UltraWebMenu menu = MakeMenu();
			menu.InitializeDefaultStyles();

			menu.SetStylePresets(WebMenuStylePresets.Win2000, false);
			Assert.Equal(WebMenuStyle.WinClient, menu.WebMenuStyle);
			Assert.Equal(6, menu.Styles.Count);
			Assert.Equal(Color.Navy, menu.HoverItemStyle.BackColor);
			menu.SetStylePresets(WebMenuStylePresets.JetBlack, true);
			Assert.Equal(WebMenuStyle.WebStandard, menu.WebMenuStyle);
			Assert.Single(menu.Styles);
			Assert.Equal("TopClass", menu.Levels[0].LevelClass);
			Assert.Null(menu.HoverClass);
			Assert.Equal(Color.Black, menu.IslandStyle.BackColor);
		}
	}
}
