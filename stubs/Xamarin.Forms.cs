// Stand-in do Xamarin.Forms (o framework de tela e o renderizador do celular): so o que o app usa.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Xamarin.Forms
{
    public enum Color { Default, Black }

    public static class Device
    {
        public const string iOS = "iOS", Android = "Android";
        public static string RuntimePlatform { get; set; }
    }

    public class Element
    {
        internal readonly List<Element> filhos = new List<Element>();
        internal readonly Dictionary<string, Element> nomes = new Dictionary<string, Element>();

        public IEnumerable<Element> Descendants() => filhos.SelectMany(filho => new[] { filho }.Concat(filho.Descendants()));
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)(object)element.nomes[name];
    }

    public class Application : Element
    {
        public Page MainPage { get; set; }

        protected virtual void OnStart() { }

        protected virtual void OnSleep() { }

        protected virtual void OnResume() { }
    }

    public class Page : Element
    {
        public NavigationPage Navigation { get; internal set; }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            // This only prints and returns a finished task; in Xamarin.Forms the dialog is shown
            // and the task ends when the user dismisses it.
            Console.WriteLine("Alerta: " + title + message + " [" + cancel + "]");
            return Task.CompletedTask;
        }

        protected virtual bool OnBackButtonPressed() => false;

        // O celular aperta o botao voltar
        public bool SendBackButtonPressed() => OnBackButtonPressed();
    }

    public class ContentPage : Page { }

    public class NavigationPage : Page
    {
        public NavigationPage(Page root) => PushAsync(root);

        public Color BarTextColor { get; set; }

        public Page CurrentPage { get; private set; }

        /// <summary>
        /// No stack is kept: pushing just replaces CurrentPage, whereas Xamarin.Forms stacks the
        /// pages so they can be popped back.
        /// </summary>
        public Task PushAsync(Page page)
        {
            page.Navigation = this;
            CurrentPage = page;
            return Task.CompletedTask;
        }
    }

    public class View : Element { }

    public class AbsoluteLayout : View { }

    public class StackLayout : View { }

    public class BoxView : View { }

    public class Image : View { }

    public class Label : View { }

    public class Button : View
    {
        public event EventHandler Clicked;

        // O celular toca no botao
        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class WebNavigatingEventArgs : EventArgs
    {
        public string Url { get; internal set; }

        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : EventArgs { }

    public class WebView : View
    {
        readonly List<string> historico = new List<string>();

        public string Source { get; set; }

        public event EventHandler<WebNavigatingEventArgs> Navigating;

        public event EventHandler<WebNavigatedEventArgs> Navigated;

        public bool CanGoBack => historico.Count > 1;

        public void GoBack()
        {
            historico.RemoveAt(historico.Count - 1);
            Console.WriteLine("Voltou para: " + historico.Last());
        }

        /// <summary>
        /// The script is only printed and never run, unlike Xamarin.Forms, which runs it in the
        /// loaded page.
        /// </summary>
        public void Eval(string script) => Console.WriteLine("Script na página: " + script);

        // Parte do renderizador: navegar para uma URL, se o app nao cancelar
        public void Navigate(string url)
        {
            var navegando = new WebNavigatingEventArgs { Url = url };
            Navigating?.Invoke(this, navegando);
            if (!navegando.Cancel)
            {
                historico.Add(url);
                Console.WriteLine("Página carregada: " + url);
                Navigated?.Invoke(this, new WebNavigatedEventArgs());
            }
        }
    }
}

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        // Monta os elementos do .xaml embutido, guarda os x:Name e liga os eventos aos metodos da pagina
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType) where TXaml : Element
        {
            using (var arquivo = callingType.Assembly.GetManifestResourceStream(callingType.FullName + ".xaml"))
            {
                Carregar(view, view, XElement.Load(arquivo));
            }
            return view;
        }

        static void Carregar(Element raiz, Element elemento, XElement xml)
        {
            foreach (var atributo in xml.Attributes())
            {
                var evento = elemento.GetType().GetEvent(atributo.Name.LocalName);
                if (atributo.Name.LocalName == "Name")
                {
                    raiz.nomes[atributo.Value] = elemento;
                }
                else if (evento != null)
                {
                    evento.AddEventHandler(elemento, Delegate.CreateDelegate(evento.EventHandlerType, raiz, atributo.Value));
                }
                // Cores, tamanhos e propriedades anexadas ficam de fora
            }
            foreach (var filho in xml.Elements())
            {
                // Em ContentPage.Content e afins os filhos ficam no proprio elemento
                if (filho.Name.LocalName.Contains("."))
                {
                    Carregar(raiz, elemento, filho);
                    continue;
                }
                var novo = (Element)Activator.CreateInstance(typeof(Element).Assembly.GetType("Xamarin.Forms." + filho.Name.LocalName, true));
                elemento.filhos.Add(novo);
                Carregar(raiz, novo, filho);
            }
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    public enum WindowSoftInputModeAdjust { Resize }

    public static class Application
    {
        public static void SetWindowSoftInputModeAdjust(Element element, WindowSoftInputModeAdjust value) => Console.WriteLine("Janela do Android: teclado em modo " + value);
    }
}
