/*
 * All serials here are strings, so any comparison between them is textual unless parsed: ordinally
 * "10" sorts before "9". SeriNo2Visible is an int rather than a bool.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UretimPlaniSeriNoBilgisiResponse : ResponseEntityBase
    {
        public string BitisSeriNo { get; set; }
        public string BaslangicSeriNo2 { get; set; }
        public string BitisSeriNo2 { get; set; }
        public int SeriNo2Visible { get; set; }
    }
}
