/*
 * Groups a form item's code, item type and list filter with the field strategies rendered for it.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using System.Collections.Generic;

namespace DalroVo.Models
{
    public class FormDataModel
    {
        public string Code { get; set; }
        public string ItemType { get; set; }
        public UIOMIListFilter ListFilter { get; set; }

        public List<UIOMIFormFieldStrategy> ItemList { get; set; }

        public FormDataModel(string Code, string ItemType)
        {
            this.Code = Code;
            this.ItemType = ItemType;
            // Starts with an empty strategy list, so callers can add strategies without a null
            // check.
            this.ItemList = new List<UIOMIFormFieldStrategy>();
        }
    }
}
