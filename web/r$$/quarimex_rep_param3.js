// Columnas del reporte: quarimex_rep_param3, _u
function fn_para_u() {
  fn_para_ir('quarimex_rep_param3_u.aspx', ['nsec', 'nomc', 'nnum', 'nali', 'nact', 'nlet', 'nsiz', 'nclr', 'funi', 'nomx', 'fund', 'noma', 'nval'], arguments);
}
