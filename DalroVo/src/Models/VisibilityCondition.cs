/*
 * Plain pair of strings: an item code and a value.
 */
namespace DalroVo.Models
{
    public class VisibilityCondition
    {
        public string ItemCode { get; set; }
        public string Value { get; set; }
    }
}
