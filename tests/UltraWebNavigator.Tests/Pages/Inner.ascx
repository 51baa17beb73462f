<%@ Control Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<ignav:UltraWebTree id="Tree1" runat="server" BrowserTarget="UpLevel">
	<Nodes>
		<ignav:Node Text="Fruit" Expanded="true">
			<Nodes>
				<ignav:Node Text="Apple" CheckBox="True" />
			</Nodes>
		</ignav:Node>
		<ignav:Node Text="Vegetables" />
	</Nodes>
</ignav:UltraWebTree>
