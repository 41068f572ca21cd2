/*
 * Reply for rendering a UI piece: scripts, HTML and a title, an optional redirect with parent or
 * window targets, custom result code and parameter, and flags for refreshing grids, keeping the
 * page and closing a modal.
 */
using CYSANOR.PortableCore.ResponseEntities;
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.UIObjectModelEntities
{
    public class UIRenderingResponse : ResponseEntityBase
    {
        public string InitScript { get; set; }
        public string InitScriptFunctionDefinitions { get; set; }
        public string HTMLContent { get; set; }
        public string RedirectActionUrl { get; set; }
        public string Title { get; set; }
        public bool RedirectParent { get; set; }
        public bool RedirectWindow { get; set; }
        public bool DoNotRefreshPage { get; set; }
        public string CustomResultCode { get; set; }
        public string CustomResultParam { get; set; }
        public bool RefreshParentGrid { get; set; }
        public bool RefreshPageGrid { get; set; }
        public bool CloseModal { get; set; }

        /// <summary>
        /// Assigns the same empty Success alert the base getter would create on first read, so the
        /// alert exists before any read.
        /// </summary>
        public UIRenderingResponse()
        {
            this.AlertMessage = new AlertMessage(AlertMessage.EnmAlertMessageTypes.Success, "");
        }
    }
}
