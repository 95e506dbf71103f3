// O que o XamlG do Xamarin.Forms geraria: carregar o .xaml da pagina e pegar os x:Name
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValviTo
{
    public partial class App
    {
        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(App));
        }
    }

    public partial class MainPage
    {
        private WebView Webview;

        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(MainPage));
            Webview = this.FindByName<WebView>("Webview");
        }
    }

    public partial class SemConexao
    {
        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(SemConexao));
        }
    }
}
