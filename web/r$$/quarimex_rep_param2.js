// Titulos del reporte: quarimex_rep_param2, _i, _u, _d
function fn_para_q(nombres, valores) {
  var q = [];
  for (var i = 0; i < nombres.length; i++)
    q.push('e_' + nombres[i] + '=' + encodeURIComponent(valores[i] == null ? '' : valores[i]));
  return q.join('&');
}
function fn_para_i(nsec, nomt, nlet, nsiz, nclr) {
  location.href = 'quarimex_rep_param2_i.aspx?' + fn_para_q(['nsec', 'nomt', 'nlet', 'nsiz', 'nclr'], [nsec, nomt, nlet, nsiz, nclr]);
}
function fn_para_u(nsec, nomt, nlet, nsiz, nclr) {
  location.href = 'quarimex_rep_param2_u.aspx?' + fn_para_q(['nsec', 'nomt', 'nlet', 'nsiz', 'nclr'], [nsec, nomt, nlet, nsiz, nclr]);
}
function fn_para_d(nsec) {
  location.href = 'quarimex_rep_param2_d.aspx?' + fn_para_q(['nsec'], [nsec]);
}
