public partial class r__quarimex_rep_web
{
    protected global::System.Web.UI.WebControls.PlaceHolder phoenca;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.WebControls.TableCell TableCell1;
    protected global::System.Web.UI.WebControls.ImageButton imbtop;
    protected global::System.Web.UI.WebControls.ImageButton imbatr;
    protected global::System.Web.UI.WebControls.ImageButton imbade;
    protected global::System.Web.UI.WebControls.ImageButton imbfon;
    protected global::System.Web.UI.WebControls.TextBox txbrxp;
    protected global::System.Web.UI.WebControls.Label lblpag;
    protected global::System.Web.UI.WebControls.Table Table1;
    protected global::System.Web.UI.WebControls.PlaceHolder phodatos;
    protected global::System.Web.UI.WebControls.Label lblinfo;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
}
