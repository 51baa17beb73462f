namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	public partial class ItemEditor
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TreeView = new System.Windows.Forms.TreeView();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.Apply = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.MoveUp = new System.Windows.Forms.Button();
			this.MoveDown = new System.Windows.Forms.Button();
			this.MoveLeft = new System.Windows.Forms.Button();
			this.MoveRight = new System.Windows.Forms.Button();
			this.AddRoot = new System.Windows.Forms.Button();
			this.AddChild = new System.Windows.Forms.Button();
			this.Remove = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// label1, label2, label3: the captions of the tree, the move buttons and the property grid
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Items:";
			this.label2.Location = new System.Drawing.Point(8, 310);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.Text = "Move:";
			this.label3.Location = new System.Drawing.Point(295, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "Properties:";
			// TreeView
						this.TreeView.HideSelection = false;
			this.TreeView.LabelEdit = true;
			this.TreeView.Location = new System.Drawing.Point(8, 28);
			this.TreeView.Name = "TreeView";
			this.TreeView.Size = new System.Drawing.Size(256, 240);
			this.TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
			this.TreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeView_AfterLabelEdit);
			this.TreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
			this.TreeView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeView_KeyPress);
			this.TreeView.Click += new System.EventHandler(this.TreeView_Click);
			// AddRoot, AddChild, Remove
			this.AddRoot.Location = new System.Drawing.Point(8, 276);
			this.AddRoot.Name = "AddRoot";
			this.AddRoot.Size = new System.Drawing.Size(80, 26);
			this.AddRoot.Text = "Add Root";
			this.AddRoot.Click += new System.EventHandler(this.AddRoot_Click);
			this.AddChild.Location = new System.Drawing.Point(92, 276);
			this.AddChild.Name = "AddChild";
			this.AddChild.Size = new System.Drawing.Size(80, 26);
			this.AddChild.Text = "Add Child";
			this.AddChild.Click += new System.EventHandler(this.AddChild_Click);
			this.Remove.Location = new System.Drawing.Point(176, 276);
			this.Remove.Name = "Remove";
			this.Remove.Size = new System.Drawing.Size(80, 26);
			this.Remove.Text = "Remove";
			this.Remove.Click += new System.EventHandler(this.Remove_Click);
			// MoveUp, MoveDown, MoveLeft, MoveRight
			this.MoveUp.Location = new System.Drawing.Point(8, 328);
			this.MoveUp.Name = "MoveUp";
			this.MoveUp.Size = new System.Drawing.Size(60, 26);
			this.MoveUp.Text = "Up";
			this.MoveUp.Click += new System.EventHandler(this.MoveUp_Click);
			this.MoveDown.Location = new System.Drawing.Point(72, 328);
			this.MoveDown.Name = "MoveDown";
			this.MoveDown.Size = new System.Drawing.Size(60, 26);
			this.MoveDown.Text = "Down";
			this.MoveDown.Click += new System.EventHandler(this.MoveDown_Click);
			this.MoveLeft.Location = new System.Drawing.Point(136, 328);
			this.MoveLeft.Name = "MoveLeft";
			this.MoveLeft.Size = new System.Drawing.Size(60, 26);
			this.MoveLeft.Text = "Left";
			this.MoveLeft.Click += new System.EventHandler(this.MoveLeft_Click);
			this.MoveRight.Location = new System.Drawing.Point(200, 328);
			this.MoveRight.Name = "MoveRight";
			this.MoveRight.Size = new System.Drawing.Size(60, 26);
			this.MoveRight.Text = "Right";
			this.MoveRight.Click += new System.EventHandler(this.MoveRight_Click);
			// PropertyGrid
			this.PropertyGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.PropertyGrid.Location = new System.Drawing.Point(295, 28);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(337, 326);
			this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			this.PropertyGrid.SizeChanged += new System.EventHandler(this.PropertyGrid_SizeChanged);
			// OK, Cancel, Apply
			this.OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.OK.Location = new System.Drawing.Point(392, 366);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 26);
			this.OK.Text = "OK";
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Click += new System.EventHandler(this.OK_Click);
			this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.Cancel.Location = new System.Drawing.Point(472, 366);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 26);
			this.Cancel.Text = "Cancel";
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			this.Apply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.Apply.Location = new System.Drawing.Point(552, 366);
			this.Apply.Name = "Apply";
			this.Apply.Size = new System.Drawing.Size(75, 26);
			this.Apply.Text = "Apply";
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			// button1: declared by the editor with no handler of its own; kept, not shown
			this.button1.Name = "button1";
			this.button1.Visible = false;
			// ItemEditor
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.TreeView, this.AddRoot, this.AddChild, this.Remove, this.MoveUp, this.MoveDown, this.MoveLeft, this.MoveRight, this.PropertyGrid, this.OK, this.Cancel, this.Apply, this.button1 });
			this.MinimizeBox = false;
			this.Name = "ItemEditor";
			this.ShowInTaskbar = false;
			this.Text = "UltraWebMenu Item Editor";
			this.Load += new System.EventHandler(this.ItemEditor_Load);
			this.Resize += new System.EventHandler(this.ItemEditor_Resize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
