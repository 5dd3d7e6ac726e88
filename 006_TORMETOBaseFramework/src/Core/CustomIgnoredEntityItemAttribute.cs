using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// エンティティの比較・複製で特別に扱う項目（フィールド名）を示します。EqualsOperation が false なら比較に含めず、
    /// CloneOperation が true なら複製には含めます。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class CustomIgnoredEntityItemAttribute : Attribute
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="itemName">項目（フィールド）の名前</param>
        public CustomIgnoredEntityItemAttribute(string itemName)
        {
            this.ItemName = itemName;
            this.EqualsOperation = true;
            this.CloneOperation = true;
        }

        /// <summary>項目（フィールド）の名前</summary>
        public string ItemName { get; private set; }

        /// <summary>比較に含めるなら true</summary>
        public bool EqualsOperation { get; set; }

        /// <summary>複製に含めるなら true</summary>
        public bool CloneOperation { get; set; }
    }
}
