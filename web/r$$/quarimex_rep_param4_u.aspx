<%@ Page Language="C#" Inherits="r__quarimex_rep_param4_u" %>
<html>
<head><title>Clasificacion de columnas</title>
<script type="text/javascript" src="quarimex_rep_param.js"></script>
<script type="text/javascript" src="quarimex_rep_param4.js"></script>
</head>
<body>
<form id="F1" runat="server">
<p><asp:Label ID="lblgrupo" runat="server" Font-Bold="true" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" /></p>
<p><asp:ImageButton ID="imbatra" runat="server" ImageUrl="../$di/$def/$bot/Boton-Atras.png" AlternateText="Atras" ToolTip="Regresar a los parametros" OnClick="imbatra_Click" /></p>
<asp:Table ID="t_a" runat="server">
  <asp:TableRow><asp:TableCell>Clasificacion: secuencia, titulo, orden, tamano, clasificacion, activa, activa A (1), activa A (2) (modifique y oprima su boton).</asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>
    <asp:PlaceHolder ID="phomcmodcol" runat="server" />
  </asp:TableCell></asp:TableRow>
</asp:Table>
<p><asp:Label ID="Label1" runat="server" /></p>
</form>
</body>
</html>
