/*
 * Supplies a reference-list dialog with the data it needs to show cash-flow items as code and name
 * columns. It provides cell text, a per-column sort order, equality by Id and an "unspecified"
 * placeholder. The collation type given to the constructor drives every string comparison. The
 * sort uses the chosen column, then the other text column, then Id.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// キャッシュフロー項目参照アダプタクラス
    /// </summary>
    internal class RefCashFlowItem : IRefEntityAdapter<BECashFlowItem>, IRefEntityAdapterUnspecifiedItem<BECashFlowItem>
    {
        /// <summary>
        /// Stored once by the constructor and read by Compare for each string comparison.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefCashFlowItem( DatabaseCollationType collationType )
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text
        {
            get { return "キャッシュ・フロー項目"; }
        }

        public string SectionName
        {
            get { return "Ref_CashFlowItem"; }
        }

        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                // Rebuilt on each read; the code column uses IME off and the name column uses
                // hiragana.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Name, Text="名称", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        /// <summary>
        /// Column types other than Code and Name throw TormetoException.
        /// </summary>
        public string ColumnText( RefColumn col, BECashFlowItem entity )
        {
            switch ( col.Type )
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
		/// Example: sorting by Code with codes "100" and "100" and names "Cash" and "Deposit", the
		/// Name comparison decides the order.
		/// </summary>
		public int Compare( RefColumn col, BECashFlowItem x, BECashFlowItem y )
		{
			int c = 0;
			switch ( col.Type )
			{
				case RefColumnType.Code:
					c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
					if ( c == 0 ) c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
					break;

				case RefColumnType.Name:
					c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
					if ( c == 0 ) c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
					break;

				default:
					throw new TormetoException();
			}

			// The last tie-breaker, used when code and name both match.
			if ( c == 0 ) c = x.Id - y.Id;

			return c;
		}

		/// <summary>
		/// Identity is the Id alone.
		/// </summary>
		public bool EqualsByKey( BECashFlowItem x, BECashFlowItem y )
		{
            return x.Id == y.Id;
		}

        public bool GetDisplayMode( BECashFlowItem entity )
        {
            return true;
        }

        #endregion

        #region IRefEntityAdapterUnspecifiedItem メンバー

        /// <summary>
        /// A new placeholder on each read, with only Name set to "指定なし".
        /// </summary>
        public BECashFlowItem UnspecifiedItem
        {
            get { return new BECashFlowItem { Name = "指定なし" }; }
        }

        #endregion
    }
}
