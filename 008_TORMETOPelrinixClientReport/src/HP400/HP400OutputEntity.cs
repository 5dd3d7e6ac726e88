/*
 * Wraps a BEHP400 record as a bookmark-capable report output entity: the constructor has the
 * source record fill this instance through CopyTo, and every bookmark member returns an empty
 * string. RowType is an extra settable value that the constructor leaves unset.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// 帳票出力クラス：HP400
    /// </summary>
    public class HP400OutputEntity : BEHP400, IPelrinixBookMarkOutputEntity
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target"></param>
        public HP400OutputEntity(BEHP400 target)
        {
            // A null target throws NullReferenceException here, because CopyTo is invoked on it.
            target.CopyTo(this);
        }

        #endregion

        #region IPelrinixBookMarkOutputEntity メンバ
        public string BookMarkCode { get { return string.Empty; } }
        #endregion

        #region その他Prop

        /// <summary>
        /// 行区分
        /// </summary>
        public string RowType { get; set; }

        #endregion

        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// Both bookmark names, like BookMarkCode, are fixed empty strings.
        /// </summary>
        public string BookMarkMei1
        {
            get { return string.Empty; }
        }

        public string BookMarkMei2
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
