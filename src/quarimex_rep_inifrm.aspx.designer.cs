public partial class r__quarimex_rep_inifrm
{
    protected global::System.Web.UI.WebControls.Label lblrecon;
    protected global::System.Web.UI.WebControls.Label lblsistem;
    protected global::System.Web.UI.WebControls.LinkButton lnkdflu;
    protected global::System.Web.UI.WebControls.LinkButton lnknorm;
    protected global::System.Web.UI.WebControls.LinkButton lnkman1;
    protected global::System.Web.UI.WebControls.LinkButton lnkman2;
    protected global::System.Web.UI.WebControls.LinkButton lnkman3;
    protected global::System.Web.UI.WebControls.Label lbltem;
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
}
