<%@ Page Language="C#" Inherits="_quarimex_rep_param2_i" %>
<html>
<head><title>Titulos del reporte</title>
<script type="text/javascript" src="quarimex_rep_param.js"></script>
<script type="text/javascript" src="quarimex_rep_param2.js"></script>
</head>
<body>
<form id="F1" runat="server">
<p><asp:Label ID="lblgrupo" runat="server" Font-Bold="true" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" /></p>
<p><asp:ImageButton ID="imbatra" runat="server" ImageUrl="../$di/$def/$bot/Boton-Atras.png" AlternateText="Atras" ToolTip="Regresar a los parametros" OnClick="imbatra_Click1" /></p>
<asp:Table ID="t_a" runat="server">
  <asp:TableRow><asp:TableCell>Nuevo titulo (texto, letra, tamano, color):</asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>
    <asp:TextBox ID="txtntsectit" runat="server" Width="20" ReadOnly="true" />
    <asp:TextBox ID="txtntnomtit" runat="server" Width="200" />
    <asp:DropDownList ID="ddlntlettit" runat="server" Width="150" />
    <asp:DropDownList ID="ddlntsiztit" runat="server" Width="100" />
    <asp:DropDownList ID="ddlntclrtit" runat="server" Width="150" />
    <input type="button" id="botntcretit" runat="server" value="Agregar" title="Agrega el titulo" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>Eliminar titulo:
    <asp:DropDownList ID="ddlntdeltit" runat="server" Width="400" />
    <input type="button" id="botntdeltit" runat="server" value="Eliminar" title="Elimina el titulo" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>Titulos del reporte (modifique y oprima su boton):</asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>
    <asp:PlaceHolder ID="phontcretit" runat="server" />
  </asp:TableCell></asp:TableRow>
</asp:Table>
<p><asp:Label ID="Label1" runat="server" /></p>
</form>
</body>
</html>
