// Condiciones (WHERE) del reporte: quarimex_rep_param0, _u, _d (agregar y cambiar van a _u; e_ind 0 agrega)
var G_wer = ['ind', 'ncol', 'nlgc', 'fil', 'ncnj'];
function fn_para_i() { fn_para_ir('quarimex_rep_param0_u.aspx', G_wer, arguments); }
function fn_para_u() { fn_para_ir('quarimex_rep_param0_u.aspx', G_wer, arguments); }
function fn_para_d() { fn_para_ir('quarimex_rep_param0_d.aspx', ['ind'], arguments); }
