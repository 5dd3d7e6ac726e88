using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// 帳票出力用エンティティクラス
    /// </summary>
    public class S7500OutputEntity : BES7500 , TORMETO.Pelrinix.Common.IPelrinixOutputEntity
    {
        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ　引数付き
        /// </summary>
        /// <param name="target">BES7500</param>
        public S7500OutputEntity(BES7500 target)
        {
            // Fields of target are copied into this instance before any caller can set the added
            // properties, which stay null until assigned after construction. A null target throws
            // NullReferenceException here, so the constructor never produces an instance without a
            // source record.
            target.CopyTo(this);
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 取引先1
        /// </summary>
        public string Torihikisaki1 { get; set; }

        /// <summary>
        /// 取引先2
        /// </summary>
        public string Torihikisaki2 { get; set; }

        /// <summary>
        /// 取引先3
        /// </summary>
        public string Torihikisaki3 { get; set; }

        /// <summary>
        /// 取引先4
        /// </summary>
        public string Torihikisaki4 { get; set; }

        /// <summary>
        /// その他
        /// </summary>
        public string Sonota { get; set; }

        /// <summary>
        /// 行種別
        /// </summary>
        public string RowType { get; set; }

        #endregion
    }
}
