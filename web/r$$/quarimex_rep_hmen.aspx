<%@ Page Language="C#" Inherits="r__quarimex_rep_hmen" %>
<html>
<head><title>Reportes - Inicio</title></head>
<body <%# LX_body %>>
<form id="Form2" runat="server">
<asp:Table ID="Table1" runat="server" Width="100%">
  <asp:TableRow>
    <asp:TableCell><h2>Quarimex - Modulo de reportes</h2></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell>Seleccione un grupo de reportes en el menu.</asp:TableCell>
  </asp:TableRow>
</asp:Table>
<asp:Table ID="Table2" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:ImageButton ID="imbinicio" runat="server" ImageUrl="../$di/$def/$bot/Boton-Inicio.png" AlternateText="Inicio" ToolTip="Inicio" OnClick="imbinicio_Click" /></asp:TableCell>
    <asp:TableCell><asp:Label ID="lblsistem" runat="server" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
</form>
</body>
</html>
