/*
 * Holds one MalKabuluGirisPaketID and EtiketSeriNo plus a list of row items. The constructor
 * creates an empty ItemListe, so a freshly built request can take rows without a null check.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYMalKabuluGirisPaketBolRequest
    {
        public string MalKabuluGirisPaketID { get; set; }
        public string EtiketSeriNo { get; set; }
        public List<SYMalKabuluGirisPaketBolRowRequest> ItemListe { get; set; }

        public SYMalKabuluGirisPaketBolRequest()
        {
            ItemListe = new List<SYMalKabuluGirisPaketBolRowRequest>();
        }
    }

    public class SYMalKabuluGirisPaketBolRowRequest
    {
        public string UrunID { get; set; }
        /// <summary>
        /// Miktar is a string and is not parsed here, so any numeric check happens in the code that
        /// reads it.
        /// </summary>
        public string Miktar { get; set; }
        public int AkistakiUrun { get; set; }
        public string UretimUrunSeriNoID { get; set; }
        public string UrunLabelID { get; set; }
        public int SatirKayitTipi { get; set; }
    }
}
