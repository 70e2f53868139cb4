public partial class _quarimex_rep_param2_u
{
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    protected global::System.Web.UI.WebControls.Label lblRep;
    protected global::System.Web.UI.WebControls.ImageButton imbatra;
    protected global::System.Web.UI.WebControls.TextBox txtntsectit;
    protected global::System.Web.UI.WebControls.TextBox txtntnomtit;
    protected global::System.Web.UI.WebControls.DropDownList ddlntlettit;
    protected global::System.Web.UI.WebControls.DropDownList ddlntsiztit;
    protected global::System.Web.UI.WebControls.DropDownList ddlntclrtit;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botntcretit;
    protected global::System.Web.UI.WebControls.DropDownList ddlntdeltit;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botntdeltit;
    protected global::System.Web.UI.WebControls.PlaceHolder phontcretit;
    protected global::System.Web.UI.WebControls.Table t_a;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;
}
