/*
 * A BESA600 record extended with the fields the SA600 printout needs: display strings, the row
 * type used to pick a layout row, and a list of extra row types to insert after it. Bookmark
 * values come from the record's warehouse code and name. Copies made from an existing record start
 * with a fresh, empty extra-row list.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    /// <summary>
    /// 商品ロット別のビジネスエンティティクラス
    /// </summary>
    public class SA600OutputEntity : BESA600, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// Created per instance, and the property returns this same list, so callers add to and
        /// clear it directly.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public SA600OutputEntity(BESA600 target)
        {
            // Fields are copied from the source with CopyTo. When this builds an inserted row from
            // an existing record, only the copied data carries over, and the new row gets its own
            // empty list.
            target.CopyTo(this);
        }

        /// <summary>
        /// 商品コード名(コード+": "+商品名1)
        /// </summary>
        public string SyohinCodeMei { get; set; }

        /// <summary>
        /// 規格・カラー・サイズ
        /// </summary>
        public string Kikaku_Color_Size { get; set; }

        /// <summary>
        /// 商品計キャプション
        /// </summary>
        public string SyohinKeiCaption { get; set; }

        /// <summary>
        /// 印刷情報用の行種類リスト
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get { return m_AnyRowTypes; }
        }

        #region IHaveRowType メンバ

        public string RowType { get; set; }

        #endregion

        #region IPelrinixBookMarkOutputEntity メンバー

        public string BookMarkCode
        {
            // Bookmarks group by warehouse code and name.
            get { return SokoCode; }
        }

        public string BookMarkMei1
        {
            get { return SokoMei; }
        }

        public string BookMarkMei2
        {
            // There is no second bookmark name.
            get { return null; }
        }

        #endregion
    }
}
