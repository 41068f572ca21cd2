/*
 * Rendering response that also returns the created purchase order's ID as a string.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatinAlmaSiparisOlusturResponse : UIRenderingResponse
    {
        public string SatinAlmaSiparisID { get; set; }
    }

}
