/*
 * Defines the JSON response shapes for product detail, product recipes, shipping status, category
 * detail, category trees and product listings. Most properties carry Newtonsoft.Json JsonProperty
 * attributes that keep the C# name as the JSON key and use NullValueHandling.Ignore. That setting
 * only affects reference and nullable types: null strings, lists and nullable decimals are left
 * out of the output, while plain int, bool and decimal values are always written. The only logic
 * is Flatten, which walks a nested category tree depth-first so that callers can treat the tree as
 * one sequence.
 */
using System;
using System.Collections.Generic;
using CYSANOR.PortableCore.ResponseEntities;

using Newtonsoft.Json;
using System.Linq;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    /// <summary>
    /// None of the lists in this class has an initializer, so a list missing from the JSON stays
    /// null after deserialization and callers must null-check it before enumerating.
    /// </summary>
    public class UrunDetayServiceResponse
    {
        /// <summary>
        /// Ignore does nothing for a non-nullable int: ID is always written, and it reads back as 0
        /// when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "ID", NullValueHandling = NullValueHandling.Ignore)]
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// This GUID is held as a string rather than System.Guid, so any text round-trips unparsed
        /// and unvalidated.
        /// </summary>
        [JsonProperty(PropertyName = "UrunGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunGUID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Kodu", NullValueHandling = NullValueHandling.Ignore)]
        public string Kodu
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "FirmaKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string FirmaKodu
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi
        {
            get;
            set;
        }

        /// <summary>
        /// If the payload omits this key, or sends it as null, the property stays null rather than
        /// becoming an empty list.
        /// </summary>
        [JsonProperty(PropertyName = "UrunGrupListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> UrunGrupListe
        { get; set; }

        [JsonProperty(PropertyName = "UrunGrupAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunGrupAdi
        { get; set; }

        [JsonProperty(PropertyName = "UrunAltGrupAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunAltGrupAdi
        { get; set; }

        [JsonProperty(PropertyName = "UrunAltGrupFriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string UrunAltGrupFriendlyURL
        { get; set; }

        /// <summary>
        /// SatisFiyati and SatisFiyatiKDVli are independent settable values, and nothing here
        /// derives one from the other, so a producer that changes one must set the other too.
        /// </summary>
        [JsonProperty(PropertyName = "SatisFiyati", NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyati
        { get; set; }

        [JsonProperty(PropertyName = "SatisFiyatiKDVli", NullValueHandling = NullValueHandling.Ignore)]
        public decimal SatisFiyatiKDVli
        { get; set; }

        /// <summary>
        /// The three discount fields are nullable, so null (written as an omitted key) is kept
        /// distinct from a real 0. A null discount is simply absent in the JSON, while 0 is written
        /// out as 0.
        /// </summary>
        [JsonProperty(PropertyName = "IndirimliSatisFiyatiYuzde", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiYuzde
        { get; set; }

        [JsonProperty(PropertyName = "IndirimliSatisFiyati", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyati
        { get; set; }

        [JsonProperty(PropertyName = "IndirimliSatisFiyatiKDVli", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IndirimliSatisFiyatiKDVli
        { get; set; }

        /// <summary>
        /// This flag is always serialized, and nothing in the class checks it against whether the
        /// nullable discount fields above hold values.
        /// </summary>
        [JsonProperty(PropertyName = "IndirimliSatisFiyatiVar", NullValueHandling = NullValueHandling.Ignore)]
        public bool IndirimliSatisFiyatiVar
        { get; set; }

        [JsonProperty(PropertyName = "ParaBirimi", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimi
        { get; set; }

        [JsonProperty(PropertyName = "ParaBirimiKodu", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimiKodu
        { get; set; }

        [JsonProperty(PropertyName = "ParaBirimiKodu2", NullValueHandling = NullValueHandling.Ignore)]
        public string ParaBirimiKodu2
        { get; set; }

        /// <summary>
        /// Null when absent, like every other list here. Its element type is defined outside this
        /// document.
        /// </summary>
        [JsonProperty(PropertyName = "SatisFiyatiListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunSatisFiyatiServiceResponse> SatisFiyatiListe
        { get; set; }

        [JsonProperty(PropertyName = "FavoriyeEklenmis", NullValueHandling = NullValueHandling.Ignore)]
        public bool FavoriyeEklenmis
        { get; set; }

        /// <summary>
        /// The nullable quantity and the MusaitStokVar flag are set separately, so a quantity of 0
        /// with the flag true is not rejected here.
        /// </summary>
        [JsonProperty(PropertyName = "MusaitStokMiktari", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MusaitStokMiktari
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "MusaitStokVar", NullValueHandling = NullValueHandling.Ignore)]
        public bool MusaitStokVar
        { get; set; }

        [JsonProperty(PropertyName = "SatisaAcik", NullValueHandling = NullValueHandling.Ignore)]
        public bool SatisaAcik
        { get; set; }

        [JsonProperty(PropertyName = "FriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "GoogleCategoryID", NullValueHandling = NullValueHandling.Ignore)]
        public string GoogleCategoryID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "AnasayfadaGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool AnasayfadaGoster
        {
            get;
            set;
        }

        /// <summary>
        /// EkBilgiListe, UrunOzellikListe, FotografListe and CoreImageListe share one element type,
        /// but each is deserialized and nulled independently of the others.
        /// </summary>
        [JsonProperty(PropertyName = "EkBilgiListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> EkBilgiListe
        { get; set; }

        [JsonProperty(PropertyName = "UrunOzellikListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> UrunOzellikListe
        { get; set; }

        [JsonProperty(PropertyName = "FotografListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> FotografListe
        { get; set; }

        [JsonProperty(PropertyName = "CoreImageListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> CoreImageListe
        { get; set; }

        [JsonProperty(PropertyName = "PlaceholderResim", NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceholderResim
        { get; set; }

        [JsonProperty(PropertyName = "GonderimYontemiDagitim", NullValueHandling = NullValueHandling.Ignore)]
        public bool GonderimYontemiDagitim
        { get; set; }

        [JsonProperty(PropertyName = "GonderimYontemiKargo", NullValueHandling = NullValueHandling.Ignore)]
        public bool GonderimYontemiKargo
        { get; set; }

        /// <summary>
        /// The day offset is an int and the date is a string, and no parsing or formatting between
        /// the two happens here, so they can disagree unless the producer keeps them aligned.
        /// </summary>
        [JsonProperty(PropertyName = "EnErkenGonderimTarihiGunFarki", NullValueHandling = NullValueHandling.Ignore)]
        public int EnErkenGonderimTarihiGunFarki
        { get; set; }

        [JsonProperty(PropertyName = "EnErkenGonderimTarihi", NullValueHandling = NullValueHandling.Ignore)]
        public string EnErkenGonderimTarihi
        { get; set; }

        [JsonProperty(PropertyName = "UrunFotografSliderListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<CoreObjectImageServiceResponse> UrunFotografSliderListe
        { get; set; }

        /// <summary>
        /// These counts are plain ints, set apart from UrunReceteListe. Nothing checks them against
        /// how many rows in that list have a given UrunEklemeTipiKodu.
        /// </summary>
        [JsonProperty(PropertyName = "UrunReceteOpsiyonelUrunSayisi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunReceteOpsiyonelUrunSayisi
        { get; set; }

        [JsonProperty(PropertyName = "UrunReceteSecenekliUrunSayisi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunReceteSecenekliUrunSayisi
        { get; set; }

        /// <summary>
        /// Each recipe row carries its own option list, which makes a two-level structure of recipe
        /// entries and options.
        /// </summary>
        [JsonProperty(PropertyName = "UrunReceteListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunReceteRowResponse> UrunReceteListe
        { get; set; }
    }

    /// <summary>
    /// These recipe types have no JsonProperty attributes, so Json.NET uses the property names as
    /// keys with the serializer's default null handling. Under default settings, null strings and
    /// lists are written as explicit nulls instead of being omitted.
    /// </summary>
    [Serializable]
    public class UrunReceteRowResponse
    {
        public int ID { get; set; }
        public int UrunID { get; set; }
        public string UrunEklemeTipiKodu { get; set; }
        public string GorunurAdi { get; set; }
        public string SecenekAdi { get; set; }
        public string UrunAdi { get; set; }
        public bool Min1SecimZorunlu { get; set; }
        /// <summary>
        /// Quantity and surcharge are strings, so any arithmetic or numeric formatting is left to
        /// the code that reads them.
        /// </summary>
        public string Miktar { get; set; }
        public string EkUcretTutari { get; set; }
        /// <summary>
        /// A null MaksSecimAdedi means no maximum was given, which differs from 0. Min1SecimZorunlu
        /// is a separate flag, and the class does not check the two against each other.
        /// </summary>
        public int? MaksSecimAdedi { get; set; }
        /// <summary>
        /// Null unless the producer fills it, because neither recipe type initializes its list.
        /// </summary>
        public List<UrunReceteSecenekRowResponse> SecenekListe { get; set; }
    }

    /// <summary>
    /// Each option row repeats the display-name, quantity and surcharge fields of the recipe row,
    /// as strings, but has no nested list, so the nesting stops at this level.
    /// </summary>
    [Serializable]
    public class UrunReceteSecenekRowResponse
    {
        public int ID { get; set; }
        public string GorunurAdi { get; set; }
        public string SecenekAdi { get; set; }
        public string Miktar { get; set; }
        public string EkUcretTutari { get; set; }
    }

    /// <summary>
    /// This type carries stock and shipping state without JsonProperty attributes, so its keys are
    /// the property names under default null handling.
    /// </summary>
    public class UrunGonderimDurumuResponse
    {
        public decimal? MusaitStokMiktari
        {
            get;
            set;
        }

        public bool MusaitStokVar
        { get; set; }

        public bool GelecekTarihliMusaitStokVar
        { get; set; }

        /// <summary>
        /// A nullable DateTime, so "no date known" is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? MusaitStokEnErkenTarih
        { get; set; }

        public bool GonderimYontemiDagitim
        { get; set; }

        public bool GonderimYontemiKargo
        { get; set; }

        public int EnErkenGonderimTarihiGunFarki
        { get; set; }

        /// <summary>
        /// The earliest shipping date appears twice, as the string EnErkenGonderimTarihi and as the
        /// nullable DateTime EnErkenGonderimTarihiDT. The class does not keep them in step, so
        /// whoever sets one must set the other.
        /// </summary>
        public string EnErkenGonderimTarihi
        { get; set; }

        public DateTime? EnErkenGonderimTarihiDT
        { get; set; }
    }

    /// <summary>
    /// GUID and Adi have no JsonProperty attribute, so under default settings they are written even
    /// when null. The attributed properties below are omitted when null.
    /// </summary>
    public class UrunKategoriDetayServiceResponse
    {
        public string GUID
        {
            get;
            set;
        }

        public string Adi
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "FriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "GoogleCategoryID", NullValueHandling = NullValueHandling.Ignore)]
        public string GoogleCategoryID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "AnasayfadaGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool AnasayfadaGoster
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "MenudeGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool MenudeGoster
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Yazi", NullValueHandling = NullValueHandling.Ignore)]
        public string Yazi
        {
            get;
            set;
        }
    }


    // KATEGORI
    public class UrunKategoriListeServiceResponse
    {
        /// <summary>
        /// These are the root nodes of the category tree. Calling Flatten on each root and
        /// concatenating the results yields every category once, provided the tree has no shared or
        /// repeated nodes.
        /// </summary>
        [JsonProperty(PropertyName = "UrunKategoriListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunKategoriListeRowServiceResponse> UrunKategoriListe
        { get; set; }

        [JsonProperty(PropertyName = "PlaceholderResim", NullValueHandling = NullValueHandling.Ignore)]
        public string PlaceholderResim
        { get; set; }

        /// <summary>
        /// Both placeholder images are plain strings, and nothing here substitutes them for a
        /// missing IconResim or ListeFotografi.
        /// </summary>
        [JsonProperty(PropertyName = "IconPlaceholderResim", NullValueHandling = NullValueHandling.Ignore)]
        public string IconPlaceholderResim
        { get; set; }
    }

    /// <summary>
    /// One node of the category tree. Children live in UrunKategoriListe, and PGUID with PAdi refer
    /// to the parent. Flatten takes a node without a child list as a leaf.
    /// </summary>
    public class UrunKategoriListeRowServiceResponse
    {
        /// <summary>
        /// ID is an int and GUID is a string, both set by the producer. Nothing in this class
        /// checks them for uniqueness across the tree.
        /// </summary>
        [JsonProperty(PropertyName = "ID", NullValueHandling = NullValueHandling.Ignore)]
        public int ID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "GUID", NullValueHandling = NullValueHandling.Ignore)]
        public string GUID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Adi", NullValueHandling = NullValueHandling.Ignore)]
        public string Adi
        {
            get;
            set;
        }

        /// <summary>
        /// Flatten never reads PGUID or PAdi: the tree shape comes only from the nested
        /// UrunKategoriListe, so wrong parent fields do not change the traversal order.
        /// </summary>
        [JsonProperty(PropertyName = "PGUID", NullValueHandling = NullValueHandling.Ignore)]
        public string PGUID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "PAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string PAdi
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "FriendlyURL", NullValueHandling = NullValueHandling.Ignore)]
        public string FriendlyURL
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "GoogleCategoryID", NullValueHandling = NullValueHandling.Ignore)]
        public string GoogleCategoryID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "AnasayfadaGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool AnasayfadaGoster
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "MenudeGoster", NullValueHandling = NullValueHandling.Ignore)]
        public bool MenudeGoster
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "EkBilgiListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> EkBilgiListe
        { get; set; }

        [JsonProperty(PropertyName = "FotografListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<DinamikAlanServiceResponse> FotografListe
        { get; set; }

        [JsonProperty(PropertyName = "IconResim", NullValueHandling = NullValueHandling.Ignore)]
        public string IconResim
        { get; set; }

        [JsonProperty(PropertyName = "ListeFotografi", NullValueHandling = NullValueHandling.Ignore)]
        public string ListeFotografi
        { get; set; }

        /// <summary>
        /// A plain int that is always serialized, 0 when absent. It is not computed from child
        /// categories or from any product list.
        /// </summary>
        [JsonProperty(PropertyName = "UrunSayi", NullValueHandling = NullValueHandling.Ignore)]
        public int UrunSayi
        { get; set; }

        /// <summary>
        /// The child list. When it is null, or an empty list, Flatten treats the node as a leaf,
        /// and the two cases give the same result.
        /// </summary>
        [JsonProperty(PropertyName = "UrunKategoriListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunKategoriListeRowServiceResponse> UrunKategoriListe
        { get; set; }

        /// <summary>
        /// A lazy iterator: nothing is walked until the caller enumerates, so changes made to the
        /// lists before then are seen. It yields in pre-order, parent before children and children
        /// in list order. For a root A with children B and D, where B has child C, it yields A, B,
        /// C, D. Each nesting level adds one layer of iterator, so a node at depth d passes through
        /// d enumerators on the way out. Adding to or removing from a List mid-walk makes List's
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<UrunKategoriListeRowServiceResponse> Flatten()
        {
            // Return the current node
            yield return this;

            // Iterate over all child nodes and recursively flatten and
            // return all of them
            foreach (var child in (UrunKategoriListe ?? new List<UrunKategoriListeRowServiceResponse>()).Select(x => x.Flatten()).SelectMany(x => x))
            {
                // A leaf whose payload omitted the child list (NullValueHandling.Ignore leaves it
                // null) has no children to walk. A category that lists itself among its
                // descendants makes the enumeration endless.
                yield return child;
            }
        }
    }
    // KATEGORI

    // URUN
    public class UrunListeServiceResponse
    {
        /// <summary>
        /// The product rows. The row type is defined outside this document, and the list is null
        /// when the payload omits it.
        /// </summary>
        [JsonProperty(PropertyName = "UrunListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunListeRowServiceResponse> UrunListe
        { get; set; }

        /// <summary>
        /// Both page-level category names are free strings, separate from the UrunKategoriListe
        /// tree that travels in the same response.
        /// </summary>
        [JsonProperty(PropertyName = "SayfaKategoriAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string SayfaKategoriAdi
        { get; set; }

        [JsonProperty(PropertyName = "SayfaAltKategoriAdi", NullValueHandling = NullValueHandling.Ignore)]
        public string SayfaAltKategoriAdi
        { get; set; }

        /// <summary>
        /// The same recursive node type as the category list response, so Flatten can be applied to
        /// each root here as well.
        /// </summary>
        [JsonProperty(PropertyName = "UrunKategoriListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunKategoriListeRowServiceResponse> UrunKategoriListe
        { get; set; }

        [JsonProperty(PropertyName = "UrunMarkaListe", NullValueHandling = NullValueHandling.Ignore)]
        public List<UrunMarkaListeRowServiceResponse> UrunMarkaListe
        { get; set; }

        /// <summary>
        /// The price bounds are strings, not decimals, so any numeric comparison or range filter
        /// must first parse them with a known culture.
        /// </summary>
        [JsonProperty(PropertyName = "FiyatKDVliMin", NullValueHandling = NullValueHandling.Ignore)]
        public string FiyatKDVliMin
        { get; set; }

        [JsonProperty(PropertyName = "FiyatKDVliMaks", NullValueHandling = NullValueHandling.Ignore)]
        public string FiyatKDVliMaks
        { get; set; }

        /// <summary>
        /// A plain int that nothing here checks against UrunListe.Count, so it can exceed the
        /// number of rows actually returned.
        /// </summary>
        [JsonProperty(PropertyName = "ToplamKayitSayisi", NullValueHandling = NullValueHandling.Ignore)]
        public int ToplamKayitSayisi
        { get; set; }
    }
    // URUN
}
