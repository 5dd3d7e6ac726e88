/*
 * Adapts BERefEntityEx rows for the reference dialog, showing a code column and a name column read
 * from each row's Target. Rows are grouped by master kind first. Within a kind they are sorted by
 * the clicked column, then the other column, then Id, using the database collation given to the
 * constructor. Keys combine kind and Id, and DisplayFilter, which the dialog sets, decides which
 * rows are shown.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログ（拡張）の、種別の異なるマスタ（BERefEntityEx）の参照ダイアログ アダプターです。
    /// 表示する項目はダイアログの拡張設定（DisplayFilter）で決まります。
    /// </summary>
    internal class RefEntityExAdapter : IRefEntityAdapter<BERefEntityEx>
    {
        private DatabaseCollationType m_CollationType;

        public RefEntityExAdapter(DatabaseCollationType collationType)
        {
            IsExMode = false;
            m_CollationType = collationType;
        }

        /// <summary>一覧に出す項目の条件（ダイアログが拡張設定から設定します）</summary>
        public Predicate<BERefEntityEx> DisplayFilter { get; set; }

        #region IRefEntityAdapter メンバ

        public string SectionName { get { return "Ref_EntityEx"; } }
        public string Text { get { return "科目・補助科目"; } }
        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                return new RefColumn[]{
                    new RefColumn(){Type=RefColumnType.Code, Text="コード", Width=-2 , ImeMode = ImeMode.Off} ,
                    new RefColumn(){Type=RefColumnType.Name, Text="名称", Width=-2 , ImeMode = ImeMode.Hiragana} ,
                };
            }
        }

        public string ColumnText(RefColumn col, BERefEntityEx entity)
        {
            // A Target that does not implement IMasterCodeAndName shows empty text in both
            // columns.
            IMasterCodeAndName master = entity.Target as IMasterCodeAndName;
            switch (col.Type)
            {
                case RefColumnType.Code: return master == null ? string.Empty : master.Code;
                case RefColumnType.Name: return master == null ? string.Empty : master.Name;
            }
            // Only Code and Name are supported; any other column type throws.
            throw new TormetoException();
        }

        /// <summary>種別の順（科目・補助・中区分・小区分、会計区分・部門）、選んだ列、もう一方の列、ID の順に並べます。</summary>
        public int Compare(RefColumn col, BERefEntityEx x, BERefEntityEx y)
        {
            // Kinds compare by their numeric enum value. Every row of an earlier EntityType
            // therefore sorts before any row of a later one, whichever column was clicked.
            int ss = ((int)x.EntityType).CompareTo((int)y.EntityType);
            if (ss != 0)
            {
                return ss;
            }
            // Both texts are built for each row up front, because each branch below compares one
            // column and then the other.
            string xCode = ColumnText(new RefColumn { Type = RefColumnType.Code }, x);
            string yCode = ColumnText(new RefColumn { Type = RefColumnType.Code }, y);
            string xName = ColumnText(new RefColumn { Type = RefColumnType.Name }, x);
            string yName = ColumnText(new RefColumn { Type = RefColumnType.Name }, y);
            switch (col.Type)
            {
                case RefColumnType.Code:
                    ss = StringTool.Compare(xCode, yCode, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(xName, yName, m_CollationType);
                    break;
                case RefColumnType.Name:
                    ss = StringTool.Compare(xName, yName, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(xCode, yCode, m_CollationType);
                    break;
                default:
                    throw new TormetoException();
            }
            // Id is the final tie-break. For example, two rows of one kind with equal code and
            // name and Ids 7 and 3 give 4, which puts Id 3 first.
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        public bool EqualsByKey(BERefEntityEx x, BERefEntityEx y)
        {
            // Rows of different kinds never match, even when they share an Id.
            return x.EntityType == y.EntityType && x.Id == y.Id;
        }

        public bool GetDisplayMode(BERefEntityEx entity)
        {
            // A null filter shows every row.
            return DisplayFilter == null || DisplayFilter(entity);
        }

        #endregion
    }
}
