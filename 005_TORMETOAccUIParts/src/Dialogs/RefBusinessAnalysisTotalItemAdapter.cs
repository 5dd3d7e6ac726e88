/*
 * Supplies a reference-list dialog with the data it needs to show business-analysis aggregation
 * items in code and name columns. It provides cell text per column, a per-column sort order and
 * key equality. Both comparing and key equality go through StringTool with the collation type
 * stored at construction. Unlike the Id-keyed adapters around it, this one identifies an item by
 * its Code string. Its sort stops after the two text columns.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 経営分析集計項目参照アダプタクラス
    /// </summary>
    internal class RefBusinessAnalysisTotalItemAdapter : IRefEntityAdapter<BEBusinessAnalysisTotalItem>
    {
        /// <summary>
        /// Used by Compare and by EqualsByKey, so both ordering and identity follow this collation.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefBusinessAnalysisTotalItemAdapter(DatabaseCollationType collationType)
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text
        {
            get { return "経営分析集計項目"; }
        }

        public RefColumn[] Columns
        {
            get
            {
                // A new array on each read; the IME is off for codes and hiragana for names.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Name, Text="名称", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        public string SectionName
        {
            get { return "Ref_BusinessAnalysisTotalItem"; }
        }

        public bool IsExMode { get; set; }

        /// <summary>
        /// Any column type other than Code or Name throws TormetoException.
        /// </summary>
        public string ColumnText(RefColumn col, BEBusinessAnalysisTotalItem entity)
        {
            switch (col.Type)
            {
                case RefColumnType.Code:
                    return entity.Code;

                case RefColumnType.Name:
                    return entity.Name;

                default:
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// Example: sorting by Name, items named "Sales" with codes "10" and "20" are ordered by
        /// Code; if code and name both tie, the result is 0.
        /// </summary>
        public int Compare(RefColumn col, BEBusinessAnalysisTotalItem x, BEBusinessAnalysisTotalItem y)
        {
            int c = 0;
            switch (col.Type)
            {
                case RefColumnType.Code:
                    c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Name, y.Name, this.m_CollationType);
                    break;

                case RefColumnType.Name:
                    c = StringTool.Compare(x.Name, y.Name, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    break;

                default:
                    throw new TormetoException();
            }

            return c;
        }

        /// <summary>
        /// The key is Code compared under the stored collation, so two items whose codes the
        /// collation treats as equal count as the same item.
        /// </summary>
        public bool EqualsByKey(BEBusinessAnalysisTotalItem x, BEBusinessAnalysisTotalItem y)
        {
            return StringTool.Equals(x.Code, y.Code, this.m_CollationType);
        }

        /// <summary>
        /// Every item is displayed.
        /// </summary>
        public bool GetDisplayMode(BEBusinessAnalysisTotalItem entity)
        {
            return true;
        }

        #endregion
    }
}
