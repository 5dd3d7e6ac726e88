/*
 * Returns the single attribute of type T on a member, inherited ones included, or null when the
 * member is null or has no such attribute.
 */
using System;
using System.Reflection;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// メンバーに付いた属性を型を指定して取り出します。
    /// </summary>
    public static class CustomAttributeExtension
    {
        /// <summary>メンバーに付いた <typeparamref name="T"/> の属性（継承したものを含む）。なければ null。</summary>
        public static T GetCustomAttribute<T>(MemberInfo member) where T : Attribute
        {
            return member == null ? null : (T)Attribute.GetCustomAttribute(member, typeof(T), true);
        }
    }
}
