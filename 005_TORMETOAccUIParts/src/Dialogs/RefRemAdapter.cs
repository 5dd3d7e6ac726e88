/*
 * Adapts BERem entities to the reference-list contract: Code, Kana and Name columns, sorting by
 * the chosen column under the collation given at construction, identity by Id, and a display mode
 * read from each entity. Column types other than the three listed raise TormetoException in
 * ColumnText and Compare.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefRemAdapter : IRefEntityAdapter<BERem>
    {
        /// <summary>
        /// Collation used by every StringTool.Compare call below.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefRemAdapter(DatabaseCollationType collationType)
        {
            IsExMode = false;
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string SectionName { get { return "Ref_Rem"; } }
        public string Text { get { return "摘要文"; } }
        public bool IsExMode { get; set; }

        /// <summary>
        /// Each read creates a new array, so a caller's edits are not kept.
        /// </summary>
        public RefColumn[] Columns
        {
            get {
                return new RefColumn[]{
					new RefColumn(){Type=RefColumnType.Code, Text="コード", Width=-2 , ImeMode = ImeMode.Off} ,
					new RefColumn(){Type=RefColumnType.Kana, Text="ｶﾅ索引", Width=-2 , ImeMode = ImeMode.KatakanaHalf} ,
					new RefColumn(){Type=RefColumnType.Name, Text="名称", Width=-2 , ImeMode = ImeMode.Hiragana} ,
				};
            }
        }

        /// <summary>
        /// Maps the column type to Code, Kana or Name. Anything else throws.
        /// </summary>
        public string ColumnText(RefColumn col, BERem entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Code: return entity.Code;
                case RefColumnType.Kana: return entity.Kana;
                case RefColumnType.Name: return entity.Name;
            }
            throw new TormetoException();
        }

        /// <summary>
        /// The chosen column is compared first, then the remaining two text fields in a fixed
        /// order, then Id. For example, sorting by Name puts two entries with equal Name in Code
        /// order.
        /// </summary>
        public int Compare(RefColumn col, BERem x, BERem y)
        {
            int ss = 0;
            switch (col.Type)
            {
                case RefColumnType.Code:
                    ss = StringTool.Compare(x.Code, y.Code, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Name, y.Name, m_CollationType);
                    break;

                case RefColumnType.Kana:
                    ss = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Code, y.Code, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Name, y.Name, m_CollationType);
                    break;

                case RefColumnType.Name:
                    ss = StringTool.Compare(x.Name, y.Name, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Code, y.Code, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                    break;
                default:
                    throw new TormetoException();
            }
            // Id makes the final decision when all text fields tie.
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        /// <summary>
        /// Identity is by Id alone.
        /// </summary>
        public bool EqualsByKey(BERem x, BERem y)
        {
            return x.Id == y.Id;
        }

        /// <summary>
        /// Unlike the adapters here that always return true, the value comes from the entity's own
        /// DisplayMode flag.
        /// </summary>
        public bool GetDisplayMode(BERem entity)
        {
            return entity.DisplayMode;
        }
        #endregion
    }
}
