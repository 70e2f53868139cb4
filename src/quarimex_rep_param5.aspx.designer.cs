public partial class  r__quarimex_rep_param5
{
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    protected global::System.Web.UI.WebControls.Label lblRep;
    protected global::System.Web.UI.WebControls.LinkButton lnkatras;
    protected global::System.Web.UI.WebControls.LinkButton lnkaceptar;
    protected global::System.Web.UI.WebControls.TableCell TableCell1;
    protected global::System.Web.UI.WebControls.TableRow TableRow1;
    protected global::System.Web.UI.WebControls.Table tabla_x;
    protected global::System.Web.UI.WebControls.Label lbldiag;
    protected global::System.Web.UI.WebControls.TextBox txtvers;
    protected global::System.Web.UI.WebControls.Table t_a;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;
}
