<%@ Page Language="C#" Inherits="r__quarimex_rep_param1" %>
<html>
<head><title>Formato general del reporte</title></head>
<body>
<form id="F1" runat="server">
<p><asp:Label ID="lblgrupo" runat="server" Font-Bold="true" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" /></p>
<p><asp:ImageButton ID="imbatra" runat="server" ImageUrl="../$di/$def/$bot/Boton-Atras.png" AlternateText="Atras" ToolTip="Regresar a los parametros" OnClick="imbatra_Click1" /></p>
<table>
  <tr><td>Fondo del reporte:</td><td><asp:DropDownList ID="ddlrfon" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Letra del reporte:</td><td><asp:DropDownList ID="ddlrlet" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Color de letra del reporte:</td><td><asp:DropDownList ID="ddlrclr" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Borde:</td><td><asp:DropDownList ID="ddlrbor" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Tamano de letra del reporte:</td><td><asp:DropDownList ID="ddlrsiz" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Fondo del encabezado:</td><td><asp:DropDownList ID="ddlefon" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Letra del encabezado:</td><td><asp:DropDownList ID="ddlelet" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Tamano de letra del encabezado:</td><td><asp:DropDownList ID="ddlesiz" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Color de letra del encabezado:</td><td><asp:DropDownList ID="ddleclr" runat="server" Width="200"></asp:DropDownList></td></tr>
  <tr><td>Agrupar renglones:</td><td><asp:DropDownList ID="ddlagrup" runat="server" Width="200"><asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Si</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>Numeracion progresiva:</td><td><asp:DropDownList ID="ddlnpro" runat="server" Width="200"><asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Si</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td></td><td><asp:Button ID="botrdg" runat="server" Text="Guardar" OnClick="botrdg_Click" /></td></tr>
</table>
</form>
</body>
</html>
