/*
 * Wraps a Serializable list of rows under OdemeYontemiListe. Each row gives GUID, BankaAdi, IBAN,
 * SubeNo, HesapNo and HesapAdi as plain strings.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class SatisOdemeYontemiHavaleEFTServiceResponse
    {
        public List<SatisOdemeYontemiHavaleEFTServiceRowResponse> OdemeYontemiListe { get; set; }
    }

    [Serializable]
    public class SatisOdemeYontemiHavaleEFTServiceRowResponse
    {
        public string GUID { get; set; }
        public string BankaAdi { get; set; }
        /// <summary>
        /// IBAN, SubeNo and HesapNo are strings, so leading zeros stay intact, and no format is
        /// checked here.
        /// </summary>
        public string IBAN { get; set; }
        public string SubeNo { get; set; }
        public string HesapNo { get; set; }
        public string HesapAdi { get; set; }
    }
}
