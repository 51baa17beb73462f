<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		if (Request.QueryString["target"] != null)
		{
			Tree1.BrowserTarget = (Infragistics.WebUI.UltraWebNavigator.BrowserTarget)Enum.Parse(typeof(Infragistics.WebUI.UltraWebNavigator.BrowserTarget), Request.QueryString["target"]);
		}
	}
</script>
<!DOCTYPE html>
<html>
<head>
	<title>UltraWebNavigator example</title>
</head>
<body>
	<form id="Form1" runat="server">
		<ignav:UltraWebTree id="Tree1" runat="server">
			<Nodes>
				<ignav:Node Text="Fruit" Expanded="true">
					<Nodes>
						<ignav:Node Text="Apple" />
						<ignav:Node Text="Pear" />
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
