/*
 * Carries one report row built from a BEC4300 record. It exposes the Key1 fields as bookmark code
 * and names, and adds RowType and AnyRowTypes, which the document classes use to choose the layout
 * and to queue extra rows.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// 商品別取引価格表OutputEntity
    /// </summary>
    public class C4300OutputEntity : BEC4300, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// The list instance is readonly and never replaced. Document classes change its contents
        /// through Add and Clear on the AnyRowTypes property.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public C4300OutputEntity(BEC4300 target)
        {
            // 変換
            target.CopyTo(this);
            // The list is cleared after CopyTo so that a new entity, including a copy inserted as
            // an extra row, starts with no queued row types.
            this.AnyRowTypes.Clear();
        }

        /// <summary>
        /// 見出しコード取得
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark code is Key1Code, the same value whose change triggers a page break in
            // NeedToNextPage.
            get { return Key1Code; }
        }

        /// <summary>
        /// 見出し名称１取得
        /// </summary>
        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        /// <summary>
        /// 見出し名称２取得
        /// </summary>
        public string BookMarkMei2
        {
            get { return Key1Mei2; }
        }

        /// <summary>
        /// レコード分類区分取得・設定
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 合計見出し取得・設定
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary> 
        /// 商品コード＋名称１取得・設定
        /// </summary>
        public string Key3CodeMei1 { get; set; }

        /// <summary>
        /// 商品規格＋色＋サイズ取得・設定
        /// </summary>
        public string Kikaku_Color_Size { get; set; }

        /// <summary>
        /// 任意設定
        /// </summary>
        internal List<string> AnyRowTypes
        {
            // This is internal and has no setter, so code outside the assembly cannot see the
            // list.
            get { return m_AnyRowTypes; }
        }

    }
}
