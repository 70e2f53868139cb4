/*
 * Builds a page of restriction lines for one report from stored-procedure results. On the first
 * request Page_Load reads four session keys and runs one command through AX_Exec. A0_CargTabs then
 * fills the shared DataSet with five named tables, which A0_MueveTabs and A2_NSNS later read, so
 * the loading has to come first. A2_NSNS turns each T_NC row into a line of dynamically created
 * inputs in phonscrewer. Each line's ids end in the row's first value, and its button script reads
 * those inputs back by id.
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

public partial class  r__quarimex_rep_param0_d : System.Web.UI.Page
{
    /// <summary>
    /// One connection per page instance; each data helper opens and closes it around its own call,
    /// so the helpers run one at a time.
    /// </summary>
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
    String e_ind;
    String e_ncol, e_nlgc, e_fil, e_ncnj;
    
    // boton originar popup
    // i-Insercion a tabla
    // u-Actualizacion de tabla
    // d-Delete de Tabla

    protected void Page_Load(object sender, System.EventArgs e)
    {
        botnscrewer.Attributes.Add("onclick", "fn_para_i(0,document.getElementById('ddlnscolwer').value, document.getElementById('ddlnslcgwer').value, document.getElementById('txtnsfilwer').value, document.getElementById('ddlnscnjwer').value)");
        botnsdelwer.Attributes.Add("onclick", "fn_para_d(document.getElementById('ddlnsdelwer').value)");

        // Runs outside the IsPostBack check, so e_ind is set from the query string on every
        // request; only the first-load command reads it.
        A0_ParEnv();
        
        if (!IsPostBack)
        {
            // Missing session values format to an empty string and fall back to defaults, so every
            // slot in the command strings below gets a value.
            e_napl = string.Format("{0}", Session["e_napl"]);
            if (e_napl.Length.Equals(0)) { e_napl = "1"; }

            L_nusr = string.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }

            L_nmod = string.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length.Equals(0)) { L_nmod = "0"; }

            L_ntra = string.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length.Equals(0)) { L_ntra = "0"; }

            // Only @ind is passed as a parameter; the other values go into the command text. The
            // first column of this command's last row stays in G_String, and lblRep shows it if
            // the report query below returns no rows.
            AX_Exec("quarimex$2013..dt_r$$_$$delwer " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0,@ind", new SqlParameter("@ind", e_ind));

            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";

            // Must run before A0_MueveTabs and A2_NSNS: a table name that was never filled makes
            // Tables[name] null and their loops throw.
            A0_CargTabs();

            // exec sreport [nmod], u_nusr, u_ntra, nrep, 0 -- trae nombre del reporte
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            lblRep.Text = G_String;

            Session["e_napl"] = e_napl;

            A0_MueveTabs("T_EncNS", ddlnscolwer, "");
            A0_MueveTabs("T_Lgc", ddlnslcgwer, "");
            A0_MueveTabs("T_Cnj", ddlnscnjwer, "");
            A0_MueveTabs("T_EliW", ddlnsdelwer, "");

            // The dynamic lines are built only on the first request; on a postback nothing here
            // recreates them.
            A2_NSNS();
        }
    }

    protected void A0_ParEnv()
    {
        e_ind = string.Format("{0}", Request.QueryString["e_ind"]);
        if (e_ind.Length.Equals(0)) { e_ind = "0"; }
    }

    protected void A2_NSNS()
    {
        // exec quarimex$2013..dt_r$$_$$wersel [nmod], u_nusr, u_ntra, nrep, znt

        foreach (DataRow dr in L_dataset.Tables["T_NC"].Rows)
        {
            // Each T_NC row needs six columns, since dr[5] throws otherwise; formatting turns
            // DBNull into an empty string before the split.
            G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}", dr[0], dr[1], dr[2], dr[3], dr[4], dr[5]);
            G_Col = G_Columnas.Split('ç');

            A1_NSCreaWer(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5]);
        }
    }

    protected void A0_CargTabs()
    {
        A01_CargInf("T_EncNS", "quarimex$2013..dt_r$$_$werenca " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
        A01_CargInf("T_Lgc", "quarimex$2013..dt_r$$_$$lgcnomb 2");
        A01_CargInf("T_Cnj", "quarimex$2013..dt_r$$_$$lgcnomb 1");
        // sentencias de de elimina e inserta

        A01_CargInf("T_EliW", "quarimex$2013..dt_r$$_$$werdel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
        A01_CargInf("T_NC", "quarimex$2013..dt_r$$_$$wersel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
    }

    /// <summary>
    /// Reads e_napl from session again because page fields are not kept between requests.
    /// </summary>
    protected void imbatra_Click(object sender, ImageClickEventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0)) { e_napl = "1"; }

        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }

    /// <summary>
    /// Writes one line into phonscrewer: a text box with T_0, drop-downs preselected by T_2, T_3
    /// and T_5, a text box with T_4, and a button; T_1 is unused. Each id is a prefix plus T_0, so
    /// T_0 = "3" gives txtnssecwer3 and ddlnslgcwer3. These prefixes must match the ones
    /// A14_CreaBot writes into its script.
    /// </summary>
    protected void A1_NSCreaWer(String T_0, String T_1, String T_2, String T_3, String T_4, String T_5)
    {
        //                                     T_0     T_1        T_2        T_3      T_4       T_5
        //   exec quarimex$2013..dt_r$$_$$wersel nmod, u_nusr, u_ntra, nrep,    znt

        A12_CreItemText("txtnssecwer", T_0, 20, T_0);

        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlnscolwer", T_0, 200, "T_EncNS", T_2);

        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlnslgcwer", T_0, 110, "T_Lgc", T_3);

        X1_EscHtml("&nbsp;&nbsp;");
        A12_CreItemText("txtnsfilwer", T_0, 200, T_4);

        X1_EscHtml("&nbsp;&nbsp;");
        A13_CreaDDL("ddlnscnjwer", T_0, 40, "T_Cnj", T_5);

        X1_EscHtml("&nbsp;&nbsp;");
        A14_CreaBot("botnscrewer", T_0);

        X1_EscHtml("<br>");
    }

    protected void X1_EscHtml(String Linea)
    {
        Literal literal = new Literal();
        literal.Text = Linea;
        phonscrewer.Controls.Add(literal);
    }

    protected void A12_CreItemText(String Nombre, String Ind, Int32 Tama, String Valor)
    {
        TextBox texto = new TextBox();

        texto.ID = Nombre + Ind;
        texto.Width = Tama;
        texto.Text = Valor;

        phonscrewer.Controls.Add(texto);
    }

    /// <summary>
    /// The list is added to the placeholder and then filled; the preselection matches item text,
    /// not value.
    /// </summary>
    protected void A13_CreaDDL(String Nombre, String Ind, Int32 Tama, String CargTab, String Valor)
    {
        DropDownList lista = new DropDownList();

        lista.ID = Nombre + Ind;
        lista.Width = Tama;

        phonscrewer.Controls.Add(lista);
        A0_MueveTabs(CargTab, lista, Valor);
    }

    protected void A14_CreaBot(String Nombre, String Ind)
    {
        HtmlInputButton boton = new HtmlInputButton();

        boton.ID = Nombre + Ind;
        boton.Name = "Restriccion" + Ind;
        boton.Value = "Restriccion" + Ind;
        // Passes the current values of the line's five inputs, found by the ids A1_NSCreaWer built
        // with the same Ind suffix.
        boton.Attributes.Add("onclick", "fn_para_u(document.getElementById('txtnssecwer" + Ind + "').value, document.getElementById('ddlnscolwer" + Ind + "').value, document.getElementById('ddlnslgcwer" + Ind + "').value, document.getElementById('txtnsfilwer" + Ind + "').value, document.getElementById('ddlnscnjwer" + Ind + "').value);");

        phonscrewer.Controls.Add(boton);
    }

    protected void A01_CargInf(String e_nomtab, String instruccionSQL)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter adapt = new SqlDataAdapter(comando);

        // The Close in finally still runs if Fill throws; closing an already closed connection
        // does nothing, so the second Close after success has no effect.
        try { G_ConectaBD.Open(); adapt.Fill(L_dataset, e_nomtab); G_ConectaBD.Close(); }
        finally { G_ConectaBD.Close(); }
    }

    /// <summary>
    /// Keeps columns 0 and 1 of the last row joined by a space, e.g. ("12", "Ventas") gives "12
    /// Ventas"; with no rows, G_String keeps its earlier value.
    /// </summary>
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
    /// Rebuilds the list from table e_nomtab, with column 0 as value and column 1 as text. An item
    /// is preselected when its text equals L_data, so an empty L_data selects rows whose text is
    /// empty or DBNull. If two rows match, both are marked selected, and a DropDownList rejects
    /// that when it renders.
    /// </summary>
    protected void A0_MueveTabs(String e_nomtab, DropDownList ddllist, String L_data)
    {
        ddllist.Items.Clear();
        foreach (DataRow dr in L_dataset.Tables[e_nomtab].Rows)
        {
            ListItem miItem = new ListItem();

            G_Columnas = string.Format("{0}ç{1}", dr[0], dr[1]);
            G_Col = G_Columnas.Split('ç');

            miItem.Value = G_Col[0];
            miItem.Text = G_Col[1];

            if (G_Col[1] == L_data)
            {
                miItem.Selected = true;
            }
            ddllist.Items.Add(miItem);
        }
    }

    /// <summary>
    /// Keeps only the first column of the last row in G_String; with no rows, G_String is left as
    /// it was.
    /// </summary>
    protected void AX_Exec(String instruccionSQL, params SqlParameter[] parametros)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        comando.Parameters.AddRange(parametros);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader lector = comando.ExecuteReader();
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç", lector[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        }
        finally { G_ConectaBD.Close(); }
    }
}
