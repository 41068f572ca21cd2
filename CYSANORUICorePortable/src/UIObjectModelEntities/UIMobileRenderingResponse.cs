/*
 * Mobile rendering response that extends the base rendering response with an object model, grid
 * view results, a free-form result dictionary and a second user record.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.PortableCore.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.PortableCore.Membership;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    public class UIMobileRenderingResponse : UIRenderingResponse
    {
        public UIObjectModel ObjectModel { get; set; }
        public UIOMIGridViewResponse GridViewResponse { get; set; }
        public UIOMIGridViewListResponse UIOMIGridViewListResponse { get; set; }
        public Dictionary<string, object> ResultDict { get; set; }

        public UserInfo SubUserInfo { get; set; }

        public UIMobileRenderingResponse()
            : base()
        {
            // The alert starts with type None and empty text, so AlertMessage is never null on a
            // new instance.
            AlertMessage = new AlertMessage(AlertMessage.EnmAlertMessageTypes.None, "");
        }
    }
}
