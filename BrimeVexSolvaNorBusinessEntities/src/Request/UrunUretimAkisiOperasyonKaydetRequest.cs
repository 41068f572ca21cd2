/*
 * Pairs an int UretimAkisiID and UrunID with per-operation rows, and the constructor starts
 * RowListe empty. In each row, the IDs and the two Adet values are strings, the six Suresi and
 * Araligi fields are nullable ints, and two flags are nullable bools.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UrunUretimAkisiOperasyonKaydetRequest
    {
        public int UretimAkisiID { get; set; }
        public int UrunID { get; set; }
        public List<UrunUretimAkisiOperasyonKaydetRowRequest> RowListe { get; set; }
        public UrunUretimAkisiOperasyonKaydetRequest()
        {
            RowListe = new List<UrunUretimAkisiOperasyonKaydetRowRequest>();
        }
    }

    public class UrunUretimAkisiOperasyonKaydetRowRequest
    {
        public string UretimAkisiOperasyonUrunID { get; set; }
        public string OperasyonID { get; set; }
        public string BantAdet { get; set; }
        public string CokluIslemAdet { get; set; }
        /// <summary>
        /// Each of these nullable values stays null when not sent, which keeps a missing value
        /// distinct from 0.
        /// </summary>
        public int? HazirlikSuresi { get; set; }
        public int? MagazinHazirlamaSuresi { get; set; }
        public int? OperasyonSuresi { get; set; }
        public int? BantBaslamaAraligi { get; set; }
        public int? SerbestCalismaSuresi { get; set; }
        public int? SonlandirmaSuresi { get; set; }
        /// <summary>
        /// A bool? has three states: true, false, or null when the value was not supplied.
        /// </summary>
        public bool? SeriEtiketleme { get; set; }
        public bool? SerialKodVerme { get; set; }
    }
}
