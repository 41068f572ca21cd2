/*
 * Plain data holder with three string properties and no behavior.
 */
namespace DalroVo.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
