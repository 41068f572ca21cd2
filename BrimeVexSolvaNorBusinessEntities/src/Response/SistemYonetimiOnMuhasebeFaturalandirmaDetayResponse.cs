/*
 * Wraps a list of row objects; the list stays null until assigned, so readers must check before
 * iterating.
 */
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SistemYonetimiOnMuhasebeFaturalandirmaDetayResponse
    {
        public List<SistemYonetimiOnMuhasebeFaturalandirmaDetayRowResponse> FaturalandirmaDetayListe
        {
            get; set;
        }
    }


    public class SistemYonetimiOnMuhasebeFaturalandirmaDetayRowResponse
    {
        public int FaturaIndex { get; set; }
        /// <summary>
        /// Fatura, Yuzde and AvansYuzdesi are strings, so any numeric use needs parsing first,
        /// while FaturaIndex and AvansiYansit are ints.
        /// </summary>
        public string Fatura { get; set; }
        public string Yuzde { get; set; }
        public int AvansiYansit { get; set; }
        public string AvansYuzdesi { get; set; }
    }
}
