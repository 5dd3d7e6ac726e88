/*
 * Supplies a reference-list dialog with the data it needs to show business-analysis formula items
 * as code and name columns. It gives cell text per column, a per-column sort order and equality by
 * Id, with no "unspecified" placeholder. String ordering uses the collation type stored by the
 * constructor. Compare sorts by the chosen column, then the other one, then Id.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 経営分析計算式参照アダプタクラス
    /// </summary>
    internal class RefBusinessAnalysisItemAdapter : IRefEntityAdapter<BEBusinessAnalysisItem>
    {
        /// <summary>
        /// Fixed at construction; passed to every StringTool.Compare in Compare.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefBusinessAnalysisItemAdapter(DatabaseCollationType collationType)
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text
        {
            get { return "経営分析計算式"; }
        }

        public RefColumn[] Columns
        {
            get {
                // Built anew on each read, so callers receive their own RefColumn objects.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Name, Text="名称", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        public string SectionName
        {
            get { return "Ref_BusinessAnalysisItem"; }
        }

        public bool IsExMode { get; set; }

        /// <summary>
        /// Code and Name map to the entity's properties; any other column type throws
        /// TormetoException.
        /// </summary>
        public string ColumnText(RefColumn col, BEBusinessAnalysisItem entity)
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
        /// Example: sorting by Code with codes "A1" and "A1", the names decide; if those match too,
        /// the Id difference breaks the tie.
        /// </summary>
        public int Compare(RefColumn col, BEBusinessAnalysisItem x, BEBusinessAnalysisItem y)
        {
            int c = 0;
            switch (col.Type)
            {
                case RefColumnType.Code:
                    c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Name, y.Name, this.m_CollationType);
					break;

				case RefColumnType.Name:
					c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if (c == 0) c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
					break;

				default:
					throw new TormetoException();
			}

			// Reached only when both text columns tie.
			if ( c == 0 ) c = x.Id - y.Id;

			return c;
		}

		/// <summary>
		/// Two items are the same key when their Id values are equal.
		/// </summary>
		public bool EqualsByKey( BEBusinessAnalysisItem x, BEBusinessAnalysisItem y )
		{
            return x.Id == y.Id;
		}

        /// <summary>
        /// Every item is shown.
        /// </summary>
        public bool GetDisplayMode(BEBusinessAnalysisItem entity)
        {
            return true;
        }

        #endregion
    }
}
