using System;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力エンティティのプロパティを、出す先（OutputTarget）の項目名（OutputKey）に結び付けます。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class EbOutputPropertyAttribute : Attribute
    {
        /// <summary>出す先での項目名</summary>
        public string OutputKey { get; set; }

        /// <summary>出す先</summary>
        public OutputTarget OutputTarget { get; set; }
    }
}
