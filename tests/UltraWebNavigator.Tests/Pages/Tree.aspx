<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Init(object sender, EventArgs e)
	{
		if (Request.QueryString["target"] != null)
			Tree1.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Request.QueryString["target"]);
		if (Request.QueryString["demand"] != null)
			Tree1.LoadOnDemand = (LoadOnDemand)Enum.Parse(typeof(LoadOnDemand), Request.QueryString["demand"]);
		Tree1.SingleBranchExpand = Request.QueryString["single"] != null;
		Tree1.EnableViewState = Request.QueryString["bind"] == null;
		if (Request.QueryString["bind"] != null)
			Tree1.Nodes.Clear();
	}

	void Page_Load(object sender, EventArgs e)
	{
		if (Request.QueryString["bind"] != null)
		{
			Tree1.DataSource = new string[] { "Red", "Green" };
			Tree1.DataBind();
		}
		if (!IsPostBack && Request.QueryString["add"] != null)
		{
			Node added = Tree1.Nodes.Add("Added");
			Node child = added.Nodes.Add("Child");
			child.CheckBox = CheckBoxes.True;
			child.Checked = true;
			added.Expanded = true;
			Tree1.SelectedNode = added;
		}
	}

	void Write(string name, Node node)
	{
		Events.Text += name + ":" + (node == null ? "" : node.Text) + ";";
	}

	void Tree1_NodeClicked(object sender, WebTreeNodeEventArgs e) { Write("NodeClicked", e.Node); }
	void Tree1_NodeExpanded(object sender, WebTreeNodeEventArgs e) { Write("NodeExpanded", e.Node); }
	void Tree1_NodeCollapsed(object sender, WebTreeNodeEventArgs e) { Write("NodeCollapsed", e.Node); }
	void Tree1_NodeChecked(object sender, WebTreeNodeCheckedEventArgs e) { Write("NodeChecked(" + e.OldChecked + ")", e.Node); }
	void Tree1_NodeChanged(object sender, WebTreeNodeEventArgs e) { Write("NodeChanged(" + e.OldText + ")", e.Node); }
	void Tree1_NodeSelectionChanged(object sender, WebTreeNodeEventArgs e) { Write("NodeSelectionChanged", e.Node); }
	void Tree1_NodeAdded(object sender, WebTreeNodeEventArgs e) { Write("NodeAdded", e.Node); }
	void Tree1_NodeRemoved(object sender, WebTreeNodeEventArgs e) { Write("NodeRemoved", e.Node); }
	void Tree1_NodeDropped(object sender, WebTreeNodeDroppedEventArgs e) { Write("NodeDropped(" + e.SourceName + "," + e.SourceData + ")", e.Node); }
	void Tree1_DemandLoad(object sender, WebTreeNodeEventArgs e)
	{
		Write("DemandLoad", e.Node);
		e.Node.Nodes.Add("Loaded");
		e.Node.Expanded = true;
	}
</script>
<!DOCTYPE html>
<html>
<head>
	<title>UltraWebNavigator test page</title>
</head>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Events" runat="server" EnableViewState="false" />
		<ignav:UltraWebTree id="Tree1" runat="server" OnNodeClicked="Tree1_NodeClicked" OnNodeExpanded="Tree1_NodeExpanded"
			OnNodeCollapsed="Tree1_NodeCollapsed" OnNodeChecked="Tree1_NodeChecked" OnNodeChanged="Tree1_NodeChanged"
			OnNodeSelectionChanged="Tree1_NodeSelectionChanged" OnNodeAdded="Tree1_NodeAdded" OnNodeRemoved="Tree1_NodeRemoved"
			OnNodeDropped="Tree1_NodeDropped" OnDemandLoad="Tree1_DemandLoad">
			<Nodes>
				<ignav:Node Text="Fruit" Expanded="true">
					<Nodes>
						<ignav:Node Text="Apple" />
						<ignav:Node Text="Pear" ImageUrl="None" />
					</Nodes>
				</ignav:Node>
				<ignav:Node Text="Vegetables" Expanded="true">
					<Nodes>
						<ignav:Node Text="Carrot" />
						<ignav:Node Text="Leek" />
					</Nodes>
				</ignav:Node>
			</Nodes>
		</ignav:UltraWebTree>
	</form>
</body>
</html>
