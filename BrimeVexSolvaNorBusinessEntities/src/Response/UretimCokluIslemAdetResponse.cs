/*
 * Adds one nullable int to UIRenderingResponse, which stays null unless set.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UretimCokluIslemAdetResponse : UIRenderingResponse
    {
        public int? Adet { get; set; }
    }
}
