/*
 * Runs the login screen, which switches between a login panel, a forgot-password panel, four
 * registration panels and a separate settings frame. The settings frame checks a typed server URL
 * by sending a request to it, and saves it only when the server answers OK. Login and
 * forgot-password check their fields and pass the work to UserManagement. Registration is a chain
 * of four server steps, and each one opens the next panel only when it succeeds. Every control
 * property must be assigned before Init runs, because Init subscribes to their events and writes
 * to them.
 */
using System;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using Xamarin.Forms;
using DalroVo.Views;
using DalroVo.Services;
using System.Threading.Tasks;
using DalroVo.Business;
using System.Collections.Generic;
using CYSANOR.PortableCore.ResponseEntities;
using static CYSANOR.PortableCore.Types;

namespace DalroVo.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned only in Init; every alert and request goes through it, so no handler works
        /// before Init has run.
        /// </summary>
        private Login View { get; set; }

        public Button btnLogin { get; set; }
        public Entry txtEMail { get; set; }
        public Entry txtPassword { get; set; }

        public TORSATRAEntry txtTCKN { get; set; }
        public TORSATRAEntry txtEMailConfirm { get; set; }
        public TORSATRAEntry txtEMailVerificationCode { get; set; }
        public TORSATRAEntry txtRegisterPassword { get; set; }
        public TORSATRAEntry txtRegisterPasswordConfirm { get; set; }

        public Button btnForgotPassword { get; set; }
        public Entry txtForgotPasswordUserName { get; set; }
        public Button btnForgotPasswordSubmit { get; set; }

        public Button btnLoginBack { get; set; }
        public StackLayout slMainLogin { get; set; }

        public StackLayout slLogin { get; set; }
        public StackLayout slForgotPassword { get; set; }
        public StackLayout slRegisterPart1 { get; set; }
        public StackLayout slRegisterPart2 { get; set; }
        public StackLayout slRegisterPart3 { get; set; }
        public StackLayout slRegisterPart4 { get; set; }

        public Button btnAnasayfayaDon { get; set; }
        public Button btnAnasayfayaDon2 { get; set; }
        public Button btnAnasayfayaDon3 { get; set; }
        public Button btnAnasayfayaDon4 { get; set; }

        public Button btnRegister { get; set; }
        public Button btnRegisterExternalUserType2Part1 { get; set; }
        public Button btnRegisterExternalUserType2Part2 { get; set; }
        public Button btnRegisterExternalUserType2Part3 { get; set; }
        public Button btnRegisterExternalUserType2Part4 { get; set; }

        public Label lblEMailMasked { get; set; }

        public Button btnSettings { get; set; }
        public Button btnSettingsSave { get; set; }
        public Button btnSettingsCancel { get; set; }
        public Label lblBaseUrl { get; set; }
        public TORSATRAPicker ddlAppType { get; set; }
        public StackLayout slTerminalH { get; set; }
        public Entry txtSettingBaseUrl { get; set; }

        public Frame frmSettings { get; set; }
        public Frame frmLogin { get; set; }
        public Label lblVersiyon { get; set; }

        public Image imgLogo { get; set; }

        public LoginViewModel()
        {

        }

        /// <summary>
        /// Hides only the six inner panels and leaves the login and settings frames alone; callers
        /// then show the one panel they want.
        /// </summary>
        private void ResetVisibilities()
        {
            slLogin.IsVisible = false;
            slRegisterPart1.IsVisible = false;
            slRegisterPart2.IsVisible = false;
            slRegisterPart3.IsVisible = false;
            slRegisterPart4.IsVisible = false;
            slForgotPassword.IsVisible = false;
        }

        /// <summary>
        /// Each call adds the Clicked handlers again, so calling it twice on the same controls
        /// makes each button run its handler twice.
        /// </summary>
        public void Init(Login View)
        {
            this.View = View;

            btnLogin.Clicked += btnLogin_Clicked;

            btnAnasayfayaDon.Clicked += btnAnasayfayaDon_Clicked;
            btnAnasayfayaDon2.Clicked += btnAnasayfayaDon2_Clicked;
            btnAnasayfayaDon3.Clicked += btnAnasayfayaDon3_Clicked;
            btnAnasayfayaDon4.Clicked += btnAnasayfayaDon4_Clicked;

            btnRegister.Clicked += btnRegister_Clicked;

            btnRegisterExternalUserType2Part1.Clicked += btnRegisterExternalUserType2Part1_Clicked;
            btnRegisterExternalUserType2Part2.Clicked += btnRegisterExternalUserType2Part2_Clicked;
            btnRegisterExternalUserType2Part3.Clicked += btnRegisterExternalUserType2Part3_Clicked;
            btnRegisterExternalUserType2Part4.Clicked += btnRegisterExternalUserType2Part4_Clicked;

            btnSettings.Clicked += btnSettings_Clicked;
            btnSettingsSave.Clicked += btnSettingsSave_Clicked;
            btnSettingsCancel.Clicked += btnSettingsCancel_Clicked;

            btnForgotPassword.Clicked += btnForgotPassword_Clicked;
            btnForgotPasswordSubmit.Clicked += btnForgotPasswordSubmit_Clicked;
            btnLoginBack.Clicked += btnLoginBack_Clicked;

            lblVersiyon.Text = ML.GetText("Login", "Versiyon") + ": " + DependencyService.Get<IAppVersion>().GetVersionNumber();

            // Placeholders follow the app type stored before this screen opened, so it is read
            // first; the picker is filled only afterwards.
            Util.GetAppType();
            InitAppType();
            // After this, no inner panel is visible until ShowLoginView or ReturnToLoginView
            // reveals one.
            ResetVisibilities();

            string url = Util.GetBaseUrl();
            if (string.IsNullOrEmpty(url))
            {
                // "--" is only for display, so an unset server shows something in the label;
                // nothing is saved.
                url = "--";
            }
            lblBaseUrl.Text = url;

            Util.GetLogoSource();
            Util.GetForgotPasswordVisible();

            ddlAppType.Title = ML.GetText("Login", "Secin");
            ddlAppType.DataSource = new ListItemResponse();
            ddlAppType.DataSource.Enabled = true;
            ddlAppType.DataSource.ItemListe = new List<CYSANOR.PortableCore.ResponseEntities.ListItem>();
            // The picker offers two values, "Default" and "Terminal"; InitAppType checks only for
            // "Terminal", so "Default" or any other value gets the e-mail and password
            // placeholders.
            ddlAppType.DataSource.ItemListe.Add(new CYSANOR.PortableCore.ResponseEntities.ListItem
            {
                Text = "One Screen",
                Value = "Default"
            });
            ddlAppType.DataSource.ItemListe.Add(new CYSANOR.PortableCore.ResponseEntities.ListItem
            {
                Text = "Terminal",
                Value = "Terminal"
            });
            ddlAppType.Fill(ddlAppType.DataSource);
            // Selecting runs after Fill, because the list has to hold the items before the stored
            // app type can be matched to one.
            ddlAppType.SetSelectedValue(App.AppType);
        }

        /// <summary>
        /// In Terminal mode the two login fields become code and PIN, and the terminal-only stack
        /// is shown.
        /// </summary>
        public void InitAppType()
        {
            if (App.AppType == "Terminal")
            {
                txtEMail.Placeholder = ML.GetText("Login", "Kod");
                txtPassword.Placeholder = ML.GetText("Login", "PIN");

                slTerminalH.IsVisible = true;
            }
            else
            {
                txtEMail.Placeholder = ML.GetText("Login", "EMailAddress");
                txtPassword.Placeholder = ML.GetText("Login", "Password");

                slTerminalH.IsVisible = false;
            }

        }

        /// <summary>
        /// async void so a Clicked handler can start it without waiting; the work is in
        /// ServerConnect, which returns a Task.
        /// </summary>
        public async void ServerConnectAsync()
        {
            await ServerConnect();
        }

        private async Task ServerConnect()
        {
            // A null Text counts as empty, and trimming means a URL made only of spaces is
            // rejected too.
            string baseUrl = (txtSettingBaseUrl.Text ?? "").Trim();
            if (string.IsNullOrEmpty(baseUrl))
            {
                await View.DisplayAlert("", ML.GetText("Login", "ServerInfoRequired"), ML.GetText("Login", "Tamam"));
                return;
            }

            try
            {
                RequestEntityBase req = new RequestEntityBase();

                // The request goes to the typed URL, not the stored one, so the stored setting
                // stays unchanged until the server has answered.
                var data = await Business.RequestManager.SendRequest<ServerConnectResponse>(View, "mobile-server-connect", req, false, null, null,
                    null, null, true, baseUrl, 15);

                View.IsBusy = false;

                // The logo, forgot-password flag, URL and app type are saved before InitAppType
                // and ReturnToLoginView run, so the placeholders and the login panel use the new
                // settings.
                if (data.Status == EnmResponseStatus.OK)
                {
                    Util.SetLogoSource(data.LogoSource);
                    Util.SetForgotPasswordVisible(data.ForgotPasswordVisible);

                    Util.SetBaseUrl(baseUrl);
                    Util.SetAppType(ddlAppType.GetSelectedValue());
                    InitAppType();

                    lblBaseUrl.Text = Util.GetBaseUrl();

                    ReturnToLoginView();
                }
                else
                {
                    // For a non-OK status the settings frame stays open, so the URL can be
                    // corrected and tried again.
                    await View.DisplayAlert("", ML.GetText("Login", "CannotAccessServer"), ML.GetText("Login", "Tamam"));
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreachable host, shows the same alert as a refused
                // request and saves nothing.
                await View.DisplayAlert("", ML.GetText("Login", "CannotAccessServer"), ML.GetText("Login", "Tamam"));
            }

            // Runs after both success and failure; only the empty-URL check returns before it.
            HideKeyboard();
        }

        private void btnSettingsCancel_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnSettingsSave_Clicked(object sender, EventArgs e)
        {
            ServerConnectAsync();
        }

        private void btnSettings_Clicked(object sender, EventArgs e)
        {
            OpenSettings();
        }

        /// <summary>
        /// Fills the field with the URL already stored, so saving without editing checks the
        /// current server again.
        /// </summary>
        private void OpenSettings()
        {
            frmLogin.IsVisible = false;
            frmSettings.IsVisible = true;

            txtSettingBaseUrl.Text = Util.GetBaseUrl();
        }

        private void btnLogin_Clicked(object sender, EventArgs e)
        {
            LoginAsync();
        }

        /// <summary>
        /// Opens settings when no URL is stored, or when the stored URL equals the default and this
        /// is not a customer app; otherwise the login panel is shown.
        /// </summary>
        public void ShowLoginView()
        {
            string baseUrl = Util.GetBaseUrl(false);

            bool showSettings = false;

            if (string.IsNullOrEmpty(baseUrl) || (baseUrl == Util.GetDefaultBaseUrl() && !App.IsCustomerApp))
            {
                showSettings = true;
            }

            if (showSettings)
            {
                OpenSettings();
            }
            else
            {
                ReturnToLoginView();
            }
        }

        /// <summary>
        /// Shows the login frame with only the login panel visible, and sets the forgot-password
        /// button and logo from the App values.
        /// </summary>
        public void ReturnToLoginView()
        {
            frmLogin.IsVisible = true;
            frmSettings.IsVisible = false;

            ResetVisibilities();
            slLogin.IsVisible = true;

            btnForgotPassword.IsVisible = App.ForgotPasswordVisible;

            if (!string.IsNullOrEmpty(App.LogoSource))
            {
                // The logo address is the base URL and LogoSource joined with no separator added,
                // so the two must fit together; new Uri throws if the result is not an absolute
                // URI.
                imgLogo.Source = ImageSource.FromUri(new Uri(Util.GetBaseUrl(true) + App.LogoSource));
            }
            else
            {
                // With no server logo set, a bundled image is used.
                imgLogo.Source = ImageSource.FromFile("onescreen_logo.png");
            }
        }

        private void btnAnasayfayaDon_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnAnasayfayaDon2_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnAnasayfayaDon3_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnAnasayfayaDon4_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnRegister_Clicked(object sender, EventArgs e)
        {
            ResetVisibilities();
            slRegisterPart1.IsVisible = true;
            // The ID field is cleared each time registration starts, so nothing carries over from
            // an earlier try.
            txtTCKN.Text = "";
        }

        private void btnRegisterExternalUserType2Part1_Clicked(object sender, EventArgs e)
        {
            RegisterExternalUserType2Part1Async();
        }

        private void btnRegisterExternalUserType2Part2_Clicked(object sender, EventArgs e)
        {
            RegisterExternalUserType2Part2Async();
        }

        private void btnRegisterExternalUserType2Part3_Clicked(object sender, EventArgs e)
        {
            RegisterExternalUserType2Part3Async();
        }

        private void btnRegisterExternalUserType2Part4_Clicked(object sender, EventArgs e)
        {
            RegisterExternalUserType2Part4Async();
        }

        private void btnLoginBack_Clicked(object sender, EventArgs e)
        {
            ReturnToLoginView();
        }

        private void btnForgotPassword_Clicked(object sender, EventArgs e)
        {
            OpenForgotPassword();
        }

        private void btnForgotPasswordSubmit_Clicked(object sender, EventArgs e)
        {
            ForgotPasswordAsync();
        }

        /// <summary>
        /// Only swaps two inner panels, so it assumes the login frame is the one showing.
        /// </summary>
        private void OpenForgotPassword()
        {
            slLogin.IsVisible = false;
            slForgotPassword.IsVisible = true;
        }

        public async void LoginAsync()
        {
            await Login();
        }

        private async Task Login()
        {
            // With no server set, the user is sent to settings instead of being left on the login
            // form.
            if (string.IsNullOrEmpty(Util.GetBaseUrl(true)))
            {
                await View.DisplayAlert("", ML.GetText("Login", "ServerInfoRequired"), ML.GetText("Login", "Tamam"));
                OpenSettings();
                return;
            }

            if (string.IsNullOrEmpty(txtEMail.Text) || string.IsNullOrEmpty(txtPassword.Text))
            {
                await View.DisplayAlert("", ML.GetText("Login", "LoginInfoRequired"), ML.GetText("Login", "Tamam"));
                return;
            }

            // Login is not awaited here, so HideKeyboard runs as soon as it is called;
            // UserManagement handles the result and navigation.
            UserManagement.Login(txtEMail.Text, txtPassword.Text, View, false);

            HideKeyboard();
        }

        public async void ForgotPasswordAsync()
        {
            await ForgotPassword();
        }

        private async Task ForgotPassword()
        {
            if (string.IsNullOrEmpty(Util.GetBaseUrl(true)))
            {
                await View.DisplayAlert("", ML.GetText("Login", "ServerInfoRequired"), ML.GetText("Login", "Tamam"));
                OpenSettings();
                return;
            }

            // Only the user name is needed; the server, through UserManagement, decides what
            // happens next.
            if (string.IsNullOrEmpty(txtForgotPasswordUserName.Text))
            {
                await View.DisplayAlert("", ML.GetText("Login", "ForgotPasswordInfoRequired"), ML.GetText("Login", "Tamam"));
                return;
            }

            UserManagement.ForgotPassword(txtForgotPasswordUserName.Text, View);

            HideKeyboard();
        }

        /// <summary>
        /// Sends one registration step with the TCKN. An empty field or the server's error is shown
        /// and gives null; else the server's message, shown too when ShowMessage is set.
        /// </summary>
        private async Task<string> RegisterStep(int Part, string Value, bool ShowMessage = false)
        {
            // Step 1 passes the ID as Value too, so for that step this check looks at the same
            // field twice.
            if (string.IsNullOrEmpty(txtTCKN.Text) || string.IsNullOrEmpty(Value))
            {
                await View.DisplayAlert("", ML.GetText("Login", "LoginInfoRequired"), ML.GetText("Login", "Tamam"));
                return null;
            }
            HideKeyboard();
            var response = await UserManagement.RegisterExternalUserType2Async(Part, txtTCKN.Text, Value, View);
            // A step passes only if the status is OK and the alert is not of type Error; an OK
            // status with an Error alert still fails.
            bool passed = response.Status == EnmResponseStatus.OK && response.AlertMessage.Type != AlertMessage.EnmAlertMessageTypes.Error;
            // Failures always show the server message; successes show it only when ShowMessage is
            // set, so step 1 moves on silently.
            if (!passed || ShowMessage)
            {
                await View.DisplayAlert("", response.AlertMessage.Message, ML.GetText("Login", "Tamam"));
            }
            // The caller gets null on failure; only step 1 uses the returned text itself.
            return passed ? response.AlertMessage.Message : null;
        }

        /// <summary>
        /// Hides every inner panel before showing the requested one, so only one registration step
        /// is visible at a time.
        /// </summary>
        private void ShowRegisterPart(StackLayout Part)
        {
            ResetVisibilities();
            Part.IsVisible = true;
        }

        public async void RegisterExternalUserType2Part1Async()
        {
            await RegisterExternalUserType2Part1();
        }

        private async Task RegisterExternalUserType2Part1()
        {
            // On success the server's message is shown as the masked e-mail on the next panel.
            string maskedEMail = await RegisterStep(1, txtTCKN.Text);
            if (maskedEMail != null)
            {
                lblEMailMasked.Text = maskedEMail;
                ShowRegisterPart(slRegisterPart2);
            }
        }

        public async void RegisterExternalUserType2Part2Async()
        {
            await RegisterExternalUserType2Part2();
        }

        private async Task RegisterExternalUserType2Part2()
        {
            // Step 2 sends the confirmed e-mail and opens the verification code panel when it
            // passes.
            if (await RegisterStep(2, txtEMailConfirm.Text, true) != null)
            {
                ShowRegisterPart(slRegisterPart3);
            }
        }

        public async void RegisterExternalUserType2Part3Async()
        {
            await RegisterExternalUserType2Part3();
        }

        private async Task RegisterExternalUserType2Part3()
        {
            // Step 3 sends the code the user received and opens the password panel when it passes.
            if (await RegisterStep(3, txtEMailVerificationCode.Text, true) != null)
            {
                ShowRegisterPart(slRegisterPart4);
            }
        }

        public async void RegisterExternalUserType2Part4Async()
        {
            await RegisterExternalUserType2Part4();
        }

        private async Task RegisterExternalUserType2Part4()
        {
            // Compared here before any request; two null or two empty fields still match, and
            // RegisterStep then rejects them as empty.
            if (txtRegisterPassword.Text != txtRegisterPasswordConfirm.Text)
            {
                await View.DisplayAlert("", ML.GetText("Login", "PasswordsDoNotMatch"), ML.GetText("Login", "Tamam"));
                return;
            }
            if (await RegisterStep(4, txtRegisterPassword.Text, true) != null)
            {
                // After the last step succeeds and its message is shown, the form goes back to the
                // login panel so the user can sign in.
                ReturnToLoginView();
            }
        }
    }
}
