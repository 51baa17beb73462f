<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		string source = Request.QueryString["source"];
		if (source == "set" || source == "nomember")
		{
			DataSet shop = new DataSet();
			DataTable categories = shop.Tables.Add("Categories");
			categories.Columns.Add("Id", typeof(int));
			categories.Columns.Add("Name");
			categories.Rows.Add(1, "Fruit");
			categories.Rows.Add(2, "Vegetables");
			DataTable products = shop.Tables.Add("Products");
			products.Columns.Add("CategoryId", typeof(int));
			products.Columns.Add("Name");
			products.Rows.Add(1, "Apple");
			products.Rows.Add(2, "Leek");
			shop.Relations.Add("CategoryProducts", categories.Columns["Id"], products.Columns["CategoryId"]);
			Menu1.DataSource = shop;
			Menu1.DataMember = source == "set" ? "Categories" : null;
		}
		else if (source == "list")
		{
			Menu1.DataSource = new[] { new { Id = 1, Name = "Fruit" }, new { Id = 2, Name = "Vegetables" }, new { Id = 3, Name = (string)null } };
			Menu1.DataMember = "Name";
		}
		else
			Menu1.DataSource = new string[] { "Red", "Green" };
		try
		{
			Menu1.DataBind();
		}
		catch (DataException ex)
		{
			Events.Text = ex.Message;
		}
		Menu2.DataBind();
		Menu3.DataBind();
	}

	void Menu1_MenuItemBound(object sender, WebMenuItemEventArgs e)
	{
		Events.Text += e.Item.Text + "(" + e.Item.DataKey + ");";
	}
</script>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Events" runat="server" EnableViewState="false" />
		<ignav:UltraWebMenu id="Menu1" runat="server" BrowserTarget="UpLevel" OnMenuItemBound="Menu1_MenuItemBound">
			<Levels>
				<ignav:Level Index="0" ColumnName="Name" RelationName="CategoryProducts" LevelKeyField="Id" />
				<ignav:Level Index="1" ColumnName="Name" />
			</Levels>
		</ignav:UltraWebMenu>
		<ignav:UltraWebMenu id="Menu2" runat="server" BrowserTarget="UpLevel" FileUrl="menu.xml" />
		<ignav:UltraWebMenu id="Menu3" runat="server" BrowserTarget="UpLevel" FileUrl="stars.xml" XslFile="stars.xsl" />
	</form>
</body>
</html>
