/*
 * Drives an UltraWebTree in memory, with no page. Each test builds the same small tree with
 * MakeTree and checks one part of its API: search, enumeration, expanding, sorting, clearing,
 * style presets, array copying, view state or client-side events. Texts flattens a node collection
 * into one string so that order can be asserted in a single comparison.
 */
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace UltraWebNavigator.Tests
{
	public class TreeApiTests
	{
		/// <summary>
		/// Builds Fruit(pear, Apple) and Vegetables(Leek, apple). Both lower-case nodes carry tag 2
		/// and both Vegetables children are checked, which gives the searches and sorts duplicates
		/// and case differences to tell apart.
		/// </summary>
		private static UltraWebTree MakeTree()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.ID = "Tree1";
			Node fruit = tree.Nodes.Add("Fruit");
			fruit.Nodes.Add("pear").Tag = 2;
			fruit.Nodes.Add("Apple").TargetUrl = "apple.html";
			Node vegetables = tree.Nodes.Add("Vegetables");
			vegetables.Nodes.Add("Leek").Checked = true;
			vegetables.Nodes.Add("apple").Tag = 2;
			vegetables.Nodes[1].Checked = true;
			return tree;
		}

		/// <summary>
		/// Each text gets a trailing comma, so nodes A and B give "A,B," and an empty collection
		/// gives "".
		/// </summary>
		private static string Texts(IEnumerable nodes)
		{
			string texts = "";
			foreach (Node node in nodes)
			{
				texts += node.Text + ",";
			}
			return texts;
		}

		[Fact]
		public void FindAndFindNextSearchDepthFirstByTextOrTag()
		{
			UltraWebTree tree = MakeTree();

			// With false, case is ignored and the search runs depth first, so "APPLE" finds
			// Fruit's "Apple" before Vegetables' "apple". With true, only the exact-case node
			// matches, and FindNext past the last match returns null.
			Node first = tree.Find("APPLE", false);
			Assert.Equal("Apple", first.Text);
			Assert.Equal("apple", tree.FindNext(first, "apple", false).Text);
			Assert.Same(tree.Nodes[1].Nodes[1], tree.Find("apple", true));
			Assert.Null(tree.FindNext(tree.Nodes[1].Nodes[1], "apple", false));
			// Casting to object picks the tag overloads: tag 2 first matches pear, and FindNext
			// from pear reaches Vegetables' apple.
			Assert.Equal("pear", tree.Find((object)2).Text);
			Assert.Equal("apple", tree.FindNext(tree.Nodes[0].Nodes[0], (object)2).Text);
			Assert.Equal("Apple", tree.FindByTargetURL("APPLE.HTML", false).Text);
			Assert.Null(tree.FindByTargetURL("APPLE.HTML", true));
			Assert.Equal("Fruit", tree.Find((object)null).Text);
		}

		[Fact]
		public void EnumeratorCheckedNodesAndIdsCoverTheWholeTree()
		{
			UltraWebTree tree = MakeTree();

			string all = "";
			foreach (Node node in tree)
			{
				all += node.Text + ",";
			}
			Assert.Equal("Fruit,pear,Apple,Vegetables,Leek,apple,", all);
			Assert.Equal("Leek,apple,", Texts(tree.CheckedNodes));
			// Ids are the tree ID plus 1-based positions along the path, so Tree1_2_1 is the first
			// child of the second root. Tree1_3 names no root, because only two exist, and gives
			// null.
			Assert.Same(tree.Nodes[1].Nodes[0], tree.GetNodeFromId("Tree1_2_1"));
			Assert.Null(tree.GetNodeFromId("Tree1_3"));
		}

		[Fact]
		public void ExpandAllAndCollapseAllReachEveryLevel()
		{
			UltraWebTree tree = MakeTree();
			tree.Nodes[0].Nodes[0].Nodes.Add("Seed");

			tree.ExpandAll();
			Assert.True(tree.Nodes[0].Nodes[0].Expanded);
			Assert.True(tree.Nodes[1].Expanded);
			tree.CollapseAll();
			Assert.False(tree.Nodes[0].Nodes[0].Expanded);
			Assert.False(tree.Nodes[0].Expanded);
		}

		[Fact]
		public void SortOrdersNodesAndOptionallyTheirDescendants()
		{
			UltraWebTree tree = MakeTree();
			tree.Nodes.Add("banana");

			// Sort(false, false) orders only the roots, ignoring case ("banana" before "Fruit"),
			// and leaves Fruit's children as built. Sort(true, true) also sorts the children, so
			// "apple" comes before "Leek".
			tree.Nodes.Sort(false, false);
			Assert.Equal("banana,Fruit,Vegetables,", Texts(tree.Nodes));
			Assert.Equal("pear,Apple,", Texts(tree.Nodes[1].Nodes));
			tree.Nodes.Sort(true, true);
			Assert.Equal("Apple,pear,", Texts(tree.Nodes[1].Nodes));
			Assert.Equal("apple,Leek,", Texts(tree.Nodes[2].Nodes));
		}

		[Fact]
		public void ClearAllAndResetEmptyTheTree()
		{
			UltraWebTree tree = MakeTree();
			tree.Levels[1].LevelClass = "second";
			tree.Styles.Add("big", new Infragistics.WebUI.Shared.Style());

			// ClearAll removes the nodes but keeps the added style; Reset then clears the styles
			// and the levels too.
			tree.ClearAll();
			Assert.Empty(tree.Nodes);
			Assert.Single(tree.Styles);
			tree.Reset();
			Assert.Empty(tree.Styles);
			Assert.Empty(tree.Levels);
		}

		[Fact]
		public void StylePresetsKeepOrResetTheTreesStyles()
		{
			UltraWebTree tree = MakeTree();
			tree.Styles.Add("big", new Infragistics.WebUI.Shared.Style());

			// With false, the added style survives; with true, it is cleared. The later
			// StandardTree preset overwrites MSDNTree's indentation of 12 with 20.
			tree.SetStylePresets(WebTreeStylePresets.ClassicTree, false);
			Assert.Equal(WebTreeTarget.ClassicTree, tree.WebTreeTarget);
			Assert.Single(tree.Styles);
			Assert.Equal(System.Drawing.Color.DarkBlue, tree.SelectedNodeStyle.BackColor);
			tree.SetStylePresets(WebTreeStylePresets.MSDNTree, true);
			Assert.Equal(WebTreeTarget.HierarchicalTree, tree.WebTreeTarget);
			Assert.Empty(tree.Styles);
			Assert.Equal(12, tree.Indentation);
			Assert.False(tree.RootNodeStyle.Font.Bold);
			Assert.Equal(System.Drawing.Color.Black, tree.SelectedNodeStyle.ForeColor);
			tree.SetStylePresets(WebTreeStylePresets.StandardTree, true);
			Assert.Equal(20, tree.Indentation);
			Assert.True(tree.HoverNodeStyle.Font.Underline);
		}

		[Fact]
		public void DetachedNodesExpandAndHaveNoPreviousSibling()
		{
			Node node = new Node();

			node.Expand(false);
			Assert.True(node.Expanded);
			node.Collapse(false);
			Assert.False(node.Expanded);
			Assert.Null(node.PrevNode);
			Assert.Null(new Item().PrevItem);
		}

		[Fact]
		public void CopyToFillsArraysOfTheElements()
		{
			UltraWebTree tree = MakeTree();
			tree.Styles.Add("big", new Infragistics.WebUI.Shared.Style());
			Leaf[] nodes = new Leaf[3];
			Infragistics.WebUI.Shared.Style[] styles = new Infragistics.WebUI.Shared.Style[1];

			// CopyTo starts at the given index, so with offset 1 the second root lands in
			// nodes[2].
			tree.Nodes.CopyTo(nodes, 1);
			tree.Styles.CopyTo(styles, 0);
			Assert.Same(tree.Nodes[1], nodes[2]);
			Assert.Same(tree.Styles[0], styles[0]);
		}

		[Fact]
		public void ANodeWithoutOwnPropertiesKeepsItsChildrenInViewState()
		{
			// After tracking starts, the node itself sets no property, so the saved state holds
			// only the child list, which a fresh node rebuilds on load.
			Node node = new Node();
			((IStateManager)node).TrackViewState();
			node.Nodes.Add("Child");
			Node copy = new Node();

			((IStateManager)copy).LoadViewState(((IStateManager)node).SaveViewState());
			Assert.Equal("Child", copy.Nodes[0].Text);
		}

		[Fact]
		public void ClientSideEventsCopyAndResetTheDragHandlers()
		{
			TreeClientSideEvents events = new TreeClientSideEvents();
			events.DragStart = "start";
			events.DragOver = "over";
			TreeClientSideEvents copy = new TreeClientSideEvents();

			copy.CopyFrom(events);
			Assert.Equal("start", copy.DragStart);
			Assert.Equal("over", copy.DragOver);
			copy.Reset();
			Assert.Equal("", copy.Drop);
			Assert.Contains("drag start", TypeDescriptor.GetProperties(copy)["DragStart"].Description);
		}

		[Fact]
		public void InitializeDefaultStylesAddsItsClassesOnce()
		{
			UltraWebTree tree = MakeTree();

			// Called twice: the default classes are added only once, which leaves two styles in
			// all.
			tree.InitializeDefaultStyles();
			tree.InitializeDefaultStyles();
			Assert.Equal(2, tree.Styles.Count);
			Assert.Equal("HiliteClass", tree.HiliteClass);
			Assert.Equal("DisabledClass", tree.DisabledClass);
		}
	}
}
