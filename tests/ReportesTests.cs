// Eleccion de reportes, vistas del reporte con paginacion y las reglas del motor (dt_r$$_$xproc_A).
public class ReportesTests
{
    /// <summary>
    /// Opens a report view as a new user who has already copied the group's reports.
    /// </summary>
    static Navegador Vista(int napl) => Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_rep.aspx?e_napl=" + napl);

    [Fact]
    public void LaEleccionListaLosReportesYEscribeElGuionDelElegido()
    {
        var nav = Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_apl.aspx");
        // Each list entry shows number and name, and a value such as 1:2 selects report 2.
        Assert.Equal(new[] { "1 Ventas por cliente", "2 Ventas por producto", "3 Existencias" }, nav.Opciones("lisRep"));
        Assert.Equal("Reportes de: ", nav.Texto("lblrecon"));
        Assert.Contains("<body " + Bd.Valor("SELECT a_body FROM a_pantalla WHERE prefijo = 'r$$'") + ">", nav.Html);
        nav.Envia("lisRep", ("lisRep", "1:2"));
        // Selecting writes a window.open script for that report and a double-click handler.
        Assert.Contains("repwindow=window.open('quarimex_rep_rep.aspx?e_napl=2'", nav.Html);
        Assert.Contains("ondblclick=\"fn_report0()\"", nav.Html);
        // The list value must be posted along with imbPara for the hub to open on report 2.
        Assert.EndsWith("r$$/quarimex_rep_param.aspx?e_napl=2", nav.Oprime("imbPara", ("lisRep", "1:2")).Url);
        Assert.EndsWith("r$$/quarimex_rep_inifrm.aspx", nav.Abre("r$$/quarimex_rep_apl.aspx").Oprime("imbInicio").Url);
    }

    [Fact]
    public void LaVistaMuestraTitulosEncabezadoYPaginas()
    {
        // The default background comes from the a_lista entry fond 1.
        var nav = Vista(1);
        Assert.Contains("<body " + Bd.Valor("SELECT atrib FROM a_lista WHERE nlis = 'fond' AND valor = '1'") + ">", nav.Html);
        Assert.Contains(">Ventas por cliente</font><br>", nav.Html);
        Assert.Equal(new[] { "Folio", "Cliente", "Producto", "Cantidad", "Importe" }, nav.Encabezados);
        // Thirty rows at the default 20 per page give 2 pages, the first starting at folio 1.
        Assert.Equal("Pagina 1 de 2", nav.Pagina);
        Assert.Equal(20, nav.Renglones.Length);
        Assert.Equal(new[] { "1", "Comercial del Norte", "Tinta", "2", "460.00" }, nav.Renglones[0]);

        // Next moves to page 2 with 10 rows starting at folio 21; next on the last page and
        // previous on the first page stay where they are.
        nav.Oprime("imbade", ("txbrxp", "20"));
        Assert.Equal(("Pagina 2 de 2", 10, "21"), (nav.Pagina, nav.Renglones.Length, nav.Renglones[0][0]));
        Assert.Equal("Pagina 2 de 2", nav.Oprime("imbade", ("txbrxp", "20")).Pagina);
        Assert.Equal("Pagina 1 de 2", nav.Oprime("imbatr", ("txbrxp", "20")).Pagina);
        Assert.Equal("Pagina 1 de 2", nav.Oprime("imbatr", ("txbrxp", "20")).Pagina);
        Assert.Equal("Pagina 2 de 2", nav.Oprime("imbfon", ("txbrxp", "20")).Pagina);
        // Twelve per page gives ceil(30 / 12) = 3 pages, and 0 gives one row per page, so 30
        // pages; an empty box then keeps that setting, so next reaches page 2 of 30.
        Assert.Equal("Pagina 1 de 3", nav.Oprime("imbtop", ("txbrxp", "12")).Pagina);
        nav.Oprime("imbtop", ("txbrxp", "0"));
        Assert.Equal(("Pagina 1 de 30", 1), (nav.Pagina, nav.Renglones.Length));
        Assert.Equal("Pagina 2 de 30", nav.Oprime("imbade", ("txbrxp", "")).Pagina);
        // ImageButton1 leads to the chart page.
        Assert.EndsWith("r$$/quarimex_rep_repgrf.aspx", nav.Oprime("ImageButton1").Url);
    }

    [Fact]
    public void LaVistaPorLigaMuestraElCatalogoSinSesion()
    {
        // The linked view needs no login; report 2 shows three columns, and an empty box with
        // imbtop yields one row per page.
        var nav = new Navegador().Abre("r$$/quarimex_rep_web.aspx?e_napl=2");
        Assert.Contains(">Ventas por producto</font>", nav.Html);
        Assert.Equal(new[] { "Producto", "Cliente", "Importe" }, nav.Encabezados);
        Assert.Equal(("Pagina 1 de 2", 20), (nav.Pagina, nav.Renglones.Length));
        Assert.Equal("Pagina 2 de 2", nav.Oprime("imbade", ("txbrxp", "20")).Pagina);
        Assert.Equal("Pagina 1 de 30", nav.Oprime("imbtop", ("txbrxp", "")).Pagina);
    }

