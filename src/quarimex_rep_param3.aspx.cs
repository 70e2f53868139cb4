/*
 * Builds, on first load only, a per-column editing grid for one report. Session values supply four
 * query parameters, with defaults when missing. Several lookup tables and one column table are
 * filled into a shared DataSet, and the report name is read into a label. Then each column row
 * becomes one line of text boxes, drop-down lists and a button inside the phomcmodcol placeholder.
 * Lookups must be loaded before A2_MCMC runs, because each drop-down is filled from a DataSet
 * table by name. Every control ID ends with the row's first field, which lets the button's client
 * script find the controls of its own row.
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
using System.Drawing;

public partial class r__quarimex_rep_param3 : System.Web.UI.Page
	{
		/// <summary>
		/// Shared by every query helper, each of which opens and closes it around a single command,
		/// so those calls must run one at a time.
		/// </summary>
		private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
		/// <summary>
		/// Holds the tables filled by A01_CargInf under their names; A2_MCMC and A0_MueveTabs read
		/// them back by those same names.
		/// </summary>
		DataSet L_dataset = new DataSet();
		string[] G_Col = new string[10];
		private string G_String;
		private string G_Columnas;
		private string e_napl;
		private string L_nusr;
		private string L_nmod;
		private string L_ntra;
	
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			// string.Format turns a missing session value into an empty string, and the empty
			// check then applies the default, e.g. no Session["e_napl"] gives "1".
			e_napl = string.Format("{0}", Session["e_napl"]);
			if (e_napl.Length.Equals(0)) { e_napl = "1"; }
			L_nusr = string.Format("{0}", Session["SG_nusr"]);
			if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }
			L_nmod = string.Format("{0}", Session["SG_nmod"]);
			if (L_nmod.Length.Equals(0)) { L_nmod = "0"; }
			L_ntra = string.Format("{0}", Session["SG_ntra"]);
			if (L_ntra.Length.Equals(0)) { L_ntra = "0"; }
			lblgrupo.Text = string.Format("{0}", Session["SG_nomt"]) + " : ";
			A0_CargTabs();
			// The four values bind in order to @p0..@p3, the same order used for the column query
			// in A0_CargTabs.
			A1_NomRep("quarimex$2013..dt_r$$_$$sreport_i @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
			lblRep.Text = G_String;
			// Writes e_napl back with its default applied, so imbatra_Click reads the same value.
			Session["e_napl"] = e_napl;
			A2_MCMC();
		}
	}
		
	protected void A2_MCMC()
	{
		// Needs "T_MC" to have been filled by A0_CargTabs, and each of its rows to have at least
		// 13 fields.
		foreach (System.Data.DataRow Row in this.L_dataset.Tables["T_MC"].Rows)
		{
			// Joining the 13 fields with 'ç' and splitting again turns each field into its string
			// form, with DBNull becoming an empty string.
			G_Columnas = string.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}", Row[0], Row[1], Row[2], Row[3], Row[4], Row[5], Row[6], Row[7], Row[8], Row[9], Row[10], Row[11], Row[12]);
			G_Col = G_Columnas.Split('ç');
			A1_MCCreaCol(G_Col[0], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[5], G_Col[6], G_Col[7], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12]);				
		}
	}

	protected void A0_CargTabs()
	{

		// Each lookup table is read as value (first field) and display text (second field) by
		// A0_MueveTabs.
		A01_CargInf("T_alin", "quarimex$2013..dt_a$$_$$alin " );
		A01_CargInf("T_activ", "quarimex$2013..dt_a$$_$$activ ");		
		A01_CargInf("T_numeric", "quarimex$2013..dt_a$$_$$numeric " );
		A01_CargInf("T_tlet", "quarimex$2013..dt_a$$_$$letr ");
		A01_CargInf("T_tbor", "quarimex$2013..dt_a$$_$$borsiz ");		
		A01_CargInf("T_tclr", "quarimex$2013..dt_a$$_$$color ");
		A01_CargInf("T_MC", "quarimex$2013..dt_r$$_$$colsel @p0,@p1,@p2,@p3,0", L_nmod, L_nusr, L_ntra, e_napl);
		// Shows the column query with its values written inline; the text is only displayed and is
		// not executed.
		Label1.Text = "quarimex$2013..dt_r$$_$$colsel " + L_nmod + "," + L_nusr + "," + L_ntra + "," + e_napl + ",0"	;
	}
	/// <summary>
	/// T_0 is the row key and becomes the ID suffix of every control in the row. Controls and
	/// spacing literals are appended to the placeholder in this order, and the closing &lt;br&gt;
	/// ends the visual row.
	/// </summary>
	protected void A1_MCCreaCol(string T_0, string T_1, string T_2, string T_3,string T_4,string T_5,string T_6,string T_7,string T_8,string T_9,string T_10,string T_11,string T_12)
	{
		// Controls given a final argument of 1 (the key and T_11) are shown read-only in gray.
		A12_CreItemText("txtmcseccol", T_0, 30, T_0, 1);
		X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
		A12_CreItemText("txtmcnomcol", T_0, 200, T_1, 0);
		X1_EscHtml("&nbsp;&nbsp;&nbsp;&nbsp;");
		A12_CreItemText("txtmcnumcol", T_0, 30, T_2, 0);
		X1_EscHtml("&nbsp;&nbsp;");
		A13_CreaDDL("ddlmcalicol", T_0, 50, "T_alin", T_3);
		X1_EscHtml("&nbsp;&nbsp;");
		A13_CreaDDL("ddlmcactcol", T_0, 40, "T_activ",T_4);
		X1_EscHtml("&nbsp;&nbsp;");
		A13_CreaDDL("ddlmcletcol", T_0, 150, "T_tlet", T_5);
		X1_EscHtml("&nbsp;&nbsp;");
		A13_CreaDDL("ddlmcsizcol", T_0, 40, "T_tbor", T_6);
		X1_EscHtml("&nbsp;&nbsp;");
		A13_CreaDDL("ddlmcclrcol", T_0, 100, "T_tclr", T_7);
		X1_EscHtml("&nbsp;&nbsp;");
		A12_CreItemText("txtfuni", T_0, 100, T_8, 0);
		X1_EscHtml("&nbsp;&nbsp;");
		A12_CreItemText("txtnomc", T_0, 100, T_9, 0);
		X1_EscHtml("&nbsp;&nbsp;");
		A12_CreItemText("txtfund", T_0, 100, T_10, 0);
		X1_EscHtml("&nbsp;&nbsp;");
		A12_CreItemText("txtnoma", T_0, 100, T_11, 1);
		X1_EscHtml("&nbsp;&nbsp;");		
		A13_CreaDDL("ddlnumeric", T_0 , 40, "T_numeric", T_12);
		X1_EscHtml("&nbsp;&nbsp;");
		A14_CreaBot("botmcmodcol", T_0);
		X1_EscHtml("<br>");
	}
	protected void X1_EscHtml(string Linea)
	{
		Literal literal = new Literal();
		literal.Text = Linea;
		phomcmodcol.Controls.Add(literal);		
	}
	/// <summary>
	/// The ID is the prefix plus the key, e.g. "txtmcnomcol" + "3" gives "txtmcnomcol3", so keys in
	/// T_MC must be distinct for the IDs to be distinct.
	/// </summary>
	protected void A12_CreItemText(string Nombre, string Ind, int Tama, string Valor, int Camb)
	{
		TextBox texto = new TextBox();
		texto.ID = Nombre + Ind;
		texto.Width = Tama;
		texto.Text = Valor;
		if (Camb > 0) { texto.BorderStyle = BorderStyle.Double; texto.ForeColor = Color.White; texto.BackColor = Color.FromName("Gray"); texto.ReadOnly = true; }				
		phomcmodcol.Controls.Add(texto);
	}
	protected void A13_CreaDDL(string Nombre, string Ind, int Tama, string CargTab, string Valor)
	{			
		DropDownList lista = new DropDownList();
		lista.ID = Nombre + Ind;
		lista.Width = Tama;
		phomcmodcol.Controls.Add(lista);
		// The list is added to the placeholder first and then filled from the named table, with
		// Valor preselected.
		A0_MueveTabs(CargTab, lista, Valor);
	}
	protected void A14_CreaBot(string Nombre, string Ind)
	{
		HtmlInputButton boton = new HtmlInputButton();
		boton.Attributes.Add("title", "Modifica la Columna" + Ind + "?");
		boton.ID = Nombre + Ind;
		boton.Name = "Col" + Ind;
		boton.Value = "Col" + Ind;
		// Passes the current browser values of the row's 13 controls to fn_para_u, in the same
		// order as the parameters of A1_MCCreaCol.
		boton.Attributes.Add("onclick", "fn_para_u(document.getElementById('txtmcseccol" + Ind + "').value,document.getElementById('txtmcnomcol" + Ind + "').value,document.getElementById('txtmcnumcol" + Ind + "').value,document.getElementById('ddlmcalicol" + Ind + "').value,document.getElementById('ddlmcactcol" + Ind + "').value,document.getElementById('ddlmcletcol" + Ind + "').value,document.getElementById('ddlmcsizcol" + Ind + "').value,document.getElementById('ddlmcclrcol" + Ind + "').value,document.getElementById('txtfuni" + Ind + "').value,document.getElementById('txtnomc" + Ind + "').value,document.getElementById('txtfund" + Ind + "').value,document.getElementById('txtnoma" + Ind + "').value,document.getElementById('ddlnumeric" + Ind + "').value);");
		phomcmodcol.Controls.Add(boton);	
	}
		
	protected void A01_CargInf(string e_nomtab, string instruccionSQL, params object[] valores)
	{
		SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
		for (int i = 0; i < valores.Length; i++) { comando.Parameters.AddWithValue("@p" + i, valores[i]); }
		SqlDataAdapter adaptador = new SqlDataAdapter(comando);
		try
		{
			G_ConectaBD.Open();
			adaptador.Fill(L_dataset, e_nomtab);			
			G_ConectaBD.Close();
		}
		finally { G_ConectaBD.Close(); }
	}

	/// <summary>
	/// Needs two result fields. Each row overwrites G_String, so the last row wins; with no rows
	/// G_String stays null and the label is blank.
	/// </summary>
	protected void A1_NomRep(string instruccionSQL, params object[] valores)
	{
		SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);			
		for (int i = 0; i < valores.Length; i++) { comando.Parameters.AddWithValue("@p" + i, valores[i]); }
			G_ConectaBD.Open();
			try
			{
				SqlDataReader reader = comando.ExecuteReader();
				while (reader.Read())
				{
					G_Columnas = string.Format("{0}ç{1}", reader[0], reader[1]);
					G_Col = G_Columnas.Split('ç');
					G_String = G_Col[0] + " " + G_Col[1];
				}
			}
			finally { G_ConectaBD.Close(); }		
	}
		
		protected void A0_MueveTabs(string e_nomtab, DropDownList ddllist, string L_data)
		{
			ddllist.Items.Clear();
			foreach (System.Data.DataRow Row in this.L_dataset.Tables[e_nomtab].Rows)
			{
				ListItem item = new ListItem();
				G_Columnas = string.Format("{0}ç{1}", Row[0], Row[1]);
				G_Col = G_Columnas.Split('ç');		
				item.Value = G_Col[0];
				item.Text = G_Col[1];
				// Selection needs an exact string match between the item value and L_data, e.g.
				// "2" selects the item whose value is "2".
				if ( G_Col[0] == L_data ) { item.Selected = true; }
				ddllist.Items.Add(item);
			}
		}	
		protected void imbatra_Click(object sender, ImageClickEventArgs e)
		{
			e_napl = string.Format("{0}", Session["e_napl"]);
			if (e_napl.Length.Equals(0)) { e_napl = "1"; }
			// Returns to the parameter page, passing the application number from session, which
			// defaults to "1".
			Response.Redirect("quarimex_rep_param.aspx?e_napl=" + e_napl);
		}
	}
