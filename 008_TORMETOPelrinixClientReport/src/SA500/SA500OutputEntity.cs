/*
 * Wraps one BESA500 record with extra report-only fields. The constructor fills it from an
 * existing record, and the output document later sets RowType and writes the key captions and
 * product code name.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    public class SA500OutputEntity : BESA500
        , IPelrinixOutputEntity
    {
        public SA500OutputEntity(BESA500 target)
        {
            // CopyTo is called on target, so target must be non-null.
            target.CopyTo(this);
        }

        #region 変数

        /// <summary>
        /// Created empty for each entity. AnyRowTypes exposes this same list, not a copy.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region プロパティ
        /// <summary>
        /// キー２見出し
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        /// キー２計見出し
        /// </summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// キー１計見出し
        /// </summary>
        public string Key1TotalCaption { get; set; }

        /// <summary>
        /// 倉庫計見出し
        /// </summary>
        public string SokoTotalCaption { get; set; }

        /// <summary>
        /// 商品コード名
        /// </summary>
        public string SyohinCodeMei { get; set; }

        internal List<string> AnyRowTypes
        {
            get
            {
                return m_AnyRowTypes;
            }
        }

        /// <summary>
        /// Set by SetRowType in the output document to name the template row used for this record.
        /// </summary>
        public string RowType
        {
            get; set;
        }
        #endregion
    }
}
