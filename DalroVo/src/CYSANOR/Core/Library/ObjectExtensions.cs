using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using DalroVo.Models;

namespace CYSANOR.Core.Library
{
    /// <summary>
    /// Reflection helpers that read and write properties by name. Dotted names such as "A.B" walk
    /// nested objects one level at a time.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Sets the property value of the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public static void SetPropertyValue(this object obj, string propertyName, object propertyValue)
        {
            obj.SetPropertyValue<object>(propertyName, propertyValue);
        }

        /// <summary>
        /// Sets the property value of the specified object.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public static void SetPropertyValue<T>(this object obj, string propertyName, T propertyValue)
        {
            // This throws ArgumentException for a null object or name. A property that is not
            // found is skipped without any error.
            PropertyInfo prop = obj.GetPropertyInfo(propertyName);

            if (prop != null)
            {
                object propOwner = obj;

                // For a dotted path, prop already refers to the last segment. The owner is the
                // object at the path without its last segment, so "Adres.Sehir" writes to
                // obj.Adres.
                if (propertyName.Contains("."))
                {
                    var tempPropList = propertyName.Split('.');
                    propertyName = string.Join(".", tempPropList.Take(tempPropList.Length - 1));
                    propOwner = obj.GetValue(propertyName);
                }

                if (propertyValue == null)
                {
                    prop.SetValue(propOwner, null);
                }
                else
                {
                    // A value the property can hold is set as it is. Any other value is converted to
                    // the underlying type so that an int? property accepts an int.
                    // Convert.ChangeType throws when the value cannot be converted.
                    prop.SetValue(propOwner, prop.PropertyType.IsInstanceOfType(propertyValue) ? propertyValue : Convert.ChangeType(propertyValue, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Gets the specified property from the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The property value.</returns>
        public static object GetValue(this object obj, string propertyName)
        {
            return obj.GetValue<object>(propertyName);
        }

        /// <summary>
        /// Gets the specified property from the object.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The property value.</returns>
        public static T GetValue<T>(this object obj, string propertyName)
        {
            // A null object or name gives default(T) instead of throwing, and so does a null
            // anywhere along a dotted path.
            if (obj == null) return default(T);
            if (propertyName == null) return default(T);

            if (propertyName.Contains("."))
            {
                var temp = propertyName.Split(new char[] { '.' }, 2);
                return GetValue<T>(GetValue(obj, temp[0]), temp[1]);
            }
            else
            {
                var prop = obj.GetType().GetProperty(propertyName);
                // The cast throws InvalidCastException if the stored value is not a T.
                return prop != null ? (T)prop.GetValue(obj, null) : default(T);
            }
        }

        /// <summary>
        /// Gets the specified property info from the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The property info.</returns>
        public static PropertyInfo GetPropertyInfo(this object obj, string propertyName)
        {
            // Unlike GetValue, this throws on null, and that includes a null intermediate value on
            // a dotted path.
            if (obj == null)
            {
                throw new ArgumentException("Value cannot be null.", "obj");
            }
            if (propertyName == null)
            {
                throw new ArgumentException("Value cannot be null.", "propertyName");
            }

            if (propertyName.Contains("."))
            {
                var temp = propertyName.Split(new char[] { '.' }, 2);
                return GetPropertyInfo(GetValue(obj, temp[0]), temp[1]);
            }
            else
            {
                var prop = obj.GetType().GetProperty(propertyName);
                return prop;
            }
        }
               
        /// <summary>
        /// Copies properties with the same name from SourceObject. A same-typed value is copied
        /// unless it is null. A string is parsed into the destination type. An int is used only for
        /// a bool or bool? destination. Every other type pair is skipped, and so is a destination
        /// property without a setter.
        /// </summary>
        public static void FillFrom(this object obj, object SourceObject, Dictionary<string, string> FormatDict = null, bool SetNullIfEmpty = false)
        {
            List<PropertyInfo> destPropList = obj.GetType().GetProperties().ToList();

            for (int i = 0; i < destPropList.Count; i++)
            {
                string destPropName = destPropList[i].Name;
                Type destType = destPropList[i].PropertyType;

                PropertyInfo sourceProp = SourceObject.GetType().GetProperty(destPropName);

                if (sourceProp != null && destPropList[i].CanWrite)
                {
                    Type sourceType = sourceProp.PropertyType;

                    if (destType == sourceType)
                    {
                        var val = SourceObject.GetValue(destPropName);

                        // A null source value never overwrites the destination.
                        if (val != null)
                            obj.SetPropertyValue(destPropName, val);
                    }
                    else if (sourceType == typeof(string))
                    {
                        string sourceText = SourceObject.GetValue<string>(destPropName);
                        obj.FillObjectPropFromString(destPropName, sourceText, SetNullIfEmpty);
                    }
                    else if (sourceType == typeof(Int32))
                    {
                        if (destType == typeof(bool) || destType == typeof(Nullable<bool>))
                        {
                            // Through TypeConverter, 1 becomes true and any other number becomes
                            // false.
                            string sourceText = SourceObject.GetValue<Int32>(destPropName).ToString();
                            obj.FillObjectPropFromString(destPropName, sourceText, SetNullIfEmpty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses SourceValue into the type of the property. A null result leaves the current value
        /// in place unless SetNullIfEmpty is true.
        /// </summary>
        public static void FillObjectPropFromString(this object obj, string PropName, string SourceValue, bool SetNullIfEmpty = false)
        {
            object fillValue = null;
            PropertyInfo destProp = obj.GetPropertyInfo(PropName);

            if (destProp != null)
            {
                Type destType = destProp.PropertyType;

                if (!string.IsNullOrEmpty(SourceValue))
                    fillValue = TypeConverter.ConvertFromString(destType, SourceValue);

                if (fillValue != null)
                    obj.SetPropertyValue(PropName, fillValue);

                if (fillValue == null && SetNullIfEmpty == true)
                    obj.SetPropertyValue(PropName, null);
            }
        }
    }

}
