/*
 * Filter container options: whether to send a request on load, whether to skip one after a form
 * post and for which form, and the list of predefined filters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    public class UIOMIListFilter : UIOMIContainer
    {
        /// <summary>
        /// These two flags are plain bools, so both are always written despite the Ignore setting.
        /// </summary>
        [JsonProperty(PropertyName = "lf-srol", NullValueHandling = NullValueHandling.Ignore)]
        public bool SendRequestOnLoad { get; set; }

        [JsonProperty(PropertyName = "lf-dnsrafp", NullValueHandling = NullValueHandling.Ignore)]
        public bool DoNotSendRequestAfterFormPost { get; set; }

        [JsonProperty(PropertyName = "lf-dnsrafpfn", NullValueHandling = NullValueHandling.Ignore)]
        public string DoNotSendRequestAfterFormPostFormName { get; set; }

        [JsonProperty(PropertyName = "lf-pdfl", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIOMIListFilterPredefinedFilterItem> PredefinedFilterItemList { get; set; }

    }
}
