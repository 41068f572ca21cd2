/*
 * Holds two lists of dated rows, ItemListe and IleriTarihliItemListe, beside IlkTarih and
 * SonTarih. Every date here is a string, including each row's Tarih.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class SatisDagitimTakvimiServiceResponse
    {
        public List<SatisDagitimTakvimiRowServiceResponse> ItemListe { get; set; }
        public List<SatisDagitimTakvimiRowServiceResponse> IleriTarihliItemListe { get; set; }
        public string IlkTarih { get; set; }
        public string SonTarih { get; set; }
    }

    public class SatisDagitimTakvimiRowServiceResponse
    {
        public string Tarih { get; set; }
    }
}
