/*
 * Collects what parsing a code yielded: the success flag, a count and the names of the formats
 * that matched, and the barcode, lot, serial, maker and date fields read from it.
 */
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.OSCodeParser
{
    public class OSCodeParseResult
    {
        public bool ParsingSuccessful { get; set; }
        public int ParsingSuccessfulCount { get; set; }
        public List<string> lstParsingSuccessfulFormatNames { get; set; }

        public string UrunBarkodu { get; set; }
        public string UrunKodu { get; set; }
        public string LotNo { get; set; }
        public string SeriNo { get; set; }
        public string UreticiKodu { get; set; }
        public DateTime? UretimTarihi { get; set; }
        public DateTime? SonKullanmaTarihi { get; set; }
        /// <summary>
        /// Nullable, so an unset year or month stays distinct from zero.
        /// </summary>
        public int? SonKullanmaTarihiYil { get; set; }
        public int? SonKullanmaTarihiAy { get; set; }




    }
}
