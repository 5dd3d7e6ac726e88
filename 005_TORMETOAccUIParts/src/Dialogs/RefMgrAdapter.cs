/*
 * Adapts BEMgr accounting divisions to the reference window with code, kana index and name
 * columns. ColumnText supplies each cell. Compare orders rows by the clicked column, using the
 * other columns as tie-breaks under the database collation. Rows match by Id alone.
 */
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計区分（BEMgr）の参照ウィンドウのアダプターです。列はコード・ｶﾅ索引・名称です。
    /// </summary>
    internal class RefMgrAdapter : IRefEntityAdapter<BEMgr>
    {
        private DatabaseCollationType m_CollationType;

        public RefMgrAdapter(DatabaseCollationType collationType)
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

        public string ColumnText(RefColumn col, BEMgr entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Code: return entity.Code;
                case RefColumnType.Kana: return entity.Kana;
                case RefColumnType.Name: return entity.Name;
                // Any column type other than the three listed throws.
                default: throw new TormetoException();
            }
        }

        /// <summary>押された列、残りの列、ID の順に比べます。</summary>
        public int Compare(RefColumn col, BEMgr x, BEMgr y)
        {
            // The clicked column comes first, followed by the remaining two in a fixed order. For
            // example, clicking Kana sorts by kana, then code, then name.
            RefColumnType[] order;
            switch (col.Type)
            {
                case RefColumnType.Code: order = new[] { RefColumnType.Code, RefColumnType.Kana, RefColumnType.Name }; break;
                case RefColumnType.Kana: order = new[] { RefColumnType.Kana, RefColumnType.Code, RefColumnType.Name }; break;
                case RefColumnType.Name: order = new[] { RefColumnType.Name, RefColumnType.Code, RefColumnType.Kana }; break;
                default: throw new TormetoException();
            }
            // The first column whose texts differ under the collation decides the order. For
            // example, clicking Kana with equal kana ｱ and codes 01 and 02 puts 01 first.
            foreach (RefColumnType type in order)
            {
                int ret = StringTool.Compare(this.ColumnText(new RefColumn() { Type = type }, x), this.ColumnText(new RefColumn() { Type = type }, y), m_CollationType);
                if (ret != 0)
                {
                    return ret;
                }
            }
            // Id breaks the last tie, so two rows with identical texts still get a fixed order.
            return x.Id - y.Id;
        }

        /// <summary>ID が同じか</summary>
        public bool EqualsByKey(BEMgr x, BEMgr y)
        {
            return x.Id == y.Id;
        }

        /// <summary>会計区分はすべて表示します（入力できない会計区分は呼び出し側が除きます）。</summary>
        public bool GetDisplayMode(BEMgr entity)
        {
            return true;
        }
    }
}
