<%@ Page Language="C#" %>
<%-- Stand-in del nucleo de quarimex: seguridad del sistema, a donde el menu manda una sesion que no coincide. --%>
<html><head><title>Quarimex - Seguridad</title>
<script type="text/javascript">if (top != self) top.location.href = self.location.href;</script></head>
<body><h3>Quarimex 2013</h3><p>Sesion no valida: inicie sesion para entrar al sistema.</p><a href="quarimex_k_inises.aspx" target="_top">Iniciar sesion</a></body></html>
