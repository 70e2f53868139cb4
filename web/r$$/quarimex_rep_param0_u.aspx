<%@ Page Language="C#" Inherits="ASP.quarimex_rep_param0_aspx" %>
<html>
<head><title>Condiciones del reporte</title>
<script type="text/javascript" src="quarimex_rep_param.js"></script>
<script type="text/javascript" src="quarimex_rep_param0.js"></script>
</head>
<body>
<form id="F1" runat="server">
<p><asp:Label ID="lblgrupo" runat="server" Font-Bold="true" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" /></p>
<p><asp:ImageButton ID="imbatra" runat="server" ImageUrl="../$di/$def/$bot/Boton-Atras.png" AlternateText="Atras" ToolTip="Regresar a los parametros" OnClick="imbatra_Click" /></p>
<asp:Table ID="t_a" runat="server">
  <asp:TableRow><asp:TableCell>Nueva condicion (columna, operador, valor, conjuncion):</asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>
    <asp:TextBox ID="txtnssecwer" runat="server" Width="20" ReadOnly="true" />
    <asp:DropDownList ID="ddlnscolwer" runat="server" Width="200" />
    <asp:DropDownList ID="ddlnslcgwer" runat="server" Width="110" />
    <asp:TextBox ID="txtnsfilwer" runat="server" Width="200" />
    <asp:DropDownList ID="ddlnscnjwer" runat="server" Width="60" />
    <input type="button" id="botnscrewer" runat="server" value="Agregar" title="Agrega la condicion" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>Eliminar condicion:
    <asp:DropDownList ID="ddlnsdelwer" runat="server" Width="400" />
    <input type="button" id="botnsdelwer" runat="server" value="Eliminar" title="Elimina la condicion" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell>Condiciones del reporte (modifique y oprima su boton):</asp:TableCell></asp:TableRow>
  <asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="TableCell1" runat="server">
    <asp:PlaceHolder ID="phonscrewer" runat="server" />
  </asp:TableCell></asp:TableRow>
</asp:Table>
<p><asp:Label ID="Label1" runat="server" /></p>
</form>
</body>
</html>
