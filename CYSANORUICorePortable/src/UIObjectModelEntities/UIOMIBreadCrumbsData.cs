/*
 * Ordered list of ListItem entries for breadcrumbs. The constructor creates it empty, so callers
 * can append without a null check.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIOMIBreadCrumbsData
    {
        public List<ListItem> ItemList { get; set; }

        public UIOMIBreadCrumbsData()
        {
            ItemList = new List<ListItem>();
        }
    }
}
