/*
 * Like the other empty subclasses here, it adds nothing to UIRenderingResponse beyond its own type
 * name.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UrunUretimAkisiOperasyonKaydetResponse : UIRenderingResponse
    {
    }
}
