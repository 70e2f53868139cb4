// Menu, pagina de inicio del grupo y arbol.
public class MenuTests
{
    [Fact]
    public void ElMenuMuestraUsuarioReconocedorModuloGruposYSuFormato()
    {
        // The user label shows the name that Entra inserted, "Prueba" plus the user number, and
        // the group list has exactly one entry for the default module.
        var nav = Navegador.Entra().Abre("r$$/quarimex_rep_men.aspx");
        Assert.Equal("Prueba " + nav.Usuario, nav.Texto("lbluser"));
        Assert.Contains("Reportes", nav.Opciones("ddlRecon"));
        Assert.Contains("Ventas", nav.Opciones("ddlmodulo"));
        Assert.Equal(new[] { "Reportes de ventas" }, nav.Opciones("lstmodulo"));
        Assert.Contains("<body " + Bd.Valor("SELECT m_body FROM a_pantalla WHERE prefijo = 'r$$'") + ">", nav.Html);
        Assert.Contains("background-color:LightSteelBlue", nav.Html);
    }

    [Fact]
    public void ElegirUnGrupoCopiaSusReportesAlUsuario()
    {
        // Posting lstmodulo value 1 copies the group's reports to this user, so 3 rows with znt =
        // 0 must exist for module 1 and transaction 1.
        var nav = Navegador.Entra().Abre("r$$/quarimex_rep_men.aspx").Envia("lstmodulo", ("lstmodulo", "1"));
        Assert.Equal("Reportes copiados: 3", nav.Texto("lbltem"));
        Assert.Equal(3L, Bd.Valor("SELECT COUNT(*) FROM r_reporte WHERE nmod = 1 AND nusr = @p0 AND ntra = 1 AND znt = 0", nav.Usuario));
    }

    [Fact]
    public void SinSesionElMenuMandaASeguridad()
    {
        Assert.EndsWith("quarimex_k_segsis.aspx", new Navegador().Abre("r$$/quarimex_rep_men.aspx").Url);
    }

    [Fact]
    public void ReconocedorYModuloRecarganElMarco()
    {
        // INSERT IGNORE lets the test run again on the same database without failing on rows it
        // added before; tests run one at a time, and later tests see these rows.
        Bd.Ejecuta("INSERT IGNORE INTO a_modulo VALUES (2, 'Compras')");
        Bd.Ejecuta("INSERT IGNORE INTO r_grupo VALUES (2, 1, 'Reportes de compras')");
        Bd.Ejecuta("INSERT IGNORE INTO a_reconocedor VALUES (2, 'Reportes (2)', 'r$$', 'rep')");
        var nav = Navegador.Entra().Abre("r$$/quarimex_rep_men.aspx");
        // Changing either list posts back and returns to the selection page, and afterwards the
        // menu lists only the groups of module 2.
        Assert.EndsWith("r$$/quarimex_rep_k_inisel.aspx", nav.Envia("ddlRecon", ("ddlRecon", "2")).Url);
        nav.Abre("r$$/quarimex_rep_men.aspx").Envia("ddlmodulo", ("ddlmodulo", "2"));
        Assert.EndsWith("r$$/quarimex_rep_k_inisel.aspx", nav.Url);
        Assert.Equal(new[] { "Reportes de compras" }, nav.Abre("r$$/quarimex_rep_men.aspx").Opciones("lstmodulo"));
    }

    [Fact]
    public void SalidaTerminaLaSesion()
    {
        // Salida empties the user's cses column and goes to the exit page.
        var nav = Navegador.Entra().Abre("r$$/quarimex_rep_men.aspx").Envia("lnksalida");
        Assert.EndsWith("quarimex_k_inisal.aspx", nav.Url);
        Assert.Equal("", Bd.Valor("SELECT cses FROM a_usuario WHERE nusr = @p0", nav.Usuario));
        // la misma sesion web ya no abre el menu: su clave de sesion no es la del usuario
        Assert.EndsWith("quarimex_k_segsis.aspx", nav.Abre("r$$/quarimex_rep_men.aspx").Url);
    }

    [Fact]
    public void ElInicioDelGrupoCopiaMuestraTitulosYLlevaASusDocumentos()
    {
        var nav = Navegador.Entra();
        // Opening the home page with e_ntra=1 copies the three reports by itself, without choosing
        // a group in the menu.
        nav.Abre("r$$/quarimex_rep_men.aspx").Abre("r$$/quarimex_rep_inifrm.aspx?e_ntra=1");
        Assert.Equal(3L, Bd.Valor("SELECT COUNT(*) FROM r_reporte WHERE nusr = @p0 AND ntra = 1", nav.Usuario));
        Assert.Equal("Reportes", nav.Texto("lblrecon"));
        Assert.Equal(Bd.Valor("SELECT texto FROM a_texto WHERE ntex = 0"), nav.Texto("lblsistem"));
        Assert.Contains("<body " + Bd.Valor("SELECT f_body FROM a_pantalla WHERE prefijo = 'r$$'") + ">", nav.Html);
        foreach (var (boton, columna) in new[] { ("lnkdflu", "dflu"), ("lnknorm", "norm"), ("lnkman3", "man3") })
        {
            // Each link is posted from a freshly opened home page because Envia posts to the
            // current URL; the redirect target is d$$/ plus the file name stored in that
            // t_documento column for module 1.
            nav.Abre("r$$/quarimex_rep_inifrm.aspx?e_ntra=1").Envia(boton);
            Assert.EndsWith("d$$/" + Bd.Valor("SELECT " + columna + " FROM t_documento WHERE nmod = 1"), nav.Url);
            Assert.Contains("Quarimex 2013 - Reportes", nav.Html);
        }
    }

    [Fact]
    public void ElArbolMuestraModuloGrupoYReporteYAbreElElegido()
    {
        var nav = Navegador.Entra().Abre("r$$/quarimex_rep_tree.aspx");
        // The tree renders module, group and report nodes, and Salida is indented with two nbsp
        // entities, which Elige accepts before the text.
        foreach (var texto in new[] { ">Ventas<", ">Reportes de ventas<", ">Ventas por cliente<", ">Ventas por producto<", "&nbsp; &nbsp; Salida" })
            Assert.Contains(texto, nav.Html);
        Assert.Contains("src=\"quarimex_rep_apltree.aspx\"", nav.Html);

        // Choosing a report node writes a window.open script for its number and also copies the
        // group's three reports.
        nav.Elige("tre_menu", "Ventas por producto");
        Assert.Contains("window.open('quarimex_rep_rep.aspx?e_napl=2'", nav.Html);
        Assert.Equal(3L, Bd.Valor("SELECT COUNT(*) FROM r_reporte WHERE nusr = @p0", nav.Usuario));
        Assert.Contains("Ventas por producto", nav.Abre("r$$/quarimex_rep_rep.aspx?e_napl=2").Html);

        // The Salida item of men_rec ends at the exit page.
        nav.Abre("r$$/quarimex_rep_tree.aspx").Elige("men_rec", "Salida");
        Assert.EndsWith("quarimex_k_inisal.aspx", nav.Url);
    }
}
