<%@ Page Language="C#" Inherits="r__quarimex_rep_k_inisel" %>
<html>
<head><title>Quarimex - Reportes</title>
<script type="text/javascript">if (top != self) top.location.href = self.location.href;</script></head>
<frameset cols="300,*">
  <frame name="men" src="quarimex_rep_men.aspx" />
  <frame name="apli" src="quarimex_rep_hmen.aspx" />
  <noframes><body><a href="quarimex_rep_men.aspx">Menu de reportes</a></body></noframes>
</frameset>
</html>
