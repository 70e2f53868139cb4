public partial class  r__quarimex_rep_param0_d
{
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    protected global::System.Web.UI.WebControls.Label lblRep;
    protected global::System.Web.UI.WebControls.ImageButton imbatra;
    protected global::System.Web.UI.WebControls.TextBox txtnssecwer;
    protected global::System.Web.UI.WebControls.DropDownList ddlnscolwer;
    protected global::System.Web.UI.WebControls.DropDownList ddlnslcgwer;
    protected global::System.Web.UI.WebControls.TextBox txtnsfilwer;
    protected global::System.Web.UI.WebControls.DropDownList ddlnscnjwer;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botnscrewer;
    protected global::System.Web.UI.WebControls.DropDownList ddlnsdelwer;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botnsdelwer;
    protected global::System.Web.UI.WebControls.PlaceHolder phonscrewer;
    protected global::System.Web.UI.WebControls.TableCell TableCell1;
    protected global::System.Web.UI.WebControls.TableRow TableRow1;
    protected global::System.Web.UI.WebControls.Table t_a;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;
}
