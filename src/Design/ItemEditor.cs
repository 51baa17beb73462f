/*
 * Edits a web menu's item tree at design time in a Windows Forms dialog. On load, the menu's Items
 * are copied recursively into TreeView nodes, each with an ItemPropertyObject in its Tag, and the
 * form restores its saved bounds from the current user's registry. The buttons and keys reshape
 * the tree. Selecting a node fills in that depth's level attributes from the menu and shows the
 * node's property object in the PropertyGrid. Level attributes edited in the grid go straight to
 * the menu's Levels, while item edits stay in the node tags until Apply or OK clears the menu's
 * Items and rebuilds them from the tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	public partial class ItemEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button MoveRight;
		private System.Windows.Forms.Button MoveLeft;
		private System.Windows.Forms.Button MoveDown;
		private System.Windows.Forms.Button MoveUp;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button Apply;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Remove;
		private System.Windows.Forms.Button AddChild;
		private System.Windows.Forms.Button AddRoot;
		/// <summary>
		/// Starts true and is cleared by the first AddRoot or AddChild, so only the first node
		/// added during the form's life changes the tree's selection.
		/// </summary>
		internal bool bFirstNode = true;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.TreeView TreeView;

		/// <summary>
		/// When this is set, Apply reports changes through it; the designer is used only when it is
		/// null.
		/// </summary>
		private ITypeDescriptorContext context = null;
		private ControlDesigner designer = null;	
		internal bool bWebMenu = false;

		/// <summary>
		/// The menu being edited: Load reads its Items, AfterSelect and PropertyValueChanged read
		/// and write its Levels, and Apply overwrites its Items. It must therefore be set before
		/// the form loads.
		/// </summary>
		UltraWebMenu uwMenu = null;
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// With this constructor the menu stays null until UWMenu is assigned, and the designer
		/// stays null, so Apply can report changes only through Context.
		/// </summary>
		public ItemEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ItemEditor(UltraWebMenu menuObject, ControlDesigner designer) 
		{
			
			uwMenu = menuObject;
			this.designer = designer;
			InitializeComponent();

			// Set after InitializeComponent, because the grid is created there; the grid then
			// works under the menu's site.
			this.PropertyGrid.Site = menuObject.Site;
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Writes the form's bounds to the same per-user subkey that ItemEditor_Load reads, so
			// the next editor opens where this one closed. CreateSubKey also creates the key the
			// first time. The bounds are written on every Dispose call, whatever the disposing
			// flag.
			string subkey = @"Software\Infragistics\UltraWebNavigator";
			RegistryKey key = Registry.CurrentUser.CreateSubKey(subkey + @"\ItemEditor"); 
			if( key != null )
			{
				key.SetValue("Left",this.Left);
				key.SetValue("Top",this.Top);
				key.SetValue("Width",this.Width);
				key.SetValue("Height", this.Height);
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
		// accessors

		internal UltraWebMenu UWMenu
		{
			set {uwMenu = value;}
		}

		internal ITypeDescriptorContext Context
		{
			get{ return context;}
			set{ context = value; }
		}

		internal bool WebMenu
		{
			get{ return bWebMenu;}
			set{ bWebMenu = value; } 
		}

		private void ItemEditor_Load(object sender, System.EventArgs e)
		{
			// The tree is filled first. Without a saved key, the form keeps the size set in
			// InitializeComponent.
			Items items = uwMenu.Items;
			xlateItemsToMenuItems (items, this.TreeView.Nodes);
			string subkey = @"Software\Infragistics\UltraWebNavigator";
			RegistryKey key = Registry.CurrentUser.OpenSubKey(subkey + @"\ItemEditor",false); 
			if(key != null)
			{
				// Dispose stores these values as integers through SetValue, so the unboxing casts
				// hold. The defaults apply only to values missing from a key that exists.
				this.Left = (int) key.GetValue("Left",100);
				this.Top = (int)key.GetValue("Top",100);
				this.Width = (int)key.GetValue("Width",150);
				this.Height = (int)key.GetValue("Height",200);
				key.Close();
			}

		}

		/// <summary>
		/// Adds a child at the end of the selected node's children and expands that node so the
		/// child is visible. With nothing selected, the new node gets the root text and is added as
		/// a root instead. On the very first add, the selection is set to the parent, or to the new
		/// root.
		/// </summary>
		private void AddChild_Click(object sender, System.EventArgs e)
		{
			String txt = SR.GetString("Child");
			TreeNode node;
			node = new IGNode(txt,0,1,true);
			TreeNode selectedNode = TreeView.SelectedNode;
			if (selectedNode != null)  {
				selectedNode.Nodes.Add(node);
				selectedNode.Expand();
				if (bFirstNode) TreeView.SelectedNode = selectedNode;
			}
			else {
				txt = SR.GetString("Root");
				node.Text = txt;
				TreeView.Nodes.Add(node);
				if (bFirstNode) TreeView.SelectedNode =  node;
			}
			bFirstNode = false;
		}

		/// <summary>
		/// Appends a new root after the existing top-level nodes, whatever node is currently
		/// selected.
		/// </summary>
		private void AddRoot_Click(object sender, System.EventArgs e)
		{
			String txt = SR.GetString("Root");
			TreeNode node = new IGNode(txt,0,1,true);

			TreeView.Nodes.Add(node);
			if (bFirstNode) TreeView.SelectedNode =  node;
			bFirstNode = false;
		}

		private void Remove_Click(object sender, System.EventArgs e)
		{
			// Removing a node also removes all its descendants. The menu itself is unchanged until
			// Apply rebuilds it from the tree.
			TreeNode node = TreeView.SelectedNode;

			if (node != null) 
				node.Remove();
		}

		/// <summary>
		/// Moves the selected node one place up among its siblings by removing it and reinserting
		/// it one position earlier, so a node at index 2 ends up at index 1. A node already at
		/// index 0 does not move, whether it is a root or nested.
		/// </summary>
		private void MoveUp_Click(object sender, System.EventArgs e)
		{
			TreeNode node = TreeView.SelectedNode;
			TreeNodeCollection parent;
			if (node == null) return;
			TreeNode pnode = node.Parent;
			if (pnode == null) parent = TreeView.Nodes;
			else parent = pnode.Nodes;
			bool expanded;
			int i = node.Index;
			if (i == 0)  {
				if (parent == TreeView.Nodes) return;
			}
			else {
				// The expanded state is read before Remove and reapplied after reinsertion, so the
				// moved node's subtree is shown as it was before the move.
				expanded = node.IsExpanded;
				node.Remove();
				i--;
				parent.Insert(i,node);
				TreeView.SelectedNode = node;
				if (expanded) 
					node.Expand();
				else 
					node.Collapse();
				// Gives focus back to the tree from the clicked button.
				TreeView.Focus();
			}
		}

		private void MoveDown_Click(object sender, System.EventArgs e)
		{
			TreeNode node = TreeView.SelectedNode;
			TreeNodeCollection parent;
			if (node == null) return;
			TreeNode pnode = node.Parent;
			if (pnode == null) parent = TreeView.Nodes;
			else parent = pnode.Nodes;
			bool expanded;
			// count is taken before Remove. For three siblings and index 1 the test passes,
			// removal leaves two, and Insert at 2 places the node last. The last sibling fails the
			// test and stays.
			int count = parent.Count;
			int i = node.Index;
			if (i < count - 1) {
				expanded = node.IsExpanded;
				node.Remove();
				i++;
				parent.Insert(i,node);
				TreeView.SelectedNode = node;

				if (expanded) 
					node.Expand();
				else 
					node.Collapse();
				TreeView.Focus();

			}

		}

		/// <summary>
		/// Outdents the selected node so it becomes a sibling of its former parent, inserted right
		/// after it. For A &gt; B &gt; C with C selected, the target is A's child list and C lands
		/// just after B. Root nodes have no parent, so parent stays null and nothing moves.
		/// </summary>
		private void MoveLeft_Click(object sender, System.EventArgs e)
		{
			TreeNode selectedNode;
			TreeNodeCollection parent = null;
			
			selectedNode = TreeView.SelectedNode;
			if (selectedNode == null) return;
			TreeNode parentNode = selectedNode.Parent;
	        if (parentNode != null && parentNode.Parent == null) 
				parent = TreeView.Nodes;
			else if (parentNode != null && parentNode.Parent != null)
				parent = parentNode.Parent.Nodes;

			if (parent != null)  {
			    selectedNode.Remove();
				// The old parent's index is looked up after Remove. The removed node sat in the
				// parent's own child list, not in this collection, so the index does not shift.
				int idx = parent.IndexOf(parentNode);		
			    parent.Insert(idx+1,selectedNode);
				TreeView.SelectedNode = selectedNode;
			}
		}

		/// <summary>
		/// Indents the selected node by making it the last child of its previous sibling. The first
		/// node at any level has no previous sibling and stays where it is.
		/// </summary>
		private void MoveRight_Click(object sender, System.EventArgs e)
		{
			TreeNode node = TreeView.SelectedNode;
			if (node == null) return;
			TreeNode prevNode = node.PrevNode;
			if (prevNode != null)  {
				TreeNodeCollection parent = prevNode.Nodes;
			    node.Remove();
			    parent.Add(node);
				TreeView.SelectedNode = node;
			}

		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// Apply reads neither argument, so null is passed for both.
			Apply_Click(null,null);
			
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Replaces the menu's items wholesale. The existing Items are cleared and rebuilt from the
		/// tree, so every Item is a new object after each Apply and keeps only the properties that
		/// xlateMenuItemsToItems copies. The change is then reported through
		/// Context.OnComponentChanged, or, when there is no context, by having the designer refresh
		/// its design-time HTML.
		/// </summary>
		private void Apply_Click(object sender, System.EventArgs e)
		{
			uwMenu.Items.Clear();
			
			xlateMenuItemsToItems(this.TreeView.Nodes,  uwMenu.Items);
			if (Context != null)
				Context.OnComponentChanged();
			else if (designer != null) {
				designer.UpdateDesignTimeHtml();
			}
		}

#region XlateMenu


		/// <summary>
		/// Copies one level of menu items into tree nodes and recurses into any item that has
		/// children, so the tree matches the menu depth for depth. A null entry stops the copy for
		/// the rest of that level.
		/// </summary>
		private void xlateItemsToMenuItems(Items items, TreeNodeCollection treeNodes)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Item it = items[i];
				if (it == null)
					return;
				IGNode node = new IGNode(it.Text,0,0,true);
				treeNodes.Add(node);

				// The cast expects the freshly built node's Tag to hold an ItemPropertyObject. A
				// null item Style is not copied, so the tag keeps the Style created by its
				// PropertyObject constructor.
				ItemPropertyObject itm = (ItemPropertyObject) node.Tag;

				// assign all properties
				if (it.Style != null)
					itm.Style = it.Style;
				itm.CssClass = it.CssClass;
				itm.IslandClass = it.IslandClass;
				itm.HoverClass = it.HoverClass;
				itm.TargetUrl = it.TargetUrl;
				itm.TargetFrame = it.TargetFrame;
				itm.Image = it.ImageUrl;
				itm.HoverImage = it.HoverImageUrl;
				itm.Checked = it.Checked;
				itm.CheckBox = it.CheckBox;
				itm.Enabled = it.Enabled;
				itm.Hidden = it.Hidden;
				itm.Separator = it.Separator;
				itm.Tag = it.TagString;

				if (it.FirstItem != null)
					xlateItemsToMenuItems (it.Items, node.Nodes);
			}
		}

		/// <summary>
		/// The reverse walk: each tree node becomes a new Item appended to items, and its children
		/// become that item's Items. The foreach cast requires every node to be an IGNode, and
		/// every Tag to be an ItemPropertyObject. Items.Add sets the item's owner collection before
		/// its properties are filled.
		/// </summary>
		private void xlateMenuItemsToItems(TreeNodeCollection treeNodes, Items items)
		{
			foreach (IGNode node in treeNodes)
			{
				Item it = new Item(node.Text, (Infragistics.WebUI.Shared.Style) null);
				items.Add (it);

				ItemPropertyObject itemPropObject = (ItemPropertyObject) node.Tag;

				it.TargetUrl = itemPropObject.TargetUrl;
				it.TargetFrame = itemPropObject.TargetFrame;
				it.ImageUrl = itemPropObject.Image;
				it.HoverImageUrl = itemPropObject.HoverImage;
				it.Style = uwMenu.Styles.Lookup(itemPropObject.CssClass);	
				it.CssClass = itemPropObject.CssClass;
				it.HoverClass = itemPropObject.HoverClass;
				it.Checked = itemPropObject.Checked;
				it.Enabled = itemPropObject.Enabled;
				it.Hidden = itemPropObject.Hidden;
				it.Separator = itemPropObject.Separator;
				it.CheckBox = itemPropObject.CheckBox;
				it.TagString = itemPropObject.Tag;
				// Because this runs after the style lookup by CssClass, the item ends up with the
				// tag's own Style.
				it.Style = itemPropObject.Style;
				it.IslandClass = itemPropObject.IslandClass;

				if (node.FirstNode != null)
					xlateMenuItemsToItems(node.Nodes, it.Items);
			}
		}

#endregion

		/// <summary>
		/// Routes each grid edit by the label of the changed row. Text also renames the selected
		/// tree node. The Level rows are written at once to uwMenu.Levels at the selected node's
		/// depth, so they apply to every item on that level without waiting for Apply. All other
		/// rows change only the node's tag.
		/// </summary>
		private void PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			string label = e.ChangedItem.Label;
			if (label == "Text") 
				TreeView.SelectedNode.Text = (string) e.ChangedItem.Value;
			if (label == "LevelCheckBoxes") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelCheckBoxes = (Infragistics.WebUI.UltraWebNavigator.CheckBoxes) e.ChangedItem.Value;
				}	
			}
			else if (label == "LevelClass") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelClass = (string) e.ChangedItem.Value;
				}	
			}
			else if (label == "LevelImage") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelImage = (string) e.ChangedItem.Value;
				}	
			}
			else if (label == "LevelHoverClass") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelHoverClass = (string) e.ChangedItem.Value;
				}	
			}
			else if (label == "LevelHiliteClass") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelHiliteClass = (string) e.ChangedItem.Value;
				}	
			}
			else if (label == "LevelIslandClass") {
				IGNode node = (IGNode) TreeView.SelectedNode;
				if (node != null) {
					uwMenu.Levels[node.Level].LevelIslandClass = (string) e.ChangedItem.Value;
				}	
			}
		}

		private void TreeView_Click(object sender, System.EventArgs e)
		{
		
		}

		private void TreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Before the tag is shown, its level fields are refreshed from uwMenu.Levels at the
			// node's depth, with roots at 0. Every node at the same depth therefore shows the
			// current level values, including edits made while another node was selected.
			IGNode node = (IGNode)TreeView.SelectedNode;
			if (node != null) {
				Infragistics.WebUI.UltraWebNavigator.Level level = 
					uwMenu.Levels[node.Level];
				if (level != null) {
					ItemPropertyObject itemPropObject = (ItemPropertyObject)node.Tag;
					itemPropObject.LevelClass = level.LevelClass;
					itemPropObject.LevelImage = level.LevelImage;
					itemPropObject.LevelHoverClass = level.LevelHoverClass;
					itemPropObject.LevelHiliteClass = level.LevelHiliteClass;
					itemPropObject.LevelIslandClass = level.LevelIslandClass;
					itemPropObject.LevelCheckBoxes = level.LevelCheckBoxes;
				}	
				PropertyGrid.SelectedObject = node.Tag; 
			}
		}

		/// <summary>
		/// Any character key clears the selected node's text and opens its label editor. Marking
		/// the key handled keeps the tree from acting on the character itself.
		/// </summary>
		private void TreeView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//get the current selected node, if there is one.
			IGNode node = (IGNode)TreeView.SelectedNode;
			//if there is no node selected, return.
			if (node == null) return;
			node.Text = "";
			TreeView.SelectedNode.BeginEdit(); 
			e.Handled = true;
		}

		private void TreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//get the current selected node, if there is one.
			IGNode node = (IGNode)TreeView.SelectedNode;
			//if there is no node selected, return.
			if (node == null) return;

			// Worked out before the key is checked; only the Delete branch uses it.
			TreeNodeCollection parentCollection;

			IGNode iNode = (IGNode) node.Parent;
			if (iNode == null)
				parentCollection = TreeView.Nodes;
			else
				parentCollection = iNode.Nodes;
		
			//if key pressed was an add.
			if ( e.KeyCode == Keys.Add ){
				// Keys.Add is the numeric keypad's plus key. With Shift, Ctrl or Alt held, the new
				// node becomes the last child of the current node; without them, it is appended at
				// the end of the current node's level. Either way it is selected and opened for
				// editing.
				string NewTitle;
				IGNode NewNode;
				//if the alt key shift key or the control key was pressed.
				if (e.Shift || e.Control || e.Alt){
					//this always makes a child node of the current node.
					NewTitle=SR.GetString("Node");
					NewNode=new IGNode(NewTitle,0,0,true);
					//add the node as a child
					node.Nodes.Insert(node.Nodes.Count,NewNode);
					//set the new node as the selected node and begin the editing.
					TreeView.SelectedNode=NewNode;
					TreeView.SelectedNode.BeginEdit();
					e.Handled=true;
				}else{
					//if there is no alt, ctrl, or shift key pressed then this will simply add another
					//node at the same level as the current node. 
					NewTitle=SR.GetString("Node");
					NewNode=new IGNode(NewTitle,0,0,true);
					//get the parent node so that this node will be added at the same level.
					iNode = (IGNode) node.Parent;
					if (iNode == null){
						//if the parent node is null, than this is a root node.
						//so add this node as a root node.
						TreeView.Nodes.Add(NewNode);
					}else{
						//add this node at the same level as the current node.
						iNode.Nodes.Add(NewNode);
					}
					//so that the new node will be in edit mode.
					TreeView.SelectedNode=NewNode;
					TreeView.SelectedNode.BeginEdit();
					//mark this event as handled.
					e.Handled=true;
				}
				
			}
			//if the key pressed was Del.
			else if ( e.KeyCode == Keys.Delete ){
				//delete the current node.
				parentCollection.RemoveAt(node.Index);
			}

		}

		private void TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// The selected object is the node tag that AfterSelect put in the grid. Label is null
			// when the edit is cancelled, and then nothing changes. Otherwise the new text goes to
			// both the property object and the node, and reassigning SelectedObject makes the grid
			// show the new Text.
			PropertyObject po = (PropertyObject) PropertyGrid.SelectedObject;
			if (e.Label==null) return;
			po.Text = e.Label;
			TreeView.SelectedNode.Text=e.Label;
			PropertyGrid.SelectedObject = po;
		}

		private void ItemEditor_Resize(object sender, System.EventArgs e)
		{
			// Gives the grid the width left over by the tree, less a fixed margin: a 600-pixel
			// form with a 200-pixel tree gives 600 - 200 - 63 = 337.
			PropertyGrid.Width = Width - TreeView.Width-63;
		}

		private void PropertyGrid_SizeChanged(object sender, System.EventArgs e)
		{
		}

	}

/// <summary>
/// Holds the values the grid edits for one tree node. Each property's attributes set its grid
/// category, description, default and editor. The constructor creates a Style so the tag always has
/// one, even when the source item had none.
/// </summary>
public class PropertyObject
{
	private string tag;

	private bool check;
	private string text;
	private Infragistics.WebUI.Shared.Style style;
	private string cssClass;
	private string islandClass;
	private string hoverClass;
	private string hiliteClass;
	/// <summary>
	/// The level fields are filled from the menu's Levels when a node is selected and written back
	/// by PropertyValueChanged; neither translation method copies them.
	/// </summary>
	private string levelClass;
	private string levelHoverClass;
	private string levelHiliteClass;
	private string levelImage;
	private string levelIslandClass;
	private string image;
	private string selectedImage;
	private string target;
	private string url;
	/// <summary>
	/// Starts at NotSet, the same value declared as this property's DefaultValue below.
	/// </summary>
	private Infragistics.WebUI.UltraWebNavigator.CheckBoxes checkBox = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.NotSet;
	private bool enabled = true;
	private bool hidden = false;
	private Infragistics.WebUI.UltraWebNavigator.CheckBoxes levelCheckBoxes = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.NotSet;

	public PropertyObject()
	{
		style = new Infragistics.WebUI.Shared.Style(false);
	}
	
	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_Tag")]
	[DefaultValue("")]
	public string Tag
	{
		get
		{
			return tag;
		}
		set
		{
			tag = value;
		}
	}

	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_Checked")]
	[DefaultValue(false)]
	public bool Checked 
	{
		get
		{ 
			return check;
		}
		set
		{
			
				check=value;
			
		}
	}
	
	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_CheckBox")]
	[DefaultValue(Infragistics.WebUI.UltraWebNavigator.CheckBoxes.NotSet)]
	public Infragistics.WebUI.UltraWebNavigator.CheckBoxes CheckBox
	{
		get
		{ 
			return checkBox;
		}
		set
		{
			
			checkBox=value;
			
		}
	}
	

	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_Enabled")]
	[DefaultValue(true)]
	public bool Enabled
	{
		get
		{ 
			return enabled;
		}
		set
		{
			
			enabled=value;
			
		}
	}

	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_Hidden")]
	[DefaultValue(false)]
	public bool Hidden
	{
		get
		{ 
			return hidden;
		}
		set
		{
			
			hidden=value;
			
		}
	}
	
	/// <summary>
	/// PropertyValueChanged copies grid edits of this row to the node's label, and AfterLabelEdit
	/// copies label edits back here.
	/// </summary>
	[LocalizedCategory("LC_Appearance")]
	[LocalizedDescription("LD_PropertyObject_P_Text")]
	[EditorAttribute(typeof(NodeTextUIEditor), typeof(UITypeEditor)) ]
	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	[LocalizedCategory("LC_Appearance")]
	[LocalizedDescription("LD_PropertyObject_P_Style")]
	[EditorAttribute(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
	public Infragistics.WebUI.Shared.Style Style
	{
		get
		{
			return style;
		}
		set
		{
			style = value;
		}
	}

	[LocalizedCategory("LC_Classes")]
	[LocalizedDescription("LD_PropertyObject_P_CssClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string CssClass
	{
		get
		{
			return cssClass;
		}
		set
		{
			cssClass = value;
		}
	}

	[LocalizedCategory("LC_Classes")]
	[LocalizedDescription("LD_PropertyObject_P_IslandClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string IslandClass
	{
		get
		{
			return islandClass;
		}
		set
		{
			islandClass = value;
		}
	}

	[LocalizedCategory("LC_Classes")]
	[LocalizedDescription("LD_PropertyObject_P_HoverClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string HoverClass
	{
		get
		{
			return hoverClass;
		}
		set
		{
			hoverClass = value;
		}
	}

	[LocalizedCategory("LC_Classes")]
	[LocalizedDescription("LD_PropertyObject_P_HiliteClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string HiliteClass
	{
		get
		{
			return hiliteClass;
		}
		set
		{
			hiliteClass = value;
		}
	}
	

	[LocalizedCategory("LC_Level Attributes")]
	[LocalizedDescription("LD_PropertyObject_P_LevelClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string LevelClass
	{
		get
		{
			return levelClass;
		}
		set
		{
			levelClass = value;
		}
	}

	[LocalizedCategory("LC_Level Attributes")]
	[LocalizedDescription("LD_PropertyObject_P_LevelHoverClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string LevelHoverClass
	{
		get
		{
			return levelHoverClass;
		}
		set
		{
			levelHoverClass = value;
		}
	}

	[LocalizedCategory("LC_Level Attributes")]
	[LocalizedDescription("LD_PropertyObject_P_LevelHiliteClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string LevelHiliteClass
	{
		get
		{
			return levelHiliteClass;
		}
		set
		{
			levelHiliteClass = value;
		}
	}
	
	[LocalizedCategory("LC_Level Attributes")]
	[LocalizedDescription("LD_PropertyObject_P_LevelImage")]
	[EditorAttribute(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
	public string LevelImage
	{
		get
		{
			return levelImage;
		}
		set
		{
			levelImage = value;
		}
	}
	[LocalizedCategory("LC_Level Attributes")]
	[LocalizedDescription("LD_PropertyObject_P_LevelIslandClass")]
	[EditorAttribute(typeof(ClassUIEditor), typeof(UITypeEditor)) ]
	public string LevelIslandClass
	{
		get
		{
			return levelIslandClass;
		}
		set
		{
			levelIslandClass = value;
		}
	}

	
	[LocalizedCategory("LC_Appearance")]
	[LocalizedDescription("LD_PropertyObject_P_Image")]
	[EditorAttribute(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
	public string Image
	{
		get
		{
			return image;
		}
		set
		{
			image = value;
		}
	}

	[LocalizedCategory("LC_Appearance")]
	[LocalizedDescription("LD_PropertyObject_P_SelectedImage")]
	[EditorAttribute(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
	public string SelectedImage
	{
		get
		{
			return selectedImage;
		}
		set
		{
			selectedImage = value;
		}
	}
	
	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_TargetFrame")]
	public string TargetFrame
	{
		get
		{
			return target;
		}
		set
		{
			target = value;
		}
	}

	[LocalizedCategory("LC_Behavior")]
	[LocalizedDescription("LD_PropertyObject_P_TargetUrl")]
	public string TargetUrl
	{
		get
		{
			return url;
		}
		set
		{
			url = value;
		}
	}

    [DefaultValue(Infragistics.WebUI.UltraWebNavigator.CheckBoxes.NotSet)]
    [LocalizedCategory("LC_Level Attributes")]
    public Infragistics.WebUI.UltraWebNavigator.CheckBoxes LevelCheckBoxes
	{
		get
		{
			return levelCheckBoxes;
		}
		set
		{
			levelCheckBoxes = value;
		}
	}
}

  /// <summary>
  /// Adds Separator and HoverImage, which exist only on items; both translation methods copy them.
  /// </summary>
  public class ItemPropertyObject : PropertyObject
  {
    private string hoverImage;

    [LocalizedCategory("LC_Behavior")]
    [DefaultValue(false)]
    public bool Separator
    {
      get
      {
        return separator;
      }
      set
      {
        separator = value;
      }
    }
    private bool separator = false;


    [LocalizedCategory("LC_Appearance")]
    [LocalizedDescription("LD_PropertyObject_P_HoverImage")]
    [EditorAttribute(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
    public string HoverImage
    {
      get
      {
        return hoverImage;
      }
      set
      {
        hoverImage = value;
      }
    }

    public ItemPropertyObject()
    {}

  }
}
