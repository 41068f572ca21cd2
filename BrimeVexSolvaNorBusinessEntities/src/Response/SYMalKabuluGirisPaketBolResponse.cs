/*
 * Adds no members to UIRenderingResponse; only the type name sets it apart.
 */
using CYSANOR.PortableCore.UIObjectModelEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYMalKabuluGirisPaketBolResponse : UIRenderingResponse
    {
    }
}
