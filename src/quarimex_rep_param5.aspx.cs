/*
 * Shows a report's name and lets the user send a version text for it to a stored procedure. The
 * first request reads four session keys, loads the report name through A1_NomRep and seeds txtvers
 * from it. lnkaceptar rereads the session keys, passes txtvers through X1_Exec and shows the
 * returned text in lbldiag. Both helpers report only through the shared field G_String.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class  r__quarimex_rep_param5 : System.Web.UI.Page
{
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    DataSet L_dataset = new DataSet();
    string G_String;
    string G_Columnas;
    string[] G_Col = new string[10];

    // vars popup
    String e_napl;
    String L_nusr;
    String L_nmod;
    String L_ntra;

    protected void Page_Init(Object sender, EventArgs e)
    {
        // Image markup is put into the link text on every request, with mouse handlers that swap
        // in the -over image.
        lnkatras.Text = "<img src=\"../$di/$def/$bot/Boton-Atras.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Atras-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Atras.png\"'/>";
        lnkaceptar.Text = "<img src=\"../$di/$def/$bot/Boton-Aceptar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Aceptar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Aceptar.png\"'/>";

        // Cleared on every request, postbacks included, so a message set by lnkaceptar_Click shows
        // only in the response to that click.
        lbldiag.Text = "";
    }


    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            A0_Session();

            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";

            // exec sreport [nmod], u_nusr, u_ntra, nrep, 0 -- trae nombre del reporte
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            lblRep.Text = G_String;

            Session["e_napl"] = e_napl;
            // If the report query returns no rows, G_String is null and this becomes "Nueva
            // version de ()".
            txtvers.Text = "Nueva version de (" + G_String + ")";
        }
    }

    protected void A0_Session()
    {
        // Empty or missing keys fall back to defaults, so every slot in the command strings gets a
        // value.
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0)) { e_napl = "1"; }

        L_nusr = string.Format("{0}", Session["SG_nusr"]);
        if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }

        L_nmod = string.Format("{0}", Session["SG_nmod"]);
        if (L_nmod.Length.Equals(0)) { L_nmod = "0"; }

        L_ntra = string.Format("{0}", Session["SG_ntra"]);
        if (L_ntra.Length.Equals(0)) { L_ntra = "0"; }
    }

    protected void A1_NomRep(String instruccionSQL)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", lector[0], lector[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];

            }
        }
        finally { G_ConectaBD.Close(); }
    }

    /// <summary>
    /// Keeps only column 0 of the last row. This runs on a postback where nothing else has set
    /// G_String, so with no rows it stays null and lbldiag shows nothing.
    /// </summary>
    protected void X1_Exec(String instruccionSQL, params SqlParameter[] parametros)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        comando.Parameters.AddRange(parametros);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read())
            {
                G_String = string.Format("{0}", lector[0]);

            }
        }
        finally { G_ConectaBD.Close(); }
    }

    protected void imbatra_Click(object sender, ImageClickEventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0)) { e_napl = "1"; }

        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }

    /// <summary>
    /// Reads e_napl from session, since page fields do not survive between requests.
    /// </summary>
    protected void lnkatras_Click(object sender, EventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0)) { e_napl = "1"; }

        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }

    protected void lnkaceptar_Click(object sender, EventArgs e)
    {
        // Needed because the values A0_Session set on the first request are gone on this postback.
        A0_Session();

        // Only the version text is a parameter; the four keys are written into the command text.
        X1_Exec("quarimex$2013..dt_r$$_$$crever " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",@vers", new SqlParameter("@vers", txtvers.Text));
        lbldiag.Text = G_String;
    }
}
