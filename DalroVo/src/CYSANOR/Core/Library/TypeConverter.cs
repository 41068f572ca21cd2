/*
 * Turns text into a value of a requested type: Int32, byte, Decimal, Double, Boolean, string and
 * the nullable forms of those value types. Each value-type branch first returns null for empty
 * text when the target is nullable, and a type that no branch matches yields null. The generic
 * overload casts the result and returns default(T) when Convert.ChangeType throws
 * InvalidCastException.
 */
using System;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;

namespace CYSANOR.Core.Library
{
    public class TypeConverter
    {
        public static Object ConvertFromString(Type type, string ValueStr)
        {
            object ValueObject = null;

            if (type == typeof(Int32) || type == typeof(Nullable<Int32>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<Int32>))
                    return null;

                // For a non-nullable Int32, empty text reaches Convert.ToInt32, which throws
                // FormatException, while null text gives 0.
                ValueObject = Convert.ToInt32(ValueStr);
            }
            else if (type == typeof(byte) || type == typeof(Nullable<byte>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<byte>))
                    return null;

                ValueObject = Convert.ToByte(ValueStr);
            }
            else if (type == typeof(Decimal) || type == typeof(Nullable<Decimal>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<Decimal>))
                    return null;

                ValueObject = Util.StringToDecimal(ValueStr);
            }
            else if (type == typeof(DateTime) || type == typeof(Nullable<DateTime>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<DateTime>))
                    return null;
            }
            else if (type == typeof(Double) || type == typeof(Nullable<Double>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<Double>))
                    return null;

                ValueObject = (Double)Util.StringToDecimal(ValueStr);
            }
            else if (type == typeof(Boolean) || type == typeof(Nullable<Boolean>))
            {
                if (string.IsNullOrEmpty(ValueStr) && type == typeof(Nullable<Boolean>))
                    return null;

                // Only "1", "True" and "true" give true; "TRUE", "0", or empty text for a
                // non-nullable bool all give false.
                ValueObject = (ValueStr == "1" || ValueStr == "True" || ValueStr == "true");
            }
            else if(type == typeof(string))
            {
                ValueObject = ValueStr;
            }

            return ValueObject;
        }

        public static T ConvertFromString<T>(string ValueStr)
        {
            object value = ConvertFromString(typeof(T), ValueStr);
            if (value is T)
                return (T)value;

            // A null result for a value type, as in ConvertFromString<long>("5") where no branch
            // matches long, makes Convert.ChangeType throw InvalidCastException, so 0 is returned;
            // a FormatException from the call above is not caught.
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (InvalidCastException)
            {
                return default(T);
            }
        }
    }
}
