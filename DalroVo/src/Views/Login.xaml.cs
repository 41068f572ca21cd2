using DalroVo.Library.MultiLanguage;
using DalroVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    /// <summary>
    /// The first page: login, forgot password, registration and server settings, driven by a
    /// LoginViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        readonly LoginViewModel viewModel;

        public Login()
        {
            InitializeComponent();
            SetTexts();

            viewModel = new LoginViewModel
            {
                btnLogin = btnLogin, txtEMail = txtEMail, txtPassword = txtPassword,
                txtTCKN = txtTCKN, txtEMailConfirm = txtEMailConfirm, txtEMailVerificationCode = txtEMailVerificationCode,
                txtRegisterPassword = txtRegisterPassword, txtRegisterPasswordConfirm = txtRegisterPasswordConfirm,
                btnForgotPassword = btnForgotPassword, txtForgotPasswordUserName = txtForgotPasswordUserName,
                btnForgotPasswordSubmit = btnForgotPasswordSubmit, btnLoginBack = btnLoginBack, slMainLogin = slMainLogin,
                slLogin = slLogin, slForgotPassword = slForgotPassword, slRegisterPart1 = slRegisterPart1, slRegisterPart2 = slRegisterPart2,
                slRegisterPart3 = slRegisterPart3, slRegisterPart4 = slRegisterPart4,
                btnAnasayfayaDon = btnAnasayfayaDon, btnAnasayfayaDon2 = btnAnasayfayaDon2, btnAnasayfayaDon3 = btnAnasayfayaDon3, btnAnasayfayaDon4 = btnAnasayfayaDon4,
                btnRegister = btnRegister, btnRegisterExternalUserType2Part1 = btnRegisterExternalUserType2Part1,
                btnRegisterExternalUserType2Part2 = btnRegisterExternalUserType2Part2, btnRegisterExternalUserType2Part3 = btnRegisterExternalUserType2Part3,
                btnRegisterExternalUserType2Part4 = btnRegisterExternalUserType2Part4, lblEMailMasked = lblEMailMasked,
                btnSettings = btnSettings, btnSettingsSave = btnSettingsSave, btnSettingsCancel = btnSettingsCancel, lblBaseUrl = lblBaseUrl,
                ddlAppType = ddlAppType, slTerminalH = slTerminalH, txtSettingBaseUrl = txtSettingBaseUrl,
                frmSettings = frmSettings, frmLogin = frmLogin, lblVersiyon = lblVersiyon, imgLogo = imgLogo
            };
            viewModel.Init(this);
            ShowLoginView();
        }

        /// <summary>
        /// Each control named in ML's Login page takes its text, or placeholder for an entry.
        /// </summary>
        void SetTexts()
        {
            foreach (string name in new[] { "lblLoginH", "lblTerminalH", "txtEMail", "txtPassword", "btnLogin", "btnRegister", "btnForgotPassword", "txtForgotPasswordUserName", "btnForgotPasswordSubmit", "btnLoginBack", "lblBaseUrlH", "lblAppType", "lblSettingBaseUrl", "txtSettingBaseUrl", "btnSettingsCancel", "btnSettingsSave" })
            {
                string text = ML.GetText("Login", name);
                switch (this.FindByName<Element>(name))
                {
                    case Label label:
                        label.Text = text;
                        break;
                    case Button button:
                        button.Text = text;
                        break;
                    case Entry entry:
                        entry.Placeholder = text;
                        break;
                }
            }
            btnAnasayfayaDon.Text = btnAnasayfayaDon2.Text = btnAnasayfayaDon3.Text = btnAnasayfayaDon4.Text = btnLoginBack.Text;
        }

        /// <summary>
        /// Shows the settings when no server is set, else the login panel; the page is no longer
        /// busy.
        /// </summary>
        public void ShowLoginView()
        {
            IsBusy = false;
            viewModel.ShowLoginView();
        }

        /// <summary>
        /// After a login: the page is no longer busy, the password is cleared and the login panel
        /// is the one shown next time.
        /// </summary>
        public void ResetLoginView()
        {
            IsBusy = false;
            txtPassword.Text = "";
            viewModel.ReturnToLoginView();
        }
    }
}
