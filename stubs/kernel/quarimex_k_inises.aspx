<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%-- Stand-in del nucleo de quarimex (otro modulo del producto, no esta aqui): inicio de sesion.
     Pide numero y nombre del usuario, los compara con dt_a$$_$ss y deja en la sesion las variables
     que leen las paginas del modulo r$$. Lo sirve la raiz de la aplicacion (run.sh lo enlaza en web/). --%>
<script runat="server">
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    string[] G_Col = new string[2];

    protected void botentrar_Click(object sender, EventArgs e)
    {
        long L_num;
        string L_nusr = txtnusr.Text.Trim();
        if (!long.TryParse(L_nusr, out L_num)) { lblmens.Text = "Acceso negado: numero de usuario no valido"; return; }
        X0_Lee("quarimex$2013..dt_a$$_$ss @p0", L_nusr);
        if (G_Col[0].Length.Equals(0) || G_Col[0] != txtnomu.Text.Trim()) { lblmens.Text = "Acceso negado: usuario o nombre incorrecto"; return; }
        Session["SG_nusr"] = L_nusr;
        Session["SG_nomu"] = G_Col[0];
        Session["SG_user"] = G_Col[0];
        Session["SG_cses"] = G_Col[1];
        X0_Lee("quarimex$2013..dt_a$$_$srec 0,@p0", L_nusr);
        Session["SG_nrec"] = G_Col[0];
        X0_Lee("quarimex$2013..dt_a$$_$smod 0,@p0", L_nusr);
        Session["SG_nmod"] = G_Col[0];
        Response.Redirect("r$$/quarimex_rep_k_inisel.aspx");
    }

    // primer renglon del procedimiento: sus dos primeras columnas en G_Col
    protected void X0_Lee(string instruccionSQL, string e_p0)
    {
        G_Col = new string[] { "", "" };
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        comando.Parameters.AddWithValue("@p0", e_p0);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader lector = comando.ExecuteReader();
            if (lector.Read()) { G_Col = new string[] { string.Format("{0}", lector[0]), string.Format("{0}", lector[1]) }; }
        }
        finally { G_ConectaBD.Close(); }
    }
</script>
<html><head><title>Quarimex - Inicio de sesion</title></head>
<body>
<form id="F1" runat="server">
<h3>Quarimex 2013</h3>
<table>
<tr><td>Numero de usuario:</td><td><asp:TextBox ID="txtnusr" runat="server" /></td></tr>
<tr><td>Nombre:</td><td><asp:TextBox ID="txtnomu" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="botentrar" runat="server" Text="Entrar" OnClick="botentrar_Click" /></td></tr>
</table>
<asp:Label ID="lblmens" runat="server" ForeColor="Maroon" />
</form>
</body></html>
