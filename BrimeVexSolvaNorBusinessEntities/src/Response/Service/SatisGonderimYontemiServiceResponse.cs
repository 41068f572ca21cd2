/*
 * Bundles one GonderimYontemiKodu with a nested SatisDagitimTakvimiServiceResponse, date strings,
 * stock fields and two bool flags. Serializable lets formatter-based serializers store it.
 */
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class SatisGonderimYontemiServiceResponse
    {
        public string GonderimYontemiKodu { get; set; }
        public SatisDagitimTakvimiServiceResponse DagitimTakvimiServiceResponse { get; set; }
        public string EnErkenGonderimTarihi { get; set; }
        public string KargoTahminiTeslimTarihi { get; set; }
        public bool MusaitStokVar { get; set; }
        /// <summary>
        /// Is a string even though MusaitStokVar is a bool, so it is not parsed as a number here.
        /// </summary>
        public string MusaitStokMiktari { get; set; }

        public bool GonderimYontemiKargo { get; set; }
        public bool GonderimYontemiDagitim { get; set; }
    }
}
