/*
 * Pairs bools with nullable amounts and a nullable DateTime. Nothing here keeps a bool consistent
 * with whether its matching value is null.
 */
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunMusaitStokResponse
    {
        public int UrunID { get; set; }
        public decimal? MusaitStokMiktari { get; set; }
        public bool MusaitStokVar { get; set; }
        public bool GelecekTarihliMusaitStokVar { get; set; }
        public decimal? GelecekTarihliMusaitStokMiktari { get; set; }
        public DateTime? MusaitStokEnErkenTarih { get; set; }
    }
}
