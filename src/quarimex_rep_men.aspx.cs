/*
 * Runs a report menu page that checks the session against the database, fills three selectors from
 * stored procedures, and moves the user on to other pages when a selection changes. Every load
 * first compares the session user name and session code with the pair Y0_Seg reads for the user
 * number, and redirects to the security page on any mismatch. On first load it fills ddlRecon,
 * ddlmodulo and lstmodulo, copies document settings for the selected module into session, and
 * reads the body text and box colour. On postbacks only the document settings and the colour are
 * reapplied, and the colour comes back from ViewState. All database methods share G_ConectaBD,
 * opening and closing it around a single command, so they run one after another and cannot nest.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;


public partial class quarimex_rep_men : System.Web.UI.Page
{
    /// <summary>
    /// One connection per page instance; each reader method opens it, runs one command and closes
    /// it in finally.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
	
    /// <summary>
    /// Appended as literal text to the K0_body and X1_Doc commands rather than passed as a
    /// parameter.
    /// </summary>
    const string G_Clave = "'_#*D//I//O//S*#_'";
    public string[] G_scrip = new string[16];
    private string SG_nusr;
    private string SG_nrec;
    private string SG_nmod;
    private string SG_ntra;
    private string L_prefijo;
    private string L_subfijo;

    /// <summary>
    /// Filled by Y0_Seg from the database and compared in Page_Load with the session values L_cusr
    /// and L_cses; left empty when no row comes back.
    /// </summary>
    private string LX_cusr = "";
    private string LX_cses = "";

    private string L_nusr = "";
    private string L_cusr = "";
    private string L_cses = "";

    private string SEG_cusr;
    private string SEG_cses;
    private string[] G_Col = new string[10];

    public string LX_body = "";
    private string LX_colorBox = "";

    private string G_Columnas;

    /// <summary>
    /// The session check runs on every request, postbacks included, before any control event
    /// handler fires. Because of that, the SG_ values read here are already set when the handlers
    /// below use them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        lnksalida.Text = "<img src=\"../$di/$def/$bot/Boton-Salida.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Salida-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Salida.png\"'/>";

        // The list drives the parent frame named apli in the browser: a click loads the init page
        // for the chosen value, and a double-click loads the application page.
        lstmodulo.Attributes.Add("ondblclick", "parent.apli.location.href = 'quarimex_rep_apl.aspx'");
        lstmodulo.Attributes.Add("onclick", "parent.apli.location.href = 'quarimex_rep_inifrm.aspx?e_ntra='+document.getElementById('lstmodulo').value");

        L_nusr = String.Format("{0}", Session["SG_nusr"]);
        L_cusr = String.Format("{0}", Session["SG_nomu"]);
        L_cses = String.Format("{0}", Session["SG_cses"]);

        // An empty session user number becomes "0" so the security procedure always gets a value.
        if (L_nusr.Length.Equals(0))
        {
            L_nusr = "0";
        }

        // Must run before the comparison below, because it sets LX_cusr and LX_cses. After a
        // SqlException they stay empty, and the comparison then fails because L_cusr is never
        // empty at that point.
        Y0_Seg("quarimex$2013..dt_a$$_$ss @p0", L_nusr);
        // Empty session values get fixed placeholder values, so the comparison below is made
        // against non-empty strings.
        if (L_cusr.Length.Equals(0) || L_cses.Length.Equals(0))
        {
            L_cusr = "$PEPD$";
            L_cses = "_/$%PEPD_/$%_";
        }
        // Both name and session code must match what the database returned, or the request is sent
        // to the security page.
        if ((LX_cusr != L_cusr) | (LX_cses != L_cses))
        {
            Response.Redirect("../quarimex_k_segsis.aspx");
        }

        //-------- Leer la seccion de las variables necesarias para cargar el primer formulario si es que el usuario ya habia logiado antes

        SG_nrec = String.Format("{0}", Session["SG_nrec"]);
        SG_nmod = String.Format("{0}", Session["SG_nmod"]);
        SG_nusr = String.Format("{0}", Session["SG_nusr"]);
        SG_ntra = String.Format("{0}", Session["SG_ntra"]);

        if (!(IsPostBack))
        {
            lbluser.Text = String.Format("{0}", Session["SG_user"]);
            lbluser.ToolTip = String.Format("{0}", Session["SG_nomu"]);
      
            // Fills the three lists in this order. ddlmodulo must be filled before X1_Doc, which
            // reads its SelectedValue.
            A1_LeeRecon("quarimex$2013..dt_a$$_$srec @p0,@p1", SG_nrec, SG_nusr);
            A2_LeeModul("quarimex$2013..dt_a$$_$smod @p0,@p1", SG_nmod, SG_nusr);
            A3_LeeGrep("quarimex$2013..dt_r$$_$$sgrep @p0,@p1", SG_nmod, SG_nusr);

            X1_Doc("quarimex$2013..dt_t$_t$sdoc @p0," + G_Clave, ddlmodulo.SelectedValue);

            // K0_body stores the colour in ViewState, so it must run before K1_ColorBox reads it.
            K0_body("quarimex$2013..dt_a$_a$m$scr001 'r$$'," + G_Clave);
            K1_ColorBox();

            // Evaluates the page's data-binding expressions after LX_body has been set.
            this.DataBind();
        }
        else
        {
            // On postback the lists are kept in ViewState and are not reloaded; the document
            // settings are refreshed for the module currently selected.
            X1_Doc("quarimex$2013..dt_t$_t$sdoc @p0," + G_Clave, ddlmodulo.SelectedValue);
            K1_ColorBox();
        }
    }

    protected SqlCommand fn_Comando(string instruccionSQL, object[] valores)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        for (int i = 0; i < valores.Length; i++)
        {
            comando.Parameters.AddWithValue("@p" + i, valores[i]);
        }
        return comando;
    }

    /// <summary>
    /// Reads the colour name saved by K0_body from ViewState and applies it to all three selectors,
    /// so the colour survives postbacks without another query.
    /// </summary>
    protected void K1_ColorBox()
    {
        LX_colorBox = string.Format("{0}", this.ViewState["LX_colorBox"]);

        ddlRecon.BackColor = System.Drawing.Color.FromName(LX_colorBox);
        ddlmodulo.BackColor = System.Drawing.Color.FromName(LX_colorBox);
        lstmodulo.BackColor = System.Drawing.Color.FromName(LX_colorBox);
    }

    /// <summary>
    /// Adds one item per row: column 0 becomes the value, column 1 the text, and column 2 goes
    /// through fn_Bool to choose the preselected entry. A SqlException only sets the error label,
    /// and the connection is closed in every case.
    /// </summary>
    protected void A1_LeeRecon(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                ListItem li1 = new ListItem();
                G_Columnas = string.Format("{0}ç{1}ç{2}", resultado[0], resultado[1], resultado[2]);
                G_Col = G_Columnas.Split('ç');
                li1.Value = G_Col[0];
                li1.Text = G_Col[1];
                li1.Selected = fn_Bool(G_Col[2]);
                ddlRecon.Items.Add(li1);
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Keeps only the last row's two columns in L_prefijo and L_subfijo. With no rows they stay
    /// null. This method does not catch SqlException.
    /// </summary>
    protected void A1_LeeRecon2(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", resultado[0], resultado[1]);
                G_Col = G_Columnas.Split('ç');
                L_prefijo = G_Col[0];
                L_subfijo = G_Col[1];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void A2_LeeModul(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                ListItem li1 = new ListItem();
                G_Columnas = string.Format("{0}ç{1}ç{2}", resultado[0], resultado[1], resultado[2]);
                G_Col = G_Columnas.Split('ç');
                li1.Value = G_Col[0];
                li1.Text = G_Col[1];
                li1.Selected = fn_Bool(G_Col[2]);
                ddlmodulo.Items.Add(li1);
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //------------------------ LstTransaccion
    protected void A3_LeeGrep(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                ListItem li1 = new ListItem();
                G_Columnas = string.Format("{0}ç{1}", resultado[0], resultado[1]);
                G_Col = G_Columnas.Split('ç');
                li1.Value = G_Col[0];
                li1.Text = G_Col[1];
                lstmodulo.Items.Add(li1);
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Puts column 0 of the last row returned into lbltem, replacing any earlier text.
    /// </summary>
    protected void A0_AsigSalid(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                lbltem.Text = string.Format("{0}", resultado[0]);
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// The selected value is used to look up the folder prefix and page suffix for the redirect.
    /// For example, prefix "abc" and suffix "xyz" give "../abc/quarimex_xyz_k_inisel.aspx".
    /// </summary>
    protected void ddlRecon_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Resets the chosen transaction, since it belongs to the previous selection.
        Session["SG_ntra"] = 0; 

        SG_nrec = String.Format("{0}", Session["SG_nrec"]);
        A1_LeeRecon2("quarimex$2013..dt_a$$_$selrec @p0", ddlRecon.SelectedValue);
        Session["SG_nrec"] = ddlRecon.SelectedValue;

        // Must come after A1_LeeRecon2, which fills L_prefijo and L_subfijo.
        Response.Redirect("../" + L_prefijo + "/quarimex_" + L_subfijo + "_k_inisel.aspx");
    }

    /// <summary>
    /// Stores the new module, clears the transaction and reloads the module init page in this
    /// folder.
    /// </summary>
    protected void ddlmodulo_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["SG_ntra"] = 0; 
        Session["SG_nmod"] = ddlmodulo.SelectedValue;

        Response.Redirect("quarimex_rep_k_inisel.aspx");
    }

    protected void lstmodulo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the ListItem itself; formatting it later with "{0}" gives its Text, which is how
        // the parameters page shows the group name.
        Session["SG_nomt"] = lstmodulo.SelectedItem;
        Session["SG_ntra"] = lstmodulo.SelectedValue;

        SG_ntra = String.Format("{0}", Session["SG_ntra"]);
		
		// SG_nmod and SG_nusr were read from session in Page_Load, which runs before this handler.
		A0_AsigSalid("quarimex$2013..dt_r$$_$$cpyrep @p0,@p1,@p2", SG_nmod, SG_nusr, SG_ntra);
    }

    /// <summary>
    /// Keeps the last row's first two columns as the expected user name and session code for the
    /// check in Page_Load.
    /// </summary>
    protected void Y0_Seg(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", resultado[0], resultado[1]);
                G_Col = G_Columnas.Split('ç');
                LX_cusr = G_Col[0];
                LX_cses = G_Col[1];
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //-----------------------------------funcion-----

    protected bool fn_Bool(string X)
    {

        if (X.Length.Equals(0))
        {
            X = "0";
        }

        if (X.Equals("0"))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Runs the command text as given, with no parameters. The last row sets LX_body, and its
    /// second column goes into ViewState so K1_ColorBox can use it on later postbacks.
    /// </summary>
    protected void K0_body(string instruccionSQL)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", resultado[0], resultado[1]);
                G_Col = G_Columnas.Split('ç');
                LX_body = G_Col[0];
                this.ViewState["LX_colorBox"] = G_Col[1];
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Copies five columns of the last row into session variables for use by other pages. With no
    /// rows, the previous session values stay.
    /// </summary>
    protected void X1_Doc(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = fn_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader resultado = comando.ExecuteReader();
            while (resultado.Read())
            {
                G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}", resultado[0], resultado[1], resultado[2], resultado[3], resultado[4]);
                G_Col = G_Columnas.Split('ç');
                Session["VG_dflu"] = G_Col[0];
                Session["VG_norm"] = G_Col[1];
                Session["VG_man1"] = G_Col[2];
                Session["VG_man2"] = G_Col[3];
                Session["VG_man3"] = G_Col[4];
            }
        }
        catch (SqlException)
        {
            lbltem.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Ends the session in the database for the current user, then redirects to the exit page. The
    /// redirect discards this page's output, including lblInfo. A SqlException here stops the
    /// handler before the redirect.
    /// </summary>
    protected void lnksalida_Click(object sender, EventArgs e)
    {
        SG_nusr = String.Format("{0}", Session["SG_nusr"]);
        lblInfo.Text = "hola:" + SG_nusr;
        A0_AsigSalid("quarimex$2013..dt_a$$_$dses @p0", SG_nusr);
        Response.Redirect("../quarimex_k_inisal.aspx");
    }
}
