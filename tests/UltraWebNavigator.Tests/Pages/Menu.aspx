<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Register TagPrefix="igs" Namespace="Infragistics.WebUI.Shared" Assembly="Infragistics.WebUI.Shared" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Init(object sender, EventArgs e)
	{
		if (Request.QueryString["target"] != null)
			Menu1.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Request.QueryString["target"]);
		if (Request.QueryString["menu"] != null)
			Menu1.WebMenuTarget = (WebMenuTarget)Enum.Parse(typeof(WebMenuTarget), Request.QueryString["menu"]);
		Menu1.EnableViewState = Request.QueryString["noviewstate"] == null;
		if (Request.QueryString["absolute"] != null)
			Menu1.Attributes["style"] = "position:absolute; left:200px; top:120px";
	}

	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack && Request.QueryString["add"] != null)
			Menu1.Items[0].Items.Add("Added").CheckBox = CheckBoxes.True;
		if (!IsPostBack && Request.QueryString["months"] != null)
		{
			Item months = Menu1.Items.Add("Months");
			for (int month = 1; month <= 12; month++)
				months.Items.Add("M" + month);
		}
		if (Request.QueryString["left"] != null)
			Menu1.LeftHandDisplay = Request.QueryString["left"] == "1";
		if (Request.QueryString["anchors"] != null)
		{
			Menu1.RenderAnchors = true;
			Menu1.TargetUrl = "home.html";
			Menu1.Items[1].TargetUrl = "";
			Menu1.UncheckedImage = "off.gif";
			Menu1.Items[0].Items[2].Checked = false;
			Menu1.Items[0].Text = "Say \"hi\"\\";
		}
	}

	void Menu1_MenuItemClicked(object sender, WebMenuItemEventArgs e)
	{
		Events.Text += "MenuItemClicked:" + e.Item.Text + ";";
	}

	void Menu1_MenuItemChecked(object sender, WebMenuItemCheckedEventArgs e)
	{
		Events.Text += "MenuItemChecked(" + e.OldChecked + "):" + e.Item.Text + ";";
	}
</script>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Events" runat="server" EnableViewState="false" />
		<ignav:UltraWebMenu id="Menu1" runat="server" OnMenuItemClicked="Menu1_MenuItemClicked" OnMenuItemChecked="Menu1_MenuItemChecked"
			ImageDirectory="/images/" ItemClass="item">
			<MenuClientSideEvents ItemClick="itemClicked" />
			<HoverItemStyle BackColor="Navy" ForeColor="Yellow" />
			<Levels>
				<ignav:Level Index="1" LevelClass="sub" LevelImage="sub.gif" />
			</Levels>
			<Items>
				<ignav:Item Text="File">
					<Items>
						<ignav:Item Text="Open" TargetUrl="open.html" TargetFrame="main" HoverImageUrl="open-hover.gif" />
						<ignav:Item Separator="true" />
						<ignav:Item Text="Wrap" CheckBox="True" Checked="true" />
						<ignav:Item Text="Recent">
							<Items>
								<ignav:Item Text="One.txt" />
							</Items>
						</ignav:Item>
						<ignav:Item Text="Gone" Hidden="true" />
						<ignav:Item Text="Locked" Enabled="false" />
					</Items>
				</ignav:Item>
				<ignav:Item Text="Help" ImageUrl="help.gif" />
			</Items>
		</ignav:UltraWebMenu>
	</form>
</body>
</html>
