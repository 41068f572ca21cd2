/*
 * Two serializable request shapes for grid filtering, sorting and export. The _JS variant carries
 * the two export flags as ints instead of bools; its other members match.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.UICorePortable.UIObjectModelEntities;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    [Serializable]
    public class UIOIMGridViewFilterRequest
    {
        public bool ExcelExport { get; set; }

        public bool TextExport { get; set; }

        /// <summary>
        /// The sort fields are nullable, so a request can leave sorting unset.
        /// </summary>
        public int?  SortModelCode { get; set; }
        public int? SortDirection { get; set; }
        public string  ExportCode { get; set; }
        public string  PreDefinedFilterID { get; set; }
    }

    [Serializable]

    public class UIOIMGridViewFilterRequest_JS
    {
        /// <summary>
        /// These are int where the class above uses bool; any value mapping between the two happens
        /// outside these types.
        /// </summary>
        public  int ExcelExport { get; set; }

        public  int TextExport { get; set; }

        public int? SortModelCode { get; set; }
        public int? SortDirection { get; set; }
        public string ExportCode { get; set; }
        public string PreDefinedFilterID { get; set; }
    }
}
