/*
 * Offline page whose button rechecks connectivity on each tap, opening the main page when
 * connected and otherwise another copy of this page.
 */
using System;
using Xamarin.Forms;


namespace ValviTo
{
    public partial class SemConexao : ContentPage
    {
        public SemConexao()
        {
            InitializeComponent();
        }

        async void NavigateButton_OnClicked(object sender, EventArgs e)
        {
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await Navigation.PushAsync(new MainPage());
               
            }
            else
            {
                // This pushes rather than replaces, so each tap while offline adds one more page
                // to the navigation stack.
                await Navigation.PushAsync(new SemConexao());
                
            }
        }
    }
}
