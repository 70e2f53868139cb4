// Titulos del reporte: quarimex_rep_param2, _i, _u, _d
var G_tit = ['nsec', 'nomt', 'nlet', 'nsiz', 'nclr'];
function fn_para_i() { fn_para_ir('quarimex_rep_param2_i.aspx', G_tit, arguments); }
function fn_para_u() { fn_para_ir('quarimex_rep_param2_u.aspx', G_tit, arguments); }
function fn_para_d() { fn_para_ir('quarimex_rep_param2_d.aspx', ['nsec'], arguments); }
