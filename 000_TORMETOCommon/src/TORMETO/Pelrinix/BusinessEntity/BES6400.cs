/*
 * Describes one row of the payment results report, with DataKubun giving its kind and the key,
 * payee, date and amount properties holding its values. Row kinds are numbered 0 to 6 in
 * declaration order, so Data is both the first kind and the value of a row whose kind was never
 * set. ShiharaiYoteiVisible lets a caller blank out a repeated payment date while the date itself
 * stays on the row.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払実績表の１行（支払先ごとの精算実績、支払予定日計、キーの見出しと計、合計）です。
    /// </summary>
    [Serializable]
    public class BES6400 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>支払先の明細</summary>
            Data,
            Normal = Data,

            /// <summary>キー２の見出し</summary>
            DataShiharaiName,
            Key = DataShiharaiName,

            /// <summary>支払予定日計</summary>
            ShiharaiTotal,
            /// <summary>
            /// ShiharaiTotal and YoteibiTotal are both 2.
            /// </summary>
            YoteibiTotal = ShiharaiTotal,

            /// <summary>キー２の計</summary>
            GroupTotal,
            /// <summary>
            /// GroupTotal is 3 and Key1Total after it is 4. A new kind placed here would shift the
            /// values of Key1Total, Total and Blank.
            /// </summary>
            Key2Total = GroupTotal,

            /// <summary>キー１の計</summary>
            Key1Total,

            /// <summary>合計</summary>
            Total,
            /// <summary>
            /// Total and KikanTotal are 5, and Blank after them is 6.
            /// </summary>
            KikanTotal = Total,

            /// <summary>空行</summary>
            Blank,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名前</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名前</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>支払予定日</summary>
        public IntDate ShiharaiYoteibi { get; set; }

        /// <summary>支払予定日を表示するなら true（同じ支払予定日の２行目以降は表示しません）</summary>
        public bool ShiharaiYoteiVisible { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>精算期間の終わり（精算日）</summary>
        public IntDate SeisanKikanTo { get; set; }

        /// <summary>繰越残高</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>締切期間の仕入</summary>
        public decimal ShimekiriKikanShire { get; set; }

        /// <summary>支払金額</summary>
        public decimal ShiharaiKingaku { get; set; }

        /// <summary>未払残高（繰越残高＋仕入－支払金額）</summary>
        public decimal MibaraiZandaka { get; set; }

        /// <summary>複製します。</summary>
        public new BES6400 Clone()
        {
            // The cast throws InvalidCastException if the base returns another type.
            return (BES6400)base.Clone();
        }
    }
}
