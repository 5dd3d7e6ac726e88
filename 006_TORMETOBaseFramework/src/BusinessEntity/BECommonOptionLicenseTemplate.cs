using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 追加ライセンス（オプション）の定義 1 つです。製品のライセンス定義に含まれます。
    /// </summary>
    [Serializable]
    public class BECommonOptionLicenseTemplate : BusinessEntityBase
    {
        /// <summary>ライセンス枠の番号（1 から）。</summary>
        public int Index { get; set; }

        /// <summary>モジュールのオプションならモジュール名、本体なら null。</summary>
        public string ModuleName { get; set; }

        public string OptionId { get; set; }
        public string OptionName { get; set; }

        /// <summary>利用者数（CAL）のライセンスのとき true。</summary>
        public bool IsCal { get; set; }
    }
}
