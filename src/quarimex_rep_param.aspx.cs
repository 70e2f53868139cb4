/*
 * Shows the header of the report-parameter hub. It reads the report number from the query string,
 * stores it in session, and labels the page with the session's group name and with the number and
 * name that a stored procedure returns for the session's module, user and transaction values.
 */
using System;
using System.Configuration;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class r__quarimex_rep_param : System.Web.UI.Page
{
    protected Label    lblgrupo;
    protected Label    lblRep;
    protected HtmlForm F1;

    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    string e_napl;
    long   L_num;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing key formats to an empty string, which fails the parse and becomes "1", as does
        // "abc"; L_num only receives the parsed number.
        e_napl = string.Format("{0}", Request.QueryString["e_napl"]);
        if (!long.TryParse(e_napl, out L_num)) { e_napl = "1"; }
        Session["e_napl"] = e_napl;                                   //la leen todas las paginas de parametros
        lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";

        SqlCommand comando = new SqlCommand("quarimex$2013..dt_r$$_$$sreport_i @p0,@p1,@p2,@p3,0", G_ConectaBD);
        comando.Parameters.AddWithValue("@p0", string.Format("{0}", Session["SG_nmod"]));
        comando.Parameters.AddWithValue("@p1", string.Format("{0}", Session["SG_nusr"]));
        comando.Parameters.AddWithValue("@p2", string.Format("{0}", Session["SG_ntra"]));
        comando.Parameters.AddWithValue("@p3", e_napl);
        G_ConectaBD.Open();
        try
        {
            // If several rows come back, the label keeps the last one.
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read())
            {
                lblRep.Text = string.Format("{0} {1}", lector[0], lector[1]);
            }
        }
        finally { G_ConectaBD.Close(); }
    }
}
