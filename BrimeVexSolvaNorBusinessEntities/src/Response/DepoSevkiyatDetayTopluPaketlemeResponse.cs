/*
 * Result of bulk packaging on shipment details, with rows shaped like the goods receipt scan rows:
 * product name, code, EAN, optional expiry and lot, status with CSS class, success flag and result
 * code. ItemListe is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class DepoSevkiyatDetayTopluPaketlemeResponse
    {
        public List<DepoSevkiyatDetayTopluPaketlemeRowResponse> ItemListe { get; set; }

    }

    public class DepoSevkiyatDetayTopluPaketlemeRowResponse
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
