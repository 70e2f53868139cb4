<%@ Page Language="C#" %>
<html>
<head><title>Quarimex - Reportes</title></head>
<body>
<p>Seleccione un reporte en el menu para abrirlo.</p>
</body>
</html>
