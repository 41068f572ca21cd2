/*
 * Wraps a list of rows, each pairing a string ID with an int EkipmanTipiID, a name, and a Miktar
 * kept as text.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class UretimPlaniOperasyonEkipmanTipiListeResponse
    {
        public List<UretimPlaniOperasyonEkipmanTipiResponse> OperasyonEkipmanTipiListe { get; set; }
    }

    public class UretimPlaniOperasyonEkipmanTipiResponse
    {
        public string ID { get; set; }
        public int EkipmanTipiID { get; set; }
        public string EkipmanTipiAdi { get; set; }
        public string Miktar { get; set; }
    }
}
