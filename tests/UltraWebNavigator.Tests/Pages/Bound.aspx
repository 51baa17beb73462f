<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebNavigator" %>
<script runat="server">
	DataSet MakeShop()
	{
		DataSet shop = new DataSet();
		DataTable categories = shop.Tables.Add("Categories");
		categories.Columns.Add("Id", typeof(int));
		categories.Columns.Add("Name");
		categories.Columns.Add("Url");
		categories.Columns.Add("Frame");
		categories.Columns.Add("Image");
		categories.Columns.Add("Checked", typeof(bool));
		categories.Rows.Add(1, "Fruit", "fruit.html", "main", "fruit.gif", true);
		categories.Rows.Add(2, "Vegetables", "veg.html", "side", "veg.gif", false);
		DataTable products = shop.Tables.Add("Products");
		products.Columns.Add("CategoryId", typeof(int));
		products.Columns.Add("Name");
		products.Rows.Add(1, "Apple");
		products.Rows.Add(1, "Pear");
		products.Rows.Add(2, "Leek");
		shop.Relations.Add("CategoryProducts", categories.Columns["Id"], products.Columns["CategoryId"]);
		DataTable varieties = shop.Tables.Add("Varieties");
		varieties.Columns.Add("Product");
		varieties.Columns.Add("Name");
		varieties.Rows.Add("Pear", "Conference");
		varieties.Rows.Add("Leek", "Musselburgh");
		shop.Relations.Add("ProductVarieties", products.Columns["Name"], varieties.Columns["Product"]);
		return shop;
	}

	void Page_Init(object sender, EventArgs e)
	{
		if (Request.QueryString["demand"] != null)
		{
			Tree1.LoadOnDemand = LoadOnDemand.Automatic;
			Tree1.EnableViewState = false;
		}
	}

	void Page_Load(object sender, EventArgs e)
	{
		string source = Request.QueryString["source"];
		if (IsPostBack && source == null)
			return;
		if (Request.QueryString["depth"] != null)
			Tree1.MaxDataBindDepth = int.Parse(Request.QueryString["depth"]);
		if (source == "set" || source == "nomember")
		{
			Tree1.DataSource = MakeShop();
			Tree1.DataMember = source == "set" ? "Categories" : null;
		}
		else if (source == "view")
		{
			DataView view = MakeShop().Tables["Categories"].DefaultView;
			view.RowFilter = "Id = 2";
			Tree1.DataSource = view;
		}
		else if (source == "list")
		{
			Tree1.DataSource = new Uri[] { new Uri("http://one/"), new Uri("http://two/") };
			Tree1.DataMember = "Host";
		}
		try
		{
			Tree1.DataBind();
		}
		catch (DataException ex)
		{
			Events.Text = ex.Message;
		}
	}

	void Tree1_NodeExpanded(object sender, WebTreeNodeEventArgs e)
	{
		Events.Text += "NodeExpanded:" + e.Node.Text + ";";
	}

	void Tree1_NodeBound(object sender, WebTreeNodeEventArgs e)
	{
		Events.Text += e.Node.Text + "(" + e.Node.DataKey + ");";
	}
</script>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Events" runat="server" EnableViewState="false" />
		<ignav:UltraWebTree id="Tree1" runat="server" BrowserTarget="UpLevel" OnNodeBound="Tree1_NodeBound" OnNodeExpanded="Tree1_NodeExpanded">
			<Levels>
				<ignav:Level Index="0" ColumnName="Name" RelationName="CategoryProducts" LevelKeyField="Id" TargetUrlName="Url"
					TargetFrameName="Frame" ImageColumnName="Image" CheckboxColumnName="Checked" LevelCheckBoxes="True" />
				<ignav:Level Index="1" ColumnName="Name" RelationName="ProductVarieties" />
				<ignav:Level Index="2" ColumnName="Name" />
			</Levels>
		</ignav:UltraWebTree>
	</form>
</body>
</html>
