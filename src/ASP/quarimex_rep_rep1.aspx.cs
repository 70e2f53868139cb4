/*
 * Renders one page of a report as raw HTML literals. On first load it takes ids from the query
 * string and session, runs a status check that can redirect, and reads style strings, titles, a
 * row count, the header and one page of body rows. It keeps what later requests need in ViewState.
 * The four navigation buttons work out a new page number and page size, and Y0_ProcRep then
 * rebuilds titles, header and body for that page. Query helpers return their values through shared
 * fields (L_String, L_status, L_objeto), so each result must be read before the next call
 * overwrites it.
 */
#pragma warning disable 1591

namespace ASP {
    using System;

    using System.Web;

    using System.Web.Caching;

    using System.Web.SessionState;

    using System.Web.Security;

    using System.Web.Profile;



    using System.Web.UI;

    using System.Web.UI.WebControls;

    using System.Web.UI.WebControls.WebParts;

    using System.Web.UI.HtmlControls;


    using ASP;

    using System.Data.SqlClient;

    using System.Data;

    using System.Configuration;

    
    public class r__quarimex_rep_rep1 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        private string G_Columnas;

        private string e_napl;

        private string L_nusr;

        private string L_nmod;

        private string L_ntra;

        /// <summary>
        /// Last page number, computed only in imbade_Click.
        /// </summary>
        private decimal M_pag;

        /// <summary>
        /// Total row count from g_rec_r0, kept at 1 or more so the page count is never 0.
        /// </summary>
        private decimal L_nren;

        /// <summary>
        /// Last value read by A0_LeeString, left unchanged when a query returns no rows or fails.
        /// </summary>
        private string L_String;

        /// <summary>
        /// Set from the fond query on first load and restored from ViewState in Y0_ProcRep.
        /// </summary>
        public string F_body;

        private string F_tbody;

        private string L_codigo;
        
        private System.Data.SqlClient.SqlConnection G_ConectaBD = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
        
        private System.Data.DataSet L_dataset = new System.Data.DataSet();
        
        private string[] G_Col = new string[10];
        
        /// <summary>
        /// Page 1 with 20 rows per page are the values used on first load.
        /// </summary>
        private decimal L_pag = 1;
        
        private decimal L_rxp = 20;
        
        /// <summary>
        /// Starts empty, so when verify returns no rows the redirect check below does not fire.
        /// </summary>
        private string L_status = "";
        
        private string L_objeto = "";
        
        protected System.Web.UI.WebControls.PlaceHolder phoenca;
        
        protected System.Web.UI.WebControls.ImageButton imbtop;
        
        protected System.Web.UI.WebControls.TableCell TableCell1;
        
        protected System.Web.UI.WebControls.ImageButton imbatr;
        
        protected System.Web.UI.WebControls.TableCell TableCell2;
        
        protected System.Web.UI.WebControls.ImageButton imbade;
        
        protected System.Web.UI.WebControls.TableCell TableCell3;
        
        protected System.Web.UI.WebControls.ImageButton imbfon;
        
        protected System.Web.UI.WebControls.TableCell TableCell4;
        
        protected System.Web.UI.WebControls.TextBox txbrxp;
        
        protected System.Web.UI.WebControls.TableCell TableCell5;
        
        protected System.Web.UI.WebControls.Label lblpag;
        
        protected System.Web.UI.WebControls.TableCell TableCell6;
        
        protected System.Web.UI.WebControls.TableRow TableRow1;
        
        protected System.Web.UI.WebControls.Table Table1;
        
        protected System.Web.UI.WebControls.PlaceHolder phodatos;
        
        protected System.Web.UI.WebControls.Label lblinfo;
        