    [Fact]
    public void UnReporteSobreUnaTablaQueFaltaLaNombra()
    {
        // Report 3 reads a table that does not exist, so the view redirects to very.aspx, which
        // names inventario.
        var nav = Vista(3);
        Assert.EndsWith("r$$/quarimex_rep_very.aspx", nav.Url);
        Assert.Contains("inventario", nav.Html);
    }

    [Fact]
    public void UnaCondicionFiltraConSuValorLigadoYSeUneConAndUOr()
    {
        var nav = Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_param.aspx?e_napl=1");
        // A condition on column 2 with operator 1 and value Farmacia Central, joined by
        // conjunction 1, leaves 7 rows, all for that client.
        nav.Abre("r$$/quarimex_rep_param0_u.aspx?e_ind=0&e_ncol=2&e_nlgc=1&e_fil=Farmacia%20Central&e_ncnj=1");
        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        Assert.Equal(7, nav.Renglones.Length);
        Assert.All(nav.Renglones, r => Assert.Equal("Farmacia Central", r[1]));

        // Rewriting it with conjunction 2 widens the result past one 20-row page.
        nav.Abre("r$$/quarimex_rep_param0_u.aspx?e_ind=2&e_ncol=2&e_nlgc=1&e_fil=Farmacia%20Central&e_ncnj=2");
        Assert.Equal("Pagina 1 de 2", nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1").Pagina);

        // A value holding quotes and OR is compared as one literal, so no client matches and the
        // report shows page 1 of 1 with no rows.
        nav.Abre("r$$/quarimex_rep_param0_u.aspx?e_ind=2&e_ncol=2&e_nlgc=1&e_fil=x%27%20OR%20%271%27%3D%271&e_ncnj=1");
        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        Assert.Equal(("Pagina 1 de 1", 0), (nav.Pagina, nav.Renglones.Length));
    }

    [Fact]
    public void UnaColumnaInactivaNoSaleYLaClasificacionOrdena()
    {
        var nav = Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_param.aspx?e_napl=1");
        // Making column 3 inactive drops Producto from the headings, and the param4 changes on
        // columns 1 and 5 set the classification.
        nav.Abre("r$$/quarimex_rep_param3_u.aspx?e_nsec=3&e_nomc=Producto&e_nnum=3&e_nali=1&e_nact=0&e_nlet=1&e_nsiz=1&e_nclr=black&e_funi=&e_nomx=producto&e_nval=0");
        nav.Abre("r$$/quarimex_rep_param4_u.aspx?e_nsec=1&e_nnum=1&e_nali=1&e_nact=0&e_nlet=0&e_nsiz=0&e_nclr=0");
        nav.Abre("r$$/quarimex_rep_param4_u.aspx?e_nsec=5&e_nnum=1&e_nali=1&e_nact=2&e_nlet=0&e_nsiz=0&e_nclr=0");
        nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=1");
        Assert.Equal(new[] { "Folio", "Cliente", "Cantidad", "Importe" }, nav.Encabezados);
        // Importe sits at index 3 once Producto is hidden; commas are removed as thousands
        // separators before parsing, and the amounts must run downward from 1610.00.
        var importes = nav.Renglones.Select(r => decimal.Parse(r[3].Replace(",", ""))).ToArray();
        Assert.Equal(importes.OrderByDescending(i => i), importes);
        Assert.Equal(1610.00m, importes[0]);
    }

    [Fact]
    public void UnaVersionPropiaSeVeYSeBorraDeLaLista()
    {
        var nav = Navegador.EntraAlGrupo().Abre("r$$/quarimex_rep_param.aspx?e_napl=2");
        // Posting a name with lnkaceptar creates version 1, which then appears under that name in
        // lisRep2.
        nav.Abre("r$$/quarimex_rep_param5.aspx").Envia("lnkaceptar", ("txtvers", "Productos Curaçao"));
        Assert.Equal("Se creo la version 1: Productos Curaçao", nav.Texto("lbldiag"));

        nav.Abre("r$$/quarimex_rep_apl.aspx");
        Assert.Equal(new[] { "1 Productos Curaçao" }, nav.Opciones("lisRep2"));
        Assert.Contains("repwindow=window.open('quarimex_rep_rep1.aspx?e_napl=1'", nav.Envia("lisRep2", ("lisRep2", "1:1")).Html);
        // The version view shows report 2's columns and the same paging.
        var vista = nav.Abre("r$$/quarimex_rep_rep1.aspx?e_napl=1");
        Assert.Equal(new[] { "Producto", "Cliente", "Importe" }, vista.Encabezados);
        Assert.Equal(("Pagina 1 de 2", 20), (vista.Pagina, vista.Renglones.Length));
        Assert.Equal("Pagina 2 de 2", vista.Oprime("imbfon", ("txbrxp", "20")).Pagina);
        Assert.Equal("Pagina 1 de 30", vista.Oprime("imbtop", ("txbrxp", "")).Pagina);

        // The version must be selected and posted with imbElim; the list is empty right away and
        // after a fresh load.
        nav.Abre("r$$/quarimex_rep_apl.aspx").Envia("lisRep2", ("lisRep2", "1:1")).Oprime("imbElim", ("lisRep2", "1:1"));
        Assert.Contains("(1). Fue Borrado", nav.Texto("lbl_mens"));
        Assert.Empty(nav.Opciones("lisRep2"));
        Assert.Empty(nav.Abre("r$$/quarimex_rep_apl.aspx").Opciones("lisRep2"));
    }
}
