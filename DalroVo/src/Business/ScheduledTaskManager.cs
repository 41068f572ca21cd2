/*
 * Declares a static async void method on a class with no state.
 */
using DalroVo.Models;
using DalroVo.Views;
using Xamarin.Forms;

namespace DalroVo.Business
{
    public class ScheduledTaskManager
    {
        public static async void OkunmamisMesajSayisiGetir()
        {

        }
    }
}
