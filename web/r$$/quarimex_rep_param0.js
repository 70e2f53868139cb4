// Condiciones (WHERE) del reporte: quarimex_rep_param0, _u, _d
function fn_para_q(nombres, valores) {
  var q = [];
  for (var i = 0; i < nombres.length; i++)
    q.push('e_' + nombres[i] + '=' + encodeURIComponent(valores[i] == null ? '' : valores[i]));
  return q.join('&');
}
function fn_para_i(ind, ncol, nlgc, fil, ncnj) {
  location.href = 'quarimex_rep_param0_u.aspx?' + fn_para_q(['ind', 'ncol', 'nlgc', 'fil', 'ncnj'], [ind, ncol, nlgc, fil, ncnj]);
}
function fn_para_u(ind, ncol, nlgc, fil, ncnj) {
  location.href = 'quarimex_rep_param0_u.aspx?' + fn_para_q(['ind', 'ncol', 'nlgc', 'fil', 'ncnj'], [ind, ncol, nlgc, fil, ncnj]);
}
function fn_para_d(ind) {
  location.href = 'quarimex_rep_param0_d.aspx?' + fn_para_q(['ind'], [ind]);
}
