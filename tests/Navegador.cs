using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Un usuario con su navegador: cookies de sesion, GET, y postbacks de Web Forms con los campos ocultos de la pagina.
public sealed class Navegador
{
    static readonly string Base = Environment.GetEnvironmentVariable("QX_URL") ?? "http://127.0.0.1:8080";
    /// <summary>
    /// Starts at the highest existing nusr. Entra increments it, so each test gets a new user.
    /// Parallel runs are disabled because all tests share one database.
    /// </summary>
    static int G_usuario = Convert.ToInt32(Bd.Valor("SELECT MAX(nusr) FROM a_usuario"));
    readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Url = "";
    public string Html = "";
    public int Usuario;

    public Navegador Abre(string ruta) => Toma(cliente.GetAsync(Base + "/" + ruta));

    // postback a la pagina actual: campos del formulario mas los ocultos; evento = __EVENTTARGET
    public Navegador Envia(string evento, params (string, string)[] campos)
    {
        // The pattern expects hidden fields rendered with the attributes in the order type, name,
        // id, value. Values are HtmlDecoded so they are posted back unchanged.
        var datos = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                         .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        datos["__EVENTTARGET"] = evento;
        // TryAdd keeps any __EVENTARGUMENT field the page rendered; the given fields are applied
        // afterwards and can override it, as Elige does.
        datos.TryAdd("__EVENTARGUMENT", "");
        foreach (var (nombre, valor) in campos) datos[nombre] = valor;
        return Toma(cliente.PostAsync(Url, new FormUrlEncodedContent(datos)));
    }

    // clic en una opcion de un Menu o TreeView, por su texto
    public Navegador Elige(string control, string texto) => Envia(control, ("__EVENTARGUMENT",
        Regex.Match(Html, "__doPostBack\\(&#39;" + control + "&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>(&nbsp; &nbsp; )?" + texto + "<").Groups[1].Value));

    // clic en un ImageButton
    public Navegador Oprime(string boton, params (string, string)[] campos) =>
        Envia("", campos.Append((boton + ".x", "1")).Append((boton + ".y", "1")).ToArray());

    Navegador Toma(Task<HttpResponseMessage> peticion)
    {
        var respuesta = peticion.Result;
        // HttpClient follows redirects, so Url is the final address.
        Url = respuesta.RequestMessage.RequestUri.ToString();
        Html = respuesta.Content.ReadAsStringAsync().Result;
        Assert.True(respuesta.IsSuccessStatusCode, Url + "\n" + Html);
        return this;
    }

    // inicio de sesion de un usuario nuevo (cada prueba con sus propias copias de los reportes)
    public static Navegador Entra()
    {
        var nav = new Navegador { Usuario = Interlocked.Increment(ref G_usuario) };
        Bd.Ejecuta("INSERT INTO a_usuario (nusr, nomb) VALUES (@p0, @p1)", nav.Usuario, "Prueba " + nav.Usuario);
        nav.Abre("quarimex_k_inises.aspx").Envia("", ("txtnusr", nav.Usuario.ToString()), ("txtnomu", "Prueba " + nav.Usuario), ("botentrar", "Entrar"));
        Assert.EndsWith("r$$/quarimex_rep_k_inisel.aspx", nav.Url);
        return nav;
    }

    // como en el menu: elegir el grupo de reportes (copia sus reportes al usuario)
    public static Navegador EntraAlGrupo()
    {
        var nav = Entra();
        nav.Abre("r$$/quarimex_rep_men.aspx").Envia("lstmodulo", ("lstmodulo", "1"));
        return nav;
    }

    /// <summary>
    /// This returns the text of the first element with that id, or an empty string when there is
    /// none.
    /// </summary>
    public string Texto(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);

    // valores de las opciones de una lista
    public string[] Opciones(string id) =>
        Regex.Matches(Regex.Match(Html, "<select[^>]*id=\"" + id + "\".*?</select>", RegexOptions.Singleline).Value,
                      "<option[^>]*>([^<]*)<").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

    // reporte: encabezados y renglones (celdas) que la pagina escribe en phodatos
    public string[] Encabezados => Regex.Matches(Html, "<td align=middle><u>([^<]*)</u>").Select(m => m.Groups[1].Value).ToArray();
    public string[][] Renglones
    {
        get
        {
            // Only body cells carry both align and style, so header cells are not matched.
            // Math.Max keeps Chunk from receiving 0, which would throw.
            var celdas = Regex.Matches(Html, "<td align=\\w+ style=\"[^\"]*\">([^<]*)</td>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value));
            return celdas.Chunk(Math.Max(1, Encabezados.Length)).ToArray();
        }
    }
    public string Pagina => Regex.Match(Html, "Pagina \\d+ de \\d+").Value;
}

public static class Bd
{
    static readonly string Conexion = Environment.GetEnvironmentVariable("QX_DB")
        ?? "Server=127.0.0.1;Port=3307;Database=quarimex$2013;User ID=quarimex;Password=quarimex";

    public static object Valor(string sql, params object[] valores)
    {
        using var cn = new MySqlConnection(Conexion);
        cn.Open();
        using var cmd = new MySqlCommand(sql, cn);
        for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// The ExecuteScalar result is discarded.
    /// </summary>
    public static void Ejecuta(string sql, params object[] valores) => Valor(sql, valores);
}
