<%@ Page Language="C#" Inherits="r__quarimex_rep_tree" %>
<html>
<head runat="server"><title>Reportes - Arbol</title></head>
<body <%# LX_body %>>
<form id="form1" runat="server">
<table><tr><td valign="top">
<asp:Table ID="Tab_menu" runat="server">
  <asp:TableRow ID="TableRow2" runat="server">
    <asp:TableCell ID="TableCell3" runat="server" VerticalAlign="Top">
      <asp:Image ID="imglogo" runat="server" ImageUrl="../$di/$def/$bot/Logo-Quarimex.png" AlternateText="Quarimex" /><br />
      Usuario: <asp:Label ID="lbluser" runat="server" /><br />
      <asp:Menu ID="men_rec" runat="server" Orientation="Horizontal" OnMenuItemClick="men_rec_MenuItemClick" /><br />
      <asp:TreeView ID="tre_menu" runat="server" OnSelectedNodeChanged="tre_menu_SelectedNodeChanged" /><br />
      <asp:Label ID="lbltem" runat="server" />
    </asp:TableCell>
  </asp:TableRow>
</asp:Table>
</td><td valign="top">
<asp:Table ID="Tab_apl" runat="server">
  <asp:TableRow ID="TableRow3" runat="server">
    <asp:TableCell ID="TableCell4" runat="server" VerticalAlign="Top">
      <iframe name="apltree" src="<%# LX_frame %>" width="100%" height="100%" frameborder="0"></iframe>
    </asp:TableCell>
  </asp:TableRow>
</asp:Table>
</td></tr></table>
</form>
</body>
</html>
