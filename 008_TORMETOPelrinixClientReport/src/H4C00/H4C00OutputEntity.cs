using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// H4C00:
    /// </summary>
    internal class H4C00OutputEntity : BEH4C00, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// The list is created once and exposed without a setter, so callers add row types to it
        /// rather than replace it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// BEH4C00からの生成コンストラクタ
        /// </summary>
        /// <param name="target"></param>
        public H4C00OutputEntity(BEH4C00 target)
        {
            // Values are copied from the source entity into this one; the key captions and row
            // types declared here are not set and must be assigned afterwards.
            target.CopyTo(this);
        }

        /// <summary>
        /// 第3キー名1
        /// </summary>
        public String Key3CodeMei1 { get; set; }

        /// <summary>
        /// 第3キー名2
        /// </summary>
        public String Key3CodeMei2 { get; set; }

        /// <summary>
        /// 行タイプ
        /// </summary>
        public String RowType { get; set; }

        /// <summary>
        /// その他表示行の行タイプ
        /// </summary>
        public List<String> AnyRowTypes
        {
            get { return this.m_AnyRowTypes; }
        }

        /// <summary>
        /// 第2キー合計見出し
        /// </summary>
        public String Key2TotalCaption { get; set; }

        /// <summary>
        /// 第1キー合計見出し
        /// </summary>
        public String Key1TotalCaption { get; set; }

        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// ブックマークコード
        /// </summary>
        public String BookMarkCode
        {
            // The bookmark code and both bookmark names follow the first key, so bookmarks group
            // rows by first-key code and name.
            get { return base.Key1Code; }
        }

        /// <summary>
        /// ブックマーク名1
        /// </summary>
        public String BookMarkMei1
        {
            get { return base.Key1Mei1; }
        }

        /// <summary>
        /// ブックマーク名2
        /// </summary>
        public String BookMarkMei2
        {
            get { return base.Key1Mei2; }
        }

        #endregion 
    }
}
