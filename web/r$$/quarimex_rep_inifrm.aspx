<%@ Page Language="C#" Inherits="r__quarimex_rep_inifrm" %>
<html>
<head><title>Reportes - Grupo</title></head>
<body <%# LX_body %>>
<form id="Form1" runat="server">
<h2><asp:Label ID="lblsistem" runat="server" /></h2>
<h3><asp:Label ID="lblrecon" runat="server" /></h3>
<p>Documentos:</p>
<p>
<asp:LinkButton ID="lnkdflu" runat="server" OnClick="lnkdflu_Click" ToolTip="Diagrama de flujo">Diagrama de flujo</asp:LinkButton>
<asp:LinkButton ID="lnknorm" runat="server" OnClick="lnknorm_Click" ToolTip="Normatividad">Normatividad</asp:LinkButton>
<asp:LinkButton ID="lnkman1" runat="server" OnClick="lnkman1_Click" ToolTip="Manual 1">Manual 1</asp:LinkButton>
<asp:LinkButton ID="lnkman2" runat="server" OnClick="lnkman2_Click" ToolTip="Manual 2">Manual 2</asp:LinkButton>
<asp:LinkButton ID="lnkman3" runat="server" OnClick="lnkman3_Click" ToolTip="Manual 3">Manual 3</asp:LinkButton>
</p>
<p><asp:Label ID="lbltem" runat="server" /></p>
</form>
</body>
</html>
