/*
 * Adapts BEKmkAttribute entities to the reference-list contract and adds grouping, splitting
 * entries into two list groups by ActiveLawsMode. Compare sorts on that flag before anything else,
 * so the sort order matches the group order: entries whose flag is true, which GetGroupIndex
 * places in group 0, always come before false ones. The columns show GroupName, FormalKana and
 * FormalName. OrderNumber is a sort key but appears in no column, and key equality uses
 * LinkNumber.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal class RefKmkAttributeAdapter : IRefEntityAdapter<BEKmkAttribute>, IRefEntityAdapterGroup<BEKmkAttribute>
    {
        /// <summary>
        /// Collation used for the FormalKana and FormalName comparisons.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefKmkAttributeAdapter(DatabaseCollationType collationType)
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text { get { return "勘定科目属性"; } }
        /// <summary>
        /// A new array on each read. Text1 here stands for the GroupName column.
        /// </summary>
        public RefColumn[] Columns
        {
            get {
                return new RefColumn[]{
					new RefColumn(){Type=RefColumnType.Text1 , Text="属性", Width=-2, ImeMode = ImeMode.Hiragana} ,
					new RefColumn(){Type=RefColumnType.Kana , Text="ｶﾅ索引", Width=-2, ImeMode = ImeMode.KatakanaHalf} ,
					new RefColumn(){Type=RefColumnType.FormalName, Text="正式名称", Width=-2 , ImeMode = ImeMode.Hiragana },
				};
            }
        }

        public string SectionName { get { return "Ref_KmkAttribute"; } }
        public bool IsExMode { get; set; }

        /// <summary>
        /// The Kana column shows FormalKana, not a plain Kana field. Unlisted column types throw.
        /// </summary>
        public string ColumnText(RefColumn col, BEKmkAttribute entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Text1: return entity.GroupName;
                case RefColumnType.Kana: return entity.FormalKana;
                case RefColumnType.FormalName: return entity.FormalName;
            }
            throw new TormetoException();
        }

        public int Compare(RefColumn col, BEKmkAttribute x, BEKmkAttribute y)
        {
            // bool.CompareTo ranks true above false, so negating the result puts true first. For x
            // true and y false, 1 * -1 = -1, which sorts x ahead. When the flags differ, the
            // method returns before the column is considered.
            int ss = x.ActiveLawsMode.CompareTo(y.ActiveLawsMode) * -1;
            if (ss != 0) return ss;

            switch (col.Type)
            {
                case RefColumnType.Text1:
                    // The GroupName column sorts by OrderNumber rather than by the text it
                    // displays.
                    ss = x.OrderNumber.CompareTo(y.OrderNumber);
                    if (ss == 0) ss = StringTool.Compare(x.FormalKana, y.FormalKana, m_CollationType);
                    if (ss == 0) ss = StringTool.Compare(x.FormalName, y.FormalName, m_CollationType);
                    break;

                case RefColumnType.Kana:
                    ss = StringTool.Compare(x.FormalKana, y.FormalKana, m_CollationType);
                    if (ss == 0) ss = x.OrderNumber.CompareTo(y.OrderNumber);
                    if (ss == 0) ss = StringTool.Compare(x.FormalName, y.FormalName, m_CollationType);
                    break;

                case RefColumnType.FormalName:
                    ss = StringTool.Compare(x.FormalName, y.FormalName, m_CollationType);
                    if (ss == 0) ss = x.OrderNumber.CompareTo(y.OrderNumber);
                    if (ss == 0) ss = StringTool.Compare(x.FormalKana, y.FormalKana, m_CollationType);
                    break;
                default:
                    throw new TormetoException();
            }
            // Id breaks any tie left after the flag and all three column keys.
            if (ss == 0) ss = x.Id - y.Id;
            return ss;
        }

        /// <summary>
        /// Identity uses LinkNumber rather than the Id used in Compare, so two entries can match by
        /// key and still sort as distinct.
        /// </summary>
        public bool EqualsByKey(BEKmkAttribute x, BEKmkAttribute y)
        {
            return x.LinkNumber == y.LinkNumber;
        }

        public bool GetDisplayMode(BEKmkAttribute entity)
        {
            return true;
        }
        #endregion

        #region IRefEntityAdapterGroup<BEKmkAttribute> メンバ
        /// <summary>
        /// Returns new ListViewGroup objects on every call, in the order GetGroupIndex indexes. The
        /// column argument is not read.
        /// </summary>
        public ListViewGroup[] GetGroups(RefColumn col)
        {
            return new ListViewGroup[] { new ListViewGroup("現行法で使用される科目属性"), new ListViewGroup("現行法では使用されない科目属性") };
        }

        /// <summary>
        /// Returns 0 when ActiveLawsMode is true and 1 when it is false, matching the array order
        /// from GetGroups.
        /// </summary>
        public int GetGroupIndex(RefColumn col, BEKmkAttribute entity)
        {
            return entity.ActiveLawsMode ? 0 : 1;
        }
        #endregion
    }

}
