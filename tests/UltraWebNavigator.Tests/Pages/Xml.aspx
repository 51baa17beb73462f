<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		if (Request.QueryString["flags"] != null)
			Tree1.FileFlags = (FileFlags)Enum.Parse(typeof(FileFlags), Request.QueryString["flags"]);
		Tree1.DataBind();
		Tree2.DataBind();
		Tree2.Nodes[0].Expand(false);
		Tree1.WriteXmlFile("copy.xml", true, true);
		Tree3.ReadXmlFile("copy.xml", true, true);
		if (Request.QueryString["missing"] != null)
		{
			try
			{
				Tree3.ReadXmlFile("missing.xml", true, true);
			}
			catch (System.IO.IOException)
			{
				Events.Text += "missing.xml;";
			}
		}
	}

	void Tree2_NodeExpanded(object sender, WebTreeNodeEventArgs e)
	{
		Events.Text += "NodeExpanded:" + e.Node.Text + ";";
	}
</script>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<ignav:UltraWebTree id="Tree1" runat="server" FileUrl="tree.xml" />
		<ignav:UltraWebTree id="Tree2" runat="server" FileUrl="stars.xml" XslFile="stars.xsl" BrowserTarget="UpLevel" OnNodeExpanded="Tree2_NodeExpanded" />
		<ignav:UltraWebTree id="Tree3" runat="server" />
		<asp:Label id="Events" runat="server" />
	</form>
</body>
</html>
