// Paginas de parametros: lleva a la pagina con los valores de un renglon en la cadena de consulta (e_<nombre>)
function fn_para_ir(pagina, nombres, valores) {
  var q = [];
  for (var i = 0; i < nombres.length; i++)
    q.push('e_' + nombres[i] + '=' + encodeURIComponent(valores[i] == null ? '' : valores[i]));
  location.href = pagina + '?' + q.join('&');
}
