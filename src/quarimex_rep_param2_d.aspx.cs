using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#pragma warning disable 1591

/// <summary>
/// Clase r__quarimex_rep_param2_d.
/// </summary>
public partial class r__quarimex_rep_param2_d : System.Web.UI.Page {
    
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
    /// Control txtntsectit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtntsectit;
    
    /// <summary>
    /// Control txtntnomtit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtntnomtit;
    
    /// <summary>
    /// Control ddlntlettit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlntlettit;
    
    /// <summary>
    /// Control ddlntsiztit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlntsiztit;
    
    /// <summary>
    /// Control ddlntclrtit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlntclrtit;
    
    /// <summary>
    /// Control botntcretit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botntcretit;
    
    /// <summary>
    /// Control ddlntdeltit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlntdeltit;
    
    /// <summary>
    /// Control botntdeltit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputButton botntdeltit;

    /// <summary>
    /// Control phontcretit.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo desde el archivo de diseñador al archivo de código subyacente.
    /// </remarks>
    protected global::System.Web.UI.WebControls.PlaceHolder phontcretit;
    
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

    private string G_String;
    private string G_Columnas;
    private string e_napl;
    private string L_nusr;
    private string L_nmod;
    private string L_ntra;
    private string e_nsec;
    private string e_nomt;
    private string e_nlet;
    private string e_nsiz;
    private string e_nclr;

    /// <summary>
    /// Every helper opens and closes this one connection around its own statement.
    /// </summary>
    private SqlConnection G_ConectaBD = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
    private DataSet L_dataset = new DataSet();
    private string[] G_Col = new string[10];

    protected void Page_Load(object sender, EventArgs e) {
        // The client handlers read the fixed controls by ID, so renamed controls need matching
        // strings here.
        botntcretit.Attributes.Add("onclick", "fn_para_i(0,document.getElementById('txtntnomtit').value,document.getElementById('ddlntlettit').value,document.getElementById('ddlntsiztit').value,document.getElementById('ddlntclrtit').value)");
        botntdeltit.Attributes.Add("onclick", "fn_para_d(document.getElementById('ddlntdeltit').value)");
        // Runs on every request, before the postback check, so e_nsec is set for the statement
        // below.
        A0_ParEnv();
        if (!IsPostBack) {
            // A missing session entry formats to an empty string. e_napl then defaults to "1" and
            // the others to "0".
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
            // Runs before A0_CargTabs, so the title lists loaded next already reflect it. On a
            // first visit without e_nsec, it runs with "0". @p0 to @p4 take the five values in the
            // order given.
            AX_Exec("quarimex$2013..dt_r$$_$$deltit @p0,@p1,@p2,@p3,0,@p4", L_nmod, L_nusr, L_ntra, e_napl, e_nsec);
            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";
            A0_CargTabs();
            // The same positional numbering applies: @p0 to @p3 are L_nmod, L_nusr, L_ntra and
            // e_napl.
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
            // If the statement returns no rows, G_String keeps whatever value it had before.
            lblRep.Text = G_String;
            // Stored back so imbatra_Click1 can build the return address from it.
            Session["e_napl"] = e_napl;
            A0_MueveTabs("T_tlet", ddlntlettit, "");
            A0_MueveTabs("T_tbor", ddlntsiztit, "");
            A0_MueveTabs("T_tclr", ddlntclrtit, "");
            A0_MueveTabs("T_EliT", ddlntdeltit, "");
            // The per-row controls are built only on the first request. A postback does not
            // recreate them.
            A2_NTNT();
        }
    }

    protected void A0_ParEnv() {
        // A missing query value becomes "0".
        e_nsec = string.Format("{0}", Request.QueryString["e_nsec"]);
        if (e_nsec.Length == 0) {
            e_nsec = "0";
        }
    }

    protected void A2_NTNT() {
        // T_NT needs at least five columns. ToString turns null columns into empty strings.
        foreach (DataRow fila in L_dataset.Tables["T_NT"].Rows) {
            A1_NTCreaTit(fila[0].ToString(), fila[1].ToString(), fila[2].ToString(), fila[3].ToString(), fila[4].ToString());
        }
    }

