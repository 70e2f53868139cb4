/*
 * Edits a report's display settings through eleven dropdown lists. On first load, lookup lists are
 * filled into named tables of one `DataSet`, which is kept in session. The report name and the
 * current settings row are then read, and each list is rebuilt with the stored value selected. The
 * save button passes the selected values to an update procedure, restores the `DataSet` from
 * session and rereads the settings so the lists show what was stored. The back button redirects
 * with `e_napl`. All reads share one connection and the `G_Columnas`/`G_Col` scratch fields.
 */
#region

using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.SessionState;
using System.Web.UI.WebControls;

#endregion

public partial class r__quarimex_rep_param1 : Page, IRequiresSessionState
{
    #region Objetos


    private SqlConnection G_ConectaBD =
            new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);

    /// <summary>
    /// Created empty on every request. Its tables are filled only on first load; on postback they
    /// must be restored from `Session["L_dataset"]` before any list is rebuilt.
    /// </summary>
    private DataSet L_dataset = new DataSet();
    #endregion

    #region Variables Globales

    private string[] G_Col = new string[11];

    private string G_String;
    private string G_Columnas;

    /// <summary>
    /// Taken from session rather than the query string, defaulting to "1".
    /// </summary>
    private string e_napl;

    private string L_nusr;
    private string L_nmod;
    private string L_ntra;

    #endregion
    /// <summary>
    /// Empty session values fall back to "1" for `e_napl` and "0" for the others, so every position
    /// in the command texts below receives an argument.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0))
        {
            e_napl = "1";
        }
        L_nusr = string.Format("{0}", Session["SG_nusr"]);
        if (L_nusr.Length.Equals(0))
        {
            L_nusr = "0";
        }
        L_nmod = string.Format("{0}", Session["SG_nmod"]);
        if (L_nmod.Length.Equals(0))
        {
            L_nmod = "0";
        }
        L_ntra = string.Format("{0}", Session["SG_ntra"]);
        if (L_ntra.Length.Equals(0))
        {
            L_ntra = "0";
        }
        // `A0_CargTabs` must run before `B0_LeeDatGen`, because `A0_MueveTabs` reads the tables it
        // fills.
        if (!IsPostBack)
        {
            lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";
            A0_CargTabs();
            A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i " +
                      L_nmod + "," +
                      L_nusr + "," +
                      L_ntra + "," +
                      e_napl + ",0");
            lblRep.Text = G_String;
            // Writing back the defaulted value lets later postbacks and the back button read "1"
            // instead of an empty entry.
            Session["e_napl"] = e_napl;
            B0_LeeDatGen("quarimex$2013..dt_r$$_$$gener " +
                      L_nmod + "," +
                      L_nusr + "," +
                      L_ntra + "," +
                      e_napl + ",0");
        }
    }


    /// <summary>
    /// Each row rebuilds every list through `B1_MueveTabs`, so the last row's values end up
    /// selected. There is no catch: errors propagate after the finally block closes the connection.
    /// </summary>
    protected void B0_LeeDatGen(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                // Columns 0 through 10 are joined on 'ç' and split again. A value containing 'ç'
                // would shift every later column one slot.
                G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}", myData[0], myData[1], myData[2], myData[3], myData[4], myData[5], myData[6], myData[7], myData[8], myData[9], myData[10]);
                G_Col = G_Columnas.Split('ç');
                B1_MueveTabs(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5], G_Col[6], G_Col[7], G_Col[8], G_Col[9], G_Col[10]);
            }
        }
        finally { G_ConectaBD.Close(); }
    }
    /// <summary>
    /// Columns 0–4 go to the lists prefixed "ddlr", 5–8 to those prefixed "ddle", and 9 and 10 to
    /// `ddlagrup` and `ddlnpro`.
    /// </summary>
    protected void B1_MueveTabs(string Dato0, string Dato1, string Dato2, string Dato3, string Dato4, string Dato5, string Dato6, string Dato7, string Dato8, string Dato9, string Dato10)
    {
        A0_MueveTabs("T_rfon", ddlrfon, Dato0);
        A0_MueveTabs("T_rlet", ddlrlet, Dato1);
        A0_MueveTabs("T_rclr", ddlrclr, Dato2);
        A0_MueveTabs("T_rbor", ddlrbor, Dato3);
        A0_MueveTabs("T_rsiz", ddlrsiz, Dato4);
        // These two lists are not rebuilt from a table, so the values must match items they
        // already hold.
        ddlagrup.SelectedValue = Dato9;
        ddlnpro.SelectedValue = Dato10;
        A0_MueveTabs("T_efon", ddlefon, Dato5);
        A0_MueveTabs("T_elet", ddlelet, Dato6);
        A0_MueveTabs("T_esiz", ddlesiz, Dato7);
        A0_MueveTabs("T_eclr", ddleclr, Dato8);


    }
    /// <summary>
    /// Some procedures are loaded more than once under different table names, such as the color
    /// list for `T_rclr`, `T_efon` and `T_eclr`. Each list therefore gets its own table.
    /// </summary>
    protected void A0_CargTabs()
    {
        A01_CargInf("T_rfon", "quarimex$2013..dt_a$$_$$fond ");
        A01_CargInf("T_rlet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_rclr", "quarimex$2013..dt_a$$_$$color ");
        A01_CargInf("T_rbor", "quarimex$2013..dt_a$$_$$borsiz ");
        A01_CargInf("T_rsiz", "quarimex$2013..dt_a$$_$$letsiz "); 
        A01_CargInf("T_efon", "quarimex$2013..dt_a$$_$$color ");
        A01_CargInf("T_elet", "quarimex$2013..dt_a$$_$$letr ");
        A01_CargInf("T_esiz", "quarimex$2013..dt_a$$_$$letsiz ");
        A01_CargInf("T_eclr", "quarimex$2013..dt_a$$_$$color ");
        // Kept in session because `L_dataset` starts empty on each postback.
        Session["L_dataset"] = L_dataset;
    }
    /// <summary>
    /// Clears the list, then adds one item per row, with column 0 as the value and column 1 as the
    /// text.
    /// </summary>
    protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data)
    {
        ddllist.Items.Clear();

        // If the named table was never filled, the indexer returns null and the loop throws.
        foreach (DataRow myRow in L_dataset.Tables[e_nomtab].Rows)
        {
            ListItem L_listItem = new ListItem();
            G_Columnas = string.Format("{0}ç{1}", myRow[0], myRow[1]);
            G_Col = G_Columnas.Split('ç');
            L_listItem.Value = G_Col[0];
            L_listItem.Text = G_Col[1];
            // The comparison is an exact string match, so "01" does not select "1". If two rows
            // share the stored value, both items become selected, which a `DropDownList` does not
            // accept when it renders.
            if (G_Col[0] == L_data)
            {
                L_listItem.Selected = true;
            }
            ddllist.Items.Add(L_listItem);
        }
    }
    /// <summary>
    /// `Fill` leaves an already opened connection open, hence the explicit `Close`. The second
    /// `Close` in the finally block does nothing on a closed connection.
    /// </summary>
    protected void A01_CargInf(string e_nomtab, string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
        try
        {
            G_ConectaBD.Open();
            myAdapter.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    /// <summary>
    /// Joins the two columns of the last row with a space: "Ventas" and "Mensual" give "Ventas
    /// Mensual". With no rows, `G_String` is unchanged and may be null.
    /// </summary>
    protected void A1_NomRep(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", myData[0], myData[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0] + " " + G_Col[1];
            }
        }
        finally { G_ConectaBD.Close(); }
    }
    /// <summary>
    /// Runs a command and keeps the first column of the last returned row in `G_String`. The save
    /// handler does not read that value.
    /// </summary>
    protected void AX_Exec(string instruccionSQL)
    {
        SqlCommand myCommand = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader myData = myCommand.ExecuteReader();
            while (myData.Read())
            {
                G_Columnas = string.Format("{0}ç", myData[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        }
        finally { G_ConectaBD.Close(); }
    }

    /// <summary>
    /// Rereads `e_napl` from session because this handler does not depend on `Page_Load` having
    /// defaulted it.
    /// </summary>
    protected void imbatra_Click1(object sender, ImageClickEventArgs e)
    {
        e_napl = string.Format("{0}", Session["e_napl"]);
        if (e_napl.Length.Equals(0))
        {
            e_napl = "1";
        }
        Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
    }
    /// <summary>
    /// `Page_Load` has already run for this postback, so the `L_*` fields and `e_napl` hold session
    /// values or their defaults.
    /// </summary>
    protected void botrdg_Click(object sender, EventArgs e)
    {
        // The selected values follow the same order in which `B1_MueveTabs` assigns columns 0
        // through 10.
        AX_Exec("quarimex$2013..dt_r$$_$$updgen " +
                      L_nmod + "," +
                      L_nusr + "," +
                      L_ntra + "," +
                      e_napl + ",0," +
                      ddlrfon.SelectedValue + "," +
                      ddlrlet.SelectedValue + "," +
                      ddlrclr.SelectedValue + "," +
                      ddlrbor.SelectedValue + "," +
                      ddlrsiz.SelectedValue + "," +
                      ddlefon.SelectedValue + "," +
                      ddlelet.SelectedValue + "," +
                      ddlesiz.SelectedValue + "," +
                      ddleclr.SelectedValue + "," +
                       ddlagrup.SelectedValue + "," +
                      ddlnpro.SelectedValue);
        
        Session["e_napl"] = e_napl;
        // Must come before `B0_LeeDatGen`; otherwise `A0_MueveTabs` finds no tables in the fresh
        // `DataSet`.
        L_dataset = (DataSet)Session["L_dataset"];
        B0_LeeDatGen("quarimex$2013..dt_r$$_$$gener " +
                      L_nmod + "," +
                      L_nusr + "," +
                      L_ntra + "," +
                      e_napl + ",0");
    }
}
