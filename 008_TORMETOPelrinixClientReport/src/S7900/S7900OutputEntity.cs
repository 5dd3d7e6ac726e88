/*
 * Wraps a copy of a BES7900CL row for printing. It adds the page bookmark data taken from the Key1
 * fields, the record's own RowType, and the list of extra row types that ReportOutputDocument
 * fills and expands into inserted rows.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>
    /// 仕訳集計表 出力エンティティー
    /// </summary>
    public class S7900OutputEntity : BES7900CL, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        #region フィールド
        /// <summary>
        /// Created once per entity and never replaced; only its contents change.
        /// </summary>
        readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region プロパティ
        #region 外部公開
        internal List<string> AnyRowTypes
        {
            get { return this.m_AnyRowTypes; }
        }
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target"></param>
        public S7900OutputEntity( BES7900CL target )
        {
            // CopyTo takes over target's data into this new entity, and AnyRowTypes starts empty.
            target.CopyTo( this );
        }
        #endregion

        #region 実装
        /// <summary>
        /// しおり コード
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark follows the Key1 code, so OnBeginPage rewrites BookMark2 whenever this
            // code changes.
            get { return this.Key1Code; }	// キーからみた合計しおり
        }

        /// <summary>
        /// しおりに表示する名称１
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei; }	// キーからみた合計しおり
        }

        /// <summary>
        /// しおりに表示する名称２
        /// </summary>
        public string BookMarkMei2
        {
            // This report's bookmark uses no second name.
            get { return string.Empty; }
        }

        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType
        {
            get;
            set;
        }
        #endregion
    }
}
