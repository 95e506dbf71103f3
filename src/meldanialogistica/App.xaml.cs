using System.Collections.Generic;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using Xamarin.Forms;

namespace ValviTo
{
    public partial class App : Application
    {
        
        public App()
        {
            InitializeComponent();
            
            
            // Auto-prompt is off, so the permission prompt comes only from the explicit
            // RegisterForPushNotifications call below. Notifications that arrive while the app is
            // open are still shown as system notifications.
            OneSignal.Current
                 .StartInit("YOUR_ONESIGNAL_APP_ID")
                 .Settings(new Dictionary<string, bool>()
                 {
                        { "kOSSettingsKeyAutoPrompt", false },
                        { "kOSSettingsKeyInAppLaunchURL", false }
                  })
                 .InFocusDisplaying(OSInFocusDisplayOption.Notification)
                 .EndInit();
            //Request notification prompt
            OneSignal.Current.RegisterForPushNotifications();

            //Para o Android Destarear a pagina ao teclar
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);


            // Check internet connection before app run
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                MainPage = new NavigationPage(new MainPage()) { BarTextColor = Color.Black, }; //Chamando Pagina com actionbar cor preto
                
            }
            else
            {
                MainPage = new NavigationPage(new SemConexao());
            }
           
        }

        protected override void OnStart()
        {
            // Handle when your app starts
           
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }      
    }
}
