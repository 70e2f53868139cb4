public partial class r__quarimex_rep_param1
{
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    protected global::System.Web.UI.WebControls.Label lblRep;
    protected global::System.Web.UI.WebControls.ImageButton imbatra;
    protected global::System.Web.UI.WebControls.DropDownList ddlrfon;
    protected global::System.Web.UI.WebControls.DropDownList ddlrlet;
    protected global::System.Web.UI.WebControls.DropDownList ddlrclr;
    protected global::System.Web.UI.WebControls.DropDownList ddlrbor;
    protected global::System.Web.UI.WebControls.DropDownList ddlrsiz;
    protected global::System.Web.UI.WebControls.DropDownList ddlagrup;
    protected global::System.Web.UI.WebControls.DropDownList ddlnpro;
    protected global::System.Web.UI.WebControls.DropDownList ddlefon;
    protected global::System.Web.UI.WebControls.DropDownList ddlelet;
    protected global::System.Web.UI.WebControls.DropDownList ddlesiz;
    protected global::System.Web.UI.WebControls.DropDownList ddleclr;
    protected global::System.Web.UI.WebControls.Button botrdg;
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;
}
