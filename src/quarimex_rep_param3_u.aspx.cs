/*
 * Builds a page that, on first load, sends column settings from the query string to a stored
 * procedure, then loads lookup tables and the report's column list into a DataSet. It shows the
 * report name and draws one row of editable controls per column inside phomcmodcol. Each row's
 * button sends all thirteen of that row's values to the client script fn_para_u. A single
 * connection and DataSet are shared by the query helpers. A0_CargTabs must run before A2_MCMC,
 * because the row builders read the tables it fills.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#pragma warning disable 1591

/// <summary>
/// Clase r__quarimex_rep_param3_u.
/// </summary>
public partial class r__quarimex_rep_param3_u : System.Web.UI.Page {

    /// <summary>
    /// Holds the last value read by AX_Exec or A1_NomRep. Page_Load calls A1_NomRep after AX_Exec,
    /// so lblRep gets the report name unless that query returns no rows.
    /// </summary>
    private string G_String;
    /// <summary>
    /// Scratch text: row values are joined with 'ç' and split back into G_Col. For example, "3" and
    /// "Total" give "3çTotal", which splits into ["3","Total"].
    /// </summary>
    private string G_Columnas;
    private string e_napl;
    private string L_nusr;
    private string L_nmod;
    private string L_ntra;
    /// <summary>
    /// These fields are filled from the query string by A0_ParEnv on every request and are passed
    /// to the update procedure in Page_Load.
    /// </summary>
    private string e_nsec;
    private string e_nomc;
    private string e_nnum;
    private string e_nali;
    private string e_nact;
    private string e_nval;
    private string e_nlet;
    private string e_nsiz;
    private string e_nclr;
    private string e_funi;
    private string e_nomx;
    private string e_fund;
    private string e_noma;
    private string e_abcd;

    /// <summary>
    /// One connection serves each helper in turn. Each helper opens it and closes it, so calls run
    /// one after another and never overlap.
    /// </summary>
    private SqlConnection G_ConectaBD = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Holds named tables that A0_CargTabs fills. Looking up a name that was never filled returns
    /// null, so reading its Rows throws.
    /// </summary>
    private DataSet L_dataset = new DataSet();
    private string[] G_Col = new string[10];

    /// <summary>
    /// Control lblgrupo.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblgrupo;
    
    /// <summary>
    /// Control lblRep.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblRep;
    
    /// <summary>
    /// Control imbatra.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton imbatra;
    
    /// <summary>
    /// Control phomcmodcol.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.PlaceHolder phomcmodcol;
    
    /// <summary>
    /// Control t_a.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table t_a;

    /// <summary>
    /// Control Label1.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// Control F1.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm F1;

    protected void Page_Load(object sender, EventArgs e) {
        // Runs on postbacks too, so the query-string fields are always set.
        A0_ParEnv();
        if (!IsPostBack) {
            // string.Format turns a missing session key into "", which is then replaced by a
            // default: "1" for the application and "0" for user, module and transaction.
            e_napl = string.Format("{0}", Session["e_napl"]);
            if (e_napl.Length == 0) {
                e_napl = "1";
            }
            L_nusr = string.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length == 0) {
                L_nusr = "0";
            }
            L_nmod = string.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length == 0) {
                L_nmod = "0";
            }
            L_ntra = string.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length == 0) {
                L_ntra = "0";
            }
            // The sixteen values bind to @p0..@p15 in order, with a literal 0 between @p3 and @p4.
            // The update runs before the column list is loaded, so the rows drawn below already
            // show its effect.
            AX_Exec("quarimex$2013..dt_r$$_$$updcol @p0,@p1,@p2,@p3,0,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15;",
                L_nmod, L_nusr, L_ntra, e_napl, e_nsec, e_nnum, e_nali, e_nact, e_nlet, e_nsiz, e_nclr,
                e_nomc, e_funi, e_nomx, e_abcd, e_nval);
            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";
            // Must come before A2_MCMC and every A13_CreaDDL call, which read these tables by
            // name.
            A0_CargTabs();
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
            lblRep.Text = G_String;
            // Stores the possibly defaulted value so imbatra_Click redirects with the same
            // application number.
            Session["e_napl"] = e_napl;
            A2_MCMC();
        }
    }

    /// <summary>
    /// Builds one control row per row of T_MC. Each row must have at least 13 columns, or fila[12]
    /// throws.
    /// </summary>
    protected void A2_MCMC() {
        foreach (DataRow fila in L_dataset.Tables["T_MC"].Rows) {
            // DBNull values format as empty strings, so null database fields become blank text
            // boxes or unmatched dropdown selections.
            G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}",
                fila[0], fila[1], fila[2], fila[3], fila[4], fila[5], fila[6],
                fila[7], fila[8], fila[9], fila[10], fila[11], fila[12]);
            G_Col = G_Columnas.Split('ç');
            A1_MCCreaCol(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5], G_Col[6],
                G_Col[7], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12]);
        }
    }

    /// <summary>
    /// Reads the query string. Most fields default to "1", but e_nsec, e_nsiz and e_nval default to
    /// "0" and e_nomc to "*".
    /// </summary>
    protected void A0_ParEnv() {
        e_nsec = string.Format("{0}", Request.QueryString["e_nsec"]);
        if (e_nsec.Length == 0) {
            e_nsec = "0";
        }
        e_nomc = string.Format("{0}", Request.QueryString["e_nomc"]);
        if (e_nomc.Length == 0) {
            e_nomc = "*";
        }
        e_nnum = string.Format("{0}", Request.QueryString["e_nnum"]);
        if (e_nnum.Length == 0) {
            e_nnum = "1";
        }
        e_nali = string.Format("{0}", Request.QueryString["e_nali"]);
        if (e_nali.Length == 0) {
            e_nali = "1";
        }
        e_nact = string.Format("{0}", Request.QueryString["e_nact"]);
        if (e_nact.Length == 0) {
            e_nact = "1";
        }
        e_nlet = string.Format("{0}", Request.QueryString["e_nlet"]);
        if (e_nlet.Length == 0) {
            e_nlet = "1";
        }
        e_nsiz = string.Format("{0}", Request.QueryString["e_nsiz"]);
        if (e_nsiz.Length == 0) {
            e_nsiz = "0";
        }
        e_nclr = string.Format("{0}", Request.QueryString["e_nclr"]);
        if (e_nclr.Length == 0) {
            e_nclr = "1";
        }
        // These six have no default, so an absent key yields an empty string; e_funi, e_nomx,
        // e_abcd and e_nval are sent to the update procedure.
        e_funi = string.Format("{0}", Request.QueryString["e_funi"]);
        e_nomx = string.Format("{0}", Request.QueryString["e_nomx"]);
        e_fund = string.Format("{0}", Request.QueryString["e_fund"]);
        e_noma = string.Format("{0}", Request.QueryString["e_noma"]);
        e_abcd = string.Format("{0}", Request.QueryString["e_abcd"]);
        e_nval = string.Format("{0}", Request.QueryString["e_nval"]);
        if (e_nval.Length == 0) {
            e_nval = "0";
        }
    }

    /// <summary>
    /// The table names given here are the keys that A13_CreaDDL receives through A1_MCCreaCol.
    /// </summary>
    protected void A0_CargTabs() {
        A01_CargInf("T_alin", "quarimex$2013..dt_a$$_$$alin ");
        A01_CargInf("T_activ", "quarimex$2013..dt_a$$_$$activ ");
        A01_CargInf("T_numeric", "quarimex$2013..dt_a$$_$$numeric ");
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$color ");
        // Parameters @p0..@p3 are module, user, transaction and application, followed by a literal
        // 0.
        A01_CargInf("T_MC", "quarimex$2013..dt_r$$_$$colsel @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
        // Only displays the call as text with the values spliced in; this string is never
        // executed.
        Label1.Text = "quarimex$2013..dt_r$$_$$colsel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0";
    }

    /// <summary>
    /// Each control ID is a fixed prefix plus T_0; for example, T_0 "4" gives txtmcseccol4 and
    /// ddlmcalicol4. T_0 values must differ between rows, or IDs repeat. The button's script
    /// rebuilds the same IDs to read the values.
    /// </summary>
    protected void A1_MCCreaCol(string T_0, string T_1, string T_2, string T_3, string T_4, string T_5, string T_6, string T_7, string T_8, string T_9, string T_10, string T_11, string T_12) {
        // Camb 1 makes the sequence box read-only, and txtnoma below is locked the same way.
        A12_CreItemText("txtmcseccol", T_0, 30, T_0, 1);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnomcol", T_0, 200, T_1, 0);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnumcol", T_0, 30, T_2, 0);
        X1_EscHtml("&nbsp;&nbsp;");
        // T_3 preselects the matching item by its value, which comes from the first column of
        // T_alin.
        A13_CreaDDL("ddlmcalicol", T_0, 50, "T_alin", T_3);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcactcol", T_0, 40, "T_activ", T_4);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcletcol", T_0, 150, "T_tlet", T_5);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcsizcol", T_0, 40, "T_tbor", T_6);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcclrcol", T_0, 100, "T_tclr", T_7);
        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtfuni", T_0, 100, T_8, 0);
        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtnomc", T_0, 100, T_9, 0);
        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtfund", T_0, 100, T_10, 0);
        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtnoma", T_0, 100, T_11, 1);
        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlnumeric", T_0, 40, "T_numeric", T_12);
        X1_EscHtml("&nbsp;&nbsp;");
        A14_CreaBot("botmcmodcol", T_0);
        X1_EscHtml("<br>");
    }

    protected void X1_EscHtml(string Linea) {
        Literal literal = new Literal();
        literal.Text = Linea;
        phomcmodcol.Controls.Add(literal);
    }

    /// <summary>
    /// When Camb is positive, the box is read-only with a gray background, white text and a double
    /// border; zero leaves it editable.
    /// </summary>
    protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor, int Camb) {
        TextBox texto = new TextBox();
        texto.ID = Nombre + Ind;
        texto.Width = Unit.Pixel(Tama);
        texto.Text = Valor;
        if (Camb > 0) {
            texto.BorderStyle = BorderStyle.Double;
            texto.ForeColor = System.Drawing.Color.White;
            texto.BackColor = System.Drawing.Color.FromName("Gray");
            texto.ReadOnly = true;
        }
        phomcmodcol.Controls.Add(texto);
    }

    /// <summary>
    /// The list is added to the placeholder before A0_MueveTabs fills it and selects Valor.
    /// </summary>
    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor) {
        DropDownList lista = new DropDownList();
        lista.ID = Nombre + Ind;
        lista.Width = Unit.Pixel(Tama);
        phomcmodcol.Controls.Add(lista);
        A0_MueveTabs(CargTab, lista, Valor);
    }

    /// <summary>
    /// The onclick script passes the thirteen control values in the same order that A1_MCCreaCol
    /// creates the controls. Name and Value both read "Col" plus the index, for example "Col4".
    /// </summary>
    protected void A14_CreaBot(string Nombre, string Ind) {
        HtmlInputButton boton = new HtmlInputButton();
        boton.Attributes.Add("title", "Modifica la Columna" + Ind + "?");
        boton.ID = Nombre + Ind;
        boton.Name = "Col" + Ind;
        boton.Value = "Col" + Ind;
        boton.Attributes.Add("onclick",
            "fn_para_u(document.getElementById('txtmcseccol" + Ind +
            "').value,document.getElementById('txtmcnomcol" + Ind +
            "').value,document.getElementById('txtmcnumcol" + Ind +
            "').value,document.getElementById('ddlmcalicol" + Ind +
            "').value,document.getElementById('ddlmcactcol" + Ind +
            "').value,document.getElementById('ddlmcletcol" + Ind +
            "').value,document.getElementById('ddlmcsizcol" + Ind +
            "').value,document.getElementById('ddlmcclrcol" + Ind +
            "').value,document.getElementById('txtfuni" + Ind +
            "').value,document.getElementById('txtnomc" + Ind +
            "').value,document.getElementById('txtfund" + Ind +
            "').value,document.getElementById('txtnoma" + Ind +
            "').value,document.getElementById('ddlnumeric" + Ind +
            "').value);");
        phomcmodcol.Controls.Add(boton);
    }

    protected void X2_AgregaParams(SqlCommand comando, object[] valores) {
        for (int i = 0; i < valores.Length; i++) {
            comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
        }
    }

    /// <summary>
    /// Fills the named table of L_dataset. The finally block closes the connection even when Fill
    /// throws.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        SqlDataAdapter adaptador = new SqlDataAdapter(comando);
        try {
            G_ConectaBD.Open();
            adaptador.Fill(L_dataset, e_nomtab);
        } finally {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Keeps only the last row read, joining its first two columns with a space; for example, "12"
    /// and "Ventas" give "12 Ventas". With no rows, G_String keeps its earlier value.
    /// </summary>
    protected void A1_NomRep(string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        // Open is outside the try, so a failed Open throws without reaching Close.
        G_ConectaBD.Open();
        try {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read()) {
                G_Columnas = string.Format("{0}ç{1}", lector[0], lector[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];
            }
        } finally {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Clears the list and adds one item per row, taking the value from the first column and the
    /// text from the second. Every item whose value equals L_data is marked selected; for example,
    /// with L_data "2", the row ("2","Arial") is preselected.
    /// </summary>
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data) {
        ddllist.Items.Clear();
        ListItem elemento;
        foreach (DataRow fila in L_dataset.Tables[e_nomtab].Rows) {
            elemento = new ListItem();
            G_Columnas = string.Format("{0}ç{1}", fila[0], fila[1]);
            G_Col = G_Columnas.Split('ç');
            elemento.Value = G_Col[0];
            elemento.Text = G_Col[1];
            if (G_Col[0] == L_data) {
                elemento.Selected = true;
            }
            ddllist.Items.Add(elemento);
        }
    }

    /// <summary>
    /// Stores the first column of the last row returned. The trailing 'ç' makes Split yield two
    /// pieces, and only the first is kept.
    /// </summary>
    protected void AX_Exec(string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        G_ConectaBD.Open();
        try {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read()) {
                G_Columnas = string.Format("{0}ç", lector[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        } finally {
            G_ConectaBD.Close();
        }
    }

    /// <summary>
    /// Reads the application number from session, falling back to "1", and navigates to
    /// quarimex_rep_param.aspx.
    /// </summary>
    protected void imbatra_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length == 0) {
            e_napl = "1";
        }
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
}

#pragma warning restore 1591
