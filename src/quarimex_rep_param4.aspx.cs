/*
 * Builds a column-settings editor for a report. On first load it reads user, module, transaction
 * and an application number from session, defaulting to "0" or "1" when empty. It caches six
 * lookup tables in L_dataset, shows the report name, and then emits one row of controls into
 * phomcmodcol for each row of T_MC. Every row has two read-only text boxes, an editable number
 * box, five drop-downs filled from the cached tables with the stored value preselected, and a
 * button. The button passes that row's values to a client-side function. A0_CargTabs must run
 * before A2_MCMC, because the drop-downs read the tables it fills.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quarimex_rep_param4 : System.Web.UI.Page
{
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Holds the lookup tables by name, loaded by A0_CargTabs and read by A2_MCMC and A0_MueveTabs.
    /// </summary>
    private DataSet L_dataset = new DataSet();
    private string[] G_Col = new string[10];
    private string G_String;
    private string G_Columnas;

    private string e_napl;

    private string L_nusr;
    private string L_nmod;
    private string L_ntra;

    /// <summary>
    /// All setup happens only on the first request; postbacks run none of it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!(IsPostBack))
        {

            e_napl = String.Format("{0}", Session["e_napl"]);
            if (e_napl.Length.Equals(0))
            {
                e_napl = "1";
            }

            L_nusr = String.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length.Equals(0))
            {
                L_nusr = "0";
            }

            L_nmod = String.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length.Equals(0))
            {
                L_nmod = "0";
            }

            L_ntra = String.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length.Equals(0))
            {
                L_ntra = "0";
            }

            // SG_nomt holds a ListItem, and formatting it gives the item's text.
            lblgrupo.Text = String.Format("{0}", Session["SG_nomt"]) + " : ";

            A0_CargTabs();

            // Parameters bind in order: module, user, transaction, application number as @p0 to
            // @p3. The trailing 0 is literal text.
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
            lblRep.Text = G_String;

            //-- Guardar
            Session["e_napl"] = e_napl;

            A2_MCMC();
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
    /// Each T_MC row's first eight columns become one line of controls. For example, a row whose
    /// first column is "5" gives IDs such as txtmcseccol5 and ddlmcalicol5.
    /// </summary>
    protected void A2_MCMC()
    {
        foreach (DataRow L_row in L_dataset.Tables["T_MC"].Rows)
        {
            G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}", L_row[0], L_row[1], L_row[2], L_row[3], L_row[4], L_row[5], L_row[6], L_row[7]);
            G_Col = G_Columnas.Split('ç');
            A1_MCCreaCol(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5], G_Col[6], G_Col[7]);
        }
    }

    /// <summary>
    /// T_tbor and T_tclr come from the same procedure, so both drop-downs offer the same choices.
    /// Only T_MC depends on the page parameters.
    /// </summary>
    protected void A0_CargTabs()
    {
        A01_CargInf("T_alin", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_activ", "quarimex$2013..dt_a$$_$$clasif ");
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$activa ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$activa_A ");
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$activa_A ");
        A01_CargInf("T_MC", "quarimex$2013..dt_r$$_$$colsel_c @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
    }

    /// <summary>
    /// T_0 is both the ID suffix for every control in the row and the value of the first text box.
    /// The order of these calls sets the layout inside phomcmodcol, and the literals add spacing
    /// and the closing line break.
    /// </summary>
    protected void A1_MCCreaCol(string T_0,string T_1, string T_2, string T_3, string T_4, string T_5, string T_6, string T_7)
    {
        A12_CreItemText("txtmcseccol", T_0, 30, T_0, 1);// Nombre, Indicador, Tamaño, Valor, bloqueado
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnomcol", T_0, 200, T_1, 1);// Nombre, Indicador, Tamaño, Valor
        X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
        A12_CreItemText("txtmcnumcol", T_0, 30, T_2, 0);// Nombre, Indicador, Tamaño, Valor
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
        A14_CreaBot("botmcmodcol", T_0);
        X1_EscHtml("<br>");
    }

    /// <summary>
    /// Appends markup as a Literal, so the text is rendered as HTML.
    /// </summary>
    protected void X1_EscHtml(string Linea)
    {
        Literal myLiteral = new Literal();
        myLiteral.Text = Linea;
        phomcmodcol.Controls.Add(myLiteral);
    }
    //CRea Items
    protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor, int Camb)// Nombre, Indicador, Tamaño, Valor
    {
        // Instancias un control Textbox.
        TextBox myTextBox = new TextBox();

        // Estableces los valores iniciales.
        myTextBox.ID = Nombre + Ind;
        myTextBox.Width = Tama;
        myTextBox.Text = Valor;
        if (Camb > 0)
        {
            myTextBox.BorderStyle = System.Web.UI.WebControls.BorderStyle.Double;
            myTextBox.ForeColor = System.Drawing.Color.White;
            myTextBox.BackColor = System.Drawing.Color.FromName("Gray");
            myTextBox.ReadOnly = true;
        }
        phomcmodcol.Controls.Add(myTextBox);
    }

    /// <summary>
    /// The list is added to the placeholder and then filled from the named cached table, with Valor
    /// preselected.
    /// </summary>
    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor)
    {
        // Instancias un control DropDownList.
        DropDownList myDropDownList = new DropDownList();

        // Estableces los valores iniciales.
        myDropDownList.ID = Nombre + Ind;
        myDropDownList.Width = Tama;
        phomcmodcol.Controls.Add(myDropDownList);

        A0_MueveTabs(CargTab, myDropDownList, Valor);
    }


    //Boton
    protected void A14_CreaBot(string Nombre, string Ind)
    {
        // Instancias un control Botton.
        HtmlInputButton myButton = new HtmlInputButton();

        // Estableces los valores iniciales.
        myButton.Attributes.Add("title", "Modifica la Columna" + Ind + "?");
        myButton.ID = Nombre + Ind;
        myButton.Name = "Col" + Ind;
        myButton.Value = "Col" + Ind;
        myButton.Attributes.Add("onclick", "fn_para_u(document.getElementById('txtmcseccol" + Ind + "').value,document.getElementById('txtmcnomcol" + Ind + "').value,document.getElementById('txtmcnumcol" + Ind + "').value,document.getElementById('ddlmcalicol" + Ind + "').value,document.getElementById('ddlmcactcol" + Ind + "').value,document.getElementById('ddlmcletcol" + Ind + "').value,document.getElementById('ddlmcsizcol" + Ind + "').value,document.getElementById('ddlmcclrcol" + Ind + "').value);");
        phomcmodcol.Controls.Add(myButton);
    }

    /// <summary>
    /// Fills a DataTable named e_nomtab in L_dataset. The second Close in finally does nothing
    /// after a successful close and still closes the connection when Fill throws.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL, params object[] valores)
    {
        SqlCommand miComando = fn_Comando(instruccionSQL, valores);
        SqlDataAdapter miAdaptador = new SqlDataAdapter(miComando);
        try
        {
            G_ConectaBD.Open();
            miAdaptador.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }


    /// <summary>
    /// Joins the last row's two columns with a space into G_String. With no rows, G_String stays
    /// null and lblRep ends up empty.
    /// </summary>
    protected void A1_NomRep(string instruccionSQL, params object[] valores)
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
                G_String = G_Col[0] + " " + G_Col[1];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }


    /// <summary>
    /// Rebuilds the list from the named table, using column 0 as the value and column 1 as the
    /// text. The item whose value equals L_data exactly, case included, is preselected. For
    /// example, L_data "2" selects the item with value "2", and with no match the first item is
    /// shown.
    /// </summary>
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data)
    {

        
        ddllist.Items.Clear();
        ListItem li;

        foreach (DataRow L_row in L_dataset.Tables[e_nomtab].Rows)
        {
            li = new ListItem();
            G_Columnas = string.Format("{0}ç{1}", L_row[0], L_row[1]);
            G_Col = G_Columnas.Split('ç');
            li.Value = G_Col[0];
            li.Text = G_Col[1];
            if (G_Col[0] == L_data)
            {
                li.Selected = true;
            }
            ddllist.Items.Add(li);
        }
    }

    //-------Sal
    protected void imbatra_Click(object sender, ImageClickEventArgs e)
    {
        // Returns to the parameters page with the saved application number, using "1" when none is
        // stored.
        e_napl = String.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0))
        {
            e_napl = "1";
        }
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
}