        protected System.Web.UI.WebControls.Label Label2;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((this.IsPostBack == false)) {
                // Any text that is not a whole number, such as "abc", becomes "0" after the
                // TryParse below, while "12" is kept.
                this.e_napl = string.Format("{0}", Request.QueryString["e_napl"]);
                if (this.e_napl.Length.Equals(0)) {
                    this.e_napl = "0";
                }
                long napl;
                if (!long.TryParse(this.e_napl, out napl)) {
                    this.e_napl = "0";
                }
                this.L_nusr = string.Format("{0}", this.Session["SG_nusr"]);
                if (this.L_nusr.Length.Equals(0)) {
                    this.L_nusr = "0";
                }
                this.L_nmod = string.Format("{0}", this.Session["SG_nmod"]);
                if (this.L_nmod.Length.Equals(0)) {
                    this.L_nmod = "0";
                }
                this.L_ntra = string.Format("{0}", this.Session["SG_ntra"]);
                if (this.L_ntra.Length.Equals(0)) {
                    this.L_ntra = "0";
                }
                this.A0_LeeString(@"quarimex$2013..dt_r$$_$xproc_A " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                this.B1_LeeStatus(@"quarimex$2013..dt_r$$_$$verify " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                // A status of "0" passes L_objeto on through session and leaves for the verify
                // page; Response.Redirect ends the request, so nothing below runs.
                if (this.L_status.Equals("0")) {
                    this.Session["SG_objeto"] = this.L_objeto;
                    Response.Redirect("quarimex_rep_very.aspx");
                }
                this.A0_LeeString(@"quarimex$2013..dt_r$$_$$fond " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                // Each A0_LeeString result must be copied out at once, because the next call
                // overwrites L_String.
                this.F_body = this.L_String;
                this.A0_LeeString(@"quarimex$2013..dt_r$$_$$tbody " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                this.F_tbody = this.L_String;
                this.A1_CreaTab("TabTit", @"quarimex$2013..dt_r$$_$titulo " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                this.A2_generaTit("TabTit");
                this.A0_LeeString(@"quarimex$2013..dt_r$$_$$g_rec_r0 " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                // Shows the count command text on the page.
                this.Label2.Text = @"quarimex$2013..dt_r$$_$$g_rec_r0 " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1";
                // A count below 1, for example 0, becomes 1 so the page total shown is at least 1.
                this.L_nren = System.Convert.ToDecimal(this.L_String);
                if ((this.L_nren < 1)) {
                    this.L_nren = 1;
                }
                // With 45 rows and 20 per page, 45/20 = 2.25, which rounds up to 3 and gives
                // "Pagina 1 de 3".
                this.lblpag.Text = ("Pagina " + this.L_pag + " de " + System.Math.Ceiling((this.L_nren / this.L_rxp)));
                this.A1_CreaTab("TabEnc", @"quarimex$2013..dt_r$$_$$repenc " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
                this.A3_generaEnc("TabEnc");
                // Page number and rows per page are appended as the last two arguments so the
                // procedure returns only that page.
                this.A1_CreaTab("TabCue", (@"quarimex$2013..dt_r$$_$$g_rec_r2 " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1," + this.L_pag + "," + this.L_rxp));
                this.A3_generaCue("TabCue");
                // Keeps the ids, paging values and style strings in ViewState because page fields
                // are reset on every request.
                this.ViewState["V_napl"] = this.e_napl;
                this.ViewState["V_nmod"] = this.L_nmod;
                this.ViewState["V_nusr"] = this.L_nusr;
                this.ViewState["V_ntra"] = this.L_ntra;
                this.ViewState["V_pag"] = this.L_pag;
                this.ViewState["V_rxp"] = this.L_rxp;
                this.ViewState["V_nren"] = this.L_nren;
                this.ViewState["V_body"] = this.F_body;
                this.ViewState["V_tbody"] = this.F_tbody;
            }
            // Runs on every request, including postbacks, to evaluate the binding expressions on
            // the page.
            this.DataBind();
        }
        
        /// <summary>
        /// Reads only the first column of each row and keeps the last row. A SqlException shows a
        /// message in lblinfo and leaves L_String as it was.
        /// </summary>
        protected void A0_LeeString(string instruccionSQL) {
            System.Data.SqlClient.SqlCommand SQLcmd = new System.Data.SqlClient.SqlCommand(instruccionSQL, this.G_ConectaBD);
            this.G_ConectaBD.Open();
            try {
                System.Data.SqlClient.SqlDataReader DataReader = SQLcmd.ExecuteReader();
                while (DataReader.Read()) {
                    // The trailing 'ç' makes Split return the value in G_Col[0] and an empty
                    // G_Col[1].
                    this.G_Columnas = string.Format("{0}ç", DataReader[0]);
                    this.G_Col = this.G_Columnas.Split('ç');
                    this.L_String = this.G_Col[0];
                }
            }
            catch (System.Data.SqlClient.SqlException) {
                this.lblinfo.Text = "Error: en la lectura";
            }
            finally {
                this.G_ConectaBD.Close();
            }
        }
        
        protected void A1_CreaTab(string e_nomtab, string instruccionSQL) {
            System.Data.SqlClient.SqlCommand SQLcmd = new System.Data.SqlClient.SqlCommand(instruccionSQL, this.G_ConectaBD);
            System.Data.SqlClient.SqlDataAdapter datacmd = new System.Data.SqlClient.SqlDataAdapter(SQLcmd);
            try {
                this.G_ConectaBD.Open();
                datacmd.Fill(this.L_dataset, e_nomtab);
                this.G_ConectaBD.Close();
            }
            finally {
                this.G_ConectaBD.Close();
            }
        }
        
        /// <summary>
        /// Writes every column of every title row into phoenca as its own line followed by
        /// &lt;br&gt;.
        /// </summary>
        protected void A2_generaTit(string e_nomtab) {
            foreach (System.Data.DataRow row in this.L_dataset.Tables[e_nomtab].Rows) {
                for (int col = 0; (col <= (row.ItemArray.Length - 1)); col = (col + 1)) {
                    this.L_codigo = string.Format("{0}", row[col]);
                    this.X3_EscribeEnc(this.L_codigo + @"<br> 
");
                }
            }
        }
        
        protected void X3_EscribeEnc(string Linea) {
            System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
            lit.Text = Linea;
            this.phoenca.Controls.Add(lit);
        }
        
        protected void A3_generaEnc(string e_nomtab) {
            // Only closing tags are written here and in A3_generaCue, so F_tbody must supply the
            // opening table, tbody and row markup that the header cells go into.
            this.X2_EscribeLinea(this.F_tbody);
            foreach (System.Data.DataRow row in this.L_dataset.Tables[e_nomtab].Rows) {
                for (int col = 0; (col <= (row.ItemArray.Length - 1)); col = (col + 1)) {
                    this.L_codigo = string.Format("{0}", row[col]);
                    this.X2_EscribeLinea(("<td align=middle><u>" + this.L_codigo + @"</u></td> 
"));
                }
            }
            this.X2_EscribeLinea(@"</tr> 
");
        }
        
        protected void A3_generaCue(string e_nomtab) {
            foreach (System.Data.DataRow row in this.L_dataset.Tables[e_nomtab].Rows) {
                for (int col = 0; (col <= (row.ItemArray.Length - 1)); col = (col + 1)) {
                    this.L_codigo = string.Format("{0}", row[col]);
                    // The cell tag is left open after "<td ", so each value must supply the rest
                    // of the tag (attributes and ">") and the cell content.
                    this.X2_EscribeLinea(("<td " + this.L_codigo + @"</td> 
"));
                }
                this.X2_EscribeLinea(@"</tr> 
");
            }
            // Closes the table after the last body row.
            this.X2_EscribeLinea(@"</tbody></table> 
");
        }
        
        protected void X2_EscribeLinea(string Linea) {
            System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
            lit.Text = Linea;
            this.phodatos.Controls.Add(lit);
        }
        
        /// <summary>
        /// Jumps to page 1. A failed TryParse sets L_rxp to 0, for example for "abc", and the check
        /// below turns it into 1.
        /// </summary>
        protected void imbtop_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.L_nren = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
            this.L_pag = 1;
            decimal.TryParse(this.txbrxp.Text, out this.L_rxp);
            if ((this.L_rxp < 1)) {
                this.L_rxp = 1;
            }
            this.Y0_ProcRep();
        }
        
        /// <summary>
        /// Goes to the previous page, and never goes below page 1.
        /// </summary>
        protected void imbatr_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.L_nren = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
            this.L_pag = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
            this.L_pag = (this.L_pag - 1);
            if ((this.L_pag < 1)) {
                this.L_pag = 1;
            }
            decimal.TryParse(this.txbrxp.Text, out this.L_rxp);
            if ((this.L_rxp < 1)) {
                this.L_rxp = 1;
            }
            this.Y0_ProcRep();
        }
        
        /// <summary>
        /// Goes to the next page, capped at the last page. With 45 rows and 20 per page the last
        /// page is 3, so a request for page 4 stays on 3.
        /// </summary>
        protected void imbade_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.L_nren = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
            this.L_pag = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
            this.L_pag = (this.L_pag + 1);
            decimal.TryParse(this.txbrxp.Text, out this.L_rxp);
            if ((this.L_rxp < 1)) {
                this.L_rxp = 1;
            }
            this.M_pag = System.Math.Ceiling((this.L_nren / this.L_rxp));
            if ((this.L_pag > this.M_pag)) {
                this.L_pag = this.M_pag;
            }
            this.Y0_ProcRep();
        }
        
        /// <summary>
        /// Goes to the last page. With 45 rows and 5 per page that is 45/5 = 9.
        /// </summary>
        protected void imbfon_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.L_nren = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_nren"]));
            this.L_pag = System.Convert.ToDecimal(string.Format("{0}", this.ViewState["V_pag"]));
            decimal.TryParse(this.txbrxp.Text, out this.L_rxp);
            if ((this.L_rxp < 1)) {
                this.L_rxp = 1;
            }
            this.L_pag = System.Math.Ceiling((this.L_nren / this.L_rxp));
            if ((this.L_pag < 1)) {
                this.L_pag = 1;
            }
            this.Y0_ProcRep();
        }
        
        /// <summary>
        /// Rebuilds the page from ViewState without running the status check or the row count
        /// again, so the total stays the one read on first load. The page size from the text box is
        /// saved, so it carries over to the next navigation.
        /// </summary>
        protected void Y0_ProcRep() {
            this.e_napl = string.Format("{0}", this.ViewState["V_napl"]);
            this.L_nmod = string.Format("{0}", this.ViewState["V_nmod"]);
            this.L_nusr = string.Format("{0}", this.ViewState["V_nusr"]);
            this.L_ntra = string.Format("{0}", this.ViewState["V_ntra"]);
            this.F_body = string.Format("{0}", this.ViewState["V_body"]);
            this.F_tbody = string.Format("{0}", this.ViewState["V_tbody"]);
            this.A1_CreaTab("TabTit", @"quarimex$2013..dt_r$$_$titulo " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
            this.A2_generaTit("TabTit");
            this.lblpag.Text = ("Pagina " + this.L_pag + " de " + System.Math.Ceiling((this.L_nren / this.L_rxp)));
            this.A1_CreaTab("TabEnc", @"quarimex$2013..dt_r$$_$$repenc " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1");
            this.A3_generaEnc("TabEnc");
            this.A1_CreaTab("TabCue", (@"quarimex$2013..dt_r$$_$$g_rec_r2 " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",1," + this.L_pag + "," + this.L_rxp));
            this.A3_generaCue("TabCue");
            this.ViewState["V_pag"] = this.L_pag;
            this.ViewState["V_rxp"] = this.L_rxp;
            this.ViewState["V_nren"] = this.L_nren;
            this.DataBind();
        }
        
        /// <summary>
        /// Keeps column 0 as the status and column 1 as the object from the last row returned. A
        /// SqlException shows a message and leaves both fields unchanged.
        /// </summary>
        protected void B1_LeeStatus(string instruccionSQL) {
            System.Data.SqlClient.SqlCommand SQLcmd = new System.Data.SqlClient.SqlCommand(instruccionSQL, this.G_ConectaBD);
            this.G_ConectaBD.Open();
            try {
                System.Data.SqlClient.SqlDataReader DataReader = SQLcmd.ExecuteReader();
                while (DataReader.Read()) {
                    this.G_Columnas = string.Format("{0}ç{1}", DataReader[0], DataReader[1]);
                    this.G_Col = this.G_Columnas.Split('ç');
                    this.L_status = this.G_Col[0];
                    this.L_objeto = this.G_Col[1];
                }
            }
            catch (System.Data.SqlClient.SqlException) {
                this.lblinfo.Text = "Error: en la lectura";
            }
            finally {
                this.G_ConectaBD.Close();
            }
        }
    }
}

#pragma warning restore 1591
