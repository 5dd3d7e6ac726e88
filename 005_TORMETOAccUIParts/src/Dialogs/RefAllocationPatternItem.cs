/*
 * Supplies a reference-list dialog with everything it needs to show allocation patterns. This
 * includes the title, a settings section key and three columns (code, kana index, name), plus the
 * cell text for each column and a sort order per column. It also provides equality by key and a
 * placeholder entry meaning "unspecified". The collation type given to the constructor is stored
 * once and used by every string comparison, so sorting follows the database's collation. Compare
 * sorts by the chosen column, breaks ties with the other two text columns, and then falls back to
 * Id.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 配賦パターン参照アダプタクラス
    /// </summary>
    internal class RefAllocationPatternItem : IRefEntityAdapter<BEAllocationPattern>, IRefEntityAdapterUnspecifiedItem<BEAllocationPattern>
    {
        /// <summary>
        /// Set only in the constructor and read by each StringTool.Compare call in Compare.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefAllocationPatternItem( DatabaseCollationType collationType )
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text
        {
            get { return "配賦パターン"; }
        }

        public string SectionName
        {
            get { return "Ref_BEAllocationPattern"; }
        }

        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                // A new array is built on every read, so a caller that changes a returned
                // RefColumn does not affect later reads; the ImeMode values switch input off for
                // codes, to half-width katakana for the kana index and to hiragana for names.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Kana, Text="ｶﾅ索引", Width=-2, ImeMode=ImeMode.KatakanaHalf },
                    new RefColumn{ Type=RefColumnType.Name, Text="名称", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        /// <summary>
        /// Maps the column type to the matching property; any type other than Code, Kana or Name
        /// throws TormetoException.
        /// </summary>
        public string ColumnText( RefColumn col, BEAllocationPattern entity )
        {
            switch ( col.Type )
            {
                case RefColumnType.Code:
                    return entity.Code;

                case RefColumnType.Kana:
                    return entity.Kana;

                case RefColumnType.Name:
					return entity.Name;

                default:
					throw new TormetoException();
			}
		}

		/// <summary>
		/// Example with the Code column: two rows with Code "01" and equal Kana but Names "A" and
		/// "B" are ordered by Name; if all three strings tie, the Id difference decides.
		/// </summary>
		public int Compare( RefColumn col, BEAllocationPattern x, BEAllocationPattern y )
		{
			int c = 0;
			switch ( col.Type )
			{
				case RefColumnType.Code:
                    c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Kana, y.Kana, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Name, y.Name, this.m_CollationType);
                    break;

				case RefColumnType.Kana:
                    c = StringTool.Compare(x.Kana, y.Kana, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Name, y.Name, this.m_CollationType);
                    break;

				case RefColumnType.Name:
					c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if (c == 0) c = StringTool.Compare(x.Code, y.Code, this.m_CollationType);
                    if (c == 0) c = StringTool.Compare(x.Kana, y.Kana, this.m_CollationType);
					break;

				default:
					throw new TormetoException();
			}

			// Rows with different Id values end up with a nonzero result here even when every text
			// column ties.
			if ( c == 0 ) c = x.Id - y.Id;

			return c;
		}

		/// <summary>
		/// Identity depends on Id alone, so two instances with the same Id count as the same row
		/// even if their text differs.
		/// </summary>
		public bool EqualsByKey( BEAllocationPattern x, BEAllocationPattern y )
		{
            return x.Id == y.Id;
		}

        public bool GetDisplayMode( BEAllocationPattern entity )
        {
            return true;
        }

        #endregion

        #region IRefEntityAdapterUnspecifiedItem メンバー

        /// <summary>
        /// Each read returns a new object with only Name set to "指定なし"; every other property keeps
        /// whatever the type itself gives it.
        /// </summary>
        public BEAllocationPattern UnspecifiedItem
        {
            get { return new BEAllocationPattern { Name = "指定なし" }; }
        }

        #endregion
    }
}
