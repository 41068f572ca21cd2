/*
 * Has no members of its own; everything it carries comes from UIRenderingResponse.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunLabelKalemBolResponse : UIRenderingResponse
    {
    }
}
