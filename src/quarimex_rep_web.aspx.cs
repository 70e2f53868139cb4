/*
 * Renders a paged report as literal HTML. On first load it reads its parameters from the query
 * string and session. A status query can send the user to another page when it returns "0".
 * Otherwise it reads table markup, title rows, the total row count, a header row and one page of
 * body rows. Titles go into phoenca; header and body markup go into phodatos. Parameters, page
 * state and markup are kept in ViewState, so the four navigation handlers can compute a new page
 * number and rebuild the whole output through Y0_ProcRep without reading session again.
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

public partial class r__quarimex_rep_web : System.Web.UI.Page
{
	private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
	DataSet L_dataset = new DataSet();
	string[] G_Col = new string[10];
	private string G_Columnas;
	/// <summary>
	/// Paging starts at page 1 with 20 rows per page.
	/// </summary>
	private decimal L_pag = 1;
	private decimal L_rxp = 20;
	private string e_napl;
	private string L_nusr;
	private string L_nmod2;
	private string L_grep;
	private decimal M_pag;
	/// <summary>
	/// Total row count of the report, kept at 1 or more so the page count is at least 1.
	/// </summary>
	private decimal L_nren;
	private string L_String;
	private string L_status = "";
	private string L_objeto = "";
	public string F_body;
	private string F_tbody;
	private string L_codigo;
	
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			e_napl = string.Format("{0}", Request.QueryString["e_napl"]);
			if (e_napl.Length.Equals(0)) { e_napl = "0"; }
			L_nusr = string.Format("{0}", Session["SG_nusr"]);
			if (L_nusr.Length.Equals(0)) { L_nusr = "0"; }
			L_nmod2 = string.Format("{0}", Session["SG_nmod2"]);
			if (L_nmod2.Length.Equals(0)) { L_nmod2 = "0"; }
			L_grep = string.Format("{0}", Session["SG_grep"]);
			if (L_grep.Length.Equals(0)) { L_grep = "0"; }
			A0_LeeString("quarimex$2013..dt_r$$_$xproc_A @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			// Sets L_status and L_objeto. A status of "0" stores the object in session and
			// redirects, and Response.Redirect ends the response, so none of the later steps run.
			B1_LeeStatus("quarimex$2013..dt_r$$_$$verify @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			if (L_status.Equals("0")) { Session["SG_objeto"] = L_objeto; Response.Redirect("quarimex_rep_very.aspx"); }			
			A0_LeeString("quarimex$2013..dt_r$$_$$fond @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			F_body = L_String;
			A0_LeeString("quarimex$2013..dt_r$$_$$tbody @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			F_tbody = L_String;
			A1_CreaTab("TabTit", "quarimex$2013..dt_r$$_$titulo @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			A2_generaTit("TabTit");
			A0_LeeString("quarimex$2013..dt_r$$_$$g_rec_r0 @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			// With no rows L_String is still null, and Convert.ToDecimal returns 0 for a null
			// string, which the next line raises to 1.
			L_nren = Convert.ToDecimal(L_String);
			if (L_nren < 1) { L_nren = 1; }
			// For example, 45 rows at 20 per page gives 45/20 = 2.25, rounded up to 3: "Pagina 1
			// de 3".
			lblpag.Text = "Pagina " + L_pag + " de " + Math.Ceiling(L_nren / L_rxp);
			A1_CreaTab("TabEnc", "quarimex$2013..dt_r$$_$$repenc @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			A3_generaEnc("TabEnc");
			// The page number and rows per page follow the four bound parameters as literal
			// values.
			A1_CreaTab("TabCue", "quarimex$2013..dt_r$$_$$g_rec_r2 @p0,@p1,@p2,@p3,0," + L_pag + "," + L_rxp, L_nmod2, L_nusr, L_grep, e_napl);
			A3_generaCue("TabCue");
			// These keys are the only state Y0_ProcRep and the navigation handlers have on a
			// postback.
			ViewState["V_napl"] = e_napl;
			ViewState["V_nmod"] = L_nmod2;
			ViewState["V_nusr"] = L_nusr;
			ViewState["V_ntra"] = L_grep;
			ViewState["V_pag"] = L_pag;
			ViewState["V_rxp"] = L_rxp;
			ViewState["V_nren"] = L_nren;
			ViewState["V_body"] = F_body;
			ViewState["V_tbody"] = F_tbody;
		}
		// Runs on every request, postbacks included, so binding expressions such as F_body are
		// evaluated each time.
		DataBind();
	}
		
	/// <summary>
	/// Each row overwrites L_String, so the last first-field value wins. On a SqlException the
	/// label shows an error and L_String keeps its previous value. Open is called before the try,
	/// so a failure to connect is not caught here.
	/// </summary>
	protected void A0_LeeString(string instruccionSQL, params object[] valores)
	{
		SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
		for (int i = 0; i < valores.Length; i++) { comando.Parameters.AddWithValue("@p" + i, valores[i]); }
		G_ConectaBD.Open();
		try
		{
			SqlDataReader reader = comando.ExecuteReader();
			while (reader.Read())
			{
				// The trailing 'ç' and the split leave reader[0] in string form as the first
				// piece.
				G_Columnas = string.Format("{0}ç",reader[0]);
				G_Col = G_Columnas.Split('ç');
				L_String = G_Col[0];
			}
		}
		catch (SqlException)
		{
			lblinfo.Text = "Error: en la lectura";
		}
		finally { G_ConectaBD.Close(); }
	}
		
	protected void A1_CreaTab(string e_nomtab, string instruccionSQL, params object[] valores)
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
		
	protected void A2_generaTit(string e_nomtab)
	{
		int i;
		// Each field of each title row becomes its own line, ending in <br>.
		foreach (System.Data.DataRow Row in this.L_dataset.Tables[e_nomtab].Rows)
		{
			for (i = 0; i <= Row.ItemArray.Length - 1; i++)
			{
				L_codigo = string.Format("{0}", Row[i]);
				X3_EscribeEnc(L_codigo + "<br> \n");
			}				
		}
	}

	protected void X3_EscribeEnc(string Linea)
	{
		Literal literal = new Literal();
		literal.Text = Linea;
		phoenca.Controls.Add(literal);
	}


	protected void A3_generaEnc(string e_nomtab)
	{
		// F_tbody is written once before the header cells, and a single </tr> follows them, so the
		// fields of every header row share one row.
		X2_EscribeLinea(F_tbody);
		int i;
		foreach (System.Data.DataRow Row in this.L_dataset.Tables[e_nomtab].Rows)
		{
			for (i = 0; i <= Row.ItemArray.Length - 1; i++)
			{
				L_codigo = string.Format("{0}", Row[i]);				
				X2_EscribeLinea("<td align=middle><u>" + L_codigo + "</u></td> \n");				
			}
		}
		X2_EscribeLinea("</tr> \n");
	}

	protected void A3_generaCue(string e_nomtab)
	{
		int i;
		foreach (System.Data.DataRow Row in this.L_dataset.Tables[e_nomtab].Rows)
		{
			for (i = 0; i <= Row.ItemArray.Length - 1; i++)
			{
				L_codigo = string.Format("{0}", Row[i]);			
				// The field value comes right after "<td ", so it must supply its own attributes
				// and the '>' that closes the tag.
				X2_EscribeLinea("<td " + L_codigo + "</td> \n");		
			}
			X2_EscribeLinea("</tr> \n");
		}
		// Closes the table body and the table after the last row, even when the page has no rows.
		X2_EscribeLinea("</tbody></table> \n");
	}	
		
		protected void X2_EscribeLinea(string Linea)
		{
			Literal literal = new Literal();
			literal.Text = Linea;
			phodatos.Controls.Add(literal);
		}


		// Funciones de la botonera

		protected void imbtop_Click(object sender, ImageClickEventArgs e)
		{
			// ViewState stores the count as an object, and formatting it to a string lets
			// Convert.ToDecimal read it back. A rows-per-page entry that fails to parse leaves
			// L_rxp at 0, which is then raised to 1.
			L_nren = Convert.ToDecimal(string.Format("{0}", ViewState["V_nren"]));
			L_pag = 1;
			decimal.TryParse(txbrxp.Text, out L_rxp);
			if (L_rxp < 1) { L_rxp = 1; }
			Y0_ProcRep();
		}
		
		protected void imbatr_Click(object sender, ImageClickEventArgs e)
		{
			L_nren = Convert.ToDecimal(string.Format("{0}", ViewState["V_nren"]));
			// Previous page; going below 1 is held at page 1.
			L_pag = Convert.ToDecimal(string.Format("{0}", ViewState["V_pag"])); L_pag = L_pag - 1;
			if (L_pag < 1) { L_pag = 1; }
			decimal.TryParse(txbrxp.Text, out L_rxp);
			if (L_rxp < 1) { L_rxp = 1; }
			Y0_ProcRep();
		}
		
		protected void imbade_Click(object sender, ImageClickEventArgs e)
		{
			L_nren = Convert.ToDecimal(string.Format("{0}", ViewState["V_nren"]));
			L_pag = Convert.ToDecimal(string.Format("{0}", ViewState["V_pag"])); L_pag = L_pag + 1;
			decimal.TryParse(txbrxp.Text, out L_rxp);
			if (L_rxp < 1) { L_rxp = 1; }
			// For example, 45 rows at 20 per page gives 3 pages, so moving from page 3 to page 4
			// is held at 3.
			M_pag = Math.Ceiling(L_nren / L_rxp);
			if (L_pag > M_pag) { L_pag = M_pag; }
			Y0_ProcRep();
		}
		
		protected void imbfon_Click(object sender, ImageClickEventArgs e)
		{
			L_nren = Convert.ToDecimal(string.Format("{0}", ViewState["V_nren"]));
			L_pag = Convert.ToDecimal(string.Format("{0}", ViewState["V_pag"]));
			decimal.TryParse(txbrxp.Text, out L_rxp);
			if (L_rxp < 1) { L_rxp = 1; }
			// Last page is the rounded-up page count, e.g. 45/20 gives 3.
			L_pag = Math.Ceiling(L_nren / L_rxp);
			if (L_pag < 1) { L_pag = 1; }
			Y0_ProcRep();
		}

		/// <summary>
		/// Dynamically added literals are not kept across postbacks, so this rebuilds titles,
		/// header and body from ViewState parameters. It uses L_pag, L_rxp and L_nren as already
		/// set by the calling handler. It does not repeat the status check or the row count.
		/// </summary>
		protected void Y0_ProcRep()
		{			
			e_napl = string.Format("{0}", ViewState["V_napl"]);		
			L_nmod2 = string.Format("{0}", ViewState["V_nmod"]);
			L_nusr = string.Format("{0}", ViewState["V_nusr"]);		
			L_grep = string.Format("{0}", ViewState["V_ntra"]);
			F_body = string.Format("{0}", ViewState["V_body"]);
			F_tbody = string.Format("{0}", ViewState["V_tbody"]);
			A1_CreaTab("TabTit", "quarimex$2013..dt_r$$_$titulo @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			A2_generaTit("TabTit");
			lblpag.Text = "Pagina " + L_pag + " de " + Math.Ceiling(L_nren / L_rxp);
			A1_CreaTab("TabEnc", "quarimex$2013..dt_r$$_$$repenc @p0,@p1,@p2,@p3,0", L_nmod2, L_nusr, L_grep, e_napl);
			A3_generaEnc("TabEnc");
			A1_CreaTab("TabCue", "quarimex$2013..dt_r$$_$$g_rec_r2 @p0,@p1,@p2,@p3,0," + L_pag + "," + L_rxp, L_nmod2, L_nusr, L_grep, e_napl);
			A3_generaCue("TabCue");
			ViewState["V_pag"] = L_pag;
			ViewState["V_rxp"] = L_rxp;
			ViewState["V_nren"] = L_nren;
			DataBind();	
		}


		/// <summary>
		/// Needs two result fields, and the last row wins. With no rows L_status stays "", so
		/// Page_Load does not redirect.
		/// </summary>
		protected void B1_LeeStatus(string instruccionSQL, params object[] valores)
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
					L_status = G_Col[0];
					L_objeto = G_Col[1];
				}
			}
			catch (SqlException)
			{
				lblinfo.Text = "Error: en la lectura";
			}
			finally { G_ConectaBD.Close(); }
		}

}
