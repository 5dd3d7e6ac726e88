using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    /// <summary>
    /// EBOutput出力用行モデルです。
    /// </summary>
    /// <remarks>
    /// 分類：EBOutput用 システム：共通
    /// </remarks>
    internal class Z3A00OutputEntity : BEZ3A00, IPelrinixBookMarkOutputEntity
    {
        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// ブックマーク「コード」の取得
        /// </summary>
        /// <remarks>
        /// ブックマーク「コード」の値を取得します。
        /// </remarks>
        public string BookMarkCode
        {
            get
            {
                // Bookmark code is not used by this report. Null is always returned, so no
                // bookmark is built from it.
                return null;
            }
        }

        /// <summary>
        /// ブックマーク１「名称」の取得
        /// </summary>
        /// <remarks>
        /// ブックマーク１「名称」の値を取得します。
        /// </remarks>
        public string BookMarkMei1
        {
            get
            {
                // Bookmark name 1 is not used by this report and always returns null.
                return null;
            }
        }

        /// <summary>
        /// ブックマーク２「名称」の取得
        /// </summary>
        /// <remarks>
        /// ブックマーク２「名称」の値を取得します。
        /// </remarks>
        public string BookMarkMei2
        {
            get
            {
                // Bookmark name 2 is not used by this report and always returns null.
                return null;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>
        /// オブジェクトの初期化を行います。
        /// </remarks>
        /// <param name="target">コピー元</param>
        public Z3A00OutputEntity(BEZ3A00 target)
        {
            // Fields are copied from the source row into this instance, so the copy shows the same
            // data as the original record. OnAfterRecordOutput relies on this when it re-emits a
            // row under another row type.
            target.CopyTo(this);
        }
        #endregion

        /// <summary>
        /// 行タイプマスタ
        /// </summary>
        /// <remarks>行タイプを格納する</remarks>
        public string RowType { get; set; }

        /// <summary>
        /// 任意行タイプマスタ
        /// </summary>
        /// <remarks>任意行タイプを格納する</remarks>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        /// <summary>
        /// 任意行タイプの取得
        /// </summary>
        /// <remarks>
        /// 任意行タイプを返します。
        /// </remarks>
        public List<string> AnyRowTypes
        {
            get
            {
                // The same list instance is returned every time. Callers add to it and clear it in
                // place, so SetRowType must clear it before each record.
                return this.m_AnyRowTypes;
            }
        }
    }
}
