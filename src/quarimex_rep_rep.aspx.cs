/*
 * Renders a paged report as raw HTML literals. On the first request it takes the application id
 * from the query string and the module, user and transaction ids from session. It runs a status
 * check that may redirect, reads body and table-opening markup strings, and writes title lines
 * into phoenca. Header cells and one page of body rows go into phodatos. Paging state and the
 * markup strings are kept in ViewState, and the four paging buttons restore them, change the page,
 * and call Y0_ProcRep to rebuild the output.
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

public partial class r__quarimex_rep_rep : System.Web.UI.Page
{
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// Target of the graph button, read from configuration.
    /// </summary>
    string L_LinkGraf = ConfigurationManager.AppSettings["G_LinkGraf"];
    DataSet L_dataset = new DataSet();
    String G_Columnas;
    String[] G_Col = new String[10];
    String e_napl;
    String L_nusr;
    String L_nmod;
    String L_ntra;
    /// <summary>
    /// Current page, counted from 1. The paging handlers restore it from ViewState.
    /// </summary>
    Decimal L_pag = 1;
    /// <summary>
    /// Last page, computed only in imbade_Click to cap forward moves.
    /// </summary>
    Decimal M_pag;
    /// <summary>
    /// Rows per page, 20 on the first request. The paging handlers replace it with the text-box
    /// value, raised to at least 1.
    /// </summary>
    Decimal L_rxp = 20;
    Decimal L_nren;
    string L_String;
    /// <summary>
    /// Public and filled before DataBind, unlike F_tbody, which is written straight into the
    /// output.
    /// </summary>
    public string F_body;
    string L_codigo;
    string F_tbody;
    /// <summary>
    /// Stays empty unless the status command returns a row, so the redirect below fires only on an
    /// explicit '0'.
    /// </summary>
    string L_status = "";
    string L_objeto = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            e_napl = string.Format("{0}", Request.QueryString["e_napl"]);
            if (e_napl.Length.Equals(0)) { e_napl = "0"; }
            e_napl = X0_ValNum(e_napl, "0");
            L_nusr = string.Format("{0}", Session["SG_nusr"]);
            if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }
            L_nmod = string.Format("{0}", Session["SG_nmod"]);
            if (L_nmod.Length.Equals(0)) { L_nmod = "0"; }
            L_ntra = string.Format("{0}", Session["SG_ntra"]);
            if (L_ntra.Length.Equals(0)) { L_ntra = "0"; }
            // Every A0_LeeString call overwrites L_String, so each result must be copied right
            // after its call, as F_body and F_tbody are.
            A0_LeeString("quarimex$2013..dt_r$$_$xproc_A " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            B1_LeeStatus("quarimex$2013..dt_r$$_$$verify " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            if (L_status.Equals("0")) {
                Session["SG_objeto"] = L_objeto;
                // Redirect ends the response, so nothing below runs when the status is '0'.
                Response.Redirect("quarimex_rep_very.aspx");
            }
            A0_LeeString("quarimex$2013..dt_r$$_$$fond " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            F_body = L_String;
            A0_LeeString("quarimex$2013..dt_r$$_$$tbody " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            F_tbody = L_String;
            A1_CreaTab("TabTit", "quarimex$2013..dt_r$$_$titulo " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            A2_generaTit("TabTit");
            A0_LeeString("quarimex$2013..dt_r$$_$$g_rec_r0 " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            // A null result converts to 0 and is raised to 1; a non-numeric one throws. Example:
            // 45 records at 20 per page gives Ceiling(2.25) = 3, so the label reads 'Pagina 1 de
            // 3'.
            L_nren = Convert.ToDecimal(L_String);
            if (L_nren < 1) { L_nren = 1; }
            lblpag.Text = @"Pagina " + L_pag + " de " + Math.Ceiling(L_nren/L_rxp);
            A1_CreaTab("TabEnc", "quarimex$2013..dt_r$$_$$repenc " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
            // The header must be written before the body: A3_generaEnc starts the markup with
            // F_tbody, and A3_generaCue closes it with </tbody></table>.
            A3_generaEnc("TabEnc");
            A1_CreaTab("TabCue", "quarimex$2013..dt_r$$_$$g_rec_r2 " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0," + L_pag + "," + L_rxp);
            A3_generaCue("TabCue");
            // Fields reset on every request, so these values carry the state across postbacks for
            // the paging handlers and Y0_ProcRep.
            ViewState["V_napl"] = e_napl;
            ViewState["V_nmod"] = L_nmod;
            ViewState["V_nusr"] = L_nusr;
            ViewState["V_ntra"] = L_ntra;
            ViewState["V_pag"] = L_pag;
            ViewState["V_rxp"] = L_rxp;
            ViewState["V_nren"] = L_nren;
            ViewState["V_body"] = F_body;
            ViewState["V_tbody"] = F_tbody;
        }
        // Binds on every request. After a paging click, Y0_ProcRep binds again with the new
        // values.
        DataBind();
    }
    protected string X0_ValNum(string valor, string defecto)
    {
        long L_num;
        if (long.TryParse(valor, out L_num)) { return valor; }
        return defecto;
    }
    protected void A0_LeeString(string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader lector = consulta.ExecuteReader();
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç", lector[0]);
                G_Col = G_Columnas.Split('ç');
                // If the command fails or returns no rows, L_String keeps the previous call's
                // value, and a failure shows only in lblinfo.
                L_String = G_Col[0];
            }// del while
        }
        catch (SqlException)
        {
            lblinfo.Text = "Error: en la lectura";
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void A1_CreaTab(string e_nomtab, string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter adaptador = new SqlDataAdapter(consulta);
        try
        {
            G_ConectaBD.Open();
            adaptador.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void A2_generaTit(string e_nomtab)
    {
        foreach (DataRow L_row in L_dataset.Tables[e_nomtab].Rows)
        {
            // Every column of every row becomes its own line in phoenca.
            for (int I = 0; I <= L_row.ItemArray.Length - 1; I++)
            {
                L_codigo = string.Format("{0}", L_row[I]);
                X3_EscribeEnc(L_codigo + "<br> \n");
            }
        }
    }
    protected void X3_EscribeEnc(string Linea)
    {
        Literal linea = new Literal();
        linea.Text = Linea;
        phoenca.Controls.Add(linea);
    }
    protected void A3_generaEnc(string e_nomtab)
    {
        X2_EscribeLinea(F_tbody);
        foreach (DataRow L_row in L_dataset.Tables[e_nomtab].Rows)
        {
            for (int I = 0; I <= L_row.ItemArray.Length - 1; I++)
            {
                L_codigo = string.Format("{0}", L_row[I]);
                // Each header column becomes an underlined, centered cell, and all of them share
                // the one row closed below.
                X2_EscribeLinea(@"<td align=middle><u>" + L_codigo + @"</u></td> " + " \n");
            }
        }
        X2_EscribeLinea(@"</tr> " + " \n");
    }
    protected void A3_generaCue(string e_nomtab)
    {
        foreach (DataRow L_row in L_dataset.Tables[e_nomtab].Rows)
        {
            for (int I = 0; I <= L_row.ItemArray.Length - 1; I++)
            {
                L_codigo = string.Format("{0}", L_row[I]);
                // The column value is written right after '<td ' and before '</td>', and a '</tr>'
                // follows each data row; no '<tr>' is written here.
                X2_EscribeLinea(@"<td " + L_codigo + @"</td> " + " \n");
            }
            X2_EscribeLinea(@"</tr> " + " \n");
        }
        X2_EscribeLinea(@"</tbody></table> " + " \n");
    }
    protected void X2_EscribeLinea(string Linea)
    {
        Literal linea = new Literal();
        linea.Text = Linea;
        phodatos.Controls.Add(linea);
    }
    protected void imbtop_Click(object sender, ImageClickEventArgs e)
    {
        L_nren = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
        L_pag = 1;
        // A failed parse sets L_rxp to 0, which the next line raises to 1, so bad input shows one
        // row per page rather than 20.
        decimal.TryParse(txbrxp.Text, out L_rxp);
        if (L_rxp < 1) { L_rxp = 1; }
        Y0_ProcRep();
    }
    protected void imbatr_Click(object sender, ImageClickEventArgs e)
    {
        L_nren = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
        L_pag = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
        L_pag--;
        // Going back from page 1 stays on page 1.
        if (L_pag < 1) { L_pag = 1; }
        decimal.TryParse(txbrxp.Text, out L_rxp);
        if (L_rxp < 1) { L_rxp = 1; }
        Y0_ProcRep();
    }
    protected void imbade_Click(object sender, ImageClickEventArgs e)
    {
        L_nren = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
        L_pag = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
        L_pag++;
        decimal.TryParse(txbrxp.Text, out L_rxp);
        if (L_rxp < 1) { L_rxp = 1; }
        // Example: 45 records at 20 per page on page 3 makes L_pag 4 and M_pag 3, so the page
        // stays at 3.
        M_pag = Math.Ceiling(L_nren / L_rxp);
        if (L_pag > M_pag) { L_pag = M_pag; }
        Y0_ProcRep();
    }
    protected void imbfon_Click(object sender, ImageClickEventArgs e)
    {
        L_nren = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
        L_pag = Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
        decimal.TryParse(txbrxp.Text, out L_rxp);
        if (L_rxp < 1) { L_rxp = 1; }
        // Jumps to the last page, the ceiling of records over rows per page; 45 over 20 gives page
        // 3.
        L_pag = Math.Ceiling(L_nren / L_rxp);
        if (L_pag < 1) { L_pag = 1; }
        Y0_ProcRep();
    }
    /// <summary>
    /// Callers must set L_pag, L_rxp (at least 1) and L_nren first. This method restores the ids
    /// and markup strings from ViewState, rebuilds the title, header and requested page, then saves
    /// the new paging values.
    /// </summary>
    protected void Y0_ProcRep()
    {
        e_napl = string.Format("{0}", this.ViewState["V_napl"]);
        L_nmod = string.Format("{0}", this.ViewState["V_nmod"]);
        L_nusr = string.Format("{0}", this.ViewState["V_nusr"]);
        L_ntra = string.Format("{0}", this.ViewState["V_ntra"]);
        F_body = string.Format("{0}", this.ViewState["V_body"]);
        F_tbody = string.Format("{0}", this.ViewState["V_tbody"]);
        A1_CreaTab("TabTit", "quarimex$2013..dt_r$$_$titulo " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
        A2_generaTit("TabTit");
        lblpag.Text = @"Pagina " + L_pag + " de " + Math.Ceiling(L_nren / L_rxp);
        A1_CreaTab("TabEnc", "quarimex$2013..dt_r$$_$$repenc " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0");
        A3_generaEnc("TabEnc");
        A1_CreaTab("TabCue", "quarimex$2013..dt_r$$_$$g_rec_r2 " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0," + L_pag + "," + L_rxp);
        A3_generaCue("TabCue");
        this.ViewState["V_pag"] = L_pag;
        this.ViewState["V_rxp"] = L_rxp;
        this.ViewState["V_nren"] = L_nren;
        DataBind();
    }
    protected void B1_LeeStatus(string instruccionSQL)
    {
        SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader lector = consulta.ExecuteReader();
            while (lector.Read())
            {
                G_Columnas = string.Format("{0}ç{1}", lector[0], lector[1]);
                G_Col = G_Columnas.Split('ç');
                // The last row wins. Its first column is the status, and its second is the object
                // stored in session before the redirect.
                L_status = G_Col[0];
                L_objeto = G_Col[1];
            }// del while
        }
        catch (SqlException)
        {
            lblinfo.Text = "Error: en la lectura";
        }
        finally { G_ConectaBD.Close(); }
    }
    protected void imbgrf_Click(object sender, ImageClickEventArgs e)
    {
        // Leaves the report for the address configured under G_LinkGraf.
        Response.Redirect(L_LinkGraf);
    }
}
