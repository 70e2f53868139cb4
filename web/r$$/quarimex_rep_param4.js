// Clasificacion de columnas del reporte: quarimex_rep_param4, _u
function fn_para_u(nsec, nomc, nnum, nali, nact, nlet, nsiz, nclr) {
  var n = ['nsec', 'nomc', 'nnum', 'nali', 'nact', 'nlet', 'nsiz', 'nclr'];
  var q = [];
  for (var i = 0; i < n.length; i++)
    q.push('e_' + n[i] + '=' + encodeURIComponent(arguments[i] == null ? '' : arguments[i]));
  location.href = 'quarimex_rep_param4_u.aspx?' + q.join('&');
}
