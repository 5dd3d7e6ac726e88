using System;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログ（拡張：科目・補助・中区分・小区分、会計区分・部門を 1 つの一覧で選ぶ）の表示の設定です。
    /// </summary>
    public class ExtensionSetting
    {
        /// <summary>選ぶマスタの種別</summary>
        public EntityType Type { get; set; }

        /// <summary>一覧に出す項目の条件（null ならすべて）</summary>
        public Predicate<BERefEntityEx> ListViewFilter { get; set; }

        /// <summary>科目コードの桁数</summary>
        public int KmkCodeLength { get; set; }

        /// <summary>補助コードの桁数</summary>
        public int HojoCodeLength { get; set; }

        /// <summary>中区分コードの桁数</summary>
        public int CyuCodeLength { get; set; }

        /// <summary>小区分コードの桁数</summary>
        public int ShoCodeLength { get; set; }
    }
}
