/*
 * Carries settings for a dynamic field on a core object: supply source flags for purchase and
 * production, a product group selection with optional and required group ID lists, and incoming
 * inspection outcome flags for accept, conditional accept and reject. A companion class holds a
 * width and height pair.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace BrimeVex.Models.BusinessEntities.SistemYonetimi
{
    public class CoreObjectDynamicFieldResponse
    {
        public bool TedarikKaynagiSatinAlma { get; set; }
        public bool TedarikKaynagiUretim { get; set; }
        public string UrunGrubuSecimi { get; set; }
        public List<int> UrunGrubuIDListe { get; set; }
        public List<int> ZorunluUrunGrubuIDListe { get; set; }
        public bool GirisKontrolKabul { get; set; }
        public bool GirisKontrolSartliKabul { get; set; }
        public bool GirisKontrolRed { get; set; }
        
    }


    public class CoreObjectDynamicFieldItemSpecificParamsJSON
    {
        public int Genislik { get; set; }
        public int Yukseklik { get; set; }
    }
}
