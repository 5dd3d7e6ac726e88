/*
 * Holds one output row of the SF200 report. It copies a business row and adds the captions that
 * AddEntityList fills in for total rows, along with bookmark values taken from the first key.
 */
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    /// <summary>
    /// 商品受払一覧表の出力情報の集合
    /// </summary>
    public class SF200OutputEntity :
        BESF200,
        IPelrinixBookMarkOutputEntity
    {
        public SF200OutputEntity(BESF200 target)
        {
            // CopyTo fills this instance's inherited fields from the source row, so the base data
            // is in place before any caption is assigned.
            target.CopyTo(this);
        }

        #region タイトル行
        public string Key2Title { get; set; }
        #endregion タイトル行

        #region 合計行
        /// <summary>
        /// 別名／別計行のキャプション
        /// </summary>
        public string Key2KeiCaption { get; set; }
        /// <summary>
        /// 毎名／毎計行のキャプション
        /// </summary>
        public string SokoKeiCaption { get; set; }
        #endregion 合計行

        #region IPelrinixBookMarkOutputEntity の実装
        public string BookMarkCode
        {
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        /// <summary>
        /// No second bookmark name is used, so this always returns an empty string.
        /// </summary>
        public string BookMarkMei2
        {
            get { return string.Empty; }
        }

        public string RowType { get; set; }
        internal List<string> AnyRowTypes {get {return m_AnyRowTypes;}}
        /// <summary>
        /// Created empty along with the entity and never replaced, because the field is readonly.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion
    }
}
