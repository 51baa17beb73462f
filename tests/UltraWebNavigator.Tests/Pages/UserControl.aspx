<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="Inner" Src="Inner.ascx" %>
<!DOCTYPE html>
<html>
<body>
	<form id="Form1" runat="server">
		<uc:Inner id="W" runat="server" />
	</form>
</body>
</html>
