/*
 * Holds one Item for a detail page, using its Text as the title, or a null title when no item is
 * given.
 */
using CYSANOR.UICorePortable;
using DalroVo.Models;

namespace DalroVo.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; set; }
        public ItemDetailViewModel(Item item = null)
        {
            Title = item?.Text;
            Item = item;
        }
    }
}
