/*
 * Holds a flat set of values for one item on top of ResponseEntityBase: numbers, display text, and
 * int or bool markers. It has no logic, so every rule about which members must be filled lives in
 * the code that builds or reads it. Strings and lists stay null until assigned.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYSatisKalemUrunBilgisiResponse : ResponseEntityBase
    {
        public int ID { get; set; }
        public int SatisSekliID { get; set; }

        public string SatisSekliKodu { get; set; }
        public string SatisSekliAdi { get; set; }
        public int? KiralamaAyariID { get; set; }
        public int EnKisaKiralama { get; set; }
        public int EnUzunKiralama { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string EAN { get; set; }
        public string BirimKodu { get; set; }
        public string BirimAdi { get; set; }

        /// <summary>
        /// Both prices here are decimal, while ListeFiyati and KDVOrani below are strings, so
        /// arithmetic must use these or parse the text.
        /// </summary>
        public decimal ListeFiyatiDec { get; set; }
        public decimal ListeFiyatiKDVliDec { get; set; }
        public string ListeFiyati { get; set; }
        public string KDVOrani { get; set; }
        public bool Depozito { get; set; }

        public string DepozitoUcreti { get; set; }
        /// <summary>
        /// This member and the ones ending in Var or Zorunlu below are int rather than bool, so
        /// values other than 0 and 1 can arrive. Readers should agree on how non-zero is treated.
        /// </summary>
        public int UretimVar { get; set; }
        public string StokMiktari { get; set; }
        public long SiradakiUretimSeriNo { get; set; }
        public List<string> UrunGrubuListe { get; set; }
        public int SonKullanmaTarihiVar { get; set; }
        public int SonKullanmaZorunlu { get; set; }
        public int MSLSeviyesiVar { get; set; }
        public int MSLSeviyesiZorunlu { get; set; }
        public int UrunSeriNoVar { get; set; }
        public int UrunSeriNoZorunlu { get; set; }

        public int? KiralamaPaketi { get; set; }

        public int? KiralamaPaketiVar { get; set; }

        public string PeriyodAdi { get; set; }
        public ListItemResponse Secenek1Liste { get; set; }

        public bool SadeceIscilikFiyati { get; set; }
        public bool UrunSatisFiyati { get; set; }
    }
}