    protected void A0_CargTabs() {
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$color ");
        // Placeholders are numbered from @p0 in argument order. The three lookups above pass no
        // values and get no parameters.
        A01_CargInf("T_EliT", "quarimex$2013..dt_r$$_$$titdel @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
        A01_CargInf("T_NT", "quarimex$2013..dt_r$$_$$titsel @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
    }

    /// <summary>
    /// Every control ID in the row ends with T_0, so T_0 must be unique per row or ASP.NET rejects
    /// the duplicate IDs.
    /// </summary>
    protected void A1_NTCreaTit(string T_0, string T_1, string T_2, string T_3, string T_4) {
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

    protected void X1_EscHtml(string Linea) {
        Literal literal = new Literal();
        literal.Text = Linea;
        phontcretit.Controls.Add(literal);
    }

    protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor) {
        TextBox texto = new TextBox();
        texto.ID = Nombre + Ind;
        // Unit.Pixel gives the same width the implicit int conversion would.
        texto.Width = Unit.Pixel(Tama);
        texto.Text = Valor;
        phontcretit.Controls.Add(texto);
    }

    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor) {
        DropDownList lista = new DropDownList();
        lista.ID = Nombre + Ind;
        lista.Width = Unit.Pixel(Tama);
        phontcretit.Controls.Add(lista);
        A0_MueveTabs(CargTab, lista, Valor);
    }

    protected void A14_CreaBot(string Nombre, string Ind) {
        HtmlInputButton boton = new HtmlInputButton();
        boton.Attributes.Add("title", "Modifica el Titulo" + Ind + "?");
        boton.ID = Nombre + Ind;
        boton.Name = "Titulo" + Ind;
        boton.Value = "Titulo" + Ind;
        // Each ID must match one created in A1_NTCreaTit, because the script finds the controls by
        // these strings.
        boton.Attributes.Add("onclick",
            "fn_para_u(document.getElementById('txtntsectit" + Ind +
            "').value,document.getElementById('txtntnomtit" + Ind +
            "').value,document.getElementById('ddlntlettit" + Ind +
            "').value,document.getElementById('ddlntsiztit" + Ind +
            "').value,document.getElementById('ddlntclrtit" + Ind +
            "').value);");
        phontcretit.Controls.Add(boton);
    }

    protected void X2_AgregaParams(SqlCommand comando, object[] valores) {
        for (int i = 0; i < valores.Length; i++) {
            comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
        }
    }

    /// <summary>
    /// With no values, the command carries no parameters.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        SqlDataAdapter adaptador = new SqlDataAdapter(comando);
        try {
            // Open sits inside the try, so the finally block runs even if opening fails. Close on
            // a connection that never opened has no effect.
            G_ConectaBD.Open();
            adaptador.Fill(L_dataset, e_nomtab);
        } finally {
            G_ConectaBD.Close();
        }
    }

    protected void A1_NomRep(string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        // Open sits outside the try here. If it throws, nothing is left open.
        G_ConectaBD.Open();
        try {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read()) {
                // Only the first two columns are used, and with several rows the last one wins.
                // For example, "a" and "b" give "a b".
                G_Columnas = string.Format("{0}ç{1}", lector[0], lector[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];
            }
        } finally {
            G_ConectaBD.Close();
        }
    }

    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data) {
        // Cleared first, so calling this again replaces the items instead of appending.
        ddllist.Items.Clear();
        ListItem elemento;
        foreach (DataRow fila in L_dataset.Tables[e_nomtab].Rows) {
            elemento = new ListItem();
            G_Columnas = string.Format("{0}ç{1}", fila[0], fila[1]);
            // Split into at most two parts, so a 'ç' in the text stays part of it.
            G_Col = G_Columnas.Split(new char[] { 'ç' }, 2);
            elemento.Value = G_Col[0];
            elemento.Text = G_Col[1];
            // Matched on the value. If two rows match, the list has two selected items, which
            // DropDownList refuses when rendering.
            if (G_Col[0] == L_data) {
                elemento.Selected = true;
            }
            ddllist.Items.Add(elemento);
        }
    }

    protected void AX_Exec(string instruccionSQL, params object[] valores) {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        X2_AgregaParams(comando, valores);
        G_ConectaBD.Open();
        try {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read()) {
                // Only the first column of the last row is kept.
                G_Columnas = string.Format("{0}ç", lector[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        } finally {
            G_ConectaBD.Close();
        }
    }

    protected void imbatra_Click1(object sender, System.Web.UI.ImageClickEventArgs e) {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length == 0) {
            e_napl = "1";
        }
        // Response.Redirect ends the current request here, so nothing after it runs.
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
}

#pragma warning restore 1591
