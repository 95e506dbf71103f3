// Host de exemplo: faz a parte do celular (plataforma, renderizador, toques, rede) e nada mais
using System;
using System.Linq;
using Plugin.Connectivity;
using ValviTo;
using Xamarin.Forms;

// The first argument picks the platform; with no argument the app runs as on Android.
Device.RuntimePlatform = args.Length > 0 ? args[0] : Device.Android;
var navegacao = (NavigationPage)new App().MainPage;
Page naTela = null;
// Starting from an empty line runs the page check once before any input is read. End of input
// gives null and stops the loop.
for (var linha = ""; linha != null; linha = Console.ReadLine())
{
    var pagina = navegacao.CurrentPage;
    if (linha == "voltar")
    {
        if (!pagina.SendBackButtonPressed()) return; // o celular fecha o app
    }
    else if (linha == "tentar")
    {
        pagina.Descendants().OfType<Button>().FirstOrDefault()?.SendClicked();
    }
    else if (linha == "conectar")
    {
        CrossConnectivity.Current.IsConnected = true;
    }
    else if (linha != "")
    {
        WebViewDa(pagina)?.Navigate(linha);
    }
    // Pagina nova na tela: o renderizador carrega o Source do WebView
    if (navegacao.CurrentPage != naTela)
    {
        naTela = navegacao.CurrentPage;
        var webview = WebViewDa(naTela);
        webview?.Navigate(webview.Source);
    }
    Console.WriteLine("Na tela: " + naTela.GetType().Name);
}

static WebView WebViewDa(Page pagina) => pagina.Descendants().OfType<WebView>().FirstOrDefault();
