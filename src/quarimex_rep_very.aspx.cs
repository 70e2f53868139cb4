/*
 * Shows a page that data-binds the object name taken from session entry SG_objeto into the public
 * field F_nomb, falling back to "_Objeto_" when the entry is missing or empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Security;

public class r__quarimex_rep_very : System.Web.UI.Page
{
    public string F_nomb;
    protected Table    tabvery;
    protected HtmlForm form1;
    //---------
    protected void Page_Load(object sender, EventArgs e)
    {
        F_nomb = String.Format("{0}", Session["SG_objeto"]);
        // String.Format gives an empty string for a missing entry, so both cases reach this
        // default.
        if (F_nomb.Length.Equals(0)) { F_nomb = "_Objeto_"; }
        DataBind();
    }
}
