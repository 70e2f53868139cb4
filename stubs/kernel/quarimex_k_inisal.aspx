<%@ Page Language="C#" %>
<%-- Stand-in del nucleo de quarimex: pagina de salida a la que va "Salida". --%>
<html><head><title>Quarimex - Salida</title>
<script type="text/javascript">if (top != self) top.location.href = self.location.href;</script></head>
<body><h3>Quarimex 2013</h3><p>Sesion terminada.</p><a href="quarimex_k_inises.aspx" target="_top">Iniciar sesion</a></body></html>
