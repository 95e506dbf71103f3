using System;
using Com.OneSignal;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ValviTo
{
    public partial class MainPage : ContentPage
    {
        public string Plataforma { get; set; }

        public string idPush;

        public string urlCardapio = "dranotro"; //Subdominio no inicio.

        public string urlMeldaNia = "meldania.com"; //Url do dominio

        public string urlMeldaNiaLojas = "app.meldania.com/lojas/"; //Url app meldania 

        public string urlMeldaNiaSandbox = "https://sandbox-meldaniaapp.jalsanex.com/";



        public MainPage()
        {
            InitializeComponent();

            if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
            {
                Plataforma = "Apple";
            }
            else if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
            {
                Plataforma = "Android";
            }


            Webview.Source = "https://" + urlCardapio + "." + urlMeldaNia + "?Origem=" + Plataforma + "&v=" + Xamarin.Essentials.AppInfo.VersionString; // Usar Para conectar no aplicativo Produção
        }

        /* Função para Abertura da navegação do webview, evento toda abertura de pagina nava a função OnNavigating */
        private void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // tel: links go to the native dialer, and navigation is cancelled so the webview does
            // not try to load them. ToLower makes the prefix match case-insensitive.
            if (Xamarin.Forms.Device.RuntimePlatform == Device.Android && e.Url.ToLower().StartsWith("tel:"))
            {
                PhoneDialer.Open(e.Url); // Abrir para ligar para whatsapp,funcionou no Androd
                e.Cancel = true;
            }
            if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS && e.Url.ToLower().StartsWith("tel:"))
            {
                // Only iOS gets the 4-character prefix stripped. Android receives the full URL.
                PhoneDialer.Open(e.Url.Remove(0, 4)); // Remover os 4 primeiros caracteres TEL: retira no iOS e abri normalmente no Android dai funciona em ambas Plataformas
                e.Cancel = true;
            }


            // Any URL containing "correios" is cancelled in the webview, even if opening the
            // external browser throws.
            if (e.Url.Contains("correios"))
            {
                try
                {
                    OpenBrowser(e.Url);
                    e.Cancel = true;
                }
                catch (Exception)
                {
                }
                e.Cancel = true;
            }

        }

        //Função para abrir browser externo
        private void OpenBrowser(string url)
        {

            try
            {          //Urls Externas abrir WebBrowser Nativo.
                Xamarin.Essentials.Browser.OpenAsync(url, Xamarin.Essentials.BrowserLaunchMode.External);
            }
            catch (Exception ex)
            {
                DisplayAlert("Erro : ", ex.Message, "Ok");
            }
        }

        private void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            /* Pegar idPush do OneSignal e enviar para o Webview */

            OneSignal.Current.IdsAvailable((playerId, pushToken) =>
            {
                idPush = playerId;
            });
            // idPush holds the value from an earlier callback. If the callback has not run yet,
            // nothing is sent for this page.
            if (!string.IsNullOrEmpty(idPush))
            {
                // The id is placed inside single quotes in a call to setCookieId on the loaded
                // page.
                Webview.Eval("setCookieId('" + idPush + "')");
            }
        }

        /* Criar evento Botão de voltar */
        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            // Se Webview puder ir para pagina anterior ele vai
            if (Webview.CanGoBack)
            {
                Webview.GoBack();
                // Returning true consumes the back press so the page stays open.
                return true;
            }
            else
            {
                base.OnBackButtonPressed();
                return false;
            }
        }
    }
}
