<%@ Page Language="C#" Inherits="quarimex_rep_pag" %>
<html>
<head><title>Quarimex - Reportes</title></head>
<body>
<p>Quarimex - Modulo de reportes</p>
</body>
</html>
