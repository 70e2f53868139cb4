/*
 * Builds a page's header and body from database reads, and turns five link buttons into redirects
 * to documents whose names come from session. On each request the button images are set, a numeric
 * `e_ntra` is taken from the query string, and session values are read and passed to a first
 * stored-procedure call. On the first request only, two more reads fill the labels, a third fills
 * `LX_body`, and the page is then data-bound. The reader helpers share one connection and the
 * `G_Columnas`/`G_Col` scratch fields. Each helper keeps only the last row it reads.
 */
#region

using System;
using System.Configuration;
using System.Data.SqlClient;

#endregion

public partial class r__quarimex_rep_inifrm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Objetos

    /// <summary>
    /// One connection object serves the whole page instance and is shared by the three reader
    /// helpers. Each helper opens it and closes it in its finally block, so calls must run one
    /// after another.
    /// </summary>
    private SqlConnection G_ConectaBD =
          new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    #endregion

    #region Variables Globales
    private string G_Columnas;
    #endregion

    #region Objetos
    /// <summary>
    /// Appended after a comma as the second argument of the body query on first load.
    /// </summary>
    private string G_Clave = "'<SECRET_KEY>'";
    private string G_Titulo = "";
    public string[] G_scrip = new string[16];
    private string[] G_Col = new string[10];
    private string LX_cusr = "";
    private string LX_cses = "";
    private string L_nmod = "";
    private string L_nusr = "";
    private string L_cusr = "";
    private string L_cses = "";
    private string e_ntra = "";
    /// <summary>
    /// Filled by `K0_body` from the first column of the last row returned. It stays empty when the
    /// query returns no rows.
    /// </summary>
    public string LX_body = "";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // The button images are reset on every request, postbacks included. Each one swaps to its
        // "-over" image on mouse over and back on mouse out.
        lnkdflu.Text = "<img src=\"../$di/$def/$bot/Boton-Diagrama-de-Flujo.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Diagrama-de-Flujo-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Diagrama-de-Flujo.png\"'/>";
        lnknorm.Text = "<img src=\"../$di/$def/$bot/Boton-Normatividad.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Normatividad-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Normatividad.png\"'/>";
        lnkman1.Text = "<img src=\"../$di/$def/$bot/Boton-Manual-1.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Manual-1-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Manual-1.png\"'/>";
        lnkman2.Text = "<img src=\"../$di/$def/$bot/Boton-Manual-2.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Manual-2-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Manual-2.png\"'/>";
        lnkman3.Text = "<img src=\"../$di/$def/$bot/Boton-Manual-3.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Manual-3-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Manual-3.png\"'/>";
        // A missing query parameter formats to an empty string. Anything empty or not parsable as
        // a long becomes "0". Values such as "42" are kept as typed and go into the command text
        // unchanged.
        e_ntra = string.Format("{0}", Request.QueryString["e_ntra"]);
        long L_valor;
        if (e_ntra.Length.Equals(0) || !long.TryParse(e_ntra, out L_valor))
        {
            e_ntra = "0";
        }
        // Missing session entries format to empty strings and are concatenated as such into the
        // command text below.
        L_nmod = string.Format("{0}", Session["SG_nmod"]);
        L_nusr = string.Format("{0}", Session["SG_nusr"]);
        L_cusr = string.Format("{0}", Session["SG_nomu"]);
        L_cses = string.Format("{0}", Session["SG_cses"]);
        // Runs on every request, postbacks included. Its result lands in `G_Titulo`, which the
        // next two reads overwrite on first load.
        A1_LeeNombre("quarimex$2013..dt_r$$_$$cpyrep " +
                      L_nmod + "," +
                      L_nusr + "," +
                      e_ntra);
        if (!IsPostBack)
        {
            A1_LeeNombre("quarimex$2013..dt_a$$_$recon 4");
            lblrecon.Text = G_Titulo;
            A1_LeeNombre("quarimex$2013..dt_a$$_$sis ");
            lblsistem.Text = G_Titulo;
            K0_body("quarimex$2013..dt_a$_a$f$scr002 'r$$'," + G_Clave);
            // Called after the three reads, so any binding expression on the page is evaluated
            // against the values they set.
            this.DataBind();
        }
    }
    /// <summary>
    /// Reads two columns per row into `LX_cusr` and `LX_cses`. With several rows the last one wins;
    /// with none, both keep their previous values.
    /// </summary>
    protected void Y0_Seg(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        // `Open` is called before the try, so an exception it raises is neither caught nor
        // followed by the finally block.
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                // Joining on 'ç' and splitting again gives back the two values, unless a value
                // itself contains 'ç', in which case the parts shift.
                G_Columnas = string.Format("{0}ç{1}", myData[0], myData[1]);
                G_Col = G_Columnas.Split('ç');
                LX_cusr = G_Col[0];
                LX_cses = G_Col[1];
            }
        }
        catch (SqlException)
        {
            // Only SQL errors are caught. They put a message in `lbltem` and leave the target
            // fields as they were.
            lbltem.Text = "Error: en la lectura";
        }
        finally { G_ConectaBD.Close(); }
    }
    /// <summary>
    /// Keeps the first column of the last row in `G_Titulo`. With no rows, `G_Titulo` keeps
    /// whatever an earlier call left there.
    /// </summary>
    protected void A1_LeeNombre(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                // A value "Ventas" becomes "Ventasç", which splits to ["Ventas", ""]; a value
                // "AçB" yields only "A".
                G_Columnas = string.Format("{0}ç", myData[0]);
                G_Col = G_Columnas.Split('ç');
                G_Titulo = G_Col[0];
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en la lectura";
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void lnkdflu_Click(object sender, EventArgs e)
    {
        // Each link handler appends a session value to the same relative folder. A missing entry
        // redirects to the folder path alone.
        Response.Redirect("../d$$/" + string.Format("{0}", Session["VG_dflu"]));
    }
    protected void lnknorm_Click(object sender, EventArgs e)
    {
        Response.Redirect("../d$$/" + string.Format("{0}", Session["VG_norm"]));
    }
    protected void lnkman1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../d$$/" + string.Format("{0}", Session["VG_man1"]));
    }
    protected void lnkman2_Click(object sender, EventArgs e)
    {
        Response.Redirect("../d$$/" + string.Format("{0}", Session["VG_man2"]));
    }
    protected void lnkman3_Click(object sender, EventArgs e)
    {
        Response.Redirect("../d$$/" + string.Format("{0}", Session["VG_man3"]));
    }
    protected void K0_body(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                // No separator is added here, so the split only cuts the text at its first 'ç':
                // "abcçdef" gives "abc".
                G_Columnas = string.Format("{0}", myData[0]);
                G_Col = G_Columnas.Split('ç');
                LX_body = G_Col[0];
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en la lectura";
        }
        finally { G_ConectaBD.Close(); }
    }
}
