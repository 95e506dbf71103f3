// Stand-in do Xamarin.Essentials (recursos do celular): so o que o app usa.
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode { External }

    public static class AppInfo
    {
        // A versao do app no celular: a do programa de entrada
        public static string VersionString => Assembly.GetEntryAssembly().GetName().Version.ToString();
    }

    public static class PhoneDialer
    {
        /// <summary>
        /// Only prints the number; Xamarin.Essentials opens the phone dialer.
        /// </summary>
        public static void Open(string number) => Console.WriteLine("Discador: " + number);
    }

    public static class Browser
    {
        // Um endereco malformado da erro, como no celular
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("Navegador " + launchMode + ": " + new Uri(uri));
            return Task.CompletedTask;
        }
    }
}
