/*
 * Renders a page that sends values taken from the query string to a database procedure, then loads
 * five lookup tables into one DataSet and builds a row of editable controls for each row of one of
 * them. Page_Load calls A0_ParEnv on every request. Only on a first load does it then call
 * AX_Exec, A0_CargTabs, A1_NomRep, A0_MueveTabs and A2_NSNS, in that order, because the later
 * steps read tables and fields that the earlier ones fill. All database helpers share one
 * SqlConnection, which each opens and closes around its own call. They hand results back through
 * the G_String, G_Columnas and G_Col fields. Generated controls are appended to the phonscrewer
 * placeholder, so the order of creation is the order on screen, and the image button sends the
 * user on with the application number kept in Session.
 */
#pragma warning disable 1591

namespace ASP {
    #line 1 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 3 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 2 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Configuration;
    
    #line default
    #line hidden
    
    #line 5 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Data.SqlClient;
    
    #line default
    #line hidden
    
    #line 17 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.Configuration;
    
    #line default
    #line hidden
    
    #line 4 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 9 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 8 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 6 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 10 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 11 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 14 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    
    #line default
    #line hidden
    
    #line 15 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    
    #line default
    #line hidden
    
    #line 7 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    
    #line default
    #line hidden
    
    #line 12 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    
    #line default
    #line hidden
    
    #line 13 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 1 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 19 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 18 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Web.UI.MobileControls;
    
    #line default
    #line hidden
    
    #line 16 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Xml.XPath;
    
    #line default
    #line hidden
    
    #line 3 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
    using System.Data.OleDb;
    
    #line default
    #line hidden
    
    
    /// <summary>
    /// ASP.NET creates a new instance of this page for each request, so the DataSet, the connection
    /// and the scratch fields start empty every time. Only Session and the query string carry
    /// values from one request to the next.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class quarimex_rep_param0_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.Label lblgrupo;
        
        protected System.Web.UI.WebControls.Label lblRep;
        
        protected System.Web.UI.WebControls.ImageButton imbatra;
        
        /// <summary>
        /// The static input row (txtnssecwer, ddlnscolwer, ddlnslcgwer, txtnsfilwer, ddlnscnjwer)
        /// is read by element id in the script that Page_Load attaches to botnscrewer. Renaming any
        /// of these controls also means editing that script string.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtnssecwer;
        
        /// <summary>
        /// Filled from the T_EncNS table on first load, with nothing preselected.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlnscolwer;
        
        /// <summary>
        /// Filled from the T_Lgc table on first load.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlnslcgwer;
        
        protected System.Web.UI.WebControls.TextBox txtnsfilwer;
        
        /// <summary>
        /// Filled from the T_Cnj table on first load.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlnscnjwer;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton botnscrewer;
        
        /// <summary>
        /// Filled from the T_EliW table. Its current value is what the script on botnsdelwer passes
        /// to fn_para_d.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlnsdelwer;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton botnsdelwer;
        
        /// <summary>
        /// Receives every generated control and HTML fragment. X1_EscHtml, A12_CreItemText,
        /// A13_CreaDDL and A14_CreaBot all append here, so the call order in A1_NSCreaWer decides
        /// the layout.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder phonscrewer;
        
        protected System.Web.UI.WebControls.TableCell TableCell1;
        
        protected System.Web.UI.WebControls.TableRow TableRow1;
        
        protected System.Web.UI.WebControls.Table t_a;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.HtmlControls.HtmlForm F1;
        
        /// <summary>
        /// One connection per page instance, built from the G_DatosBD application setting.
        /// A01_CargInf, A1_NomRep and AX_Exec each open it and close it again, so their calls must
        /// run one after another and never nest.
        /// </summary>
        private System.Data.SqlClient.SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
        
        /// <summary>
        /// Holds the tables T_EncNS, T_Lgc, T_Cnj, T_EliW and T_NC filled by A0_CargTabs.
        /// A0_MueveTabs and A2_NSNS read them by name later in the same request.
        /// </summary>
        private System.Data.DataSet L_dataset = new DataSet();
        
