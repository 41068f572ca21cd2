/*
 * Lists two menu item kinds, Browse and About, numbered from zero.
 */
using DalroVo.Views;

namespace DalroVo.Models
{
    public enum MenuItemType
    {
        Browse,
        About
    }
}
