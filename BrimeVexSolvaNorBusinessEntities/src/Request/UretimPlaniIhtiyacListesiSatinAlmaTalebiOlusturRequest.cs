/*
 * Pairs an optional UretimPlaniID with rows of ID, Planlanacak and a nullable IhtiyacIlgilisi.
 * ItemList has no initializer and stays null until assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class UretimPlaniIhtiyacListesiSatinAlmaTalebiOlusturRequest
    {
        public int? UretimPlaniID { get; set; }
        public List<UretimPlaniIhtiyacListesiSatinAlmaTalebiOlusturRowRequest> ItemList { get; set; }
    }

    public class UretimPlaniIhtiyacListesiSatinAlmaTalebiOlusturRowRequest
    {
        public string ID { get; set; }
        public string Planlanacak { get; set; }
        public int? IhtiyacIlgilisi { get; set; }
    }
}
