/*
 * These tests run the App on the stubs and judge it by what it prints: the constructor sends the
 * console to saida, Iniciar sets platform and network and builds the App, and Tocar plays the
 * renderer by loading the store and then following a link. Termina and Assert.Contains read saida,
 * so each check depends on the order in which the App and the stubs print.
 */
using System;
using System.IO;
using System.Linq;
using Com.OneSignal;
using Plugin.Connectivity;
using ValviTo;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

// Numa classe so: a plataforma, a rede e o console sao do aparelho todo
public class AppTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so saida holds only that test's output.
    /// </summary>
    readonly StringWriter saida = new StringWriter();

    public AppTests()
    {
        Console.SetOut(saida);
    }

    static NavigationPage Iniciar(bool conectado, string plataforma = Device.Android)
    {
        // Both values are set before the App is built, since the page it opens on depends on them,
        // as the first test shows.
        Device.RuntimePlatform = plataforma;
        CrossConnectivity.Current.IsConnected = conectado;
        return (NavigationPage)new App().MainPage;
    }

    // Carrega a loja, como o renderizador, e toca num link
    static Page Tocar(string url, string plataforma = Device.Android)
    {
        var pagina = Iniciar(true, plataforma).CurrentPage;
        var webview = pagina.Descendants().OfType<WebView>().Single();
        // Loading the start Source first gives the WebView the history entry that back returns to;
        // without it CanGoBack stays false after one link.
        webview.Navigate(webview.Source);
        webview.Navigate(url);
        return pagina;
    }

    // Nada foi carregado depois desta linha
    void Termina(string linha)
    {
        // EndsWith, not Contains, so any later line, such as a page load, fails the test.
        Assert.EndsWith(linha + Environment.NewLine, saida.ToString());
    }

    [Fact]
    public void InicioAbreLojaQuandoConectadoSenaoSemConexao()
    {
        var navegacao = Iniciar(true);
        Assert.IsType<MainPage>(navegacao.CurrentPage);
        Assert.Equal(Color.Black, navegacao.BarTextColor);
        Termina("Janela do Android: teclado em modo Resize");
        // The second start prints into the same saida, which is why the Resize line is checked
        // first.
        Assert.IsType<SemConexao>(Iniciar(false).CurrentPage);
    }

    [Theory]
    [InlineData(Device.Android, "Android")]
    [InlineData(Device.iOS, "Apple")]
    public void EnderecoDaLojaTemOrigemEVersao(string plataforma, string origem)
    {
        Tocar("https://dranotro.meldania.com/carrinho", plataforma);
        Assert.Contains("carregada: https://dranotro.meldania.com?Origem=" + origem + "&v=" + AppInfo.VersionString + Environment.NewLine, saida.ToString());
    }

    [Theory]
    [InlineData(Device.Android, "tel:+5511999999999")]
    [InlineData(Device.iOS, "+5511999999999")]
    public void LinkTelAbreDiscadorSemCarregar(string plataforma, string discado)
    {
        Tocar("tel:+5511999999999", plataforma);
        Termina("Discador: " + discado);
    }

    [Fact]
    public void LinkCorreiosAbreNavegadorExternoOuMostraErro()
    {
        Tocar("https://rastreamento.correios.com.br/?objeto=AB123");
        Termina("Navegador External: https://rastreamento.correios.com.br/?objeto=AB123");
        // The space makes the host unparsable, so new Uri throws inside Browser.OpenAsync and the
        // App shows the exception message in an alert instead of loading.
        Tocar("http://www.correios .com.br");
        Termina("Alerta: Erro : Invalid URI: The hostname could not be parsed. [Ok]");
    }

    [Fact]
    public void IdDoPushVaiParaAPaginaDepoisDeCarregar()
    {
        Tocar("https://dranotro.meldania.com/carrinho");
        string id = null;
        // The stub calls back at once with the stored ids, so id is set before Termina compares.
        OneSignal.Current.IdsAvailable((playerId, pushToken) => id = playerId);
        Termina("carrinho" + Environment.NewLine + "Script na página: setCookieId('" + id + "')");
    }

    [Fact]
    public void VoltarUsaOHistoricoSenaoSaiDoApp()
    {
        var pagina = Tocar("https://dranotro.meldania.com/carrinho");
        // History now holds the start page and carrinho, so back goes to the start page and
        // returns true; with one entry left it returns false and the host closes the app.
        Assert.True(pagina.SendBackButtonPressed());
        Assert.Contains("Voltou para: https://dranotro.meldania.com?Origem", saida.ToString());
        Assert.False(pagina.SendBackButtonPressed());
    }

    [Fact]
    public void TentarNovamenteAbreLojaSoQuandoConectado()
    {
        var navegacao = Iniciar(false);
        var primeira = navegacao.CurrentPage;
        primeira.Descendants().OfType<Button>().Single().SendClicked();
        Assert.IsType<SemConexao>(navegacao.CurrentPage);
        // Retrying offline pushes a fresh SemConexao, so the page changes even though its type
        // does not.
        Assert.NotSame(primeira, navegacao.CurrentPage);
        CrossConnectivity.Current.IsConnected = true;
        // The button on the first page is clicked again; its handler is bound to that page and
        // still runs after another page was pushed.
        primeira.Descendants().OfType<Button>().Single().SendClicked();
        Assert.IsType<MainPage>(navegacao.CurrentPage);
    }
}
