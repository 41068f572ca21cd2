/*
 * Holds rows of Miktar and Urun strings. ItemList has no initializer and stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SatinAlmaTalepKalemListeRequest
    {
        public List<SatinAlmaTalepKalemListeRowRequest> ItemList { get; set; }
    }

    public class SatinAlmaTalepKalemListeRowRequest 
    {
        public string Miktar { get; set; }
        public string Urun { get; set; }
    }
}
