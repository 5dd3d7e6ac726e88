/*
 * Adapts BEMgrEx entries, each wrapping either a division or a division group, to the same
 * reference window layout as plain divisions, and reuses the Ref_Mgr section name. Cell text comes
 * from the entry's Master and Kana. Compare orders by the clicked column and then the others under
 * the database collation. EqualsByKey uses the wrapped object's type to tell a division from a
 * group with the same Id.
 */
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計区分（BEMgrEx）の参照ウィンドウのアダプターです。列はコード・ｶﾅ索引・名称です。
    /// </summary>
    internal class RefMgrExAdapter : IRefEntityAdapter<BEMgrEx>
    {
        private DatabaseCollationType m_CollationType;

        public RefMgrExAdapter(DatabaseCollationType collationType)
        {
            IsExMode = false;
            m_CollationType = collationType;
        }

        public string SectionName { get { return "Ref_Mgr"; } }

        public string Text { get { return TermTool.会計区分; } }

        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                return new RefColumn[]
                {
                    new RefColumn() { Type = RefColumnType.Code, Text = "コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn() { Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = -2, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn() { Type = RefColumnType.Name, Text = "名称", Width = -2, ImeMode = ImeMode.Hiragana },
                };
            }
        }

        public string ColumnText(RefColumn col, BEMgrEx entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Code:
                    // An entry whose Target has no code and name shows empty text here, and Kana
                    // already falls back to an empty string.
                    return entity.Master == null ? string.Empty : entity.Master.Code;
                case RefColumnType.Kana:
                    return entity.Kana;
                case RefColumnType.Name:
                    return entity.Master == null ? string.Empty : entity.Master.Name;
                default:
                    throw new TormetoException();
            }
        }

        /// <summary>押された列、残りの列の順に比べます。</summary>
        public int Compare(RefColumn col, BEMgrEx x, BEMgrEx y)
        {
            RefColumnType[] order;
            switch (col.Type)
            {
                // Same column order as the plain division adapter: the clicked column first, then
                // the other two.
                case RefColumnType.Code: order = new[] { RefColumnType.Code, RefColumnType.Kana, RefColumnType.Name }; break;
                case RefColumnType.Kana: order = new[] { RefColumnType.Kana, RefColumnType.Code, RefColumnType.Name }; break;
                case RefColumnType.Name: order = new[] { RefColumnType.Name, RefColumnType.Code, RefColumnType.Kana }; break;
                default: throw new TormetoException();
            }
            foreach (RefColumnType type in order)
            {
                RefColumn column = new RefColumn() { Type = type };
                int ret = StringTool.Compare(this.ColumnText(column, x), this.ColumnText(column, y), m_CollationType);
                if (ret != 0)
                {
                    return ret;
                }
            }
            // The last tie-break uses the wrapped object's Id, and the entries count as equal if
            // either side has no Master. For example, Ids 5 and 2 give 3, which puts 2 first.
            return x.Master == null || y.Master == null ? 0 : x.Master.Id - y.Master.Id;
        }

        /// <summary>同じ種類（会計区分・会計区分グループ）で ID が同じか</summary>
        public bool EqualsByKey(BEMgrEx x, BEMgrEx y)
        {
            // A division and a group that share an Id are different keys because their runtime
            // types differ. An entry with a null Target never matches anything, not even another
            // entry with a null Target.
            return x.Target != null && y.Target != null && x.Target.GetType() == y.Target.GetType() && x.Master.Id == y.Master.Id;
        }

        /// <summary>会計区分はすべて表示します。</summary>
        public bool GetDisplayMode(BEMgrEx entity)
        {
            return true;
        }
    }
}
