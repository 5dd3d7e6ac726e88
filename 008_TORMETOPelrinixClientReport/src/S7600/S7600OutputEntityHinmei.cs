/*
 * Wraps a BES7600 record for report output: the constructor takes over the record's data through
 * CopyTo, and the class adds amount, header, row-type and printable-row fields. It also serves
 * bookmark code and names taken from the record's Key1 fields.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System.Drawing.Drawing2D;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// <para>0021896</para>
    /// 【S7600調整額対応】 調整額対応
    /// </summary>
    public class S7600OutputEntityHinmei : BES7600, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Created once per instance and never replaced, so every read of AnyRowTypes returns this
        /// same list.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// The new entity starts from the given record's data, so base members such as Key1Code
        /// hold the record's values once construction ends.
        /// </summary>
        public S7600OutputEntityHinmei(BES7600 target)
        {
            target.CopyTo(this);

            // Starts as an empty list rather than null, so callers can add row names at once. The
            // setter can still replace it with another list or null.
            this.PrintableRowNames = new List<string>();
        }
        /// <summary>
        /// 運賃プロパティ
        /// </summary>
        public string Raikan
        {
            get;
            set;
        }


        /// <summary>
        /// ヘッダー金額プロパティ
        /// </summary>
        public string DenpyoHeader
        {
            get;
            set;
        }
        /// <summary>
        /// 調整額フラグプロパティ 0021896
        /// </summary>
        public string CyoseigakuFla
        {
            get;
            set;
        }

        /// <summary>
        /// 印刷可能な行を保持するプロパティ
        /// </summary>
        public List<string> PrintableRowNames
        {
            get;
            set;
        }

        /// <summary>
        /// 仕入金額プロパティ
        /// </summary>
        public decimal Shire
        {
            get;
            set;
        }
        /// <summary>
        /// 返品額プロパティ
        /// </summary>
        public decimal Henpin
        {
            get;
            set;
        }
        /// <summary>
        /// 値引額プロパティ
        /// </summary>
        public decimal Nebiki
        {
            get;
            set;
        }
        /// <summary>
        /// 雑仕入額プロパティ
        /// </summary>
        public decimal ZatsuShire
        {
            get;
            set;
        }
        /// <summary>
        /// 諸口額プロパティ
        /// </summary>
        public decimal Syozapi
        {
            get;
            set;
        }
        /// <summary>
        /// 行の種別を格納する
        /// 値のバリエーションはconstクラス参照
        /// </summary>
        public string RowType
        {
            get;
            set;
        }

        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// 帳票ブックマークコードを取得する
        /// </summary>
        public string BookMarkCode
        {
            // Read from the base field on each call, so any later change to Key1Code shows up here
            // too.
            get { return base.Key1Code; }
        }

        /// <summary>
        /// 帳票ブックマーク名称１を取得する
        /// </summary>
        public string BookMarkMei1
        {
            get { return base.Key1Mei1; }
        }

        /// <summary>
        /// 帳票ブックマーク名称2を取得する
        /// </summary>
        public string BookMarkMei2
        {
            get { return base.Key1Mei2; }
        }

        /// <summary>
        /// There is no setter, so code in the same assembly adds to or clears the shared list
        /// rather than swapping it.
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                return m_AnyRowTypes;
            }
        }

        #endregion
    }
}
