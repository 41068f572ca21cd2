/*
 * Carries one int that is 0 unless set; no other values are ruled out.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    public class BaglantiFavoriUrunEkleCikarServiceResponse
    {
        public int Favori { get; set; }
    }
}
