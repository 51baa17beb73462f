/*
 * Tests the XML project format. A tree built in code is written, read into a new tree and written
 * again to check the round trip. XmlRead is also called directly with its nodes and styles flags,
 * each control is shown to refuse the other control's project, and Xml.aspx loads project files
 * named relative to the application. Project files come from the Pages folder beside the test
 * binaries.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class TreeXmlTests
	{
		[Fact]
		public void WrittenTreeReadsBackIntoTheSameTree()
		{
			// Sets node, style, level and tree-wide properties so that the written XML holds each
			// kind.
			UltraWebTree tree = new UltraWebTree();
			tree.ID = "Tree1";
			Node fruit = tree.Nodes.Add("Fruit");
			fruit.Expanded = true;
			fruit.ImageUrl = "fruit.gif";
			Node apple = fruit.Nodes.Add("Apple");
			apple.TargetUrl = "apple.html";
			apple.TargetFrame = "main";
			apple.Checked = true;
			apple.CssClass = "big";
			tree.Nodes.Add("Vegetables").Nodes.Add("Leek");
			Style big = new Style();
			big.Font.Bold = true;
			big.BackColor = Color.Yellow;
			tree.Styles.Add("big", big);
			tree.Levels[1].LevelClass = "big";
			tree.Levels[1].LevelImage = "leaf.gif";
			tree.Levels[0].ColumnName = "Name";
			tree.Levels[0].RelationName = "CategoryProducts";
			tree.Margin.Left = Unit.Pixel(3);
			tree.Padding.Top = Unit.Pixel(4);
			tree.SingleBranchExpand = true;

			string xml = tree.WriteXmlString(true, true);
			UltraWebTree copy = new UltraWebTree();
			copy.ID = "Tree1";
			copy.ReadXmlString(xml, true, true);

			// Writing the copy must give the identical string, so reading loses nothing that
			// writing produced.
			Assert.Equal(xml, copy.WriteXmlString(true, true));
			Assert.Equal("Apple", copy.Nodes[0].Nodes[0].Text);
			Assert.True(copy.Nodes[0].Nodes[0].Checked);
			Assert.Equal("big", copy.Levels[1].LevelClass);
			Assert.Equal("Name", copy.Levels[0].ColumnName);
			Assert.Equal("CategoryProducts", copy.Levels[0].RelationName);
			Assert.True(copy.Styles[0].Font.Bold);
			UltraWebTree commented = new UltraWebTree();
			commented.ID = "Tree1";
			// A comment before each Node element must be skipped without changing the result.
			commented.ReadXmlString(xml.Replace("<Node>", "<!-- node --><Node>"), true, true);
			Assert.Equal(xml, commented.WriteXmlString(true, true));
		}

		/// <summary>
		/// Gives XmlRead empty collections to fill, which the asserts then inspect.
		/// </summary>
		private static RenderProps MakeProps()
		{
			RenderProps props = new RenderProps();
			props.Nodes = new Nodes();
			props.Styles = new Styles();
			props.Levels = new Levels();
			props.ProjectProps = new ProjectProps();
			return props;
		}

		[Fact]
		public void ReadXmlFileReadsOnlyWhatItsFlagsAsk()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages", "tree.xml");
			RenderProps nodes = MakeProps();
			RenderProps styles = MakeProps();

			// The first flag reads nodes and the second reads styles; each call fills only its own
			// part.
			new XmlRead().ReadXmlFile(true, false, file, nodes.ProjectProps, nodes);
			new XmlRead().ReadXmlFile(false, true, file, styles.ProjectProps, styles);
			Assert.Equal("Planets", nodes.Nodes[0].Text);
			Assert.Empty(nodes.Styles);
			Assert.Empty(styles.Nodes);
			Assert.Equal("big", styles.Styles[0].CssClass);
		}

		[Fact]
		public void AProjectOfTheOtherControlIsRefusedWithItsMessage()
		{
			XmlDocument menu = new XmlDocument();
			menu.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages", "menu.xml"));
			XmlDocument tree = new XmlDocument();
			tree.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pages", "tree.xml"));

			// ReadXmlDoc rejects a project saved for the other control type with these messages.
			Assert.Equal("A menu project can only be loaded into an UltraWebMenu.",
				Assert.Throws<NotSupportedException>(() => new UltraWebTree().ReadXmlDoc(menu, true, true)).Message);
			Assert.Equal("A tree project can only be loaded into an UltraWebTree.",
				Assert.Throws<NotSupportedException>(() => new UltraWebMenu().ReadXmlDoc(tree, true, true)).Message);
		}

		[Fact]
		public void PageReadsTheFilesItsPropertiesNameRelativeToTheApplication()
		{
			string html = PageHost.Site.Get("Xml.aspx", "");

			Assert.Contains("<span igTxt='1' class=\"big\" style=\"\">Planets</span>", html);
			Assert.Contains(".big {\r\n font-weight:bold;", html);
			Assert.Contains("<div id='Tree2_2' igLevel='0'><img style='vertical-align:middle;' src='/ig_common/WebNavigator31/ig_treewhite.gif'><span igTxt='1'>Vega</span>", html);
			Assert.Contains("<div id='Tree3_1_1' igLevel='1'>", html);
			Assert.Contains(">NodeExpanded:Sun;</span>", html);
			// With missing=1 the page names a file that does not exist and echoes that name; the
			// process working directory must be unchanged afterwards.
			string current = Directory.GetCurrentDirectory();
			Assert.Contains("Sun;missing.xml;</span>", PageHost.Site.Get("Xml.aspx", "missing=1"));
			Assert.Equal(current, Directory.GetCurrentDirectory());
		}

		[Fact]
		public void FileFlagsChooseItemsOrStyles()
		{
			// The flags query selects items only or styles only: one leaves out the .big rule, the
			// other the Planets node.
			string items = PageHost.Site.Get("Xml.aspx", "flags=ItemsOnly");
			string styles = PageHost.Site.Get("Xml.aspx", "flags=StylesOnly");

			Assert.Contains(">Planets</span>", items);
			Assert.DoesNotContain(".big {", items);
			Assert.DoesNotContain("Planets", styles);
			Assert.Contains(".big {", styles);
		}
	}
}
