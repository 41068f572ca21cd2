/*
 * Holds a UretimPlaniID and rows shaped like those in
 * UretimPlaniIhtiyacListesiSatinAlmaTalebiOlusturRequest, with an added Checked flag. Here the
 * plan ID is a string, and the constructor starts RowListe empty.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UretimPlaniSatinAlmaTalepOlusturRequest
    {
        public string UretimPlaniID { get; set; }
        public List<UretimPlaniSatinAlmaTalepOlusturRowRequest> RowListe { get; set; }

        public UretimPlaniSatinAlmaTalepOlusturRequest()
        {
            RowListe = new List<UretimPlaniSatinAlmaTalepOlusturRowRequest>();
        }
    }

    public class UretimPlaniSatinAlmaTalepOlusturRowRequest
    {
        public string ID { get; set; }
        public string Planlanacak { get; set; }
        public int? IhtiyacIlgilisi { get; set; }
        /// <summary>
        /// Reads false unless the sender sets it, so an unmarked row counts as unchecked.
        /// </summary>
        public bool Checked { get; set; }
    }
}
