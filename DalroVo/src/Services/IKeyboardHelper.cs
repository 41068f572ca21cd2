/*
 * Declares methods to hide or show the on-screen keyboard.
 */
namespace DalroVo.Services
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
        void ShowKeyboard();
    }
}
