/*
 * Holds rows of an ID string, a bool OnayDurumu and an Aciklama string. The constructor creates
 * RowListe empty, and an unset OnayDurumu reads as false.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SayimFarkiTumunuGuncelleRequest
    {
        public List<SayimFarkiTumunuGuncelleRowRequest> RowListe { get; set; }

        public SayimFarkiTumunuGuncelleRequest()
        {
            RowListe = new List<SayimFarkiTumunuGuncelleRowRequest>();
        }
    }

    public class SayimFarkiTumunuGuncelleRowRequest
    {
        public string ID { get; set; }
        public bool OnayDurumu { get; set; }
        public string Aciklama { get; set; }
    }
}
