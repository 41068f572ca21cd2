/*
 * Carries a single string, KullaniciGrupIDEncListe, and has no base class.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class KullaniciGrubuVisibilityAyarlaRequest
    {
        public string KullaniciGrupIDEncListe { get; set; }
    }
}
