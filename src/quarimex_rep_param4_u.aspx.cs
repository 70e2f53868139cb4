/*
 * Builds an editing grid of column settings for one report. Numeric settings come from the query
 * string on every request, and module, user and transaction ids come from session. On the first
 * request only, the page runs a stored command with all of them and loads several lookup tables
 * plus a column list into one shared DataSet. It then writes, for each column-list row, a line of
 * generated text boxes, drop-down lists and a button into the placeholder phomcmodcol. The lookup
 * tables must be loaded before the drop-down lists are built, because the lists read them by table
 * name.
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
using System.Drawing;

public partial class r__quarimex_rep_param4_u : System.Web.UI.Page
{
    /// <summary>
    /// One connection shared by every database helper. Each helper opens and closes it around its
    /// own command, so the helpers run one after another and never nested.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Holds the lookup tables and the T_MC column list loaded by A0_CargTabs. A2_MCMC and
    /// A0_MueveTabs read them back by these table names.
    /// </summary>
    DataSet L_dataset = new DataSet();
    /// <summary>
    /// Written by both AX_Exec and A1_NomRep, so its value depends on which of them ran last.
    /// </summary>
    String G_String;
    String G_Columnas;
    /// <summary>
    /// Scratch buffer reused by every reader: the row values are joined with 'ç' and split back, so
    /// each field lands at its column index.
    /// </summary>
    String[] G_Col = new String[10];
    String e_napl;
    String L_nusr;
    String L_nmod;
    String L_ntra;
    String e_nsec;
    String e_nomc;
    String e_nnum;
    String e_nali;
    String e_nact;
    String e_nlet;
    String e_nsiz;
    String e_nclr;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Query-string settings are read on every request, including postbacks. Everything inside
        // the block below runs only on the first request, so the generated controls exist only in
        // that render.
        A0_ParEnv();
        if (!IsPostBack)
        {
            e_napl = string.Format("{0}", Session["e_napl"]);
            if (e_napl.Length.Equals(0)) { e_napl = "1"; }
            L_nusr = string.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }
            L_nmod = string.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length.Equals(0)) { L_nmod = "0"; }
            L_ntra = string.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length.Equals(0)) { L_ntra = "0"; }
            // Arguments are module, user, transaction, application, a literal 0, then the seven
            // numeric settings from A0_ParEnv, spliced into the command text in that order.
            AX_Exec("quarimex$2013..dt_r$$_$$updcol_c " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0," + e_nsec+ "," + e_nnum
                + "," + e_nali + "," + e_nact + "," + e_nlet + "," + e_nsiz + "," + e_nclr);
            lblgrupo.Text = Session["SG_nomt"] + " : ";
            // Lookup tables must exist before A2_MCMC builds the drop-down lists that read them.
            A0_CargTabs();
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            // If the report-name command returns no rows, G_String still holds what AX_Exec left,
            // and the label shows that value.
            lblRep.Text = G_String;
            // Stores the possibly defaulted application id so imbatra_Click can pass it back.
            Session["e_napl"] = e_napl;
            A2_MCMC();
        }
    }
    protected void A2_MCMC()
    {
        // One control line is built per T_MC row. The first eight columns feed A1_MCCreaCol in
        // order, and column 0 also becomes the id suffix of every control in that line.
        foreach (DataRow L_row in L_dataset.Tables["T_MC"].Rows)
        {
            G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}", L_row[0], L_row[1], L_row[2], L_row[3], L_row[4], L_row[5], L_row[6], L_row[7]);
            G_Col = G_Columnas.Split('ç');
            A1_MCCreaCol(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5], G_Col[6], G_Col[7]);
        }
    }
    /// <summary>
    /// Each setting falls back to a default when it is absent or not a whole number: e_nsec and
    /// e_nsiz to 0, the rest to 1. e_nomc defaults to '*' and is not checked.
    /// </summary>
    protected void A0_ParEnv()
    {
        e_nsec = string.Format("{0}", Request.QueryString["e_nsec"]);
        if (e_nsec.Length.Equals(0)) { e_nsec = "0"; }
        e_nsec = X0_ValNum(e_nsec, "0");
        e_nomc = string.Format("{0}", Request.QueryString["e_nomc"]);
        if (e_nomc.Length.Equals(0)) { e_nomc = "*"; }
        e_nnum = string.Format("{0}", Request.QueryString["e_nnum"]);
        if (e_nnum.Length.Equals(0)) { e_nnum = "1"; }
        e_nnum = X0_ValNum(e_nnum, "1");
        e_nali = string.Format("{0}", Request.QueryString["e_nali"]);
        if (e_nali.Length.Equals(0)) { e_nali = "1"; }
        e_nali = X0_ValNum(e_nali, "1");
        e_nact = string.Format("{0}", Request.QueryString["e_nact"]);
        if (e_nact.Length.Equals(0)) { e_nact = "1"; }
        e_nact = X0_ValNum(e_nact, "1");
        e_nlet = string.Format("{0}", Request.QueryString["e_nlet"]);
        if (e_nlet.Length.Equals(0)) { e_nlet = "1"; }
        e_nlet = X0_ValNum(e_nlet, "1");
        e_nsiz = string.Format("{0}", Request.QueryString["e_nsiz"]);
        if (e_nsiz.Length.Equals(0)) { e_nsiz = "0"; }
        e_nsiz = X0_ValNum(e_nsiz, "0");
        e_nclr = string.Format("{0}", Request.QueryString["e_nclr"]);
        if (e_nclr.Length.Equals(0)) { e_nclr = "1"; }
        e_nclr = X0_ValNum(e_nclr, "1");
    }
    protected string X0_ValNum(string valor, string defecto)
    {
        long L_num;
        // Returns the input unchanged when it parses as a 64-bit integer, otherwise the default.
        // For example, '42' stays '42', while '4.2' or 'x' becomes the default.
        if (long.TryParse(valor, out L_num)) { return valor; }
        return defecto;
    }
    protected void A0_CargTabs()
    {
        // T_tbor and T_tclr are filled by the same command, so both lists offer the same choices.
        A01_CargInf("T_alin", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_activ", "quarimex$2013..dt_a$$_$$clasif ");
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$activa ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$activa_A ");
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$activa_A ");
        // The number of rows in T_MC decides how many control lines A2_MCMC builds.
        A01_CargInf("T_MC", "quarimex$2013..dt_r$$_$$colsel_c " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
    }
    /// <summary>
    /// T_0 is appended to every control id, so a line's ids are unique only if that value is unique
    /// across T_MC rows. The integer widths become pixel sizes.
    /// </summary>
    protected void A1_MCCreaCol(string T_0, string T_1, string T_2, string T_3, string T_4, string T_5, string T_6, string T_7)
    {
        // Sequence and name boxes are read-only (Camb 1). The number box stays editable (Camb 0).
        A12_CreItemText("txtmcseccol", T_0, 30, T_0, 1);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnomcol", T_0, 200, T_1, 1);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnumcol", T_0, 30, T_2, 0);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcalicol", T_0, 40, "T_alin", T_3);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcactcol", T_0, 100, "T_activ", T_4);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcletcol", T_0, 60, "T_tlet", T_5);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcsizcol", T_0, 80, "T_tbor", T_6);
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
        A13_CreaDDL("ddlmcclrcol", T_0, 80, "T_tclr", T_7);    
        X1_EscHtml("&nbsp;&nbsp;");
        // The button finds this line's values through ids built from these same prefixes and T_0,
        // so renaming a prefix here means renaming it in A14_CreaBot too.
        A14_CreaBot("botmcmodcol", T_0);
        X1_EscHtml("<br>");
    }
    protected void X1_EscHtml(string Linea)
    {
        // Appends raw markup to the placeholder in call order, which is how the spacing and line
        // breaks fall between the controls.
        Literal linea = new Literal();
        linea.Text = Linea;
        phomcmodcol.Controls.Add(linea);
    }
    protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor, int Camb)
    {
        TextBox txtMat = new TextBox();
        txtMat.ID = Nombre + Ind;
        txtMat.Width = Tama;
        txtMat.Text = Valor;
        // Any positive Camb locks the box and draws it as a gray field with white text.
        if (Camb > 0)
        {
            txtMat.BorderStyle = System.Web.UI.WebControls.BorderStyle.Double;
            txtMat.ForeColor = System.Drawing.Color.White;
            txtMat.BackColor = System.Drawing.Color.FromName("Gray");
            txtMat.ReadOnly = true;
        }
        phomcmodcol.Controls.Add(txtMat);
    }
    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor)
    {
        DropDownList lstMat = new DropDownList();
        lstMat.ID = Nombre + Ind;
        lstMat.Width = Tama;
        // The list is added to the placeholder before it is filled, which fixes its position in
        // the line.
        phomcmodcol.Controls.Add(lstMat);
        A0_MueveTabs(CargTab, lstMat, Valor);
    }
    protected void A14_CreaBot(string Nombre, string Ind)
    {
        HtmlInputButton botMat = new HtmlInputButton();
        botMat.Attributes.Add("title", "Modifica la Columna" + Ind + "?");
        botMat.ID = Nombre + Ind;
        botMat.Name = "Col" + Ind;
        botMat.Value = "Col" + Ind;
        // At click time the browser passes this line's eight current values to the client function
        // fn_para_u. This works only if the rendered ids equal the ID values set in
        // A12_CreItemText and A13_CreaDDL.
        botMat.Attributes.Add("onclick", "fn_para_u(" +
            "document.getElementById('txtmcseccol" + Ind + "').value," +
            "document.getElementById('txtmcnomcol" + Ind + "').value," +
            "document.getElementById('txtmcnumcol" + Ind + "').value," +
            "document.getElementById('ddlmcalicol" + Ind + "').value," +
            "document.getElementById('ddlmcactcol" + Ind + "').value," +
            "document.getElementById('ddlmcletcol" + Ind + "').value," +
            "document.getElementById('ddlmcsizcol" + Ind + "').value," +
            "document.getElementById('ddlmcclrcol" + Ind + "').value);");
        phomcmodcol.Controls.Add(botMat);
    }
    protected void A01_CargInf(string e_nomtab, string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter adaptador = new SqlDataAdapter(consulta);
        try
        {
            G_ConectaBD.Open();
            // Fill adds the rows under the given table name. The finally block closes the
            // connection even when Open or Fill throws.
            adaptador.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void A1_NomRep(string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader lector = consulta.ExecuteReader();
            // Only the last row survives, reduced to its first two columns joined by a space.
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", lector[0], lector[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];
            }// del while
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, String L_data)
    {
        ddllist.Items.Clear();
        // Throws if A0_CargTabs has not created the named table. An item is preselected when its
        // value text equals L_data exactly; with no match, the browser shows the first item.
        foreach (DataRow L_row in L_dataset.Tables[e_nomtab].Rows)
        {
            ListItem L_list = new ListItem();
            G_Columnas = string.Format("{0}ç{1}", L_row[0], L_row[1]);
            G_Col = G_Columnas.Split('ç');
            L_list.Value = G_Col[0];
            L_list.Text = G_Col[1];
            if (G_Col[0] == L_data) {
                L_list.Selected = true; 
            }
            ddllist.Items.Add(L_list);
        }
    }
    protected void AX_Exec(string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader lector = consulta.ExecuteReader();
            // Keeps only the first column of the last row. With no rows, G_String is left
            // unchanged.
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç", lector[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }// del while
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void imbatra_Click(object sender, ImageClickEventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0)) { e_napl = "1"; }
        // Falls back to application 1 when the session no longer holds one.
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
}
