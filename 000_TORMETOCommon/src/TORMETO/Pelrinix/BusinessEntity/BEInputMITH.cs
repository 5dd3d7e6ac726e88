using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積入力の見積書１件の見出し（見積・得意先・先方担当者・条件欄・紹介）です。
    /// </summary>
    [Serializable]
    public class BEInputMITH : BusinessEntityBase
    {
        /// <summary>見積番号</summary>
        public int MitsumoriNo { get; set; }

        /// <summary>見積日</summary>
        public IntDate Mitsumoribi { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>得意先の敬称</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>先方担当者の敬称</summary>
        public string Keisyo2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX番号</summary>
        public string FAXNo { get; set; } = string.Empty;

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; } = string.Empty;

        /// <summary>要件</summary>
        public string Yoken { get; set; } = string.Empty;

        /// <summary>納入期日</summary>
        public string NonyuKijitsu { get; set; } = string.Empty;

        /// <summary>納入場所</summary>
        public string NonyuBasyo { get; set; } = string.Empty;

        /// <summary>支払方法</summary>
        public string ShiharaiHoho { get; set; } = string.Empty;

        /// <summary>有効期限</summary>
        public string YukoKigen { get; set; } = string.Empty;

        /// <summary>紹介日（書簡の日付）</summary>
        public IntDate Syokaibi { get; set; }

        /// <summary>紹介番号（書簡の番号）</summary>
        public string SyokaiNo { get; set; } = string.Empty;

        /// <summary>紹介者</summary>
        public string Syokaisya { get; set; } = string.Empty;
    }
}
