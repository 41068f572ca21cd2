/*
 * Request naming one object by ObjectTypeCode and ObjectGUID for the YorumListe call.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class YorumListeServiceRequest : BaseServiceRequest
    {
        public string ObjectTypeCode { get; set; }
        public string ObjectGUID { get; set; }
    }
}
