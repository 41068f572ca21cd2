/*
 * Result of bulk scanning goods receipt details: one row per scanned product with name, code, EAN,
 * optional expiry date and lot number, a status text with its CSS class, and a success flag with a
 * result code.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class DepoMalKabuluDetayTopluOkutmaKalemListeResponse
    {
        public List<DepoMalKabuluDetayTopluOkutmaKalemListeResponseRowResponse> ItemListe { get; set; }

    }

    public class DepoMalKabuluDetayTopluOkutmaKalemListeResponseRowResponse
    {
        public string UrunAdi { get; set; }
        public string UrunKodu { get; set; }
        public string UrunEAN { get; set; }
        public DateTime? SonKullanmaTarihi { get; set; }
        public string LotNo { get; set; }
        public string Durum { get; set; }
        public string DurumCss { get; set; }
        public bool Result { get; set; }
        public string ResultCode { get; set; }
    }
}
