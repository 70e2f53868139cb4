<%@ Page Language="C#" Inherits="r__quarimex_rep_frm" %>
<html>
<head><title>Quarimex - Reportes</title></head>
<body>
<form id="form1" runat="server">
<p>Quarimex - Modulo de reportes</p>
</form>
</body>
</html>
