<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Register TagPrefix="igs" Namespace="Infragistics.WebUI.Shared" Assembly="Infragistics.WebUI.Shared" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		Tree1.ScrollNodeIntoView(Tree1.Nodes[1].Nodes[0]);
		if (Request.QueryString["target"] != null)
		{
			Tree1.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Request.QueryString["target"]);
			Tree1.ExpandAll();
		}
	}

	void Tree1_NodeChecked(object sender, WebTreeNodeCheckedEventArgs e) { }
</script>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<ignav:UltraWebTree id="Tree1" runat="server" BrowserTarget="UpLevel" WebTreeTarget="ClassicTree" ImageDirectory="/images/"
			DefaultImage="leaf.gif" InitialExpandDepth="1" OnNodeChecked="Tree1_NodeChecked" DisabledClass="big">
			<ClientSideEvents NodeClick="nodeClicked" />
			<AutoPostBackFlags NodeChecked="true" />
			<Styles>
				<igs:Style CssClass="big" Font-Bold="true" Margin-Top="2px" Margin-Bottom="3px" Padding-Top="1px" Padding-Left="4px" />
			</Styles>
			<HoverNodeStyle CssClass="hov" />
			<Levels>
				<ignav:Level Index="1" LevelCheckBoxes="True" LevelClass="second" />
			</Levels>
			<Nodes>
				<ignav:Node Text="Fruit" ImageUrl="fruit.gif">
					<Nodes>
						<ignav:Node Text="Apple" Checked="true" TargetUrl="apple.html" TargetFrame="main" />
						<ignav:Node Text="Pear" CheckBox="False" />
						<ignav:Node Text="Quince" Hidden="true" />
					</Nodes>
				</ignav:Node>
				<ignav:Node Text="Vegetables" CssClass="big">
					<Nodes>
						<ignav:Node Text="Carrot" Enabled="false">
							<Nodes>
								<ignav:Node Text="Root" />
							</Nodes>
						</ignav:Node>
					</Nodes>
				</ignav:Node>
			</Nodes>
		</ignav:UltraWebTree>
	</form>
</body>
</html>
