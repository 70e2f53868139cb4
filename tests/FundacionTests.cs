// Inicio de sesion (stand-in del nucleo), marco del modulo y pagina de inicio con el cuerpo guardado en la base.
public class FundacionTests
{
    [Fact]
    public void EntrarLlevaAlMarcoYSuInicioMuestraElCuerpoDeLaBase()
    {
        // Entra creates a fresh user and logs in; the frameset then loads the menu and the module
        // home page in two frames.
        var nav = Navegador.Entra();
        Assert.Contains("<frame name=\"men\" src=\"quarimex_rep_men.aspx\"", nav.Html);
        Assert.Contains("<frame name=\"apli\" src=\"quarimex_rep_hmen.aspx\"", nav.Html);

        // The expected body attributes come from the database row, so the test follows whatever
        // that row stores.
        string cuerpo = (string)Bd.Valor("SELECT f_body FROM a_pantalla WHERE prefijo = 'r$$'");
        nav.Abre("r$$/quarimex_rep_hmen.aspx");
        Assert.Contains("<body " + cuerpo + ">", nav.Html);
        Assert.EndsWith("quarimex_rep_inifrm.aspx", nav.Oprime("imbinicio").Url);
    }

    [Fact]
    public void UnNombreEquivocadoSeRechaza()
    {
        var nav = new Navegador().Abre("quarimex_k_inises.aspx")
                                 .Envia("", ("txtnusr", "1"), ("txtnomu", "Otro"), ("botentrar", "Entrar"));
        // User 1 with a wrong name stays on the login page, and since no session was opened the
        // menu sends the browser to the security page.
        Assert.EndsWith("quarimex_k_inises.aspx", nav.Url);
        Assert.Contains("Acceso negado", nav.Texto("lblmens"));
        Assert.EndsWith("quarimex_k_segsis.aspx", nav.Abre("r$$/quarimex_rep_men.aspx").Url);
    }
}
