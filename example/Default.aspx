<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		Tree1.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Target.SelectedValue);
		Tree2.BrowserTarget = Tree1.BrowserTarget;
		Menu1.BrowserTarget = Tree1.BrowserTarget;
		Menu1.WebMenuTarget = (WebMenuTarget)Enum.Parse(typeof(WebMenuTarget), MenuTarget.SelectedValue);
		if (!IsPostBack)
			Tree2.DataBind();
	}

	void Write(string name, Node node)
	{
		Events.Text += name + ": " + (node == null ? "" : node.Text) + " ";
	}

	void Tree1_NodeClicked(object sender, WebTreeNodeEventArgs e) { Write("NodeClicked", e.Node); }
	void Tree1_NodeExpanded(object sender, WebTreeNodeEventArgs e) { Write("NodeExpanded", e.Node); }
	void Tree1_NodeCollapsed(object sender, WebTreeNodeEventArgs e) { Write("NodeCollapsed", e.Node); }
	void Tree1_NodeChecked(object sender, WebTreeNodeCheckedEventArgs e) { Write("NodeChecked", e.Node); }
	void Tree1_NodeChanged(object sender, WebTreeNodeEventArgs e) { Write("NodeChanged", e.Node); }
	void Tree1_NodeSelectionChanged(object sender, WebTreeNodeEventArgs e) { Write("NodeSelectionChanged", e.Node); }
	void Tree1_NodeDropped(object sender, WebTreeNodeDroppedEventArgs e) { Write("NodeDropped(" + e.SourceName + " " + e.SourceData + ")", e.Node); }
	void Menu1_MenuItemClicked(object sender, WebMenuItemEventArgs e)
	{
		Events.Text += "MenuItemClicked: " + e.Item.Text + " ";
	}

	void Menu1_MenuItemChecked(object sender, WebMenuItemCheckedEventArgs e)
	{
		Events.Text += "MenuItemChecked: " + e.Item.Text + " (" + e.Item.Checked + ") ";
	}

	void Tree1_DemandLoad(object sender, WebTreeNodeEventArgs e)
	{
		Write("DemandLoad", e.Node);
		if (e.Node.Nodes.Count == 0)
			e.Node.Nodes.Add("Loaded on demand");
		e.Node.Expanded = true;
	}
</script>
<!DOCTYPE html>
<html>
<head>
	<title>UltraWebNavigator example</title>
</head>
<body>
	<form id="Form1" runat="server">
		<p style="margin-top:48px">
			BrowserTarget:
			<asp:DropDownList id="Target" runat="server" AutoPostBack="true">
				<asp:ListItem>Auto</asp:ListItem>
				<asp:ListItem>UpLevel</asp:ListItem>
				<asp:ListItem>DownLevel</asp:ListItem>
			</asp:DropDownList>
			WebMenuTarget:
			<asp:DropDownList id="MenuTarget" runat="server" AutoPostBack="true">
				<asp:ListItem>HorizontalMenu</asp:ListItem>
				<asp:ListItem>VerticalMenu</asp:ListItem>
				<asp:ListItem>PopupMenu</asp:ListItem>
			</asp:DropDownList>
			<asp:Label id="Events" runat="server" EnableViewState="false" />
		</p>
		<ignav:UltraWebMenu id="Menu1" runat="server" OnMenuItemClicked="Menu1_MenuItemClicked" OnMenuItemChecked="Menu1_MenuItemChecked">
			<IslandStyle BackColor="WhiteSmoke" BorderStyle="Solid" BorderWidth="1px" BorderColor="Gray" />
			<HoverItemStyle BackColor="DarkBlue" ForeColor="White" />
			<Items>
				<ignav:Item Text="File">
					<Items>
						<ignav:Item Text="New" />
						<ignav:Item Text="Open">
							<Items>
								<ignav:Item Text="Recent file" />
							</Items>
						</ignav:Item>
						<ignav:Item Separator="true" />
						<ignav:Item Text="Word wrap" CheckBox="True" />
						<ignav:Item Text="Export">
							<Items>
								<ignav:Item Text="As text" />
							</Items>
						</ignav:Item>
					</Items>
				</ignav:Item>
				<ignav:Item Text="Help">
					<Items>
						<ignav:Item Text="About" />
					</Items>
				</ignav:Item>
			</Items>
		</ignav:UltraWebMenu>
		<ignav:UltraWebTree id="Tree1" runat="server" LoadOnDemand="Manual" AllowDrop="true" Editable="true" OnNodeClicked="Tree1_NodeClicked" OnNodeExpanded="Tree1_NodeExpanded"
			OnNodeCollapsed="Tree1_NodeCollapsed" OnNodeChecked="Tree1_NodeChecked" OnNodeChanged="Tree1_NodeChanged"
			OnNodeSelectionChanged="Tree1_NodeSelectionChanged" OnNodeDropped="Tree1_NodeDropped" OnDemandLoad="Tree1_DemandLoad">
			<AutoPostBackFlags NodeChecked="true" NodeExpanded="true" NodeCollapsed="true" NodeDropped="true" />
			<Nodes>
				<ignav:Node Text="Fruit" Expanded="true">
					<Nodes>
						<ignav:Node Text="Apple" CheckBox="True" />
						<ignav:Node Text="Pear" CheckBox="True" />
					</Nodes>
				</ignav:Node>
				<ignav:Node Text="Vegetables">
					<Nodes>
						<ignav:Node Text="Carrot" />
						<ignav:Node Text="Leek" />
					</Nodes>
				</ignav:Node>
				<ignav:Node Text="Nuts (loaded on demand)" ShowExpand="true" />
			</Nodes>
		</ignav:UltraWebTree>
		<p>Bound by DataBind from Planets.xml (drag its nodes onto the tree above):</p>
		<ignav:UltraWebTree id="Tree2" runat="server" FileUrl="Planets.xml" AllowDrag="true" OnNodeClicked="Tree1_NodeClicked"
			OnNodeExpanded="Tree1_NodeExpanded" OnNodeCollapsed="Tree1_NodeCollapsed" />
	</form>
</body>
</html>
