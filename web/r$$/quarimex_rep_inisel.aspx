<%@ Page Language="C#" Inherits="r__quarimex_rep_inisel" %>
<html>
<head><title>Quarimex - Reportes</title></head>
<body>
<p>Quarimex - Modulo de reportes</p>
</body>
</html>
