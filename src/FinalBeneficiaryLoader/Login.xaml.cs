/*
 * Signs the user in with the registry's token service and hands the access token to the main
 * window. The username reaches the shared data object through the Text binding, and the password
 * through the PasswordChanged handler. The button or the Enter key starts a BackgroundWorker that
 * requests a token with the password grant. A successful token is stored in data.AccessToken,
 * which the completion handler reads on the UI thread.
 */
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using IdentityModel.Client;
using FinalBeneficiaryLoader.Models;
using System.Windows.Controls;
using System.Dynamic;

namespace FinalBeneficiaryLoader
{
    public partial class Login : Window
    {
        private BackgroundWorker worker;
        /// <summary>
        /// Shared by the controls and the worker; AccessToken stays unset until a token request
        /// succeeds.
        /// </summary>
        private Data data = new Data
        {
            Text = "",
            Password = "",
            Error = ""
        };

        public Login()
        {
            InitializeComponent();
            // Makes data the binding source, so the Username box writes into data.Text on every
            // keystroke.
            DataContext = data;

        }

        private void LoginClick(object sender, RoutedEventArgs e)
        {
            Progress.Visibility = Visibility.Visible;

            worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.WorkerReportsProgress = true;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            // DoWork runs on a pool thread, so the blocking token request leaves the window
            // responsive.
            worker.RunWorkerAsync();
        }

        private void CheckEnter(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                LoginClick(sender, e);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = client.RequestPasswordTokenAsync(new PasswordTokenRequest
                    {
                        Address = Properties.Settings.Default.TokenAddress,
                        ClientId = "YOUR_CLIENT_ID",
                        ClientSecret = "YOUR_CLIENT_SECRET",
                        Scope = "openid profile fennetia:full",
                        UserName = data.Text,
                        Password = data.Password
                    }).Result;


                    if (response.IsError)
                    {
                        var error = response.HttpStatusCode.ToString();
                        // A status of 0 is treated as having no response from the network, so it
                        // is shown as a connection problem; any other error status is shown as
                        // wrong credentials.
                        if (error == "0")
                        {
                            MessageBox.Show("No se puede conectar a la red");
                        }
                        else
                        {
                            MessageBox.Show("Usuario/Contraseña incorrectos", "Error de inicio de sesión", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        data.AccessToken = response.AccessToken;
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                data.Error = ex.Message;
                MessageBox.Show("No se puede conectar a la red");
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Progress.Visibility = Visibility.Hidden;

            // After a failed attempt the token is still empty, so only the progress bar is hidden
            // and the form stays usable for another try.
            if (!string.IsNullOrEmpty(data.AccessToken))
            {
                new MainWindow(data.AccessToken);
                Application.Current.Properties["token"] = data.AccessToken;
                this.Visibility = Visibility.Hidden;
            }
        }
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password cannot be bound, so each change is copied into the data object
            // by hand.
            if (DataContext != null) (DataContext as dynamic).Password = (sender as PasswordBox).Password;
        }
    }
}
