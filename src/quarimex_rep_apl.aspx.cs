/*
 * Lists reports in two list boxes and sends the user on to parameter pages or report windows. The
 * first request fills both boxes from database queries built from the SG_nmod, SG_nusr and SG_ntra
 * session values. Picking an item in either box refills the other box. It then splits the item
 * value on ':' and writes a client script into G_scrip that opens a report window for the second
 * part, and stores that part in session as SG_napl. The SG_vers session value (0 for the first
 * box, 1 for the second) controls what the image buttons do. All database helpers share one
 * connection, opening and closing it inside each call, so they run one after another and never
 * nested.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class r__quarimex_rep_apl : System.Web.UI.Page
{
    protected ImageButton imbInicio;
    protected ImageButton imbPara;
    protected ImageButton imbElim;
    protected TableCell TableCell1;
    protected TableRow TableRow1;
    protected Table tabla_x;
    protected Label lbl_mens;
    protected Label lblrecon;
    protected Label lblRep;
    protected ListBox lisRep;
    protected ListBox lisRep2;
    protected Table tabla_aa;
    protected HtmlForm Form2;

    /// <summary>
    /// Created with each page instance; K0_body, A0_ListaGrup and X0_Exec each open it and close it
    /// in finally.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Passed as the last argument of the K0_body query; the embedded single quotes make it a SQL
    /// string literal.
    /// </summary>
    String G_Clave = "'YOUR_KEY_HERE'";
    String LX_Apl = "";
    string G_Titulo;
    /// <summary>
    /// Only index 1 is read, so every selected value must contain a ':'; a value without one leaves
    /// a one-element array and indexing [1] throws.
    /// </summary>
    private string[] G_Apl = new string[2];
    /// <summary>
    /// Slots 1 to 15 are written by the two selection handlers before DataBind; slot 0 is never set
    /// in this class.
    /// </summary>
    public string[] G_scrip = new string[16];
    private string[] G_Col = new string[10];
    public string LX_body = "";
    private string LX_nusr, LX_nmod, LX_ntra;
    int SG_vers;
    string G_Columnas;

    protected void Page_Load(object sender, EventArgs e)
    {
        // fn_report0 and fn_report1 are defined only by the script each selection handler writes,
        // so a double-click before a selection finds no function.
        lisRep.Attributes.Add("ondblclick", "fn_report0()");
        lisRep2.Attributes.Add("ondblclick", "fn_report1()");
        LX_nusr = string.Format("{0}", Session["SG_nusr"]);
        LX_nmod = string.Format("{0}", Session["SG_nmod"]);
        LX_ntra = string.Format("{0}", Session["SG_ntra"]); 

        // List items persist across postbacks through view state, so the lists are loaded only
        // once here; later refills happen in the handlers.
        if (!IsPostBack)
        {

            A0_ListaGrup("quarimex$2013..dt_r$$_$$sreport " + LX_nmod + "," + LX_nusr + "," + LX_ntra + ",0", lisRep);
            A0_ListaGrup("quarimex$2013..dt_r$$_$$sreport_1 " + LX_nmod + "," + LX_nusr + "," + LX_ntra + ",1", lisRep2);
            // X0_Exec leaves G_Titulo set to the first column of the last row returned, which the
            // next line uses as the label prefix.
            X0_Exec("quarimex$2013..dt_a$$_$recon 4");
            lblrecon.Text = G_Titulo + " de: ";
            lblRep.Text = string.Format("{0}", Session["SG_nomt"]);
            lbl_mens.Text = string.Format("{0}", Session["SG_napl"]);
        }
        // Runs on every request, postbacks included, so LX_body and the label colors are read
        // again before DataBind.
        K0_body("quarimex$2013..dt_a$_a$f$scr003 'r$$'," + G_Clave);
        this.DataBind();

    }
    protected void K1_ColorBox(string LX_colorBox)
    {
        lblrecon.ForeColor = System.Drawing.Color.FromName(LX_colorBox);
        lblRep.ForeColor = System.Drawing.Color.FromName(LX_colorBox);
    }
    /// <summary>
    /// Example: a selected value "a:5" gives G_Apl ["a","5"]; the script then opens
    /// quarimex_rep_rep.aspx?e_napl=5 and SG_napl becomes "5". Each branch of the switch produces
    /// the same open call.
    /// </summary>
    protected void lisRep_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clearing and reloading the other box drops its selection, so only one box has a selected
        // item after a postback.
        lisRep2.Items.Clear();
        A0_ListaGrup("quarimex$2013..dt_r$$_$$sreport_1 " + LX_nmod + "," + LX_nusr + "," + LX_ntra + ",1", lisRep2);
        LX_Apl = lisRep.SelectedValue;
        G_Apl = LX_Apl.Split(':');

        G_scrip[1] = "<script language='JavaScript'> \n";
        G_scrip[2] = "<!-- \n";
        G_scrip[3] = "  function fn_report0() { \n";
        G_scrip[4] = "  if(window.repwindow) \n";
        G_scrip[5] = "    repwindow.close(); \n";
        switch (G_Apl[1])
        {
            case "2": G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
            case "3": G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
            default: G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
        }
        G_scrip[7] = "} \n";
        G_scrip[8] = "  function fn_cerrar() { \n";
        G_scrip[9] = "   repwindow.close(); } \n";
        G_scrip[10] = "function fn_datbus() { \n";
        G_scrip[11] = "  if(window.repwindow) \n";
        G_scrip[12] = "    repwindow.close(); \n";
        G_scrip[13] = "repwindow = window.open('quarimex_rep_parver.aspx','','top=40,left=70,Height=600,Width=700');} \n";
        G_scrip[14] = "// --> \n";
        G_scrip[15] = "</script> \n";

        this.DataBind();
        // SG_vers 0 marks the first box as the source, which lets imbPara_Click redirect and makes
        // imbPara2_Click and imbElim_Click do nothing.
        Session["SG_vers"] = 0 ;
        Session["SG_napl"] = G_Apl[1];
        // Page, rows-per-page and row count are stored as doubles, so pages that read them back
        // must convert from double.
        Session["SG_pag"] = 1.0;
        Session["SG_rxp"] = 20.0;
        Session["SG_nren"] = 0.0;
        lbl_mens.Text = string.Format("{0}", Session["SG_napl"]);
    }
    /// <summary>
    /// Mirrors the first-box handler but targets quarimex_rep_rep1.aspx and sets SG_vers to 1.
    /// Slots 10 to 13 are only JavaScript comments, so fn_datbus is not defined after this
    /// selection.
    /// </summary>
    protected void lisRep2_SelectedIndexChanged(object sender, EventArgs e)
    {
        lisRep.Items.Clear();
        A0_ListaGrup("quarimex$2013..dt_r$$_$$sreport " + LX_nmod + "," + LX_nusr + "," + LX_ntra + ",0", lisRep);
        LX_Apl = lisRep2.SelectedValue;
        G_Apl = LX_Apl.Split(':');
        G_scrip[1] = "<script language='JavaScript'> \n";
        G_scrip[2] = "<!-- \n";
        G_scrip[3] = "  function fn_report1() { \n";
        G_scrip[4] = "  if(window.repwindow) \n";
        G_scrip[5] = "    repwindow.close(); \n";
        switch (G_Apl[1])
        {
            case "2": G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep1.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
            case "3": G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep1.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
            default: G_scrip[6] = "    repwindow=window.open('quarimex_rep_rep1.aspx?e_napl=" + G_Apl[1] + "','',''); \n"; break;
        }
        G_scrip[7] = "} \n";
        G_scrip[8] = "  function fn_cerrar() { \n";
        G_scrip[9] = "   repwindow.close(); } \n";
        G_scrip[10] = "// \n";
        G_scrip[11] = "// \n";
        G_scrip[12] = "// \n";
        G_scrip[13] = "// \n";
        G_scrip[14] = "// --> \n";
        G_scrip[15] = "</script> \n";
        this.DataBind();
        Session["SG_vers"] = 1;
        Session["SG_napl"] = G_Apl[1];
        Session["SG_pag"] = 1.0;
        Session["SG_rxp"] = 20.0;
        Session["SG_nren"] = 0.0;
    }
    protected void imbPara_Click(object sender, ImageClickEventArgs e)
    {
        // SG_napl is "0" after imbInicio_Click or a delete. A missing session value formats as ""
        // and does not return here; Convert.ToInt32 then turns null into 0, so the redirect runs
        // with an empty e_napl.
        if (string.Format("{0}", Session["SG_napl"]).Equals("0")) return;
        SG_vers = Convert.ToInt32(Session["SG_vers"]);
        if (SG_vers == 0)
        { Response.Redirect("quarimex_rep_param.aspx?e_napl=" + string.Format("{0}", Session["SG_napl"])); }
    }
    protected void imbInicio_Click(object sender, ImageClickEventArgs e)
    {
        // Stored as the integer 0, which the check in imbPara_Click formats as "0".
        Session["SG_napl"] = 0;
        Response.Redirect("quarimex_rep_inifrm.aspx");
    }
    protected void imbPara2_Click(object sender, ImageClickEventArgs e)//Reportes personalizados
    {
        // Acts only after a selection in the second box; with SG_vers 0 or missing, the click does
        // nothing.
        SG_vers = Convert.ToInt32(Session["SG_vers"]);
        if (SG_vers == 1)
        { Response.Redirect("quarimex_rep_parper.aspx?e_napl=" + string.Format("{0}", Session["SG_napl"])); }
    }
    /// <summary>
    /// Needs a selected item in the second box whose value contains ':'. TryParse only stops a
    /// non-numeric second part. The success text is set before the delete runs, and a SqlException
    /// in X0_Exec overwrites it with the error text.
    /// </summary>
    protected void imbElim_Click(object sender, ImageClickEventArgs e)
    {
        SG_vers = Convert.ToInt32(Session["SG_vers"]);
        if (SG_vers == 1)
        {
            LX_Apl = lisRep2.SelectedValue;
            G_Apl = LX_Apl.Split(':');
            int L_nrep;
            if (!int.TryParse(G_Apl[1], out L_nrep)) return;
            lbl_mens.Text = "El Numero de Reporte personalizado :(" + G_Apl[1] + "). Fue Borrado Satisfactoriamente.";
            X0_Exec("quarimex$2013..dt_r$$_$$delver " + LX_nmod + "," + LX_nusr + "," + LX_ntra + "," + L_nrep);
            lisRep2.Items.Clear();
            A0_ListaGrup("quarimex$2013..dt_r$$_$$sreport_1 " + LX_nmod + "," + LX_nusr + "," + LX_ntra + ",1", lisRep2);
            // Resetting both values means further delete or parameter clicks do nothing until the
            // user makes a new selection.
            Session["SG_vers"] = 0;
            Session["SG_napl"] = 0;
        }

    }
    // Carga el codigo del background desde la tabla
    protected void K0_body(string instruccionSQL)
    {

        // Every row overwrites LX_body and the label colors, so the last row wins; with no rows,
        // LX_body stays "" and the colors are left unchanged.
        SqlCommand Sqmd = new SqlCommand(instruccionSQL,G_ConectaBD);

        // Open sits outside the try, so a failure to connect is not caught by the handler below.
        G_ConectaBD.Open();
        try
        {
            SqlDataReader Lector = Sqmd.ExecuteReader();
            while (Lector.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", Lector[0], Lector[1]);
                // Joining on 'ç' and splitting again assumes the first column holds no 'ç'; if it
                // does, G_Col[1] gets part of the first column instead of the color.
                G_Col = G_Columnas.Split('ç');
                LX_body= G_Col[0];
                K1_ColorBox(G_Col[1]);
            }
        }
        catch (SqlException)
        {
            // Only SqlException is handled; any other exception reaches the page after the
            // connection is closed.
            lbl_mens.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    // Carga el combo para la busqueda
    protected void A0_ListaGrup(string instruccionSQL, ListBox ddllist)
    {

        // Appends without clearing, so callers clear the box first to avoid duplicate entries.
        // Column 2 becomes the value, and columns 0 and 1 joined with a space become the text.
        SqlCommand Sqmd = new SqlCommand(instruccionSQL, G_ConectaBD);

        G_ConectaBD.Open();

        try
        {
            SqlDataReader Lector = Sqmd.ExecuteReader();
            while (Lector.Read())
            {
                ListItem lstitem = new ListItem();

                lstitem.Value = Lector[2].ToString();
                lstitem.Text = Lector[0] + " " + Lector[1];
                ddllist.Items.Add(lstitem);
            }
        }
        catch (SqlException)
        {
            lbl_mens.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    // Hace ejecuciones en la Bd 
    protected void X0_Exec(string instruccionSQL)
    {
        // Reads rows instead of only executing; G_Titulo ends up holding the first column of the
        // last row, and a query that returns no rows leaves it unchanged.
        SqlCommand Sqmd = new SqlCommand(instruccionSQL, G_ConectaBD);

        G_ConectaBD.Open();
        try
        {
            SqlDataReader Lector = Sqmd.ExecuteReader();
            while (Lector.Read())
            {
                G_Titulo = string.Format("{0}", Lector[0]);
            }
        }
        catch (SqlException)
        {
            lbl_mens.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
}
