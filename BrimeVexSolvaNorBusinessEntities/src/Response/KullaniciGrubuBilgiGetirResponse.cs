/*
 * Describes a user group's permissions as modules, each holding its permission codes with
 * descriptions, together with flags on the group's terminal and standard user accounts. A second
 * response lists user group IDs for a visibility setting along with the same two account flags.
 * Each constructor starts its list empty, so a freshly built response can be filled or serialized
 * without null lists.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class KullaniciGrubuBilgiGetirResponse
    {
        public List<KullaniciGrubuYetkiModulGetirRowResponse> ModulListe { get; set; }
        /// <summary>
        /// Boolean and bool are the same type, so these four flags behave alike.
        /// </summary>
        public Boolean TerminalKullanicisiVar { get; set; }
        public bool StandartKullaniciHesabiVar { get; set; }
        public bool SadeceTerminalKullanicisiVar { get; set; }
        public bool TerminalHesabiVar { get; set; }
        public KullaniciGrubuBilgiGetirResponse()
        {
            ModulListe = new List<KullaniciGrubuYetkiModulGetirRowResponse>();
        }
    }

    public class KullaniciGrubuYetkiModulGetirRowResponse
    {
        public List<KullaniciGrubuYetkiGetirRowResponse> YetkiListe { get; set; }
        public string ModulKodu { get; set; }
        public string ModulAdi { get; set; }
        public KullaniciGrubuYetkiModulGetirRowResponse()
        {
            YetkiListe = new List<KullaniciGrubuYetkiGetirRowResponse>();
        }
    }

    public class KullaniciGrubuYetkiGetirRowResponse
    {
        public string YetkiKodu { get; set; }
        public string YetkiKoduAciklama { get; set; }
    }

    public class KullaniciGrubuVisibilityAyarlaResponse
    {
        public List<KullaniciGrubuVisibilityAyarlaRowResponse> ItemListe { get; set; }
        public bool TerminalKullanicisiVar { get; set; }
        public bool StandartKullaniciHesabiVar { get; set; }
        public KullaniciGrubuVisibilityAyarlaResponse()
        {
            ItemListe = new List<KullaniciGrubuVisibilityAyarlaRowResponse>();
        }
    }

    public class KullaniciGrubuVisibilityAyarlaRowResponse
    {
        public int KullaniciGroupID { get; set; }
    }
}
