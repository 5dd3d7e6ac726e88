/*
 * Marks one property per declaration for the operation-log detail. It carries the settings for
 * that property's entry: the item name, an importance flag, whether the value is converted to text
 * explicitly, and a format. The parameterless constructor leaves ItemName null, the case in which
 * the name is taken from the Caption field.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの詳細に記録するプロパティと、その項目名を示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OperationLogDetailItemAttribute : Attribute
    {
        /// <summary>項目名(空のときはプロパティ名＋Captionのフィールドから取ります)</summary>
        public string ItemName { get; set; }

        /// <summary>重要項目</summary>
        public bool Important { get; set; }

        /// <summary>値を明示的に文字列へ変換して記録する</summary>
        public bool ConversionExplicitly { get; set; }

        /// <summary>値の書式</summary>
        public string Format { get; set; }

        /// <summary>項目名を指定して新しいインスタンスを生成します。</summary>
        public OperationLogDetailItemAttribute(string itemName)
        {
            ItemName = itemName;
        }

        /// <summary>項目名なしで新しいインスタンスを生成します。</summary>
        public OperationLogDetailItemAttribute() : this(null)
        {
        }
    }
}
