<%@ Page Language="C#" Inherits="ASP.r__quarimex_rep_rep1" %>
<html>
<head><title>Reporte (version propia)</title></head>
<body <%# F_body %>>
<form id="Form1" runat="server">
<asp:PlaceHolder ID="phoenca" runat="server" />
<asp:Table ID="Table1" runat="server">
  <asp:TableRow ID="TableRow1" runat="server">
    <asp:TableCell ID="TableCell1" runat="server"><asp:ImageButton ID="imbtop" runat="server" ImageUrl="../$di/$def/$bot/Boton-Primero.png" AlternateText="Primera pagina" ToolTip="Primera pagina" OnClick="imbtop_Click" /></asp:TableCell>
    <asp:TableCell ID="TableCell2" runat="server"><asp:ImageButton ID="imbatr" runat="server" ImageUrl="../$di/$def/$bot/Boton-Anterior.png" AlternateText="Pagina anterior" ToolTip="Pagina anterior" OnClick="imbatr_Click" /></asp:TableCell>
    <asp:TableCell ID="TableCell3" runat="server"><asp:ImageButton ID="imbade" runat="server" ImageUrl="../$di/$def/$bot/Boton-Siguiente.png" AlternateText="Pagina siguiente" ToolTip="Pagina siguiente" OnClick="imbade_Click" /></asp:TableCell>
    <asp:TableCell ID="TableCell4" runat="server"><asp:ImageButton ID="imbfon" runat="server" ImageUrl="../$di/$def/$bot/Boton-Ultimo.png" AlternateText="Ultima pagina" ToolTip="Ultima pagina" OnClick="imbfon_Click" /></asp:TableCell>
    <asp:TableCell ID="TableCell5" runat="server">Renglones por pagina: <asp:TextBox ID="txbrxp" runat="server" Text="20" Width="40" /></asp:TableCell>
    <asp:TableCell ID="TableCell6" runat="server"><asp:Label ID="lblpag" runat="server" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
<asp:PlaceHolder ID="phodatos" runat="server" />
<p><asp:Label ID="lblinfo" runat="server" /></p>
<p><asp:Label ID="Label2" runat="server" /></p>
</form>
</body>
</html>
