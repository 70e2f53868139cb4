// Paginas de parametros: centro, formato general, titulos, columnas, clasificacion y condiciones, cada cambio visto en el reporte.
public class ParametrosTests
{
    /// <summary>
    /// Opening the hub first puts the report number in session before any parameter page is opened.
    /// </summary>
    static Navegador Centro(int napl) => Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_param.aspx?e_napl=" + napl);

    /// <summary>
    /// Returns the value of the first option marked selected after the element with that id;
    /// Singleline lets .*? cross line breaks, and an empty string means nothing matched.
    /// </summary>
    static string Elegido(Navegador nav, string id) =>
        System.Text.RegularExpressions.Regex.Match(nav.Html, "id=\"" + id + "\".*?<option selected=\"selected\" value=\"([^\"]*)\"",
                                                   System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public void ElCentroGuardaElReporteYLasPaginasRegresanAEl()
    {
        var nav = Centro(2);
        Assert.Equal("2 Ventas por producto", nav.Texto("lblRep"));
        // The hub links to six parameter pages and the report list; pages 0 to 4 take the report
        // from session, and their imbatra button returns to the hub with the same number.
        foreach (var pagina in new[] { "param0", "param1", "param2", "param3", "param4", "param5" })
            Assert.Contains("href=\"quarimex_rep_" + pagina + ".aspx\"", nav.Html);
        Assert.Contains("href=\"quarimex_rep_apl.aspx\"", nav.Html);
        foreach (var pagina in new[] { "param0", "param1", "param2", "param3", "param4" })
        {
            nav.Abre("r$$/quarimex_rep_" + pagina + ".aspx");
            Assert.Equal("2 Ventas por producto", nav.Texto("lblRep"));
            Assert.EndsWith("r$$/quarimex_rep_param.aspx?e_napl=2", nav.Oprime("imbatra").Url);
        }
        // Page 5 goes back through the lnkatras link button instead of an image button.
        Assert.EndsWith("r$$/quarimex_rep_param.aspx?e_napl=2", nav.Abre("r$$/quarimex_rep_param5.aspx").Envia("lnkatras").Url);
    }

    [Fact]
    public void ElFormatoGeneralSeGuardaYSeVeEnElReporte()
    {
        var nav = Centro(1).Abre("r$$/quarimex_rep_param1.aspx");
        Assert.Equal(("1", "silver"), (Elegido(nav, "ddlrfon"), Elegido(nav, "ddlefon")));
        // All ten lists are posted with botrdg, and the page that answers the save already shows
        // the new choices.
        nav.Envia("", ("ddlrfon", "4"), ("ddlrlet", "3"), ("ddlrclr", "maroon"), ("ddlrbor", "2"), ("ddlrsiz", "3"), ("ddlefon", "navy"),
                  ("ddlelet", "2"), ("ddlesiz", "4"), ("ddleclr", "white"), ("ddlagrup", "1"), ("ddlnpro", "0"), ("botrdg", "Guardar"));
        Assert.Equal(("4", "navy", "1"), (Elegido(nav, "ddlrfon"), Elegido(nav, "ddlefon"), Elegido(nav, "ddlagrup")));
        // Tuple elements run left to right and Abre returns the same navigator, so both reads see
        // the reloaded page and prove the values were stored.
        Assert.Equal(("4", "navy"), (Elegido(nav.Abre("r$$/quarimex_rep_param1.aspx"), "ddlrfon"), Elegido(nav, "ddlefon")));

        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        // Background choice 4 becomes the page color, and border 2, Courier New and the navy
        // header reach the report table.
        Assert.Contains("<body bgcolor=\"#FFF8E7\">", nav.Html);
        Assert.Contains("<table border=\"2\" cellpadding=\"3\" style=\"font-family:Courier New; color:maroon; font-size:medium\">"
                      + "<tbody><tr style=\"background-color:navy; font-family:Verdana; font-size:large; color:white\">", nav.Html);
    }

    [Fact]
    public void LosTitulosSeAgreganCambianYBorran()
    {
        var nav = Centro(1).Abre("r$$/quarimex_rep_param2.aspx");
        Assert.Contains("fn_para_u(document.getElementById('txtntsectit2').value", System.Net.WebUtility.HtmlDecode(nav.Html));
        // Inserting with e_nsec=0 adds the title as the third section; updating section 1 and
        // deleting section 2 leave sections 1 and 3.
        nav.Abre("r$$/quarimex_rep_param2_i.aspx?e_nsec=0&e_nomt=Resumen%20anual&e_nlet=2&e_nsiz=3&e_nclr=green");
        Assert.Equal("Resumen anual", Valor(nav, "txtntnomtit3"));
        nav.Abre("r$$/quarimex_rep_param2_u.aspx?e_nsec=1&e_nomt=Quarimex%20SA&e_nlet=1&e_nsiz=4&e_nclr=red");
        nav.Abre("r$$/quarimex_rep_param2_d.aspx?e_nsec=2");
        Assert.Equal(new[] { "1 Quarimex SA", "3 Resumen anual" }, nav.Opciones("ddlntdeltit"));

        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        // Here letter 1 with size 4 renders as Arial 18px, and letter 2 with size 3 as Verdana
        // 16px.
        Assert.Contains("<font style=\"font-family:Arial; font-size:18px; color:red\">Quarimex SA</font><br>", nav.Html);
        Assert.Contains("<font style=\"font-family:Verdana; font-size:16px; color:green\">Resumen anual</font><br>", nav.Html);
        // After the delete the report no longer prints Ventas por cliente.
        Assert.DoesNotContain("Ventas por cliente", nav.Html);

        // un nombre con la letra ç no corre los campos del titulo
        nav.Abre("r$$/quarimex_rep_param2_u.aspx?e_nsec=3&e_nomt=Sucursal%20Cura%C3%A7ao&e_nlet=3&e_nsiz=3&e_nclr=green");
        // The ç travels as two UTF-8 percent escapes; section 3 must return both the full name and
        // its letter choice.
        Assert.Equal(("Sucursal Curaçao", "3"), (Valor(nav, "txtntnomtit3"), Elegido(nav, "ddlntlettit3")));
        Assert.Equal(new[] { "1 Quarimex SA", "3 Sucursal Curaçao" }, nav.Opciones("ddlntdeltit"));
    }

    /// <summary>
    /// Reads an input's value, relying on value being rendered before name in the tag.
    /// </summary>
    static string Valor(Navegador nav, string id) =>
        System.Text.RegularExpressions.Regex.Match(nav.Html, "value=\"([^\"]*)\" name=\"" + id + "\"").Groups[1].Value;

    [Fact]
    public void UnaColumnaRenombradaEncabezaElReporteConSuExpresion()
    {
        var nav = Centro(1).Abre("r$$/quarimex_rep_param3.aspx");
        Assert.Equal("cliente", Valor(nav, "txtnomc2"));
        // The prefix UPPER( and the expression cliente) together wrap the field, and alignment 3,
        // letter 2, size 2 and blue come back in the cell style.
        nav.Abre("r$$/quarimex_rep_param3_u.aspx?e_nsec=2&e_nomc=Cliente%20final&e_nnum=0&e_nali=3&e_nact=1&e_nlet=2&e_nsiz=2&e_nclr=blue&e_funi=UPPER(&e_nomx=cliente)&e_nval=0");
        Assert.Equal(("Cliente final", "UPPER(", "cliente)"), (Valor(nav, "txtmcnomcol2"), Valor(nav, "txtfuni2"), Valor(nav, "txtnomc2")));

        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        Assert.Equal(new[] { "Cliente final", "Folio", "Producto", "Cantidad", "Importe" }, nav.Encabezados);
        // The renamed column heads the report, and its cells come out in capitals.
        Assert.Equal("COMERCIAL DEL NORTE", nav.Renglones[0][0]);
        Assert.Contains("<td align=right style=\"font-family:Verdana; font-size:14px; color:blue\">COMERCIAL DEL NORTE</td>", nav.Html);
    }

    [Fact]
    public void LasCondicionesSeListanCambianYBorran()
    {
        var nav = Centro(1).Abre("r$$/quarimex_rep_param0.aspx");
        Assert.Equal(new[] { "1: Cantidad >= 1" }, nav.Opciones("ddlnsdelwer"));
        // e_ind=0 appends a condition on column 3 with operator 7 and value Pap%, since %25
        // decodes to %; with both conditions, 10 rows remain.
        nav.Abre("r$$/quarimex_rep_param0_u.aspx?e_ind=0&e_ncol=3&e_nlgc=7&e_fil=Pap%25&e_ncnj=1");
        Assert.Equal(new[] { "1: Cantidad >= 1", "2: Producto LIKE Pap%" }, nav.Opciones("ddlnsdelwer"));
        Assert.Equal(("3", "7", "1"), (Elegido(nav, "ddlnscolwer2"), Elegido(nav, "ddlnslgcwer2"), Elegido(nav, "ddlnscnjwer2")));
        Assert.Equal(10, nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1").Renglones.Length);

        // Deleting index 1 removes the first listed condition, and every remaining row shows Papel
        // in the product cell.
        nav.Abre("r$$/quarimex_rep_param0_d.aspx?e_ind=1");
        Assert.Equal(new[] { "2: Producto LIKE Pap%" }, nav.Opciones("ddlnsdelwer"));
        Assert.All(nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1").Renglones, r => Assert.Equal("Papel", r[2]));
    }

    [Fact]
    public void UnaVisitaSinDatosNoCambiaNadaYUnValorNoNumericoTomaSuDefecto()
    {
        var nav = Centro(1);
        // Builds one string from the user's titles, columns and conditions for report 1, so any
        // stored change alters it.
        string Definicion() => (string)Bd.Valor("SELECT CONCAT_WS('|', "
            + "(SELECT GROUP_CONCAT(CONCAT_WS(',', nsec, texto, nlet, nsiz, nclr)) FROM r_titulo WHERE nusr = @p0 AND napl = 1), "
            + "(SELECT GROUP_CONCAT(CONCAT_WS(',', nsec, titulo, norden, nali, nact, nlet, nsiz, nclr, funi, nomx, nval, c_orden, c_siz, c_clasif, c_act, c_actA, c_actB)) "
            + "FROM r_columna WHERE nusr = @p0 AND napl = 1), "
            + "(SELECT GROUP_CONCAT(CONCAT_WS(',', nsec, ncol, nlgc, valor, ncnj)) FROM r_condicion WHERE nusr = @p0 AND napl = 1))", nav.Usuario);
        string antes = Definicion();
        // These pages, opened with no query values, must leave the definition untouched.
        foreach (var pagina in new[] { "param2_u", "param3_u", "param4_u", "param2_d", "param0_d" })
            nav.Abre("r$$/quarimex_rep_" + pagina + ".aspx");
        Assert.Equal(antes, Definicion());

        nav.Abre("r$$/quarimex_rep_param4_u.aspx?e_nsec=5&e_nnum=abc&e_nali=x&e_nact=2&e_nlet=1&e_nsiz=1&e_nclr=1");
        // With e_nnum and e_nali not numeric, c_orden, c_siz and c_clasif are expected to read 1,
        // 1 and 2.
        Assert.Equal("1,1,2", Bd.Valor("SELECT CONCAT_WS(',', c_orden, c_siz, c_clasif) FROM r_columna WHERE nusr = @p0 AND napl = 1 AND nsec = 5", nav.Usuario));
    }
}
