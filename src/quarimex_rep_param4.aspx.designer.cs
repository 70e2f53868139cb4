public partial class quarimex_rep_param4
{
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    protected global::System.Web.UI.WebControls.Label lblRep;
    protected global::System.Web.UI.WebControls.ImageButton imbatra;
    protected global::System.Web.UI.WebControls.PlaceHolder phomcmodcol;
    protected global::System.Web.UI.WebControls.Table t_a;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;
}
