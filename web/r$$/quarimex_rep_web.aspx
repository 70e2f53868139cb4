<%@ Page Language="C#" Inherits="r__quarimex_rep_web" %>
<html>
<head><title>Reporte (liga)</title></head>
<body <%# F_body %>>
<form id="Form1" runat="server">
<asp:PlaceHolder ID="phoenca" runat="server" />
<asp:Table ID="Table1" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:ImageButton ID="imbtop" runat="server" ImageUrl="../$di/$def/$bot/Boton-Primero.png" AlternateText="Primera pagina" ToolTip="Primera pagina" OnClick="imbtop_Click" /></asp:TableCell>
    <asp:TableCell><asp:ImageButton ID="imbatr" runat="server" ImageUrl="../$di/$def/$bot/Boton-Anterior.png" AlternateText="Pagina anterior" ToolTip="Pagina anterior" OnClick="imbatr_Click" /></asp:TableCell>
    <asp:TableCell><asp:ImageButton ID="imbade" runat="server" ImageUrl="../$di/$def/$bot/Boton-Siguiente.png" AlternateText="Pagina siguiente" ToolTip="Pagina siguiente" OnClick="imbade_Click" /></asp:TableCell>
    <asp:TableCell><asp:ImageButton ID="imbfon" runat="server" ImageUrl="../$di/$def/$bot/Boton-Ultimo.png" AlternateText="Ultima pagina" ToolTip="Ultima pagina" OnClick="imbfon_Click" /></asp:TableCell>
    <asp:TableCell>Renglones por pagina: <asp:TextBox ID="txbrxp" runat="server" Text="20" Width="40" /></asp:TableCell>
    <asp:TableCell><asp:Label ID="lblpag" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TableCell1" runat="server"><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../$di/$def/$bot/Boton-Grafica.png" AlternateText="Grafica" ToolTip="Grafica del reporte" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
<asp:PlaceHolder ID="phodatos" runat="server" />
<p><asp:Label ID="lblinfo" runat="server" /></p>
<p><asp:Label ID="Label2" runat="server" /></p>
</form>
</body>
</html>
