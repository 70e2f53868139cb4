/*
 * Builds a navigation page. Before load, on every request, it reads display settings into view
 * state, sizes and styles two layout tables from them, fills a menu with entries from the database
 * plus an exit entry, and builds a three-level tree from a stored-procedure result filtered by the
 * session user. Choosing a menu entry either ends the session or redirects to a tree page in
 * another folder. Choosing a tree node copies its fields into session and, for a level-3 node,
 * runs a copy procedure and opens the report page in a new window. The helpers share one
 * connection and pass results back through fields such as G_String and G_Col.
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

public class r__quarimex_rep_tree : System.Web.UI.Page
{
    protected Menu      men_rec;
    protected Image     imglogo;
    protected Label     lbluser;
    protected Label     lbltem;
    protected TreeView  tre_menu;
    protected TableCell TableCell3;
    protected TableRow  TableRow2;
    protected Table     Tab_menu;
    protected TableCell TableCell4;
    protected TableRow  TableRow3;
    protected Table     Tab_apl;
    protected HtmlForm  form1;

    private string G_Clave = "'CLAVE_PLACEHOLDER'";
    private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    private DataSet       L_dataset = new DataSet();       //datos de tablas SQL por CmD

    private String[]      G_Col  = new String[20];
    private String[]      G_Ren  = new String[20];
    /// <summary>
    /// The three arrays hold the most recent node of each level; indexes start at 1, so slot 0 is
    /// never filled and at most 49 roots and 199 nodes per lower level fit.
    /// </summary>
    private TreeNode[]    L_nodoraiz = new TreeNode[50];
    private TreeNode[]    L_nodoniv2 = new TreeNode[200];
    private TreeNode[]    L_nodoniv3 = new TreeNode[200];
    private string        G_Redirect = "";
    private string        LA_frame = "";
    public  string        LX_frame = "";
    public  string        LX_body  = "";
    private string        LX_cusr = "";
    private string        LX_cses = "";
    private string        L_nusr = "";            //filtro en crt
    private string        L_cusr = "";            //filtro en ses
    private string        L_cses = "";            //filtro en ses
    private string        L_nmod = "";
    private string        L_ntra = "";
    private string        L_napl = "";
    private string        L_TRR0 = "";
    private string        L_nomt = "";
    private string        L_nomo = "";
    /// <summary>
    /// G_String carries the result of X0_exec back to its caller, and keeps the value of the last
    /// call that returned a row.
    /// </summary>
    private string G_String, G_Columnas, G_Renglones;
    private int G_ind, G_ind2, G_ind3;
    private string G_Cadena;
    private string[] G_ParteREC = new String[10];
    private string[] G_Parte    = new String[10];
    private string L_javascript = "";

    //------------------------------------------------------------------------------
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        // Must run first: it loads the session user into L_nusr and, through Y2_DisGraf, fills the
        // view state entries that A0_DisGraf reads next.
        A00_VariablesEntrada();

        A0_DisGraf();            //captura DisGraf

        A0_InicioREC();

        LA_frame = "quarimex_rep_apltree.aspx";
        LX_frame = "quarimex_rep_apltree.aspx";

        // The dataset table must be named TABTREE because A2_LeeMenu reads it by that name, so
        // A2_LeeMenu has to follow this call.
        A1_CreaTablas("TABTREE", "quarimex$2013..dt_a$_z$zzseltree_rep @nusr", new SqlParameter("@nusr", L_nusr));
        A2_LeeMenu();
        lbluser.Text = String.Format("{0}", Session["SG_user"]);             //asigna label con nombre amigable
        lbluser.ToolTip = String.Format("{0}", Session["SG_nomu"]);

        //envio de tabla de parametros generales
        X0_exec("quarimex$2013..dt_a$_a$m$scr001 'r$$'," + G_Clave);              //lee variables de formato

        // If the format query returns no row, LX_body gets whatever value an earlier X0_exec call
        // left in G_String.
        LX_body = G_String;

        // Because PreInit runs on postbacks too, the tree and menu are rebuilt before their click
        // events are raised.
        DataBind();
    }
    //---------
    protected void A00_VariablesEntrada()
    {
        lbltem.Text   = "";
        // String.Format turns a missing session entry into an empty string rather than null.
        L_cusr = String.Format("{0}", Session["SG_cusr"]);                    //captura variables pasadas 
        L_nusr = String.Format("{0}", Session["SG_nusr"]);                    //captura variables pasadas 
        L_cses = String.Format("{0}", Session["SG_cses"]);                    //captura variables pasadas 

        Y2_DisGraf("quarimex$2013..dt_a$_z$zzrec_disgraf 'r$$'," + G_Clave);       //lee variables de REC
    }
    //---------
    protected void A0_DisGraf()
    {
        // An empty entry falls back to a fixed size, for example 600 for the menu height; a value
        // that is not a number makes Convert.ToInt32 throw.
        if (String.Format("{0}", ViewState["VY_MHEI"]).Length > 0) { Tab_menu.Height    = Convert.ToInt32(String.Format("{0}", ViewState["VY_MHEI"])); }
                                                              else { Tab_menu.Height    = 600; }
        if (String.Format("{0}", ViewState["VY_MWID"]).Length > 0) { Tab_menu.Width     = Convert.ToInt32(String.Format("{0}", ViewState["VY_MWID"])); }
                                                              else { Tab_menu.Width     = 300; }
        if (String.Format("{0}", ViewState["VY_AHEI"]).Length > 0) { Tab_apl.Height     = Convert.ToInt32(String.Format("{0}", ViewState["VY_AHEI"])); }
                                                              else { Tab_apl.Height     = 200; }
        if (String.Format("{0}", ViewState["VY_AWID"]).Length > 0) { Tab_apl.Width      = Convert.ToInt32(String.Format("{0}", ViewState["VY_AWID"])); }
                                                              else { Tab_apl.Width      = 1000; }
        if (String.Format("{0}", ViewState["VY_MBAK"]).Length > 0) { Tab_menu.BackImageUrl  = String.Format("{0}", ViewState["VY_MBAK"]); }
        if (String.Format("{0}", ViewState["VY_MBGC"]).Length > 0) { Tab_menu.Style.Add("background-color",String.Format("{0}", ViewState["VY_MBGC"])); }
        if (String.Format("{0}", ViewState["VY_ABAK"]).Length > 0) { Tab_apl.BackImageUrl  = String.Format("{0}", ViewState["VY_ABAK"]); }
        if (String.Format("{0}", ViewState["VY_ABGC"]).Length > 0) { Tab_apl.Style.Add("background-color", String.Format("{0}", ViewState["VY_ABGC"])); }
        // Only the exact value "1" turns off background repetition; any other value leaves it as
        // it is.
        if (String.Format("{0}", ViewState["VY_MEAT"]).Equals("1")) {Tab_menu.Style.Add("background-repeat","no-repeat"); }
        if (String.Format("{0}", ViewState["VY_AEAT"]).Equals("1")) { Tab_apl.Style.Add("background-repeat", "no-repeat"); }

        // The application table is shown only when VY_AVIS is "1" and hidden for every other
        // value, including empty.
        if (String.Format("{0}", ViewState["VY_AVIS"]).Equals("1")) { Tab_apl.Visible = true; }
                                                               else { Tab_apl.Visible = false; }
    }
    //---------
    protected void A0_InicioREC()
    {
        // Leaves the first column of the last row in G_String, which becomes the top menu entry's
        // caption below.
        X0_exec("quarimex$2013..dt_a$_z$zzsrec_base r$$");
        MenuItem N_subnivel = new MenuItem();
        // The non-breaking spaces indent the caption in the rendered menu.
        N_subnivel.Text = "&nbsp; &nbsp; " + G_String;
        N_subnivel.Value = "";
        
        A01_LeeREC(N_subnivel, "quarimex$2013..dt_a$_z$zzsrec_no 'r$$',@nusr", new SqlParameter("@nusr", L_nusr));

        // The exit entry is added after the database entries, so it is always the last child.
        X0_MenuItem2(N_subnivel, "&nbsp; &nbsp; Salida", "Salida");
        men_rec.Items.Add(N_subnivel);
    }
    protected void A01_LeeREC(MenuItem e_MenItem1, string instruccionSQL, params SqlParameter[] e_parametros)
    {
        String N_Cadena = "";

        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);
        MiSqlComm.Parameters.AddRange(e_parametros);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = MiSqlComm.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}", dr[0], dr[1], dr[2],dr[3]);
                G_Col = G_Columnas.Split('ç');
                // The value joins the third and fourth columns with '|', for example "x|y", which
                // men_rec_MenuItemClick splits back into a folder and a page part.
                N_Cadena = G_Col[2]+"|"+G_Col[3];

                X0_MenuItem2(e_MenItem1, "&nbsp; &nbsp; " + G_Col[1], N_Cadena);
            }
        }
        catch (SqlException)
        {
            // Only a SqlException is caught here; entries added before the error stay in the menu.
            lbltem.Text = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void men_rec_MenuItemClick(object sender, MenuEventArgs e)
    {
        // "Salida" is the value of the exit entry added in A0_InicioREC.
        if (men_rec.SelectedValue.Equals("Salida"))
        {
            // Runs the session-closing procedure for the user before clearing the session, since
            // L_nusr is read from the session.
            X0_exec("quarimex$2013..dt_a$$_$dses @nusr", new SqlParameter("@nusr", L_nusr));
            Session.Clear();
            Response.Redirect("../quarimex_k_inisal.aspx");
        }
        else
        {
            G_Cadena = men_rec.SelectedValue;
            G_ParteREC = G_Cadena.Split('|');
            // A value of "x|y" redirects to "../x/quarimex_y_tree.aspx".
            Response.Redirect("../" + G_ParteREC[0] + "/quarimex_" + G_ParteREC[1] + "_tree.aspx");
        }
    }
    //---------
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs after view state is loaded and reapplies the form background from the entries that
        // Y2_DisGraf set.
        A1_DisGrafPag();
    }
    //---------
    protected void A1_DisGrafPag()
    {
        if (String.Format("{0}", ViewState["VY_FBAK"]).Length > 0) {Form.Style.Add("background-image", String.Format("{0}", ViewState["VY_FBAK"])); }
        if (String.Format("{0}", ViewState["VY_FBGC"]).Length > 0) { Form.Style.Add("background-color", String.Format("{0}", ViewState["VY_FBGC"])); }
    }
    //---------
    protected void X0_MenuItem2(MenuItem e_MenuItem, String e_nomb, String e_val)
    {
        MenuItem L_Menu = new MenuItem();   //se define opcion tipo sub-nivel
        L_Menu.Text = e_nomb;
        L_Menu.Value = e_val;
        e_MenuItem.ChildItems.Add(L_Menu);       //agrega submenus
    }

    protected void A1_CreaTablas(string e_nomtab, string instruccionSQL, params SqlParameter[] e_parametros)
    {
        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);
        MiSqlComm.Parameters.AddRange(e_parametros);
        // The adapter uses the same command, so its parameters carry over to the fill.
        SqlDataAdapter MiModeloAdap = new SqlDataAdapter(MiSqlComm);


        try
        {

            G_ConectaBD.Open();
            // Fill adds the result as a table with the given name; nothing is caught here, so a
            // database error reaches the page.
            MiModeloAdap.Fill(L_dataset, e_nomtab);
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void A2_LeeMenu()
    {
        String N_Cadena = "";
        G_ind = 0;
        G_ind2 = 0;
        G_ind3 = 0;

        // Rows must come in depth-first order: each level-2 row hangs under the most recent
        // level-1 node, and each level-3 row hangs under the most recent level-2 node. For
        // example, levels 1,2,3,3,2 give one root with two children, the first of which has two
        // children.
        foreach (DataRow MiRenglon in L_dataset.Tables["TABTREE"].Rows)
        {
            G_Renglones = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}", MiRenglon[0], MiRenglon[1], MiRenglon[2], MiRenglon[3], MiRenglon[4], MiRenglon[5], MiRenglon[6], MiRenglon[7]);
            //     idc  nid   ncm1    nid1   nid2  nro3  opc1   antmven       
            G_Ren = G_Renglones.Split('ç');

            // Only level-3 rows keep all eight fields in the node value; other levels pad fields
            // four to eight with "0", so their value always has eight parts.
            if (G_Ren[1].Equals("3"))
            {
                N_Cadena = G_Ren[0] + "|" + G_Ren[1] + "|" + G_Ren[2] + "|" + G_Ren[3] + "|" + G_Ren[4] + "|" + G_Ren[5] + "|" + G_Ren[6] + "|" + G_Ren[7];
            }
            else
            {
                N_Cadena = G_Ren[0] + "|" + G_Ren[1] + "|" + G_Ren[2] + "|0|0|0|0|0";
            }

            switch (G_Ren[1])
            {
                case "1":
                    G_ind = G_ind + 1;
                    L_nodoraiz[G_ind] = new TreeNode(G_Ren[2], N_Cadena, "");
                    tre_menu.Nodes.Add(L_nodoraiz[G_ind]);
                    break;
   
                case "2":
                    G_ind2 = G_ind2 + 1;
                    L_nodoniv2[G_ind2] = new TreeNode(G_Ren[2], N_Cadena, "");
                    L_nodoraiz[G_ind].ChildNodes.Add(L_nodoniv2[G_ind2]);
                    break;
                    
                case "3":
                    G_ind3 = G_ind3 + 1;
                    L_nodoniv3[G_ind3] = new TreeNode(G_Ren[2], N_Cadena, "");
                    L_nodoniv2[G_ind2].ChildNodes.Add(L_nodoniv3[G_ind3]);
                    break;
                // A level value other than 1, 2 or 3 adds no node and only writes "Error" to the
                // user label.
                default:
                    lbluser.Text = "Error";
                    break;
            }
        }
    }
    protected void tre_menu_SelectedNodeChanged(object sender, EventArgs e)
    {
        G_Cadena = tre_menu.SelectedValue;
        // The value is the eight-part string built in A2_LeeMenu, so index 1 is the level and
        // indexes 3 to 5 feed the session values.
        G_Parte = G_Cadena.Split('|');

        // Runs for every level, so choosing a level-1 or level-2 node stores the padded "0" fields
        // in session.
        B1_VariablesEnviar();

        if (G_Parte[1].Equals("3"))
        {
            // The copy procedure runs before the window script is registered, using the L_nmod and
            // L_ntra just set by B1_VariablesEnviar.
            B2_cpyrep();

            L_javascript = " repwindow=window.open('quarimex_rep_rep.aspx?e_napl=" + L_napl + "','','');";
            // The key "MiScript" registers the script once per request, and the last argument
            // makes ASP.NET add the script tags.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", L_javascript, true);
        }
    }
    //---------
    protected void B1_VariablesEnviar()
    {
        L_nmod = G_Parte[3];
        L_ntra = G_Parte[4];
        L_napl = G_Parte[5];
        L_nomo = G_Parte[2];
        Session["SG_nmod"] = L_nmod;
        Session["SG_ntra"] = L_ntra;
        Session["SG_napl"] = L_napl;
        Session["SG_nomo"] = L_nomo;
        // Paging starts at page 1 with 20 rows per page and a row count of 0, all stored as
        // doubles.
        Session["SG_vers"] = 0;
        Session["SG_napl"] = G_Parte[5];
        Session["SG_pag"] = 1d;
        Session["SG_rxp"] = 20d;
        Session["SG_nren"] = 0d;
    }
    //---------
    protected void B2_cpyrep()
    {
        X0_exec("quarimex$2013..dt_r$$_$$cpyrep @nmod,@nusr,@ntra", new SqlParameter("@nmod", L_nmod), new SqlParameter("@nusr", L_nusr), new SqlParameter("@ntra", L_ntra));
    }

    protected void lnk_salida_Click(object sender, EventArgs e)
    {
        X0_exec("quarimex$2013..dt_a$$_$dses @nusr", new SqlParameter("@nusr", L_nusr));
        Session.Clear();
        Response.Redirect("../quarimex_k_inisal.aspx");
    }
    //---------
    protected void X0_exec(string instruccionSQL, params SqlParameter[] e_parametros)
    {
        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);
        MiSqlComm.Parameters.AddRange(e_parametros);

        G_ConectaBD.Open();

        try
        {
            SqlDataReader dr = MiSqlComm.ExecuteReader();
            while (dr.Read())
            {
                // The trailing 'ç' keeps Split from failing on an empty value, so G_Col[0] is the
                // first field of the first column.
                G_Columnas = String.Format("{0}ç", dr[0]);
                G_Col = G_Columnas.Split('ç');
                // Only the last row's value remains; this helper catches nothing, so SQL errors
                // reach the caller.
                G_String = G_Col[0];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //---------
    protected void Y0_Seg(string instruccionSQL)
    {
        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);

        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = MiSqlComm.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
                G_Col = G_Columnas.Split('ç');

                // Each row overwrites both values, so the last row wins.
                LX_cusr = G_Col[0];
                LX_cses = G_Col[1];
            }
        }
        catch (SqlException)
        {
            lbluser.Text = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //---------
    protected void Y2_DisGraf(string instruccionSQL)
    {
        SqlCommand MiSqlComm = new SqlCommand(instruccionSQL, G_ConectaBD);

        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = MiSqlComm.ExecuteReader();
            while (dr.Read())
            {
                // The procedure must return at least 18 columns, and no value may contain 'ç', or
                // the indexes below shift.
                G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}", dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6], dr[7], dr[8], dr[9], dr[10], dr[11], dr[12], dr[13], dr[14], dr[15], dr[16], dr[17]);

                G_Col = G_Columnas.Split('ç');
                // Each row overwrites the same 18 entries, so the last row's settings are the ones
                // A0_DisGraf and A1_DisGrafPag use.
                ViewState["VY_PREC"]= G_Col[0];
                ViewState["VY_SREC"]= G_Col[1];
                ViewState["VY_DREC"]= G_Col[2];
                ViewState["VY_MBAK"]= G_Col[3];
                ViewState["VY_MBGC"]= G_Col[4];
                ViewState["VY_MBOX"]= G_Col[5];
                ViewState["VY_FBAK"]= G_Col[6];
                ViewState["VY_FBGC"] = G_Col[7];
                ViewState["VY_ABAK"] = G_Col[8];
                ViewState["VY_ABGC"] = G_Col[9];
                ViewState["VY_ALET"] = G_Col[10];
                ViewState["VY_MHEI"] = G_Col[11];
                ViewState["VY_MWID"] = G_Col[12];
                ViewState["VY_MEAT"] = G_Col[13];
                ViewState["VY_AHEI"] = G_Col[14];
                ViewState["VY_AWID"] = G_Col[15];
                ViewState["VY_AEAT"] = G_Col[16];
                ViewState["VY_AVIS"] = G_Col[17];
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
}
