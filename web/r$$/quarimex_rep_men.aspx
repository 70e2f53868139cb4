<%@ Page Language="C#" Inherits="quarimex_rep_men" %>
<html>
<head><title>Menu de reportes</title></head>
<body <%# LX_body %>>
<form id="Form1" runat="server">
<p>Usuario: <asp:Label ID="lbluser" runat="server" /></p>
<p>Reconocedor:<br />
<asp:DropDownList ID="ddlRecon" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecon_SelectedIndexChanged" Width="250" /></p>
<p>Modulo:<br />
<asp:DropDownList ID="ddlmodulo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlmodulo_SelectedIndexChanged" Width="250" /></p>
<p>Grupos de reportes:<br />
<asp:ListBox ID="lstmodulo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstmodulo_SelectedIndexChanged" Rows="12" Width="250" /></p>
<p><asp:LinkButton ID="lnksalida" runat="server" OnClick="lnksalida_Click" ToolTip="Salida">Salida</asp:LinkButton></p>
<p><asp:Label ID="lbltem" runat="server" /><br />
<asp:Label ID="lblInfo" runat="server" /></p>
</form>
</body>
</html>
