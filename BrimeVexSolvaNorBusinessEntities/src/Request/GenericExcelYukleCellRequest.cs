/*
 * One cell made of three strings, Code, Type and Value; Value is never converted here, whatever
 * Type says.
 */
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Request
{
    public class GenericExcelYukleCellRequest
    {
        public string Code { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
