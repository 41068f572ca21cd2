/*
 * Declares push notification setup, reading and storing the device token, and opening a
 * notification's page.
 */
namespace DalroVo.Services
{
    public interface IPushNotificationService
    {
        void Init();
        string GetToken();
        void SetToken(string token);
        void OpenNotification(string PageUrl, string Target);
    }
}
