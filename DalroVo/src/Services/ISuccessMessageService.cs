/*
 * Declares a long and a short way to show a success message.
 */
namespace DalroVo.Services
{
    public interface ISuccessMessageService
    {
        void LongMessage(string message);
        void ShortMessage(string message);
    }
}
