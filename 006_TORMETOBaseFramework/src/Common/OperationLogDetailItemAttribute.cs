using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの詳細に記録する業務エンティティのプロパティであることを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class OperationLogDetailItemAttribute : Attribute
    {
        public OperationLogDetailItemAttribute(string itemName)
        {
            this.ItemName = itemName;
        }

        /// <summary>詳細に記録する項目名。</summary>
        public string ItemName { get; set; }

        /// <summary>値を文字列にするときの書式（string.Format の書式）。</summary>
        public string Format { get; set; }

        /// <summary>この項目が変わった操作ログを重要として記録するとき true。</summary>
        public bool Important { get; set; }

        /// <summary>値を OpLogEntry.ConvertToDetailValue で変換して記録するとき true。</summary>
        public bool ConversionExplicitly { get; set; }
    }
}
