<%@ Page Language="C#" Inherits="r__quarimex_rep_very" %>
<html>
<head><title>Verificacion del reporte</title></head>
<body>
<form id="form1" runat="server">
<asp:Table ID="tabvery" runat="server" BorderWidth="1">
  <asp:TableRow>
    <asp:TableCell>No existe el objeto: <b><%# F_nomb %></b></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell>El reporte no puede generarse porque su tabla de origen no existe.</asp:TableCell>
  </asp:TableRow>
</asp:Table>
</form>
</body>
</html>
