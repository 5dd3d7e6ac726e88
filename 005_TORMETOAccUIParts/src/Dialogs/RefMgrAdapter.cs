using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 会計区分の業務固有の参照ダイアログアダプターです（コード、ｶﾅ索引、名称の列）。
	/// </summary>
	class RefMgrAdapter : IRefEntityAdapter<BEMgr>, IRefEntityAdapterUnspecifiedItem<BEMgr>
	{
		private DatabaseCollationType m_CollationType;

		public RefMgrAdapter(DatabaseCollationType collationType)
		{
			// 標準版モードを指定します。
			IsExMode = false;
			// IsExMode is set but not read anywhere in this class. Columns, ColumnText and Compare
			// behave the same in both modes.
			m_CollationType = collationType;
		}

		/// <summary>
		/// セクション名を取得します。
		/// </summary>
		public string SectionName
		{
			get
			{
				
				return "Ref_Mgr";
			}
		}

		/// <summary>
		/// ダイアログのタイトルを取得します。
		/// </summary>
		public string Text
		{
			get
			{
				return TermTool.会計区分;
			}
		}

		/// <summary>
		/// 詳細情報の取得を行うかどうかを取得・設定します。
		/// </summary>
		public bool IsExMode
		{
			get;
			set;
		}

		/// <summary>
		/// 参照先の業務固有の情報を格納した 
		/// RefColumn 型配列を取得します。
		/// </summary>
		public RefColumn[] Columns
		{
			get
			{
				// The columns are fixed at Code, Kana and Name.
				return new RefColumn[]
				{   
					new RefColumn() { Type = RefColumnType.Code, Text = "コード",		Width = -2, ImeMode = ImeMode.Off },
					new RefColumn() { Type = RefColumnType.Kana, Text = "ｶﾅ索引",		Width = -2, ImeMode = ImeMode.KatakanaHalf },
					new RefColumn() { Type = RefColumnType.Name, Text = "名称",		Width = -2, ImeMode = ImeMode.Hiragana },
				};
			}
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、一覧表の列セルの表示値を取得します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="entity">参照先の業務固有の情報</param>
		public string ColumnText(RefColumn col, BEMgr entity)
		{
			switch (col.Type)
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
		/// 指定した列をキーに、指定した業務エンティティオブジェクト 
		/// BEMgr を比較します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="x">比較対象の業務エンティティ。</param>
		/// <param name="y">比較対象の業務エンティティ。</param>
        public int Compare(RefColumn col, BEMgr x, BEMgr y)
        {
            int ret = 0;
            // The tie-break order matches the other adapters: the clicked column first, then the
            // remaining columns, then Id.
            switch (col.Type)
            {
                case RefColumnType.Code:
                    {
                        ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                        break;
                    }
                case RefColumnType.Kana:
                    {
                        ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                        break;
                    }
                case RefColumnType.Name:
                    {
                        ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }
                        if (ret == 0)
                        {
                            ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }
                        break;
                    }
                default:
                    {
                        throw new TormetoException();
                    }
            }
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

		/// <summary>
		/// 指定した業務エンティティオブジェクトのキーが等しいかどうかを取得します。
		/// </summary>
		public bool EqualsByKey(BEMgr x, BEMgr y)
		{
			return x.Id == y.Id;
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、エンティティの表示モードを取得します。
		/// </summary>
		/// <param name="entity">参照先の業務固有の情報</param>
		public bool GetDisplayMode(BEMgr entity)
		{
			// Every accounting unit is reported as displayable.
			return true;
		}

		/// <summary>
		/// 指定なしアイテムを取得します。
		/// </summary>
		public BEMgr UnspecifiedItem
		{
			// Unlike the account and sub-account adapters, this placeholder has no Name set, so
			// all its members keep their defaults.
			get { return new BEMgr(); }
		}
	}
}
