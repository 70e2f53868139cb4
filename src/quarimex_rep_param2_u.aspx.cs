/*
 * On its first load, passes the title values from the query string together with session user
 * codes to a stored procedure, then rebuilds the list of titles as rows of editable controls.
 * A0_ParEnv runs on every request, while session codes and all database work happen only outside
 * postbacks. A0_CargTabs loads five named tables into L_dataset that A0_MueveTabs and A2_NTNT read
 * afterwards, so their order matters. The helpers communicate through the shared fields G_String
 * and G_Col: Page_Load reads the label text from G_String after A1_NomRep sets it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class _quarimex_rep_param2_u : System.Web.UI.Page
{
    /// <summary>
    /// A single connection serves all helpers; each opens it and closes it in a finally block, so
    /// it is closed before the next helper opens it again.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    // Variable de Datos               
    DataSet L_dataset = new DataSet();
    // Otras variables
    string G_String, G_Columnas;
    /// <summary>
    /// Overwritten by each Split in the reader and list helpers; the ten preallocated slots are
    /// replaced on first use.
    /// </summary>
    String[] G_Col = new String[10];
    /// <summary>
    /// e_nsec to e_nclr come from A0_ParEnv on every request; e_napl and the L_ codes are filled
    /// only on first load and are null during postbacks.
    /// </summary>
    string e_napl, L_nusr, L_nmod, L_ntra, e_nsec, e_nomt, e_nlet, e_nsiz, e_nclr;

    // Poner acciones en los botones de los titulos

    protected void Page_Load(object sender, EventArgs e)
    {
        // Client script for the create button reads the static controls by ID with 0 as first
        // argument; the delete button passes the value chosen in ddlntdeltit.
        botntcretit.Attributes.Add("onclick", "fn_para_i(0,document.getElementById('txtntnomtit').value,document.getElementById('ddlntlettit').value,document.getElementById('ddlntsiztit').value,document.getElementById('ddlntclrtit').value)");
        botntdeltit.Attributes.Add("onclick", "fn_para_d(document.getElementById('ddlntdeltit').value)");
        // Placed before the postback check so the query-string values exist on every request.
        A0_ParEnv();
        if (!IsPostBack)
        {
            // Obtiene informacion de variables de session
            e_napl = String.Format("{0}", Session["e_napl"]);
            if (e_napl.Length == 0)//Revisa si viene vacio el codigo
            {
                e_napl = "1";
            }
            L_nusr = String.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length == 0)//Revisa si viene vacio el codigo
            {
                L_nusr = "0";
            }
            L_nmod = String.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length == 0)//Revisa si viene vacio el codigo
            {
                L_nmod = "0";
            }
            L_ntra = String.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length == 0)//Revisa si viene vacio el codigo
            {
                L_ntra = "0";
            }
            // Without a query string, these title parameters carry A0_ParEnv's defaults, e.g.
            // @nsec "0" and @nomt "*".
            AX_Exec("quarimex$2013..dt_r$$_$$updtit @nmod,@nusr,@ntra,@napl,0,@nsec,@nomt,@nlet,@nsiz,@nclr",
                new SqlParameter("@nmod", L_nmod), new SqlParameter("@nusr", L_nusr), new SqlParameter("@ntra", L_ntra), new SqlParameter("@napl", e_napl),
                new SqlParameter("@nsec", e_nsec), new SqlParameter("@nomt", e_nomt), new SqlParameter("@nlet", e_nlet), new SqlParameter("@nsiz", e_nsiz), new SqlParameter("@nclr", e_nclr));// Se actualiza el titulo
            lblgrupo.Text = String.Format("{0}", Session["SG_nomt"]) + " : ";
            // Has to come before A0_MueveTabs and A2_NTNT; they look up L_dataset tables by name
            // and a missing table fails with a null reference.
            A0_CargTabs();
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i @nmod,@nusr,@ntra,@napl,0",
                new SqlParameter("@nmod", L_nmod), new SqlParameter("@nusr", L_nusr), new SqlParameter("@ntra", L_ntra), new SqlParameter("@napl", e_napl));
            // Label text is whatever A1_NomRep left in G_String from its last row.
            lblRep.Text = G_String;
            
            // Kept in session so imbatra_Click1 reads the same value, default "1" included.
            Session["e_napl"] = e_napl;
            // Passing "" leaves these fixed lists with no preselected item.
            A0_MueveTabs("T_tlet", ddlntlettit, "");
            A0_MueveTabs("T_tbor", ddlntsiztit, "");
            A0_MueveTabs("T_tclr", ddlntclrtit, "");
            A0_MueveTabs("T_EliT", ddlntdeltit, ""); 
            A2_NTNT();
        }
    }

    /// <summary>
    /// Each of the five query-string values falls back to a default when absent: e_nsec "0", e_nomt
    /// "*", e_nlet "1", e_nsiz "0", e_nclr "1".
    /// </summary>
    protected void A0_ParEnv()
    {
        // Obteniendo Parámetros de ambiente
        e_nsec = String.Format("{0}", Request.QueryString["e_nsec"]);
        if (e_nsec.Length == 0)//Revisa si viene vacio el codigo
        {
            e_nsec = "0";
        }
        e_nomt = String.Format("{0}", Request.QueryString["e_nomt"]);
        if (e_nomt.Length == 0)//Revisa si viene vacio el codigo
        {
            e_nomt = "*";
        }
        e_nlet = String.Format("{0}", Request.QueryString["e_nlet"]);
        if (e_nlet.Length == 0)//Revisa si viene vacio el codigo
        {
            e_nlet = "1";
        }
        e_nsiz = String.Format("{0}", Request.QueryString["e_nsiz"]);
        if (e_nsiz.Length == 0)//Revisa si viene vacio el codigo
        {
            e_nsiz = "0";
        }
        e_nclr = String.Format("{0}", Request.QueryString["e_nclr"]);
        if (e_nclr.Length == 0)//Revisa si viene vacio el codigo
        {
            e_nclr = "1";
        }
    }

    protected void A2_NTNT()
    {
        // Creates one control row per T_NT row from its first five columns; fewer than five
        // columns raises IndexOutOfRangeException.
        foreach (DataRow dr in L_dataset.Tables["T_NT"].Rows)
        {
            A1_NTCreaTit(dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString(), dr[4].ToString());
        }
    }

    // Carga informacion en tablas virtuales
    protected void A0_CargTabs()
    {
        // The three style lookups run without parameters; the last two use the four session codes.
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$color ");
        A01_CargInf("T_EliT", "quarimex$2013..dt_r$$_$$titdel @nmod,@nusr,@ntra,@napl,0",
            new SqlParameter("@nmod", L_nmod), new SqlParameter("@nusr", L_nusr), new SqlParameter("@ntra", L_ntra), new SqlParameter("@napl", e_napl));
        A01_CargInf("T_NT", "quarimex$2013..dt_r$$_$$titsel @nmod,@nusr,@ntra,@napl,0",
            new SqlParameter("@nmod", L_nmod), new SqlParameter("@nusr", L_nusr), new SqlParameter("@ntra", L_ntra), new SqlParameter("@napl", e_napl));
    }

    /// <summary>
    /// Adds one row to phontcretit: a narrow box with T_0, a wide box with T_1, three drop-downs
    /// preselected from T_2, T_3 and T_4, and an update button, spaced apart and ended by a line
    /// break. Every ID gets T_0 as suffix; for T_0 "7" the name box is txtntnomtit7 and the button
    /// botntcretit7.
    /// </summary>
    protected void A1_NTCreaTit(string T_0, string T_1, string T_2, string T_3, string T_4)
    {
        A12_CreItemText("txtntsectit", T_0, 20, T_0);
        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtntnomtit", T_0, 200, T_1);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlntlettit", T_0, 150, "T_tlet", T_2);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlntsiztit", T_0, 100, "T_tbor", T_3);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlntclrtit", T_0, 150, "T_tclr", T_4);
        X1_EscHtml("&nbsp;&nbsp;");
        A14_CreaBot("botntcretit", T_0);
        X1_EscHtml("<br>");
    }

    /// <summary>
    /// Literal text is emitted as raw markup, so the spacer and break strings render as HTML.
    /// </summary>
    protected void X1_EscHtml(string Linea)
    {
        Literal literal = new Literal();
        literal.Text = Linea;
        phontcretit.Controls.Add(literal);
    }

    protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor)
    {
        TextBox texto = new TextBox();
        texto.ID = Nombre + Ind;
        // Implicit int-to-Unit conversion gives a pixel width.
        texto.Width = Tama;
        texto.Text = Valor;
        phontcretit.Controls.Add(texto);
    }

    /// <summary>
    /// Adds the list to the placeholder, then A0_MueveTabs fills it from CargTab and selects the
    /// item whose value equals Valor.
    /// </summary>
    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor)
    {
        DropDownList lista = new DropDownList();
        lista.ID = Nombre + Ind;
        lista.Width = Tama;
        phontcretit.Controls.Add(lista);
        A0_MueveTabs(CargTab, lista, Valor);
    }

    protected void A14_CreaBot(string Nombre, string Ind)
    {
        HtmlInputButton boton = new HtmlInputButton();
        boton.Attributes.Add("title", "Modifica el Titulo" + Ind + "?");
        boton.ID = Nombre + Ind;
        boton.Name = "Titulo" + Ind;
        boton.Value = "Titulo" + Ind;
        // The onclick script finds the row's five controls by the same Ind-suffixed IDs used when
        // they were created and passes their values to fn_para_u.
        boton.Attributes.Add("onclick", "fn_para_u(document.getElementById('txtntsectit" + Ind + "').value,document.getElementById('txtntnomtit" + Ind + "').value,document.getElementById('ddlntlettit" + Ind + "').value,document.getElementById('ddlntsiztit" + Ind + "').value,document.getElementById('ddlntclrtit" + Ind + "').value);");
        phontcretit.Controls.Add(boton);
    }

    /// <summary>
    /// Loads the query result into L_dataset as table e_nomtab; the finally block still closes the
    /// connection if Fill throws.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL, params SqlParameter[] parametros)
    {
        SqlCommand comandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
        comandoSQL.Parameters.AddRange(parametros);
        SqlDataAdapter adaptador = new SqlDataAdapter(comandoSQL);
        try
        {
            G_ConectaBD.Open();
            adaptador.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Later rows overwrite earlier ones, so G_String ends with the first two columns of the last
    /// row joined by a space, e.g. (4, "Mensual") gives "4 Mensual"; with no rows it keeps its
    /// earlier value.
    /// </summary>
    protected void A1_NomRep(string instruccionSQL, params SqlParameter[] parametros)
    {   
        SqlCommand comandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
        comandoSQL.Parameters.AddRange(parametros);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader registros = comandoSQL.ExecuteReader();
            while (registros.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", registros[0], registros[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Clears the list and adds one item per row, value from column 0 and text from column 1. Row
    /// (2, "Rojo") becomes "2çRojo", split into "2" and "Rojo", and is selected when "2" equals
    /// L_data. Splitting into at most 2 parts keeps any ç inside the text.
    /// </summary>
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data)
    {
        ddllist.Items.Clear();

        ListItem dditem;
        foreach (DataRow dr in L_dataset.Tables[e_nomtab].Rows)
        {
            dditem = new ListItem();//constructor del listitem
            G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
            G_Col = G_Columnas.Split(new char[] { 'ç' }, 2);
            dditem.Value = G_Col[0];
            dditem.Text = G_Col[1];
            if (G_Col[0] == L_data)
            {
                dditem.Selected = true;
            }
            ddllist.Items.Add(dditem);
        }
    }

    /// <summary>
    /// Leaves the first column of the last returned row in G_String; with no rows G_String is left
    /// as it was.
    /// </summary>
    protected void AX_Exec(string instruccionSQL, params SqlParameter[] parametros)
    {
        SqlCommand comandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
        comandoSQL.Parameters.AddRange(parametros);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader registros = comandoSQL.ExecuteReader();
            while (registros.Read())
            {
                G_Columnas = String.Format("{0}ç", registros[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void imbatra_Click1(object sender, ImageClickEventArgs e)
    {
        // Taken from session because page fields are empty on this postback; the value is appended
        // to the redirect URL.
        e_napl = String.Format("{0}", Session["e_napl"]);
        if (e_napl.Length == 0)//Revisa si viene vacio el codigo
        {
            e_napl = "1";
        }
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
}
