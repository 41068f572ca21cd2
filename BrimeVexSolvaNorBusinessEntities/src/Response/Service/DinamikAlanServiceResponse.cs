/*
 * Carries one dynamic field: its name, group and field codes, a type code, optional ordering
 * numbers, a value held in one of several slots or a string dictionary, and an image path.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrimeVex.SolvaNor.BusinessEntities.Response.Service
{
    [Serializable]
    public class DinamikAlanServiceResponse
    {
        public string FieldName { get; set; }
        public string FieldGroupCode { get; set; }
        public string FieldCode { get; set; }
        public string FieldTypeCode {get;set;}
        public int? FieldGroupOrderNo { get; set; }
        public int? FieldOrderNo { get; set; }

        public string OptionTitle { get; set; }
        /// <summary>
        /// Only ValueInt and ValueBool are typed. The decimal and date values are kept as strings,
        /// and nothing here ensures that just one value slot is filled.
        /// </summary>
        public string ValueStr { get; set; }
        public int? ValueInt { get; set; }
        public string ValueDecimal { get; set; }
        public bool? ValueBool { get; set; }
        public string ValueDate { get; set; }
        
        public string ImageFilePath { get; set; }
        public Dictionary<string, string> ValueDict { get; set; }
    }
}
