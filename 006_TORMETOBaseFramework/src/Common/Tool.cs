using System;
using System.Reflection;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 共通の処理を提供します。
    /// </summary>
    public static partial class Tool
    {
        /// <summary>列挙値の <see cref="EnumFieldTextAttribute"/> の表示文字列を返します。</summary>
        public static string GetEnumFieldText<T>(T value) where T : struct
        {
            return GetEnumFieldText((Enum)(object)value);
        }

        /// <summary>
        /// 列挙型の値に付いた <see cref="EnumFieldTextAttribute"/> の文字列を返します。
        /// </summary>
        public static string GetEnumFieldText(Enum enumValue)
        {
            return enumValue == null ? null : GetEnumFieldText(enumValue.GetType(), enumValue);
        }

    }
}
