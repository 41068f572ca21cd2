/*
 * Names, by GUID alone, the blog entry whose view count is raised.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Request.Service
{
    public class BlogGoruntulenmeArtirServiceRequest : BaseServiceRequest
    {
        public string GUID { get; set; }
    }
}
