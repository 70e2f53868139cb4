<%@ Page Language="C#" Inherits="r__quarimex_rep_apl" %>
<html>
<head><title>Reportes - Seleccion</title>
<%# G_scrip[1] %><%# G_scrip[2] %><%# G_scrip[3] %><%# G_scrip[4] %><%# G_scrip[5] %><%# G_scrip[6] %><%# G_scrip[7] %><%# G_scrip[8] %><%# G_scrip[9] %><%# G_scrip[10] %><%# G_scrip[11] %><%# G_scrip[12] %><%# G_scrip[13] %><%# G_scrip[14] %><%# G_scrip[15] %>
</head>
<body <%# LX_body %>>
<form id="Form2" runat="server">
<asp:Table ID="tabla_aa" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:Label ID="lblrecon" runat="server" /> <asp:Label ID="lblRep" runat="server" Font-Bold="true" /></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell>Reportes (doble clic para abrir):<br />
      <asp:ListBox ID="lisRep" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lisRep_SelectedIndexChanged" Rows="10" Width="400" /></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell>Versiones propias (doble clic para abrir):<br />
      <asp:ListBox ID="lisRep2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lisRep2_SelectedIndexChanged" Rows="6" Width="400" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
<asp:Table ID="tabla_x" runat="server">
  <asp:TableRow ID="TableRow1" runat="server">
    <asp:TableCell ID="TableCell1" runat="server">
      <asp:ImageButton ID="imbInicio" runat="server" ImageUrl="../$di/$def/$bot/Boton-Inicio.png" AlternateText="Inicio" ToolTip="Inicio" OnClick="imbInicio_Click" />
      <asp:ImageButton ID="imbPara" runat="server" ImageUrl="../$di/$def/$bot/Boton-Parametros.png" AlternateText="Parametros" ToolTip="Parametros del reporte" OnClick="imbPara_Click" />
      <asp:ImageButton ID="imbElim" runat="server" ImageUrl="../$di/$def/$bot/Boton-Eliminar.png" AlternateText="Eliminar version" ToolTip="Eliminar version propia" OnClick="imbElim_Click" />
    </asp:TableCell>
  </asp:TableRow>
</asp:Table>
<p><asp:Label ID="lbl_mens" runat="server" /></p>
</form>
</body>
</html>