        /// <summary>
        /// Result slot written by AX_Exec and A1_NomRep; Page_Load copies it into lblRep after
        /// A1_NomRep.
        /// </summary>
        private string G_String;
        
        /// <summary>
        /// Scratch text that joins a row's columns with 'ç' so they can be split back into G_Col.
        /// It is overwritten by every row in every helper.
        /// </summary>
        private string G_Columnas;
        
        /// <summary>
        /// Replaced by the array that each Split returns, so its length is set by the last split
        /// and not by the initial ten slots.
        /// </summary>
        private string[] G_Col = new string[10];
        
        /// <summary>
        /// Number read from Session["e_napl"], or "1" when that is empty. It is put into every
        /// procedure call text and written back to Session.
        /// </summary>
        private string e_napl;
        
        /// <summary>
        /// L_nusr, L_nmod and L_ntra come from the session keys SG_nusr, SG_nmod and SG_ntra. Each
        /// falls back to "0" when empty and is concatenated into the procedure call texts.
        /// </summary>
        private string L_nusr;
        
        private string L_nmod;
        
        private string L_ntra;
        
        /// <summary>
        /// e_ind, e_ncol, e_nlgc, e_fil and e_ncnj are read from the query string by A0_ParEnv on
        /// every request. They are sent to the database only as SqlParameter values in AX_Exec.
        /// </summary>
        private string e_ind;
        
        private string e_ncol;
        
        private string e_nlgc;
        
        private string e_fil;
        
        private string e_ncnj;
        
        /// <summary>
        /// Typed access to the request's profile object, cast to DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// Request entry point. The query string is parsed every time, but the database work and
        /// control building happen only when the request is not a postback.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            
            #line 36 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The static add button runs client script that passes a literal 0 and the current
            // values of the four static inputs, fetched by their element ids, to fn_para_i.
            botnscrewer.Attributes.Add("onclick", "fn_para_i(0,document.getElementById('ddlnscolwer').value, document.getElementById('" +
                    "ddlnslcgwer').value, document.getElementById('txtnsfilwer').value, document.get" +
                    "ElementById('ddlnscnjwer').value)");
            
            #line default
            #line hidden
            
            #line 37 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The delete button passes the selected value of ddlnsdelwer to fn_para_d.
            botnsdelwer.Attributes.Add("onclick", "fn_para_d(document.getElementById('ddlnsdelwer').value)");
            
            #line default
            #line hidden
            
            #line 39 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Runs before the postback test, so the e_ fields are set on postbacks too, even
            // though only the first-load branch uses them.
            this.A0_ParEnv();
            
            #line default
            #line hidden
            
            #line 41 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Everything below, including the generated controls, is built only on the first
            // request. A postback does not rebuild the placeholder's contents here.
            if ((this.IsPostBack != true)) {
                
                #line default
                #line hidden
                
                #line 42 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // string.Format turns a missing session entry (null) into an empty string, so the
                // length test sees 0 and applies the default "1".
                e_napl = string.Format("{0}", Session["e_napl"]);
                
                #line default
                #line hidden
                
                #line 43 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                int L_long;
                L_long = e_napl.Length;
                
                #line default
                #line hidden
                
                #line 44 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                if (L_long.Equals(0)) {
                    
                    #line default
                    #line hidden
                    
                    #line 45 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    e_napl = "1";
                    
                    #line default
                    #line hidden
                }
                
                #line 49 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // The user, module and transaction numbers each fall back to "0" instead of "1"
                // when their session entry is missing or empty.
                L_nusr = string.Format("{0}", Session["SG_nusr"]);
                
                #line default
                #line hidden
                
                #line 50 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                int L_long2;
                L_long2 = L_nusr.Length;
                
                #line default
                #line hidden
                
                #line 51 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                if (L_long2.Equals(0)) {
                    
                    #line default
                    #line hidden
                    
                    #line 52 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    L_nusr = "0";
                    
