/*
 * Holds one row of the no-sales list as a serializable BusinessEntityBase. A row can be a customer
 * or product detail, a Key2 heading, or an extra line under a detail, and all of these share one
 * shape, with DataKubun telling them apart. Customer columns (address, phone, billing code) and
 * product columns (name 2, spec, colour, size, supplier) sit side by side, so a row fills only the
 * group it needs. The string properties have no initializer and stay null until set, while
 * DataKubun starts at 0, the detail kind.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 無実績一覧表の１行（指定日以降に売上のない得意先または商品、または分類の見出し）です。
    /// </summary>
    [Serializable]
    public class BEH4G00 : BusinessEntityBase
    {
        /// <summary>行の種類。画面・印刷がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（得意先・商品）</summary>
            Default = 0,
            /// <summary>
            /// Tsj10 and ShohinRecord are value 0 like Default, so they compare equal to it and to
            /// each other. A switch may carry only one of these names as a case label, and ToString
            /// on the value may print any of them.
            /// </summary>
            Tsj10 = Default, ShohinRecord = Default,
            /// <summary>キー２（分類）の見出し</summary>
            Key2 = 1,
            /// <summary>
            /// Both names here equal Key2 (value 1). The second is a valid C# identifier made of
            /// non-ASCII letters and a digit, so it must be typed exactly as written.
            /// </summary>
            KomokuFormRecord = Key2, 汎用キー2数字コード = Key2,
            /// <summary>商品名２の行（画面・印刷で明細の下に足す行）</summary>
            SyohinMei2 = 2,
            /// <summary>
            /// Mei2Records is value 2, the same as SyohinMei2, so a test against either name
            /// matches rows of this kind.
            /// </summary>
            Mei2Records = SyohinMei2,
            /// <summary>規格・型番／色／サイズの行（画面・印刷で明細の下に足す行）</summary>
            KikakuSet = 3,
            /// <summary>
            /// KikakuColorSizeRecords is value 3, the same as KikakuSet. A new kind needs a value
            /// not already used by 0 to 3, or it becomes one more alias.
            /// </summary>
            KikakuColorSizeRecords = KikakuSet,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>得意先分類１</summary>
        public string TokuisakiKubun1 { get; set; }

        /// <summary>得意先分類２</summary>
        public string TokuisakiKubun2 { get; set; }

        /// <summary>得意先分類３</summary>
        public string TokuisakiKubun3 { get; set; }

        /// <summary>得意先分類４</summary>
        public string TokuisakiKubun4 { get; set; }

        /// <summary>得意先分類５</summary>
        public string TokuisakiKubun5 { get; set; }

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; }

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; }

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; }

        /// <summary>電話番号</summary>
        public string TelNo { get; set; }

        /// <summary>FAX番号</summary>
        public string FAXNo { get; set; }

        /// <summary>請求先コード</summary>
        public string SeikyusakiCode { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>商品分類１</summary>
        public string SyohinKubun1 { get; set; }

        /// <summary>商品分類２</summary>
        public string SyohinKubun2 { get; set; }

        /// <summary>商品分類３</summary>
        public string SyohinKubun3 { get; set; }

        /// <summary>商品分類４</summary>
        public string SyohinKubun4 { get; set; }

        /// <summary>商品分類５</summary>
        public string SyohinKubun5 { get; set; }

        /// <summary>主仕入先</summary>
        public string SyuShiresaki { get; set; }
    }
}
