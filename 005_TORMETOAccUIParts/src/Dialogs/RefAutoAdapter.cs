/*
 * Adapts BEAuto entities to the generic reference-list contract: it supplies a section name and
 * caption, a fixed set of three columns, the text shown in each cell, a sort order driven by the
 * chosen column, and key equality. The column types declared in Columns are the only ones
 * ColumnText and Compare accept, so a caller that hands those columns back gets a value and any
 * other type raises TormetoException. The collation given to the constructor governs every string
 * comparison.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefAutoAdapter : IRefEntityAdapter<BEAuto>
    {
        /// <summary>
        /// Collation passed to each StringTool.Compare call; it is fixed when the adapter is
        /// constructed.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefAutoAdapter(DatabaseCollationType collationType)
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string SectionName { get { return "Ref_Auto"; } }
        public string Text { get { return "自動仕訳"; } }
        public bool IsExMode { get; set; }

        /// <summary>
        /// Each read builds a new array, so changes a caller makes to the returned columns do not
        /// carry over to the next read.
        /// </summary>
        public RefColumn[] Columns
        {
            get {
                return new RefColumn[]{
					new RefColumn(){Type=RefColumnType.Code, Text="コード", Width=-2 , ImeMode = ImeMode.Off} ,
					new RefColumn(){Type=RefColumnType.Kana, Text="ｶﾅ索引", Width=-2 , ImeMode = ImeMode.KatakanaHalf} ,
					new RefColumn(){Type=RefColumnType.Name, Text="自動仕訳名", Width=-2 , ImeMode = ImeMode.Hiragana} ,
                };
            }
        }

        /// <summary>
        /// Maps the column type to the matching entity property. Any type other than Code, Kana or
        /// Name leaves the switch and throws.
        /// </summary>
        public string ColumnText(RefColumn col, BEAuto entity)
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
        /// Sorts on the chosen column first, then on the other two text fields, then by Id. For
        /// example, when sorting by Kana, two entries with equal Kana and Code fall back to Name,
        /// and if Name also ties, the smaller Id comes first.
        /// </summary>
        public int Compare(RefColumn col, BEAuto x, BEAuto y)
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
            // Entities whose three text fields all match are still ordered when their Ids differ.
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        /// <summary>
        /// Identity is by Id alone; the text fields play no part.
        /// </summary>
        public bool EqualsByKey(BEAuto x, BEAuto y)
        {
            return x.Id == y.Id;
        }

        /// <summary>
        /// Every entity reports display mode true.
        /// </summary>
        public bool GetDisplayMode(BEAuto entity)
        {
            return true;
        }
        #endregion
    }
}
