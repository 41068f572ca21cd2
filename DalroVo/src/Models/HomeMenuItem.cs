/*
 * Data holder pairing a MenuItemType value with a display title.
 */
namespace DalroVo.Models
{
    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
