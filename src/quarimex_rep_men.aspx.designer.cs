public partial class quarimex_rep_men
{
    protected global::System.Web.UI.WebControls.Label lbluser;
    protected global::System.Web.UI.WebControls.DropDownList ddlRecon;
    protected global::System.Web.UI.WebControls.DropDownList ddlmodulo;
    protected global::System.Web.UI.WebControls.ListBox lstmodulo;
    protected global::System.Web.UI.WebControls.LinkButton lnksalida;
    protected global::System.Web.UI.WebControls.Label lbltem;
    protected global::System.Web.UI.WebControls.Label lblInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
}
