using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表・決算書パターンの初期データのパターン（データパターン番号とその実施日）です。
    /// </summary>
    [Serializable]
    public class DataPattern
    {
        /// <summary>データパターン番号</summary>
        public int Pattern { get; set; }

        /// <summary>実施日（表示用の文字列）</summary>
        public string ImplementationDate { get; set; }
    }
}
