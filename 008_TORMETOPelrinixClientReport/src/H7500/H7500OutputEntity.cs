using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H7500 {
    /// <summary>
    /// h7500売上高集計表出力クラス
    /// </summary>
    public class H7500OutputEntity : BEH7500, IPelrinixOutputEntity {
        /// <summary>
        /// Wraps one BEH7500 record for the printout; the column and row-type text fields start
        /// null and must be set separately before output.
        /// </summary>
        public H7500OutputEntity(BEH7500 target) {
            // Copies every inherited value from the source record into this instance, so later
            // changes to the source do not reach the printout.
            target.CopyTo(this);
        }

        #region IPelrinixOutputEntity メンバ
        /// <summary>
        /// 得意先１ｍ
        /// </summary>
        public string Tokuisaki1 { get; set; }

        /// <summary>
        /// 得意先２ｍ
        /// </summary>
        public string Tokuisaki2 { get; set; }

        /// <summary>
        /// 得意先３ｍ
        /// </summary>
        public string Tokuisaki3 { get; set; }

        /// <summary>
        /// 得意先４ｍ
        /// </summary>
        public string Tokuisaki4 { get; set; }

        /// <summary>
        /// その他ｍ
        /// </summary>
        public string Sonota { get; set; }

        /// <summary>
        /// 行種別
        /// </summary>
        public string RowType { get; set; }
        #endregion
    }
}
