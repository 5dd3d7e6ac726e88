/*
 * Classifies a reflected property's type as a dictionary or as a non-string enumerable.
 */
using System;
using System.Collections;
using System.Reflection;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プロパティの型を調べます。
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>プロパティの型が辞書（IDictionary）のとき true。</summary>
        public static bool IsDictionary(PropertyInfo property)
        {
            // There are three checks: a non-generic IDictionary, a generic type that implements
            // IDictionary`2, or the IDictionary`2 interface itself, which GetInterface does not
            // report for its own type.
            return typeof(IDictionary).IsAssignableFrom(property.PropertyType)
                || (property.PropertyType.IsGenericType && property.PropertyType.GetInterface("IDictionary`2") != null)
                || (property.PropertyType.IsInterface && property.PropertyType.IsGenericType
                    && property.PropertyType.GetGenericTypeDefinition().Name == "IDictionary`2");
        }

        /// <summary>プロパティの型が文字列以外の列挙できる型（IEnumerable）のとき true。</summary>
        public static bool IsEnumerable(PropertyInfo property)
        {
            // string is excluded because it enumerates chars. Arrays, lists and dictionaries all
            // return true.
            return property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
        }
    }
}
