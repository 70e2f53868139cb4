/*
 * Builds the parameter screen for a report. On first load it reads the ids it needs from session,
 * runs five queries into one shared DataSet, and fills four fixed drop-down lists from those
 * tables. It then adds one editable line of generated text boxes, drop-downs and a button to a
 * placeholder for each row of table T_NC. A0_CargTabs must run before A0_MueveTabs and A2_NSNS,
 * because both read tables that only it loads. Every helper opens and closes the same connection,
 * so calls run one after another.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    ///r__quarimex_rep_param0 class.
    ///</summary>
    public class r__quarimex_rep_param0 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Report title written by A1_NomRep and copied into lblRep on first load.
        /// </summary>
        private string G_String;

        /// <summary>
        /// Scratch string: a row's values are joined with 'ç' here and then split into G_Col to
        /// read them back as strings.
        /// </summary>
        private string G_Columnas;

        /// <summary>
        /// Falls back to "1" when the session has no value; the L_ fields below fall back to "0".
        /// </summary>
        private string e_napl;

        private string L_nusr;

        private string L_nmod;

        private string L_ntra;

        /// <summary>
        /// One connection shared by every query helper; its connection string comes from the
        /// appSettings key G_DatosBD, and each helper opens it and closes it again.
        /// </summary>
        private System.Data.SqlClient.SqlConnection G_ConectaBD = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
        
        /// <summary>
        /// Holds the named tables T_EncNS, T_Lgc, T_Cnj, T_EliW and T_NC. The page object is new on
        /// each request, so this set is only filled during the first load.
        /// </summary>
        private System.Data.DataSet L_dataset = new System.Data.DataSet();
        
        private string[] G_Col = new string[10];
        
        /// <summary>
        ///lblgrupo control.
        ///</summary>
        protected System.Web.UI.WebControls.Label lblgrupo;
        
        /// <summary>
        ///lblRep control.
        ///</summary>
        protected System.Web.UI.WebControls.Label lblRep;
        
        /// <summary>
        ///imbatra control.
        ///</summary>
        protected System.Web.UI.WebControls.ImageButton imbatra;
        
        /// <summary>
        ///txtnssecwer control.
        ///</summary>
        protected System.Web.UI.WebControls.TextBox txtnssecwer;
        
        /// <summary>
        ///ddlnscolwer control.
        ///</summary>
        protected System.Web.UI.WebControls.DropDownList ddlnscolwer;
        
        /// <summary>
        ///ddlnslcgwer control.
        ///</summary>
        protected System.Web.UI.WebControls.DropDownList ddlnslcgwer;
        
        /// <summary>
        ///txtnsfilwer control.
        ///</summary>
        protected System.Web.UI.WebControls.TextBox txtnsfilwer;
        
        /// <summary>
        ///ddlnscnjwer control.
        ///</summary>
        protected System.Web.UI.WebControls.DropDownList ddlnscnjwer;
        
        /// <summary>
        ///botnscrewer control.
        ///</summary>
        protected System.Web.UI.HtmlControls.HtmlInputButton botnscrewer;
        
        /// <summary>
        ///ddlnsdelwer control.
        ///</summary>
        protected System.Web.UI.WebControls.DropDownList ddlnsdelwer;
        
        /// <summary>
        ///botnsdelwer control.
        ///</summary>
        protected System.Web.UI.HtmlControls.HtmlInputButton botnsdelwer;
        
        /// <summary>
        ///phonscrewer control.
        ///</summary>
        protected System.Web.UI.WebControls.PlaceHolder phonscrewer;
        
        /// <summary>
        ///t_a control.
        ///</summary>
        protected System.Web.UI.WebControls.Table t_a;
        
        /// <summary>
        ///Label1 control.
        ///</summary>
        protected System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        ///F1 control.
        ///</summary>
        protected System.Web.UI.HtmlControls.HtmlForm F1;
        
        /// <summary>
        ///Profile property.
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance property.
        ///</summary>
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // Builds the client-side call to fn_para_i from the current values of the four fixed
            // controls, found by element id. This needs each control's client id to equal its
            // server id.
            this.botnscrewer.Attributes.Add("onclick", "fn_para_i(0,document.getElementById(\'ddlnscolwer\').value, document.getElementById(" +
                        "\'ddlnslcgwer\').value, document.getElementById(\'txtnsfilwer\').value, document" +
                        ".getElementById(\'ddlnscnjwer\').value)");
            this.botnsdelwer.Attributes.Add("onclick", "fn_para_d(document.getElementById(\'ddlnsdelwer\').value)");
            // All loading happens on the first request only; controls added to phonscrewer are not
            // kept across postbacks, so the generated lines render only on that first request.
            if ((this.IsPostBack == false)) {
                // Formatting with "{0}" turns a missing session entry into an empty string, so the
                // length test catches both null and "".
                this.e_napl = string.Format("{0}", this.Session["e_napl"]);
                if (this.e_napl.Length.Equals(0)) {
                    this.e_napl = "1";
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
                this.lblgrupo.Text = (string.Format("{0}", this.Session["SG_nomt"]) + " : ");
                this.A0_CargTabs();
                // The command text is the procedure name followed by comma-separated arguments:
                // module, user, transaction, e_napl, and a final 0.
                this.A1_NomRep(@"quarimex$2013..dt_r$$_$$sreport_i " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",0");
                this.lblRep.Text = this.G_String;
                // Writes e_napl back, including the default "1", so imbatra_Click later reads the
                // same value.
                this.Session["e_napl"] = this.e_napl;
                // An empty L_data preselects an item only when that item's text is itself empty.
                this.A0_MueveTabs("T_EncNS", this.ddlnscolwer, "");
                this.A0_MueveTabs("T_Lgc", this.ddlnslcgwer, "");
                this.A0_MueveTabs("T_Cnj", this.ddlnscnjwer, "");
                this.A0_MueveTabs("T_EliW", this.ddlnsdelwer, "");
                this.A2_NSNS();
            }
        }
        
        protected void A2_NSNS() {
            // Produces one generated line per T_NC row. Each row needs at least six columns, and
            // column 0 becomes the id suffix that keeps each line's controls distinct.
            foreach (System.Data.DataRow row in this.L_dataset.Tables["T_NC"].Rows) {
                this.G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}", row[0], row[1], row[2], row[3], row[4], row[5]);
                this.G_Col = this.G_Columnas.Split('ç');
                this.A1_NSCreaWer(this.G_Col[0], this.G_Col[1], this.G_Col[2], this.G_Col[3], this.G_Col[4], this.G_Col[5]);
            }
        }
        
        protected void A0_CargTabs() {
            // Loads the lists and the existing lines. The T_Lgc and T_Cnj tables come from the
            // same procedure, called with argument 2 and argument 1.
            this.A01_CargInf("T_EncNS", (@"quarimex$2013..dt_r$$_$werenca " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",0"));
            this.A01_CargInf("T_Lgc", "quarimex$2013..dt_r$$_$$lgcnomb 2");
            this.A01_CargInf("T_Cnj", "quarimex$2013..dt_r$$_$$lgcnomb 1");
            this.A01_CargInf("T_EliW", (@"quarimex$2013..dt_r$$_$$werdel " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",0"));
            this.A01_CargInf("T_NC", (@"quarimex$2013..dt_r$$_$$wersel " + this.L_nmod + "," + this.L_nusr + "," + this.L_ntra + "," + this.e_napl + ",0"));
        }
        
        /// <summary>
        /// Reads e_napl again from session because page fields do not survive to the postback.
        /// </summary>
        protected void imbatra_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            this.e_napl = string.Format("{0}", this.Session["e_napl"]);
            if (this.e_napl.Length.Equals(0)) {
                this.e_napl = "1";
            }
            Response.Redirect("quarimex_rep_param.aspx?e_napl=" + this.e_napl);
        }
        
        /// <summary>
        /// With T_0 = "7" this creates txtnssecwer7, ddlnscolwer7, ddlnslgcwer7, txtnsfilwer7,
        /// ddlnscnjwer7 and botnscrewer7. The ids A14_CreaBot's script looks up depend on these
        /// names.
        /// </summary>
        protected void A1_NSCreaWer(string T_0, string T_1, string T_2, string T_3, string T_4, string T_5) {
            this.A12_CreItemText("txtnssecwer", T_0, 20, T_0);
            this.X1_EscHtml("&nbsp;&nbsp;");
            // The column drop-down preselects the item whose text, not value, equals T_2.
            this.A13_CreaDDL("ddlnscolwer", T_0, 200, "T_EncNS", T_2);
            this.X1_EscHtml("&nbsp;&nbsp;");
            this.A13_CreaDDL("ddlnslgcwer", T_0, 110, "T_Lgc", T_3);
            this.X1_EscHtml("&nbsp;&nbsp;");
            this.A12_CreItemText("txtnsfilwer", T_0, 200, T_4);
            this.X1_EscHtml("&nbsp;&nbsp;");
            this.A13_CreaDDL("ddlnscnjwer", T_0, 40, "T_Cnj", T_5);
            this.X1_EscHtml("&nbsp;&nbsp;");
            this.A14_CreaBot("botnscrewer", T_0);
            this.X1_EscHtml("<br>");
        }
        
        /// <summary>
        /// Adds raw markup between generated controls; the text is rendered as given, without
        /// encoding.
        /// </summary>
        protected void X1_EscHtml(string Linea) {
            System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
            lit.Text = Linea;
            this.phonscrewer.Controls.Add(lit);
        }
        
        protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor) {
            System.Web.UI.WebControls.TextBox texto = new System.Web.UI.WebControls.TextBox();
            texto.ID = (Nombre + Ind);
            texto.Width = Tama;
            texto.Text = Valor;
            this.phonscrewer.Controls.Add(texto);
        }
        
        /// <summary>
        /// The list is added to the placeholder first and then filled from the named DataSet table,
        /// with Valor as the text to preselect.
        /// </summary>
        protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor) {
            System.Web.UI.WebControls.DropDownList lista = new System.Web.UI.WebControls.DropDownList();
            lista.ID = (Nombre + Ind);
            lista.Width = Tama;
            this.phonscrewer.Controls.Add(lista);
            this.A0_MueveTabs(CargTab, lista, Valor);
        }
        
        protected void A14_CreaBot(string Nombre, string Ind) {
            System.Web.UI.HtmlControls.HtmlInputButton boton = new System.Web.UI.HtmlControls.HtmlInputButton();
            boton.ID = (Nombre + Ind);
            // Name and caption are both "Restriccion" plus the row suffix.
            boton.Name = ("Restriccion" + Ind);
            boton.Value = ("Restriccion" + Ind);
            // Reads the five controls of the same line by id. The prefixes must match those used
            // in A1_NSCreaWer, for example ddlnslgcwer rather than the fixed ddlnslcgwer.
            boton.Attributes.Add("onclick", ("fn_para_u(document.getElementById(\'txtnssecwer" + Ind + "\').value, document.getElementById(\'ddlnscol" +
                        "wer" + Ind + "\').value, document.getElementById(\'ddlnslgcwer" + Ind + "\').value, document.getElementById" +
                        "(\'txtnsfilwer" + Ind + "\').value, document.getElementById(\'ddlnscnjwer" + Ind + "\').value);"));
            this.phonscrewer.Controls.Add(boton);
        }
        
        /// <summary>
        /// Fills or creates the DataSet table named e_nomtab from the command text. Close runs on
        /// success and again in finally, so the connection is released even when Fill throws.
        /// </summary>
        protected void A01_CargInf(string e_nomtab, string instruccionSQL) {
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
        /// The connection is opened before the try, so a failed Open skips the finally. The loop
        /// keeps only the last row: a row ("Ventas", "2013") gives G_String "Ventas 2013", and with
        /// no rows G_String stays null.
        /// </summary>
        protected void A1_NomRep(string instruccionSQL) {
            System.Data.SqlClient.SqlCommand SQLcmd = new System.Data.SqlClient.SqlCommand(instruccionSQL, this.G_ConectaBD);
            this.G_ConectaBD.Open();
            try {
                System.Data.SqlClient.SqlDataReader DataReader = SQLcmd.ExecuteReader();
                while (DataReader.Read()) {
                    this.G_Columnas = string.Format("{0}ç{1}", DataReader[0], DataReader[1]);
                    this.G_Col = this.G_Columnas.Split('ç');
                    this.G_String = (this.G_Col[0] + (" " + this.G_Col[1]));
                }
            }
            finally {
                this.G_ConectaBD.Close();
            }
        }
        
        /// <summary>
        /// Clearing first means a reload never duplicates items. Column 0 becomes the value and
        /// column 1 the text, and an item is selected when its text equals L_data.
        /// </summary>
        protected void A0_MueveTabs(string e_nomtab, System.Web.UI.WebControls.DropDownList ddllist, string L_data) {
            ddllist.Items.Clear();
            foreach (System.Data.DataRow row in this.L_dataset.Tables[e_nomtab].Rows) {
                System.Web.UI.WebControls.ListItem newLI = new System.Web.UI.WebControls.ListItem();
                this.G_Columnas = string.Format("{0}ç{1}", row[0], row[1]);
                this.G_Col = this.G_Columnas.Split('ç');
                newLI.Value = this.G_Col[0];
                newLI.Text = this.G_Col[1];
                if ((this.G_Col[1] == L_data)) {
                    newLI.Selected = true;
                }
                ddllist.Items.Add(newLI);
            }
        }
    }
}

#pragma warning restore 1591
