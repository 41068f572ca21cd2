/*
 * Plain record with its own ID, a file path, two further image-related IDs and an object name, all
 * written as given.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class CoreObjectImageServiceResponse
    {
        public int ID { get; set; }
        public string FilePath { get; set; }
        public int CoreObjectImageID { get; set; }
        public int CoreObjectImageObjectID { get; set; }
        public string ObjectName { get; set; }
    }
}
