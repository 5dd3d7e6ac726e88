/*
 * Adapts BEHojoSimple entities to the reference-list contract: three text columns, sorting by the
 * chosen column under the collation given at construction, identity by Id, and a placeholder entry
 * for the unspecified choice. ColumnText and Compare accept only the column types listed in
 * Columns; any other type raises TormetoException.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefHojoSimpleAdapter : IRefEntityAdapter<BEHojoSimple>, IRefEntityAdapterUnspecifiedItem<BEHojoSimple>
    {
        /// <summary>
        /// Collation applied to every string comparison in Compare.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefHojoSimpleAdapter(DatabaseCollationType collationType)
        {
            IsExMode = false;
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ
        public string SectionName { get { return "Ref_Hojo"; } }
        public string Text { get { return "補助科目"; } }
        public bool IsExMode { get; set; }

        /// <summary>
        /// Builds a fresh array on every read, so changes a caller makes do not persist.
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
        /// Returns the property that matches the column type. Unknown types fall through to the
        /// exception.
        /// </summary>
        public string ColumnText(RefColumn col, BEHojoSimple entity)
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
        /// The key order depends on the column: Code then Kana then Name; Kana then Code then Name;
        /// or Name then Code then Kana. Id decides last, so two entries with equal Code, Kana and
        /// Name are ordered by their Ids.
        /// </summary>
        public int Compare(RefColumn col, BEHojoSimple x, BEHojoSimple y)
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
            // The subtraction sign gives the order: Id 3 against Id 7 yields -4, so Id 3 sorts
            // first.
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        /// <summary>
        /// Equality looks at Id only, matching the final tie-break in Compare.
        /// </summary>
        public bool EqualsByKey(BEHojoSimple x, BEHojoSimple y)
        {
            return x.Id == y.Id;
        }

        /// <summary>
        /// Every entity reports display mode true.
        /// </summary>
        public bool GetDisplayMode(BEHojoSimple entity)
        {
            return true;
        }
        #endregion

        #region IRefEntityAdapterUnspecifiedItem<BEHojoSimple> メンバ

        /// <summary>
        /// Each read returns a new placeholder with only Name set. Its Id keeps whatever default
        /// BEHojoSimple gives it, and EqualsByKey compares it against real entries by that Id.
        /// </summary>
        public BEHojoSimple UnspecifiedItem
        {
            get { return new BEHojoSimple() { Name = "指定なし" }; }
        }
        #endregion
    }
}
