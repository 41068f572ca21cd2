/*
 * Carries two strings, KullaniciGrupIDEncListe and KullaniciID; the ID here is text, not an
 * integer.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class KullaniciGrubuYetkiGetirRequest
    {
        public string KullaniciGrupIDEncListe { get; set; }
        public string KullaniciID { get; set; }
    }
}
