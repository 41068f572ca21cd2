/*
 * Shows a modal notification page filled from an OSMobileAppSplashNotificationData: the
 * constructor sets the icon, text, title and button caption, and plays an optional sound.
 * Appearing starts two animation loops that share one cancellation source, an icon blink and a
 * gradient anchor sweep; Disappearing stops the sound and cancels both loops. The close command
 * and the link button both clear MainPage's MobileAppSplashNotificationPageIsActive flag before
 * popping this page. The link button then opens a modal Dashboard at the notification's PageLink.
 */
using CYSANOR.UICorePortable;
using DalroVo.CustomControls;
using DalroVo.Models;
using DalroVo.ViewModels;
using BrimeVex.SolvaNor.BusinessEntities.Request;
using BrimeVex.SolvaNor.BusinessEntities.Response;
using Plugin.DeviceInfo;
using Plugin.SimpleAudioPlayer;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalroVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobileAppSplashNotificationView : BaseContentPage
    {
        /// <summary>
        /// Kept so BtnLink_Clicked can read PageLink after construction.
        /// </summary>
        OSMobileAppSplashNotificationData NotificationData;
        /// <summary>
        /// Null until the first Appearing. It is replaced by a new source once cancelled, so a
        /// cancelled token is never reused.
        /// </summary>
        CancellationTokenSource AnimationCancellation;
        public MobileAppSplashNotificationView(OSMobileAppSplashNotificationData masnd)
        {
            InitializeComponent();

            NotificationData = masnd;

            this.ShowModalCloseButton();

            this.ModalCloseCommand = new Command(() =>
            {
                (Xamarin.Forms.Application.Current.MainPage as MainPage).MobileAppSplashNotificationPageIsActive = false;
                this.Navigation.PopModalAsync();
            });

            base.BackgroundColor = Color.White;
            lblIcon.Text = masnd.SplashScreenIcon;
            lblIcon.Style = Util.GetStyle("FALabel");
            lblText.Text = masnd.SplashScreenText;
            HeaderTitle = masnd.SplashScreenTitle;
            btnLink.Text = masnd.SplashScreenActionButtonText;
            btnLink.Clicked += BtnLink_Clicked;
            // Sound plays only when a name is given, with ".mp3" appended: "chime" loads
            // "chime.mp3". With Loop set it keeps playing until Disappearing stops it.
            if (!string.IsNullOrEmpty(masnd.SplashScreenSound))
            {
                CrossSimpleAudioPlayer.Current.Load($"{ masnd.SplashScreenSound }.mp3");
                CrossSimpleAudioPlayer.Current.Loop = masnd.SplashScreenSoundLoop;
                CrossSimpleAudioPlayer.Current.Play();
            }

            Appearing += MobileAppSplashNotificationView_Appearing;
            Disappearing += MobileAppSplashNotificationView_Disappearing;
        }

        /// <summary>
        /// Both animation loops run while the page is shown: they end when it disappears and start
        /// again when it appears again.
        /// </summary>
        private void MobileAppSplashNotificationView_Appearing(object sender, EventArgs e)
        {
            // Loops start only when none are running, so a second Appearing without a Disappearing
            // in between adds no duplicates.
            if (AnimationCancellation == null || AnimationCancellation.IsCancellationRequested)
            {
                AnimationCancellation = new CancellationTokenSource();
                // The token is captured here, so each pair of loops watches its own token even
                // after the field is replaced.
                var token = AnimationCancellation.Token;
                Task.Run(() => AnimateIcon(token));
                Task.Run(() => AnimateBackground(token));
            }
        }

        private void MobileAppSplashNotificationView_Disappearing(object sender, EventArgs e)
        {
            CrossSimpleAudioPlayer.Current.Stop();
            // Loops see the cancellation only at their next loop check, so the current cycle still
            // runs to its end.
            AnimationCancellation?.Cancel();
        }

        private async void BtnLink_Clicked(object sender, EventArgs e)
        {
            var dashboard = new Dashboard(new string[] { NotificationData.PageLink });
            dashboard.IsModalPage = true;

            (Xamarin.Forms.Application.Current.MainPage as MainPage).MobileAppSplashNotificationPageIsActive = false;
            // Popping without animation before pushing makes the Dashboard take this page's place
            // on the modal stack.
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync(false);
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(dashboard);


        }

        private async void AnimateIcon(CancellationToken token)
        {
            // Each pass fades out for 250 ms, waits 250 ms, fades in for 250 ms and waits 250 ms,
            // so one blink takes 1 s.
            while (!token.IsCancellationRequested)
            {
                await lblIcon.FadeTo(0, 250, Easing.SinIn);
                await Task.Delay(250);
                await lblIcon.FadeTo(1, 250, Easing.SinIn);
                await Task.Delay(250);
            }
        }

        private async void AnimateBackground(CancellationToken token)
        {
            // Both lambdas are the same. The direction comes from the start and end values passed
            // to Animate.
            Action<double> forward = input => bdGradient.AnchorY = input;
            Action<double> backward = input => bdGradient.AnchorY = input;

            while (!token.IsCancellationRequested)
            {
                // Animate returns at once, so the 5000 ms delay waits out the sweep from 0.2 to
                // 0.8 before it reverses, giving a 10 s cycle.
                bdGradient.Animate("forward", forward, 0.2, 0.8, 16, 5000, Easing.SinIn);
                await Task.Delay(5000);
                bdGradient.Animate("backward", backward, 0.8, 0.2, 16, 5000, Easing.SinIn);
                await Task.Delay(5000);
            }

        }
    }
}
