/*
 * Wraps a BES4C00 record for report output. The constructor calls the record's CopyTo with the new
 * instance, and settable properties then carry report-only values such as the row type and the
 * subtotal captions. The bookmark properties required by IPelrinixBookMarkOutputEntity read
 * straight from the inherited Key1 fields, so bookmarks follow Key1 and have no storage of their
 * own.
 */
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// 勘定科目残高エンティティクラス
    /// </summary>
    internal class S4C00OutputEntity : BES4C00, IPelrinixBookMarkOutputEntity
    {
        #region フィールド

        /// <summary>
        /// 任意の行種別コレクション
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="target">勘定科目補助内訳書エンティティ</param>
        public S4C00OutputEntity(BES4C00 target)
        {
            // CopyTo is called on target with this new instance, so any values it writes are in
            // place before the caller sets the added properties, which start as null.
            target.CopyTo(this);
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 集計科目コード
        /// </summary>
        public string Key3CodeMei1
        {
            get;
            set;
        }

        /// <summary>
        /// 集計科目名称
        /// </summary>
        public string Key3CodeMei2
        {
            get;
            set;
        }

        /// <summary>
        /// 行種別
        /// </summary>
        public string RowType
        {
            get;
            set;
        }

        /// <summary>
        /// 任意の行種別コレクション
        /// </summary>
        public List<string> AnyRowTypes
        {
            get
            {
                // Always returns the list created with the instance, empty at first and never
                // null; with no setter, callers change its entries rather than replace it.
                return m_AnyRowTypes;
            }
        }

        /// <summary>
        /// 科目小計名
        /// </summary>
        public string Key2TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// 科目計名
        /// </summary>
        public string Key1TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// ブックマークコード
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                // Computed on each read, so a later change to Key1Code shows up here at once; the
                // two name properties below follow Key1Mei1 and Key1Mei2 the same way.
                return base.Key1Code;
            }
        }

        /// <summary>
        /// ブックマーク名
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return base.Key1Mei1;
            }
        }

        /// <summary>
        /// ブックマーク名2
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                return base.Key1Mei2;
            }
        }
        #endregion
    }
}
