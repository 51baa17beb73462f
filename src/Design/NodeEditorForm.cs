/*
 * Hosts a design-time dialog that copies a tree's Nodes into a WinForms TreeView of IGNode items
 * and lets the user reshape that copy with buttons, keys and a PropertyGrid. Apply or OK writes
 * the copy back into the tree. Each IGNode keeps its settings in its Tag, cast here to
 * NodePropertyObject or PropertyObject, so the translation methods and the grid work on that
 * object rather than on a real Node. Apply clears uwTree.Nodes and rebuilds them from the
 * TreeView, then notifies the host through Context, or refreshes Designer when there is no
 * context. UWTree must be set before the form loads, and the window bounds are read from and saved
 * to the current user's registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Web.UI.Design;
using Microsoft.Win32;

using Infragistics.WebUI.UltraWebNavigator;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// Dialog used at design time to edit the nodes of a tree.
	/// </summary>
	public partial class NodeEditorForm : System.Windows.Forms.Form
	{
		#region Private Vars
		/// <summary>
		/// Set by NodeEditor; when non-null, Apply reports the change through it instead of
		/// refreshing Designer.
		/// </summary>
		private System.ComponentModel.ITypeDescriptorContext context = null;
		#endregion

		internal System.ComponentModel.ITypeDescriptorContext Context
		{
			get { return context;  }
			set { context = value; }
		}

		#region Private Vars
		/// <summary>
		/// Only the first node added through AddRoot or AddChild triggers the selection logic;
		/// after that the flag stays false for the life of the form.
		/// </summary>
		internal bool bFirstNode = true;

		private System.Windows.Forms.TreeView TreeView;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Apply;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button MoveUp;
		private System.Windows.Forms.Button MoveDown;
		private System.Windows.Forms.Button MoveLeft;
		private System.Windows.Forms.Button MoveRight;
		private System.Windows.Forms.Button AddRoot;
		private System.Windows.Forms.Button AddChild;
		private System.Windows.Forms.Button Remove;
		#endregion

		#region Private Vars

		/// <summary>
		/// Set only by the two-argument constructor; Apply uses it only when Context is null.
		/// </summary>
		private System.Web.UI.Design.ControlDesigner Designer = null;
		private UltraWebTree uwTree = null;

		#endregion Private Vars

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Write-only; it must be assigned before Load runs, because Load reads uwTree.Nodes.
		/// </summary>
		internal UltraWebTree UWTree
		{
			set { uwTree = value; }
		}

		public NodeEditorForm()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}

		public NodeEditorForm( UltraWebTree treeObject, ControlDesigner designer )
		{
			uwTree = treeObject;
			Designer = designer;
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();

			PropertyGrid.Site = treeObject.Site;
		}

		private void NodeEditorForm_Load(object sender, EventArgs e)
		{
			Nodes nodes = uwTree.Nodes;
			XlateNodesToTreeNodes( nodes, TreeView.Nodes );
			
			String regKey = "Software\\Infragistics\\UltraWebNavigator";

			// OpenSubKey opens the key read-only, and a missing key leaves the designer's bounds.
			// Each missing value falls back to its default, so an empty key gives 100, 100, 150 by
			// 200.
			RegistryKey key = Registry.CurrentUser.OpenSubKey( regKey + "\\NodeEditor" );
			if( key != null )
			{
				this.Left   = (int)     key.GetValue( "Left",   100 );
				this.Top    = (int)     key.GetValue( "Top",    100 );
				this.Width  = (int)     key.GetValue( "Width",  150 );
				this.Height = (int)     key.GetValue( "Height", 200 );
				key.Close();
			}
		}

		protected override void Dispose( bool disposing )
		{
			String regKey = "Software\\Infragistics\\UltraWebNavigator";

			// CreateSubKey creates the key when it does not exist; the bounds are written on every
			// Dispose call, whatever the value of disposing.
			RegistryKey key = Registry.CurrentUser.CreateSubKey( regKey + "\\NodeEditor" );
			if( key != null )
			{
				key.SetValue( "Left",	this.Left	);
				key.SetValue( "Top",	this.Top	);
				key.SetValue( "Width",	this.Width	);
				key.SetValue( "Height",	this.Height	);
				key.Close();
			}
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Node Click handlers

		private void AddChild_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode selectedNode;
			// With nothing selected, the new node is added as a root and relabelled with the
			// "Root" string instead of "Child".
			System.Windows.Forms.TreeNode node = new IGNode(Infragistics.WebUI.UltraWebNavigator.SR.GetString("Child"), 0, 1, false );

			selectedNode = TreeView.SelectedNode;

			if( selectedNode != null)
			{
				selectedNode.Nodes.Add( node );
				selectedNode.Expand( );
				
                // On the first add, the parent, which is already selected, is set as the selection
                // again, so the selection does not move to the new child.
                if( bFirstNode )
				{
					TreeView.SelectedNode = selectedNode;
				}

                bFirstNode = false;
			}
			else
			{
				node.Text = Infragistics.WebUI.UltraWebNavigator.SR.GetString("Root");
				TreeView.Nodes.Add( node );

                if( bFirstNode )
				{
					TreeView.SelectedNode = node;
				}
				
                bFirstNode = false;
			}
		}

		private void AddRoot_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = new IGNode( Infragistics.WebUI.UltraWebNavigator.SR.GetString("Root"), 0, 1, false );
			TreeView.Nodes.Add( node );
			
			if( bFirstNode )
			{
				TreeView.SelectedNode = node;
			}
			
            bFirstNode = false;
		}

		private void Remove_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = TreeView.SelectedNode;
			
			if( node != null )
			{
				// Removing a node takes its whole subtree with it.
				node.Remove();
			}
		}

		private void MoveUp_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = TreeView.SelectedNode;
			System.Windows.Forms.TreeNodeCollection parentNodes;
			if( node == null )
				return;
			System.Windows.Forms.TreeNode parentNode = node.Parent;

			if( parentNode == null )
			{
				parentNodes = TreeView.Nodes;
			}else{
				parentNodes = parentNode.Nodes;
			}

			bool expanded;
			int i = node.Index;
			// The first sibling cannot move up. For example, index 2 is removed and reinserted at
			// 1, and its expanded state is captured before removal and restored afterwards.
			if( i != 0 )
			{
				expanded = node.IsExpanded;
				node.Remove();
				i--;
				parentNodes.Insert( i, node );
				TreeView.SelectedNode = node;
				
				if( expanded )
				{
					node.Expand();
				}else{
					node.Collapse();
				}
			
				// Gives keyboard focus back to the tree after the button click.
				TreeView.Focus();
			}
		}

		private void MoveDown_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = TreeView.SelectedNode;
			System.Windows.Forms.TreeNodeCollection parentNodes;
			if( node == null )
				return;
			System.Windows.Forms.TreeNode parentNode = node.Parent;
			
			if( parentNode == null )
			{
				parentNodes = TreeView.Nodes;
			}else{
				parentNodes = parentNode.Nodes;
			}

			bool expanded;
			int count = parentNodes.Count;
			int i = node.Index;
			// The last sibling cannot move down. For example, with 3 siblings, index 1 is
			// reinserted at 2, while index 2 stays where it is.
			if( i < count - 1 )
			{
				expanded = node.IsExpanded;
				node.Remove();
				i++;
				parentNodes.Insert( i, node );
				TreeView.SelectedNode = node;
				
				if( expanded )
				{
					node.Expand();
				}else{
					node.Collapse();
				}
			
				TreeView.Focus();
			}
		}

		private void MoveLeft_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node;
			System.Windows.Forms.TreeNodeCollection parentNodes = null;

			node = TreeView.SelectedNode;
			if( node == null )
				return;
			System.Windows.Forms.TreeNode parentNode = node.Parent;

			// A root node has no parent, so parentNodes stays null and nothing moves. Otherwise
			// the node becomes the next sibling of its former parent, one level up.
			if( parentNode != null && parentNode.Parent == null )
			{
				parentNodes	= TreeView.Nodes;
			}
			else if( parentNode != null && parentNode.Parent != null)
			{
				parentNodes	= parentNode.Parent.Nodes;
			}

			if( parentNodes != null )
			{
				node.Remove();
				// The parent's index is looked up after the removal; this is unaffected, because
				// the removed node belonged to the parent's own child collection.
				int i = parentNodes.IndexOf( parentNode );
				parentNodes.Insert( i + 1, node );
				TreeView.SelectedNode = node;
			}
		}

		private void MoveRight_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node;
			System.Windows.Forms.TreeNode prevNode;
			System.Windows.Forms.TreeNodeCollection nodes;

			node = TreeView.SelectedNode;
			if( node == null )
				return;

			// The node becomes the last child of its previous sibling, and a first sibling stays
			// put. For example, B in A, B, C ends up as the last child of A.
			prevNode = node.PrevNode;
			if( prevNode != null)
			{
				nodes = prevNode.Nodes;
				node.Remove();
				nodes.Add( node );
				TreeView.SelectedNode = node;
			}
		}

		#endregion

		#region Base implementations

		private void OK_Click(object sender, System.EventArgs e)
		{
			// OK runs the same write-back as Apply; the null arguments are not read by Apply.
			Apply_Click(null, null );
		}

		/// <summary>
		/// Handles the cancel button, currently does nothing.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			// The tree is cleared first so the rebuilt nodes replace the old ones rather than
			// being appended after them.
			uwTree.Nodes.Clear();
			XlateTreeNodesToNodes( TreeView.Nodes, uwTree.Nodes );

			// Context takes precedence; Designer is only refreshed when no context was supplied.
			if( Context != null )
			{
				// Notify that the Nodes (property) changed so that the host designer can serialize
				// the change. If we don't mark the property as changed, the change won't persist.
				Context.OnComponentChanged();
			}
			else if (Designer != null)
			{
				Designer.UpdateDesignTimeHtml();
			}
		}

		#endregion

		#region PropertyGrid handler

		private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Edits are matched by the grid's displayed label. Text is mirrored into the TreeView
			// label. Level* edits go straight into uwTree.Levels at the selected node's depth, so
			// they affect every node at that depth and apply immediately, not on Apply.
			string label = e.ChangedItem.Label;
			
			if(label == "Text")
			{
				TreeView.SelectedNode.Text = (string)e.ChangedItem.Value;
			}
			
			if(label == "LevelCheckBoxes")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if(node != null)
				{
					// TreeNode.Level is zero-based, so a root node edits Levels[0] and its
					// children edit Levels[1].
					uwTree.Levels[node.Level].LevelCheckBoxes = (CheckBoxes)e.ChangedItem.Value;
				}
			}
				
			if(label == "LevelClass")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if(node != null)
				{
					uwTree.Levels[node.Level].LevelClass = (string)e.ChangedItem.Value;
				}
			}
			
			if(label == "LevelImage")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if(node != null)
				{
					uwTree.Levels[node.Level].LevelImage = (string)e.ChangedItem.Value;
				}
			}
			
			if(label == "LevelHoverClass")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if (node != null)
				{
					uwTree.Levels[node.Level].LevelHoverClass = (string)e.ChangedItem.Value;
				}
			}
			
			if(label == "LevelHiliteClass")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if (node != null)
				{
					uwTree.Levels[node.Level].LevelHiliteClass = (string)e.ChangedItem.Value;
				}
			}
			
			if(label == "LevelIslandClass")
			{
				IGNode node = (IGNode)TreeView.SelectedNode;
				
				if (node != null)
				{
					uwTree.Levels[node.Level].LevelIslandClass = (string)e.ChangedItem.Value;
				}
			}
		}

		#endregion

		#region TreeView handlers

		private void TreeView_Click(object sender, System.EventArgs e)
		{
		}

		private void TreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Before the grid shows the node's Tag, the settings of the level at its depth are
			// copied into the Tag. This keeps the Level* fields in the grid current with
			// uwTree.Levels.
			IGNode node = (IGNode)TreeView.SelectedNode;
			if(node != null)
			{
				Level level = uwTree.Levels[node.Level];

				// When Levels has no entry for this depth, the Tag keeps whatever level values it
				// already had.
				if(level != null)
				{
					PropertyObject po = (PropertyObject)node.Tag;
					po.LevelClass	= level.LevelClass;
					po.LevelImage	= level.LevelImage;
					po.LevelHiliteClass	= level.LevelHiliteClass;
					po.LevelHoverClass	= level.LevelHoverClass;
					po.LevelIslandClass = level.LevelIslandClass;
					po.LevelCheckBoxes = level.LevelCheckBoxes;
				}

				PropertyGrid.SelectedObject = node.Tag;
			}
		}

		private void TreeView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			IGNode node = (IGNode)TreeView.SelectedNode;
			
			if(node == null)
			{
				return;
			}
			// Any character key clears the label and starts in-place editing; Handled stops the
			// TreeView from processing that character.
			node.Text = "";
			
			TreeView.SelectedNode.BeginEdit();
			e.Handled=true;
		}

		private void TreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			IGNode node;
			IGNode parentNode;
			System.Windows.Forms.TreeNodeCollection nodes;

			node = (IGNode)TreeView.SelectedNode;
			
			if(node == null)
			{
				return;
			}

			parentNode = (IGNode)node.Parent;
			if (parentNode == null) 
			{
				nodes = TreeView.Nodes;
			}else{
				nodes = parentNode.Nodes;
			}

			// Keys.Add is the numeric keypad plus key. With Shift, Ctrl or Alt held, the new node
			// is appended as the last child of the selection; without a modifier, it is appended
			// as a sibling at the end of the selection's collection. In both cases editing of the
			// new label starts at once.
			if(e.KeyCode == Keys.Add)
			{
				IGNode newNode;

				if( e.Shift || e.Control || e.Alt)
				{
					newNode = new IGNode(Infragistics.WebUI.UltraWebNavigator.SR.GetString("Node"), 0, 0, false );
					node.Nodes.Insert( node.Nodes.Count, newNode );
					TreeView.SelectedNode = newNode;
					TreeView.SelectedNode.BeginEdit();
					
					e.Handled=true;
				}
				else
				{
					newNode = new IGNode(Infragistics.WebUI.UltraWebNavigator.SR.GetString("Node"), 0, 0, false );
					
					parentNode = (IGNode)node.Parent;
					if( parentNode == null)
					{
						TreeView.Nodes.Add( newNode );
					}
					else
					{
						parentNode.Nodes.Add( newNode );
					}

					TreeView.SelectedNode = newNode;
					TreeView.SelectedNode.BeginEdit();

					e.Handled=true;
				}
			}

			if(e.KeyCode == Keys.Delete)
			{
				// Delete removes the selected node and its subtree from the collection that holds
				// it.
				nodes.RemoveAt( node.Index );
			}
		}

		private void TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// The cast expects the grid to be showing a NodePropertyObject.
			NodePropertyObject pso = (NodePropertyObject)PropertyGrid.SelectedObject;
			// A null label means the edit was cancelled, so nothing changes.
			if(e.Label == null)
			{
				return;
			}
			pso.Text = e.Label;
			TreeView.SelectedNode.Text = e.Label;
			// Reassigning the object makes the grid show the new Text.
			PropertyGrid.SelectedObject = pso;
		}

		#endregion

		#region Translations

		private void XlateNodesToTreeNodes( Nodes nodes, System.Windows.Forms.TreeNodeCollection treeNodes )
		{
			for( int i = 0; i < nodes.Count; i++ )
			{
				Node node = nodes[i];
				// A null entry stops the copy of the rest of this collection, not just that entry.
				if( node == null )
					return;
				
				IGNode treeNode = new IGNode( node.Text, 0, 0, false );
				treeNodes.Add( treeNode );
				
				// The cast expects the new IGNode's Tag to hold a NodePropertyObject.
				NodePropertyObject pso	= (NodePropertyObject)treeNode.Tag;
				// A null Style is skipped, so the property object keeps its own value.
				if (node.Style != null)
					pso.Style				= node.Style;

				pso.CssClass		= node.CssClass;
				pso.IslandClass		= node.IslandClass;
				pso.HiliteClass		= node.HiliteClass;
				pso.HoverClass		= node.HoverClass;
				pso.TargetUrl		= node.TargetUrl;
				pso.TargetFrame		= node.TargetFrame;
				pso.Image			= node.ImageUrl;
				pso.SelectedImage	= node.SelectedImageUrl;

				pso.Expanded		= node.Expanded;
				pso.ShowExpand		= node.ShowExpand;
				pso.Padding			= node.Padding;
				
				pso.Margin			= node.Margin;
				
				pso.CheckBox		= node.CheckBox;
				pso.Checked			= node.Checked;
				pso.Enabled			= node.Enabled;
				pso.Hidden			= node.Hidden;
				pso.Tag				= node.TagString;
				pso.Title			= node.Title;
								
				// Recursion happens only for nodes that have children, giving the same depth-first
				// layout in the TreeView.
				if( node.FirstNode != null )
				{
					XlateNodesToTreeNodes( node.Nodes, treeNode.Nodes );
				}
			}
		}

		private void XlateTreeNodesToNodes( System.Windows.Forms.TreeNodeCollection treeNodes, Nodes nodes )
		{
			foreach( IGNode treeNode in treeNodes )
			{
				// The foreach casts every TreeView item to IGNode, so any other TreeNode type
				// would throw here.
				Node node = new Node( treeNode.Text , null) ;
				nodes.Add( node );
				
				NodePropertyObject pso	= (NodePropertyObject)treeNode.Tag;
				node.TargetUrl			= pso.TargetUrl;
				node.TargetFrame		= pso.TargetFrame;
				node.ImageUrl			= pso.Image;
				node.SelectedImageUrl	= pso.SelectedImage;

				node.Style				= uwTree.Styles.Lookup(pso.CssClass);
				
				node.Expanded			= pso.Expanded;
				node.ShowExpand			= pso.ShowExpand;
				node.CssClass			= pso.CssClass;
				node.HiliteClass		= pso.HiliteClass;
				node.HoverClass			= pso.HoverClass;
				node.Margin				= pso.Margin;
				node.Padding			= pso.Padding;
				
				node.CheckBox			= pso.CheckBox;
				node.Checked			= pso.Checked;
				node.Enabled			= pso.Enabled;
				node.Hidden				= pso.Hidden;
				node.TagString			= pso.Tag;
				node.Title				= pso.Title;
				// The Style finally stored is the one held by the property object, since this
				// assignment comes after the CssClass lookup.
				node.Style				= pso.Style;
				node.IslandClass		= pso.IslandClass;
				
				if( treeNode.FirstNode != null )
				{
					XlateTreeNodesToNodes( treeNode.Nodes, node.Nodes );
				}
			}
		}
		#endregion

		private void NodeEditorForm_Resize(object sender, System.EventArgs e)
		{
			// The grid fills the width left beside the tree, less 63 pixels; for example, a
			// 600-wide form with a 200-wide tree gives the grid 337.
			PropertyGrid.Width = this.Width - TreeView.Width - 63;
		}
	}
}
