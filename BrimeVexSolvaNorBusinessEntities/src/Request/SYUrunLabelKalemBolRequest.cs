/*
 * Pairs a source UrunLabelID and a YeniLabelKod with rows of UrunLabelKalemID and Miktar strings.
 * The constructor starts ItemListe empty, so rows can be appended right after construction.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
   public class SYUrunLabelKalemBolRequest
    {
        public string UrunLabelID { get; set; }
        public string YeniLabelKod { get; set; }
        public List<SYUrunLabelKalemBolRowRequest> ItemListe { get; set; }
        
        public SYUrunLabelKalemBolRequest()
        {
            ItemListe = new List<SYUrunLabelKalemBolRowRequest>();
        }
    }

    public class SYUrunLabelKalemBolRowRequest
    {
        public string UrunLabelKalemID { get; set; }
        public string Miktar { get; set; }

    }

}
