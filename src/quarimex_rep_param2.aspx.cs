/*
 * Edits the titles of one report. On the first request it reads session values, with defaults
 * where they are empty, and loads five tables into L_dataset. It then shows the report name and
 * fills the static dropdowns from those tables. For each row of T_NT it builds a line of dynamic
 * controls in phontcretit: two text boxes, three preselected dropdowns and a button that passes
 * the row's values to fn_para_u. A0_CargTabs must run before A0_MueveTabs and A2_NTNT, because
 * both read tables by name from L_dataset.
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

public class r__quarimex_rep_param2 : System.Web.UI.Page
{
    protected Label lblgrupo;
    protected Label lblRep;
    protected ImageButton imbatra;
    protected TextBox txtntsectit;
    protected TextBox txtntnomtit;
    protected DropDownList ddlntlettit;
    protected DropDownList ddlntsiztit;
    protected DropDownList ddlntclrtit;
    protected HtmlInputButton botntcretit;
    protected DropDownList ddlntdeltit;
    protected HtmlInputButton botntdeltit;
    protected PlaceHolder phontcretit;
    protected Table t_a;
    protected Label Label1;
    protected HtmlForm F1;

   SqlConnection G_ConectaBD = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Built fresh for each request and filled only on the first request. Tables["name"] returns
    /// null for a table that was never loaded, so reading Rows then throws.
    /// </summary>
    DataSet L_dataset = new DataSet();
    private string G_String;
    private string G_Columnas;
    private string[] G_Col = new string[10];
    private string e_napl;
    private string L_nusr, L_nmod, L_ntra;

    protected void Page_Load(object sender, EventArgs e)
    {
       
        // The create button passes 0 as the first argument together with the current values of the
        // static controls.
        botntcretit.Attributes.Add("onclick", "fn_para_i(0,document.getElementById('txtntnomtit').value,document.getElementById('ddlntlettit').value,document.getElementById('ddlntsiztit').value,document.getElementById('ddlntclrtit').value)");
        botntdeltit.Attributes.Add("onclick", "fn_para_d(document.getElementById('ddlntdeltit').value)");
        if (!IsPostBack)
        {
            

            // An empty session value falls back to "1" for e_napl and "0" for the others, and the
            // value written back to Session["e_napl"] below keeps the default for later pages.
            e_napl = string.Format("{0}", Session["e_napl"]);
            if (e_napl.Length.Equals(0))
                e_napl = "1";
            L_nusr = string.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length.Equals(0))
                L_nusr = "0";
            L_nmod = string.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length.Equals(0))
                L_nmod = "0";
            L_ntra = string.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length.Equals(0))
                L_ntra = "0";
            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";

            A0_CargTabs();
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            lblRep.Text = G_String;

            //_____Actualizacion de aplicativo
            Session["e_napl"] = e_napl;
            A0_MueveTabs("T_tlet", ddlntlettit, "");
            A0_MueveTabs("T_tbor", ddlntsiztit, "");
            A0_MueveTabs("T_tclr", ddlntclrtit, "");
            A0_MueveTabs("T_EliT", ddlntdeltit, "");
           // The dynamic controls are created only inside this first-request block, so a postback
           // renders the placeholder without them.
           A2_NTNT();
        }
    }
    protected void  A2_NTNT()
    {
        // T_NT rows need at least five columns. Column 0 becomes the ID suffix of every control in
        // that line, so rows must differ in column 0 to keep IDs distinct.
        foreach (DataRow fila in L_dataset.Tables["T_NT"].Rows)
        {
            A1_NTCreaTit(fila[0].ToString(), fila[1].ToString(), fila[2].ToString(), fila[3].ToString(), fila[4].ToString());
        }
    }
    protected void A0_CargTabs()
    {
        A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$borsiz ");//boraltura
        A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$color ");//color
        A01_CargInf("T_EliT", "quarimex$2013..dt_r$$_$$titdel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
        A01_CargInf("T_NT", "quarimex$2013..dt_r$$_$$titsel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
    }
    /// <summary>
    /// Example: T_0 "3" creates txtntsectit3 (width 20, showing "3"), txtntnomtit3 (width 200,
    /// showing T_1), ddlntlettit3, ddlntsiztit3, ddlntclrtit3 and button botntcretit3, separated by
    /// spaces and ending with a line break.
    /// </summary>
    protected void A1_NTCreaTit(string T_0,string T_1,string T_2,string T_3,string T_4)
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
    /// Controls appear in the placeholder in call order, so the order of calls in A1_NTCreaTit sets
    /// the layout.
    /// </summary>
    protected void X1_EscHtml(string Linea)
    {
        Literal literal = new Literal();
        literal.Text = Linea;
        phontcretit.Controls.Add(literal);
    }
    protected void A12_CreItemText(string Nombre, string Ind,int Tama,string Valor)
    {
        TextBox texto = new TextBox();
        texto.ID = Nombre + Ind;
        texto.Width =Tama;
        texto.Text = Valor;
        phontcretit.Controls.Add(texto);
    }
    /// <summary>
    /// The list is added to the placeholder first and then filled from the named table, with Valor
    /// preselected when a row's first column equals it.
    /// </summary>
    protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor)
    {
        DropDownList list = new DropDownList();
        list.ID = Nombre + Ind;
        list.Width =Tama;
        phontcretit.Controls.Add(list);
        A0_MueveTabs(CargTab, list,Valor);
    }
    /// <summary>
    /// The button's onclick reads the five controls of the same line by their suffixed IDs, so it
    /// depends on the IDs built in A12_CreItemText and A13_CreaDDL.
    /// </summary>
    protected void A14_CreaBot(string Nombre, string Ind)
    {
        HtmlInputButton boton = new HtmlInputButton();
        boton.Attributes.Add("title", "Modifica el Titulo" + Ind + "?");
        boton.ID = Nombre + Ind;
        boton.Name = "Titulo" + Ind;
        boton.Value = "Titulo" + Ind;
        boton.Attributes.Add("onclick", "fn_para_u(document.getElementById('txtntsectit"+Ind+"').value,document.getElementById('txtntnomtit"+Ind+"').value,document.getElementById('ddlntlettit"+Ind+"').value,document.getElementById('ddlntsiztit" + Ind + "').value,document.getElementById('ddlntclrtit" + Ind + "').value);");
        phontcretit.Controls.Add(boton);
    }
    /// <summary>
    /// Adds the query result to L_dataset under e_nomtab. There is no catch, so a failing query
    /// stops the page; closing an already closed connection in finally has no effect.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL)
    {
        SqlCommand Sqmd = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter Adap = new SqlDataAdapter(Sqmd);
        try
        {
            G_ConectaBD.Open();

            Adap.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    /// <summary>
    /// The last row wins; with no rows G_String stays null and the report label is left empty.
    /// Errors are not caught here.
    /// </summary>
    protected void A1_NomRep(string instruccionSQL)
    {
        SqlCommand Sqmd = new SqlCommand(instruccionSQL, G_ConectaBD);

        G_ConectaBD.Open();
        try
        {
            SqlDataReader Lector = Sqmd.ExecuteReader();
            while (Lector.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", Lector[0], Lector[1]);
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
    /// Example: a row (5, "Arial") gives value "5" and text "Arial", selected when L_data is "5".
    /// The split limit of 2 keeps any 'ç' in the second column inside the text. If more than one
    /// row matches, a DropDownList with several selected items throws when it renders.
    /// </summary>
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist,string L_data)
    {
        ddllist.Items.Clear();
        foreach (DataRow fila in L_dataset.Tables[e_nomtab].Rows) // e_nomtab
        {
            ListItem lstitem = new ListItem();

            G_Columnas = string.Format("{0}ç{1}", fila[0], fila[1]);
            G_Col = G_Columnas.Split(new char[] { 'ç' }, 2);
            lstitem.Value = G_Col[0];
            lstitem.Text = G_Col[1];
            if (G_Col[0] == L_data)
                lstitem.Selected = true;
            ddllist.Items.Add(lstitem);
        }
    }
    protected void imbatra_Click1(object sender, ImageClickEventArgs e)
    {
        // Uses the session value, not the query string, falling back to "1" as in Page_Load.
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0))
            e_napl = "1";
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl); 
    }
}
