<%@ Page Language="C#" Inherits="r__quarimex_rep_param" %>
<html><head><title>Quarimex - Parametros del reporte</title></head>
<body>
<form id="F1" runat="server">
<h3>Parametros del reporte</h3>
<asp:Label ID="lblgrupo" runat="server" /><asp:Label ID="lblRep" runat="server" Font-Bold="true" />
<ul>
<li><a href="quarimex_rep_param1.aspx">Formato general</a></li>
<li><a href="quarimex_rep_param2.aspx">Titulos</a></li>
<li><a href="quarimex_rep_param3.aspx">Columnas</a></li>
<li><a href="quarimex_rep_param4.aspx">Clasificacion</a></li>
<li><a href="quarimex_rep_param0.aspx">Condiciones</a></li>
<li><a href="quarimex_rep_param5.aspx">Nueva version</a></li>
</ul>
<a href="quarimex_rep_apl.aspx">Regresar a la eleccion de reportes</a>
</form>
</body></html>
