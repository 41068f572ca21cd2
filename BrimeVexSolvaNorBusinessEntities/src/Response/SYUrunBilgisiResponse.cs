/*
 * Holds one item's values on top of ResponseEntityBase: IDs, display strings, amounts kept as
 * text, and a series of paired settings. Most pairs combine an int member ending in Var with a
 * bool ending in Zorunlu, unlike SYSatisKalemUrunBilgisiResponse, where both halves are int.
 * UrunTransferDTO carries an instance of this type in its UrunBilgisiResponse member.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class SYUrunBilgisiResponse : ResponseEntityBase
    {
        public int ID { get; set; }
        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string EAN { get; set; }
        public string BirimKodu { get; set; }
        public string BirimAdi { get; set; }

        public string ParaBirimiAdi { get; set; }

        public string ParaBirimiKodu { get; set; }

        /// <summary>
        /// Nullable, unlike ID above, so absence is carried as null rather than 0.
        /// </summary>
        public int? ParaBirimiID { get; set; }
        public string ListeFiyati { get; set; }
        public string KDVOrani { get; set; }
        public int UretimVar { get; set; }

        /// <summary>
        /// Both amounts are strings, so callers must parse them, with culture in mind, before
        /// comparing or adding.
        /// </summary>
        public string StokMiktari { get; set; }
        public string MusaitStokMiktari { get; set; }
        public long SiradakiUretimSeriNo { get; set; }
        public List<string> UrunGrubuListe { get; set; }



        public int SonKullanmaTarihiVar { get; set; }
        public bool SonKullanmaTarihiZorunlu { get; set; }
        public int UretimTarihiVar { get; set; }
        public bool UretimTarihiZorunlu { get; set; }
        public int MSLSeviyesiVar { get; set; }
        public bool MSLSeviyesiZorunlu { get; set; }
        public int DepolamaKosullariVar { get; set; }
        public bool DepolamaKosullariZorunlu { get; set; }
        public int SeriNoKullanimiVar { get; set; }
        public bool SeriNoZorunlu { get; set; }
        public int LotNoKullanimiVar { get; set; }
        public bool LotNoZorunlu { get; set; }

        public string UrunGrubuStr { get; set; }


        public bool SabitDegiskenKullanimi { get; set; }

    }

     
}
