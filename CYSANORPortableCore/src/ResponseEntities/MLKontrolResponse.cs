/*
 * Holds a list of rows, each keyed by Sayfa and Kontrol with one Yazi text per TR, EN and DE
 * suffix; LoginResult carries this list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class MLKontrolResponse
    {
        public List<MLKontrolRowResponse> Liste { get; set; }
    }
    public class MLKontrolRowResponse
    {
        public string Sayfa { get; set; }
        public string Kontrol { get; set; }
        public string Yazi_TR { get; set; }
        public string Yazi_EN { get; set; }
        public string Yazi_DE { get; set; }
    }
}
