<%@ Page Language="C#" Inherits="r__quarimex_rep_repgrf" %>
<html>
<head><title>Grafica del reporte</title></head>
<body>
<form id="form1" runat="server">
<p>Grafica del reporte: no disponible.</p>
<p><a href="javascript:history.back()">Regresar</a></p>
</form>
</body>
</html>
