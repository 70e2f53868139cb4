// Clasificacion de columnas del reporte: quarimex_rep_param4, _u
function fn_para_u() { fn_para_ir('quarimex_rep_param4_u.aspx', ['nsec', 'nomc', 'nnum', 'nali', 'nact', 'nlet', 'nsiz', 'nclr'], arguments); }
