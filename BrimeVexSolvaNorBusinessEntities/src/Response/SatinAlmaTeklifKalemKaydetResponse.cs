/*
 * Rendering response that also returns the purchase quotation's ID as a string.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SatinAlmaTeklifKalemKaydetResponse : UIRenderingResponse
    {
        public string SatinAlmaTeklifID { get; set; }
    }

}