                    #line default
                    #line hidden
                }
                
                #line 55 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                L_nmod = string.Format("{0}", Session["SG_nmod"]);
                
                #line default
                #line hidden
                
                #line 56 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                int L_long3;
                L_long3 = L_nmod.Length;
                
                #line default
                #line hidden
                
                #line 57 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                if (L_long3.Equals(0)) {
                    
                    #line default
                    #line hidden
                    
                    #line 58 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    L_nmod = "0";
                    
                    #line default
                    #line hidden
                }
                
                #line 60 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                L_ntra = string.Format("{0}", Session["SG_ntra"]);
                
                #line default
                #line hidden
                
                #line 61 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                int L_long4;
                L_long4 = L_ntra.Length;
                
                #line default
                #line hidden
                
                #line 62 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                if (L_long4.Equals(0)) {
                    
                    #line default
                    #line hidden
                    
                    #line 63 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    L_ntra = "0";
                    
                    #line default
                    #line hidden
                }
                
                #line 67 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                string instruccionSQL;
                // The session values are joined into the command text in the order module, user,
                // transaction, application, then a literal 0 and five named placeholders. For
                // example, module 3, user 7, transaction 2 and application 1 give the procedure
                // name followed by "3,7,2,1,0,@ind,@ncol,@nlgc,@fil,@ncnj".
                instruccionSQL = string.Concat(new string[] {
                            "quarimex$2013..dt_r$$_$$updwer ", 
                            L_nmod, 
                            ",", 
                            L_nusr, 
                            ",", 
                            L_ntra, 
                            ",", 
                            e_napl, 
                            ",0,@ind,@ncol,@nlgc,@fil,@ncnj"});
                
                #line default
                #line hidden
                
                #line 68 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // The five query-string values fill the named placeholders. AX_Exec stores the
                // first column of the last returned row in G_String, but A1_NomRep runs later and
                // usually overwrites it before it is shown.
                this.AX_Exec(instruccionSQL,
                            new SqlParameter("@ind", e_ind),
                            new SqlParameter("@ncol", e_ncol),
                            new SqlParameter("@nlgc", e_nlgc),
                            new SqlParameter("@fil", e_fil),
                            new SqlParameter("@ncnj", e_ncnj));
                
                #line default
                #line hidden
                
                #line 71 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // The label shows the SG_nomt session text followed by " : ". A missing entry
                // shows just " : ".
                lblgrupo.Text = (string.Format("{0}", Session["SG_nomt"]) + " : ");
                
                #line default
                #line hidden
                
                #line 74 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Must run before the A0_MueveTabs calls and A2_NSNS, which look up the tables it
                // loads by name and would fail on a table that does not exist.
                this.A0_CargTabs();
                
                #line default
                #line hidden
                
                #line 76 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                string instruccionSQL1;
                instruccionSQL1 = string.Concat(new string[] {
                            "quarimex$2013..dt_r$$_$$sreport_i ", 
                            L_nmod, 
                            ",", 
                            L_nusr, 
                            ",", 
                            L_ntra, 
                            ",", 
                            e_napl, 
                            ",0"});
                
                #line default
                #line hidden
                
                #line 77 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Sets G_String from the last row returned. If the procedure returns no rows,
                // G_String keeps whatever AX_Exec left there, or stays null.
                this.A1_NomRep(instruccionSQL1);
                
                #line default
                #line hidden
                
                #line 78 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                lblRep.Text = G_String;
                
                #line default
                #line hidden
                
                #line 80 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Stores the possibly defaulted number so that imbatra_Click can read it back on a
                // later postback.
                Session["e_napl"] = e_napl;
                
                #line default
                #line hidden
                
                #line 82 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // An empty string as the third argument means an item is preselected only when its
                // display text is itself empty.
                this.A0_MueveTabs("T_EncNS", ddlnscolwer, "");
                
                #line default
                #line hidden
                
                #line 83 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                this.A0_MueveTabs("T_Lgc", ddlnslcgwer, "");
                
                #line default
                #line hidden
                
                #line 84 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                this.A0_MueveTabs("T_Cnj", ddlnscnjwer, "");
                
                #line default
                #line hidden
                
                #line 85 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                this.A0_MueveTabs("T_EliW", ddlnsdelwer, "");
                
                #line default
                #line hidden
                
                #line 88 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Last step, because it needs T_NC and the lookup tables that the generated lists
                // are filled from.
                this.A2_NSNS();
                
                #line default
                #line hidden
            }
        }
        
        /// <summary>
        /// Copies five query-string values into the e_ fields. Missing or empty ones get defaults:
        /// e_ind becomes "0", e_ncol, e_nlgc and e_ncnj become "1", and e_fil stays empty.
        /// </summary>
        protected void A0_ParEnv() {
            
            #line 162 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // A query-string key that is absent yields null, which the format call turns into an
            // empty string, so the length check covers both an absent key and an empty one.
            e_ind = string.Format("{0}", Request.QueryString["e_ind"]);
            
            #line default
            #line hidden
            
            #line 163 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long;
            L_long = e_ind.Length;
            
            #line default
            #line hidden
            
            #line 164 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 165 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                e_ind = "0";
                
                #line default
                #line hidden
            }
            
            #line 167 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            e_ncol = string.Format("{0}", Request.QueryString["e_ncol"]);
            
            #line default
            #line hidden
            
            #line 168 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long2;
            L_long2 = e_ncol.Length;
            
            #line default
            #line hidden
            
            #line 169 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long2.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 170 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                e_ncol = "1";
                
                #line default
                #line hidden
            }
            
            #line 172 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            e_nlgc = string.Format("{0}", Request.QueryString["e_nlgc"]);
            
            #line default
            #line hidden
            
            #line 173 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long3;
            L_long3 = e_nlgc.Length;
            
            #line default
            #line hidden
            
            #line 174 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long3.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 175 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                e_nlgc = "1";
                
                #line default
                #line hidden
            }
            
            #line 177 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            e_fil = string.Format("{0}", Request.QueryString["e_fil"]);
            
            #line default
            #line hidden
            
            #line 178 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long4;
            L_long4 = e_fil.Length;
            
            #line default
            #line hidden
            
            #line 179 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long4.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 180 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Here the default equals the empty value already held, so a missing e_fil is sent
                // to the database as an empty string.
                e_fil = "";
                
                #line default
                #line hidden
            }
            
            #line 182 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            e_ncnj = string.Format("{0}", Request.QueryString["e_ncnj"]);
            
            #line default
            #line hidden
            
            #line 183 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long5;
            L_long5 = e_ncnj.Length;
            
            #line default
            #line hidden
            
            #line 184 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long5.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 185 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                e_ncnj = "1";
                
                #line default
                #line hidden
            }
        }
        
        /// <summary>
        /// Builds one row of controls for each row of T_NC, in table order. Each row must supply at
        /// least six columns, because indexes 0 to 5 are read.
        /// </summary>
        protected void A2_NSNS() {
            
            #line 91 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            foreach (DataRow L_myRow in L_dataset.Tables["T_NC"].Rows) {
                
                #line default
                #line hidden
                
                #line 92 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // The six columns are joined with 'ç'. A DBNull column formats as an empty string.
                // For example, values 4, x, Total, AND, 100, OR give "4çxçTotalçANDç100çOR".
                G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}", L_myRow[0], L_myRow[1], L_myRow[2], L_myRow[3], L_myRow[4], L_myRow[5]);
                
                #line default
                #line hidden
                
                #line 93 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Splitting restores the six values only if none of them contains 'ç'. One that
                // does would shift every later value into the wrong argument.
                G_Col = G_Columnas.Split('ç');
                
                #line default
                #line hidden
                
                #line 94 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // The first column becomes the id suffix of every control in the row, so it must
                // be unique across T_NC rows to keep the control ids distinct.
                this.A1_NSCreaWer(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5]);
                
                #line default
                #line hidden
            }
        }
        
        /// <summary>
        /// Runs five procedures and stores each result under a fixed table name in L_dataset. Three
        /// of them take the session-based numbers and two take only a literal argument.
        /// </summary>
        protected void A0_CargTabs() {
            
            #line 102 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string e_nomtab;
            e_nomtab = "T_EncNS";
            
            #line default
            #line hidden
            
            #line 103 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string instruccionSQL;
            // Same argument pattern as the other session-based calls: module, user, transaction
            // and application numbers, then 0.
            instruccionSQL = string.Concat(new string[] {
                        "quarimex$2013..dt_r$$_$werenca ", 
                        L_nmod, 
                        ",", 
                        L_nusr, 
                        ",", 
                        L_ntra, 
                        ",", 
                        e_napl, 
                        ",0"});
            
            #line default
            #line hidden
            
            #line 105 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.A01_CargInf(e_nomtab, instruccionSQL);
            
            #line default
            #line hidden
            
            #line 107 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The two lookup tables come from one procedure with fixed arguments 2 and 1, so they
            // do not depend on the session values.
            this.A01_CargInf("T_Lgc", "quarimex$2013..dt_r$$_$$lgcnomb 2");
            
            #line default
            #line hidden
            
            #line 108 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.A01_CargInf("T_Cnj", "quarimex$2013..dt_r$$_$$lgcnomb 1");
            
            #line default
            #line hidden
            
            #line 110 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string e_nomtab2;
            e_nomtab2 = "T_EliW";
            
            #line default
            #line hidden
            
            #line 111 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string instruccionSQL2;
            instruccionSQL2 = string.Concat(new string[] {
                        "quarimex$2013..dt_r$$_$$werdel ", 
                        L_nmod, 
                        ",", 
                        L_nusr, 
                        ",", 
                        L_ntra, 
                        ",", 
                        e_napl, 
                        ",0"});
            
            #line default
            #line hidden
            
            #line 112 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.A01_CargInf(e_nomtab2, instruccionSQL2);
            
            #line default
            #line hidden
            
            #line 116 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string e_nomtab3;
            e_nomtab3 = "T_NC";
            
            #line default
            #line hidden
            
            #line 117 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            string instruccionSQL3;
            instruccionSQL3 = string.Concat(new string[] {
                        "quarimex$2013..dt_r$$_$$wersel ", 
                        L_nmod, 
                        ",", 
                        L_nusr, 
                        ",", 
                        L_ntra, 
                        ",", 
                        e_napl, 
                        ",0"});
            
            #line default
            #line hidden
            
            #line 118 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // T_NC provides the rows that A2_NSNS turns into generated controls.
            this.A01_CargInf(e_nomtab3, instruccionSQL3);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Image-button handler. On a postback it reads the stored number back from Session,
        /// because the e_ fields set on the first load do not survive between requests.
        /// </summary>
        protected void imbatra_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            
            #line 125 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            e_napl = string.Format("{0}", Session["e_napl"]);
            
            #line default
            #line hidden
            
            #line 126 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            int L_long;
            L_long = e_napl.Length;
            
            #line default
            #line hidden
            
            #line 127 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            if (L_long.Equals(0)) {
                
                #line default
                #line hidden
                
                #line 128 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                e_napl = "1";
                
                #line default
                #line hidden
            }
            
            #line 130 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Response.Redirect ends the current response. For example, a stored value of 5 sends
            // the browser to quarimex_rep_param.aspx?e_napl=5.
            Response.Redirect((("quarimex_rep_param.aspx?e_napl=" + e_napl)));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Lays out one generated row in the placeholder: a text box, a list, a list, a text box, a
        /// list and a button, separated by two non-breaking spaces and ended with a line break. T_0
        /// suffixes every id; T_2 to T_5 set the initial contents.
        /// </summary>
        protected void A1_NSCreaWer(string T_0, string T_1, string T_2, string T_3, string T_4, string T_5) {
            
            #line 134 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // This 20-pixel box shows the row key itself, T_0, as its text.
            this.A12_CreItemText("txtnssecwer", T_0, 20, T_0);
            
            #line default
            #line hidden
            
            #line 135 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("&nbsp;&nbsp;");
            
            #line default
            #line hidden
            
            #line 136 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // List selection is matched against display text, so T_2 must equal an item's text in
            // T_EncNS, not its value, for that item to be preselected.
            this.A13_CreaDDL("ddlnscolwer", T_0, 200, "T_EncNS", T_2);
            
            #line default
            #line hidden
            
            #line 137 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("&nbsp;&nbsp;");
            
            #line default
            #line hidden
            
            #line 138 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The generated list uses the prefix ddlnslgcwer, and A14_CreaBot's script refers to
            // the same prefix, so the two must stay in step.
            this.A13_CreaDDL("ddlnslgcwer", T_0, 110, "T_Lgc", T_3);
            
            #line default
            #line hidden
            
            #line 139 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("&nbsp;&nbsp;");
            
            #line default
            #line hidden
            
            #line 140 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Shows the row's fifth column as free text in a 200-pixel box.
            this.A12_CreItemText("txtnsfilwer", T_0, 200, T_4);
            
            #line default
            #line hidden
            
            #line 141 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("&nbsp;&nbsp;");
            
            #line default
            #line hidden
            
            #line 142 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Preselects the T_Cnj item whose text equals T_5.
            this.A13_CreaDDL("ddlnscnjwer", T_0, 40, "T_Cnj", T_5);
            
            #line default
            #line hidden
            
            #line 143 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("&nbsp;&nbsp;");
            
            #line default
            #line hidden
            
            #line 144 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Created last so that its script refers to ids of controls already built for the same
            // suffix.
            this.A14_CreaBot("botnscrewer", T_0);
            
            #line default
            #line hidden
            
            #line 145 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.X1_EscHtml("<br>");
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Adds a Literal to the placeholder. A Literal writes its text without HTML encoding, so
        /// strings such as "&amp;nbsp;" and "&lt;br&gt;" are rendered as markup.
        /// </summary>
        protected void X1_EscHtml(string Linea) {
            
            #line 34 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            System.Web.UI.WebControls.Literal miLit;
            miLit = new System.Web.UI.WebControls.Literal();
            
            #line default
            #line hidden
            
            #line 35 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miLit.Text = Linea;
            
            #line default
            #line hidden
            
            #line 36 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            phonscrewer.Controls.Add(miLit);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Appends a text box whose ID is the name plus the suffix. For example, "txtnsfilwer" and
        /// "4" give "txtnsfilwer4", which is the id the row's button script looks up.
        /// </summary>
        protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor) {
            
            #line 39 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            System.Web.UI.WebControls.TextBox miTxt;
            miTxt = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 40 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miTxt.ID = (Nombre + Ind);
            
            #line default
            #line hidden
            
            #line 41 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The int converts to a pixel Unit, so 200 means 200 pixels.
            miTxt.Width = Tama;
            
            #line default
            #line hidden
            
            #line 42 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miTxt.Text = Valor;
            
            #line default
            #line hidden
            
            #line 43 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            phonscrewer.Controls.Add(miTxt);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Appends a list whose ID is the name plus the suffix, then fills it from the named
        /// DataSet table and preselects the item whose text equals Valor.
        /// </summary>
        protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor) {
            
            #line 46 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            System.Web.UI.WebControls.DropDownList miDDL;
            miDDL = new System.Web.UI.WebControls.DropDownList();
            
            #line default
            #line hidden
            
            #line 47 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miDDL.ID = (Nombre + Ind);
            
            #line default
            #line hidden
            
            #line 48 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miDDL.Width = Tama;
            
            #line default
            #line hidden
            
            #line 49 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The list is added to the page before its items are filled. A0_MueveTabs works on the
            // same object, so the items still appear.
            phonscrewer.Controls.Add(miDDL);
            
            #line default
            #line hidden
            
            #line 50 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            this.A0_MueveTabs(CargTab, miDDL, Valor);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Appends an input button for one generated row. Its caption is "Restriccion" plus the
        /// suffix, and its click script collects that row's five inputs.
        /// </summary>
        protected void A14_CreaBot(string Nombre, string Ind) {
            
            #line 53 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            System.Web.UI.HtmlControls.HtmlInputButton miBot;
            miBot = new System.Web.UI.HtmlControls.HtmlInputButton();
            
            #line default
            #line hidden
            
            #line 54 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miBot.ID = (Nombre + Ind);
            
            #line default
            #line hidden
            
            #line 55 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            miBot.Name = ("Restriccion" + Ind);
            
            #line default
            #line hidden
            
            #line 56 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // For suffix 4 the button's value, and therefore its visible caption, is
            // "Restriccion4".
            miBot.Value = ("Restriccion" + Ind);
            
            #line default
            #line hidden
            
            #line 57 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // For suffix 4 the script calls fn_para_u with the values of txtnssecwer4,
            // ddlnscolwer4, ddlnslgcwer4, txtnsfilwer4 and ddlnscnjwer4. These ids must match the
            // ones built in A1_NSCreaWer.
            miBot.Attributes.Add("onclick", string.Concat(new string[] {
                        "fn_para_u(document.getElementById(\'txtnssecwer", 
                        Ind, 
                        "\').value, document.getElementById(\'ddlnscolwer", 
                        Ind, 
                        "\').value, document.getElementById(\'ddlnslgcwer", 
                        Ind, 
                        "\').value, document.getElementById(\'txtnsfilwer", 
                        Ind, 
                        "\').value, document.getElementById(\'ddlnscnjwer", 
                        Ind, 
                        "\').value);"}));
            
            #line default
            #line hidden
            
            #line 58 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            phonscrewer.Controls.Add(miBot);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Runs the command text on the shared connection and fills its result into L_dataset under
        /// the given table name. The connection is closed before returning, whether the fill
        /// succeeds or throws.
        /// </summary>
        protected void A01_CargInf(string e_nomtab, string instruccionSQL) {
            
            #line 189 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlCommand miComandoSQL;
            miComandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
            
            #line default
            #line hidden
            
            #line 191 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlDataAdapter miAdaptador;
            miAdaptador = new SqlDataAdapter(miComandoSQL);
            
            #line default
            #line hidden
            
            #line 193 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            try {
                
                #line default
                #line hidden
                
                #line 194 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                G_ConectaBD.Open();
                
                #line default
                #line hidden
                
                #line 195 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Fill creates the named table on its first use. Filling the same name again in
                // one request would add rows to the existing table rather than replace them.
                miAdaptador.Fill(L_dataset, e_nomtab);
                
                #line default
                #line hidden
                
                #line 196 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                G_ConectaBD.Close();
                
                #line default
                #line hidden
            }
            finally {
                
                #line 198 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Also reached when Fill throws, so the connection is not left open. Close can be
                // called on an already closed SqlConnection without error.
                G_ConectaBD.Close();
            }
        }
        
        /// <summary>
        /// Reads every row returned by the command and keeps the first two columns of the last row,
        /// joined by a space, in G_String.
        /// </summary>
        protected void A1_NomRep(string instruccionSQL) {
            
            #line 201 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlCommand miComandoSQL;
            miComandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
            
            #line default
            #line hidden
            
            #line 203 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Opened before the try block: if opening fails, the exception propagates and there is
            // no open connection for the finally block to close.
            G_ConectaBD.Open();
            
            #line default
            #line hidden
            
            #line 205 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlDataReader miSqlDataReader;
            
            #line default
            #line hidden
            
            #line 207 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            try {
                miSqlDataReader = miComandoSQL.ExecuteReader();
                
                #line default
                #line hidden
                
                #line 208 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Each row overwrites G_String, so only the last row counts. A row (12, Monthly)
                // yields "12çMonthly", which is split and rejoined as "12 Monthly".
                while (miSqlDataReader.Read()) {
                    
                    #line default
                    #line hidden
                    
                    #line 209 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    G_Columnas = string.Format("{0}ç{1}", miSqlDataReader[0], miSqlDataReader[1]);
                    
                    #line default
                    #line hidden
                    
                    #line 210 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    G_Col = G_Columnas.Split('ç');
                    
                    #line default
                    #line hidden
                    
                    #line 211 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    G_String = (G_Col[0] + (" " + G_Col[1]));
                    
                    #line default
                    #line hidden
                }
            }
            finally {
                
                #line 213 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                G_ConectaBD.Close();
            }
        }
        
        /// <summary>
        /// Rebuilds a list from the first two columns of a DataSet table: the first column becomes
        /// the item value and the second the visible text. An item is selected when its text equals
        /// L_data.
        /// </summary>
        protected void A0_MueveTabs(string e_nomtab, System.Web.UI.WebControls.DropDownList ddllist, string L_data) {
            
            #line 216 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // Clearing first means that repeated calls on the same list replace its items instead
            // of adding duplicates.
            ddllist.Items.Clear();
            
            #line default
            #line hidden
            
            #line 217 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            // The named table must already have been loaded by A0_CargTabs, or the indexer returns
            // null and the loop fails.
            foreach (DataRow r in L_dataset.Tables[e_nomtab].Rows) {
                
                #line default
                #line hidden
                
                #line 218 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                System.Web.UI.WebControls.ListItem li;
                li = new System.Web.UI.WebControls.ListItem();
                
                #line default
                #line hidden
                
                #line 219 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                G_Columnas = string.Format("{0}ç{1}", r[0], r[1]);
                
                #line default
                #line hidden
                
                #line 220 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                G_Col = G_Columnas.Split('ç');
                
                #line default
                #line hidden
                
                #line 221 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                li.Value = G_Col[0];
                
                #line default
                #line hidden
                
                #line 222 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                li.Text = G_Col[1];
                
                #line default
                #line hidden
                
                #line 223 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // A DBNull text column formats as an empty string, so with L_data "" such a row
                // would be selected. Two rows with the same text would both be marked selected,
                // which a DropDownList rejects when rendering.
                if ((G_Col[1] == L_data)) {
                    
                    #line default
                    #line hidden
                    
                    #line 224 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    li.Selected = true;
                    
                    #line default
                    #line hidden
                }
                
                #line 226 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                ddllist.Items.Add(li);
                
                #line default
                #line hidden
            }
        }
        
        /// <summary>
        /// Executes a command whose text holds named placeholders, binding them from the given
        /// parameters, and stores the first column of the last returned row in G_String.
        /// </summary>
        protected void AX_Exec(string instruccionSQL, params SqlParameter[] parametros) {
            
            #line 230 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlCommand miComandoSQL;
            miComandoSQL = new SqlCommand(instruccionSQL, G_ConectaBD);
            // The parameter names must match the placeholders in the text. The values are never
            // null, because A0_ParEnv passes each one through string.Format.
            miComandoSQL.Parameters.AddRange(parametros);
            
            #line default
            #line hidden
            
            #line 232 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            G_ConectaBD.Open();
            
            #line default
            #line hidden
            
            #line 233 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            SqlDataReader miSqlDataReader;
            
            #line default
            #line hidden
            
            #line 234 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
            try {
                miSqlDataReader = miComandoSQL.ExecuteReader();
                
                #line default
                #line hidden
                
                #line 235 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                while (miSqlDataReader.Read()) {
                    
                    #line default
                    #line hidden
                    
                    #line 236 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    // Appending 'ç' and splitting keeps only the text before the first 'ç'. For
                    // example, 17 gives "17ç", which splits into "17" and "", so G_String becomes
                    // "17".
                    G_Columnas = string.Format("{0}ç", miSqlDataReader[0]);
                    
                    #line default
                    #line hidden
                    
                    #line 237 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    G_Col = G_Columnas.Split('ç');
                    
                    #line default
                    #line hidden
                    
                    #line 238 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                    G_String = G_Col[0];
                    
                    #line default
                    #line hidden
                }
            }
            finally {
                
                #line 240 "E:\Tareas2011\v822\quarimex_rep_param0.aspx"
                // Closes the shared connection even when the command or a read throws, so the next
                // helper can open it again.
                G_ConectaBD.Close();
            }
        }
    }
}

#pragma warning restore 1591
