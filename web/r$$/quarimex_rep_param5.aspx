<%@ Page Language="C#" Inherits="r__quarimex_rep_param5" %>
<html>
<head><title>Nueva version del reporte</title></head>
<body>
<form id="F1" runat="server">
<p><asp:Label ID="lblgrupo" runat="server" Font-Bold="true" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" /></p>
<asp:Table ID="t_a" runat="server">
  <asp:TableRow><asp:TableCell>Nombre de la nueva version:</asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:TextBox ID="txtvers" runat="server" Width="400" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="tabla_x" runat="server">
  <asp:TableRow ID="TableRow1" runat="server">
    <asp:TableCell ID="TableCell1" runat="server">
      <asp:LinkButton ID="lnkatras" runat="server" OnClick="lnkatras_Click" ToolTip="Atras">Atras</asp:LinkButton>
      <asp:LinkButton ID="lnkaceptar" runat="server" OnClick="lnkaceptar_Click" ToolTip="Aceptar">Aceptar</asp:LinkButton>
    </asp:TableCell>
  </asp:TableRow>
</asp:Table>
<p><asp:Label ID="lbldiag" runat="server" /></p>
<p><asp:Label ID="Label1" runat="server" /></p>
</form>
</body>
</html>
