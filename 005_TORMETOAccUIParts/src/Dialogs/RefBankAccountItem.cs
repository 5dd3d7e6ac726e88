/*
 * Supplies a reference-list dialog with the data it needs to show company bank accounts in two
 * columns, code and name. It provides cell text per column, a sort order per column, key equality
 * and an "unspecified" placeholder. String comparisons use the collation type fixed at
 * construction. Sorting uses the chosen column first, then the other column, then Id.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会社銀行口座参照アダプタクラス
    /// </summary>
    internal class RefBankAccountItem : IRefEntityAdapter<BEBankAccount>, IRefEntityAdapterUnspecifiedItem<BEBankAccount>
    {
        /// <summary>
        /// Set once in the constructor; every string comparison in Compare uses it.
        /// </summary>
        private DatabaseCollationType m_CollationType;

        public RefBankAccountItem( DatabaseCollationType collationType )
        {
            m_CollationType = collationType;
        }

        #region IRefEntityAdapter メンバ

        public string Text
        {
            get { return "会社口座"; }
        }
        
        public RefColumn[] Columns
        {
            get
            {
                // A fresh array on each read; codes are typed with the IME off, names in hiragana.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Name, Text="名称", Width=-2, ImeMode=ImeMode.Hiragana },
                };
            }
        }

        public string SectionName
        {
            get { return "Ref_BankAccount"; }
        }

        public bool IsExMode { get; set; }

        /// <summary>
        /// Only Code and Name are mapped; any other column type throws TormetoException.
        /// </summary>
        public string ColumnText( RefColumn col, BEBankAccount entity )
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
		/// Example: sorting by Name, two accounts both named "Main" are then ordered by Code, and
		/// if the codes also match, the Id difference decides.
		/// </summary>
		public int Compare( RefColumn col, BEBankAccount x, BEBankAccount y )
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

			if ( c == 0 ) c = x.Id - y.Id;

			return c;
		}

		/// <summary>
		/// Equality is by Id only, not by code or name.
		/// </summary>
		public bool EqualsByKey( BEBankAccount x, BEBankAccount y )
		{
            return x.Id == y.Id;
		}

        public bool GetDisplayMode( BEBankAccount entity )
        {
            return true;
        }

        #endregion

        #region IRefEntityAdapterUnspecifiedItem メンバー

        /// <summary>
        /// Each read builds a new placeholder whose only set property is Name, "指定なし".
        /// </summary>
        public BEBankAccount UnspecifiedItem
        {
            get { return new BEBankAccount { Name = "指定なし" }; }
        }

        #endregion
    }
}
