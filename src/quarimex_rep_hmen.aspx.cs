/*
 * Shows a start page: on the first request it runs one text command, keeps the first 'ç'-separated
 * field of the first column of the last row returned in LX_body, and then data-binds the page.
 * Postbacks skip the query, so LX_body stays empty on them. The image button sends the user back
 * to the start form.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Security;

public class r__quarimex_rep_hmen : System.Web.UI.Page
{
    protected ImageButton imbinicio;
    protected Table       Table1;
    protected Table       Table2;
    protected Label       lblsistem;
    protected HtmlForm    Form2;

    /// <summary>
    /// One connection per page instance, built from the G_DatosBD application setting; K0_body
    /// opens and closes it around each query.
    /// </summary>
    private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);

    /// <summary>
    /// Appended as the last argument of the text command that Page_Load sends.
    /// </summary>
    private string G_Clave = "'CLAVE_PLACEHOLDER'";
    private string[] G_Col  = new String[10];
    private string G_Columnas;
    public string LX_body = "";
    //...............
    protected void Page_Load(object sender, EventArgs e)   //carga la pagina
    {
        if (!IsPostBack)
        {
            //envio de tabla de mensaje de inicio
            K0_body("quarimex$2013..dt_a$_a$f$scr002 'r$$'," + G_Clave);

            // Runs after K0_body has filled LX_body, so any binding expression that reads it sees
            // the loaded text.
            DataBind();
        }
    }

    protected void imbinicio_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("quarimex_rep_inifrm.aspx");
    }
    //.............
    protected void K0_body(string instruccionSQL)
    {
        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);

        // Open is called before the try, so a failure to open is not caught here and reaches the
        // caller.
        G_ConectaBD.Open();

        try
        {
            SqlDataReader dr = MiSqlComm.ExecuteReader();
            while (dr.Read())
            {

                G_Columnas = String.Format("{0}",dr[0]);
                // If a row's value holds no 'ç', Split returns the whole value as element 0.
                G_Col = G_Columnas.Split('ç');
                // Each row overwrites LX_body, so only the last row counts; with no rows it stays
                // empty.
                LX_body = G_Col[0];
            }

        }
        catch (SqlException)
        {
            lblsistem.Text = "Error: en la lectura";           //leyenda de aclaracion
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
}
