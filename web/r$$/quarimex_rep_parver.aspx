<%@ Page Language="C#" Inherits="r__quarimex_rep_parver" %>
<html>
<head><title>Parametros de busqueda</title></head>
<body>
<form id="form1" runat="server">
<p>Parametros de busqueda del reporte.</p>
<p><a href="javascript:window.close()">Cerrar</a></p>
</form>
</body>
</html>
