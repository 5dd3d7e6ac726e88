/*
 * Builds adapters that tell a reference (lookup) dialog how to show, sort and match one kind of
 * business entity. The attribute class's CreateAdapter methods map the requested entity type to a
 * concrete adapter. Each adapter supplies a section name, a title, column definitions, the cell
 * text for each column, a column-keyed comparison and a key equality test. The collation type
 * given at construction is passed to StringTool.Compare for string comparisons, so list order
 * follows the database collation. IsExMode starts false and, in some adapters, changes the
 * columns, the section name or the cell values, so callers must set it before reading those.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.ApplicationIntegration;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework.FastPrint;
using TORMETO.OutputTools;
using TORMETO.Acc.BusinessEntity.SpecialResource;
using TORMETO.BaseFramework.Data;
using TORMETO.Acc.ClCommon;
using TORMETO.TaxProcessor;
using System.Data.Common;
using TORMETO.BaseFramework.Bank;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 業務エンティティの型に応じた参照ダイアログアダプターを作成します。
	/// </summary>
	internal sealed class AccRefDialogAdapterAttribute : Attribute
	{
		/// <summary>
		/// 指定した業務エンティティの型に対応するアダプターを作成します。
		/// </summary>
		/// <param name="collationType">照合順序。</param>
		public IRefEntityAdapter<T> CreateAdapter<T>(DatabaseCollationType collationType) where T : BusinessEntityBase
		{
			// Types are matched by exact equality, so a subclass of a listed entity type gets no
			// adapter, and the first matching branch wins. The "as" cast gives null instead of
			// throwing when the created adapter does not implement IRefEntityAdapter<T> for the
			// requested T, so callers see the same null as for an unlisted type.
			Type type = typeof(T);
			if (type == typeof(BEKmk))
			{
				return new RefKmkAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEHojo))
			{
				return new RefHojoAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBu))
			{
				return new RefBuAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBuEx))
			{
				return new RefBuExAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEMgr))
			{
				return new RefMgrAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEMgrEx))
			{
				return new RefMgrExAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEMgr))
			{
				return new RefMgrAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BETaxClass))
			{
				// Unlike the other adapters built here, this one is created without the collation
				// type.
				return new RefTaxClassAdapter() as IRefEntityAdapter<T>;
			}
			if (type == typeof(BERem))
			{
				return new RefRemAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEAuto))
			{
				return new RefAutoAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEKmkAttribute))
			{
				return new RefKmkAttributeAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEHojoSimple))
			{
				return new RefHojoSimpleAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BECashFlowItem))
			{
				return new RefCashFlowItem(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEFinancingItem))
			{
				return new RefFinancingItem(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEAllocationPattern))
			{
				return new RefAllocationPatternItem(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBankAccount))
			{
				return new RefBankAccountItem(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBusinessAnalysisItem))
			{
				return new RefBusinessAnalysisItemAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBusinessAnalysisTotalItem))
			{
				return new RefBusinessAnalysisTotalItemAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEEBJournalSetting))
			{
				return new RefEBJournalSettingAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEForeignCurrency))
			{
				return new RefForeignCurrencyAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEExchangeRate))
			{
				return new RefExchangeRateAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEExchangePattern))
			{
				return new RefExchangePatternAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEBuGroup))
			{
				return new RefBuGroupAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEAllocationBasis))
			{
				return new RefAllocationBasisAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BERefEntityEx))
			{
				return new RefEntityExAdapter(collationType) as IRefEntityAdapter<T>;
			}
			if (type == typeof(BEAllocationCalculatedItem))
			{
				return new RefAllocationCalculatedItemAdapter(collationType) as IRefEntityAdapter<T>;
			}
			// Any type not listed above falls through to null, BEReserve included, so callers must
			// check the result before using it.
			return null;
		}

		/// <summary>
		/// 会社情報を使用して、指定した業務エンティティの型に対応するアダプターを作成します。
		/// </summary>
		/// <param name="comp">会社情報。</param>
		/// <param name="collationType">照合順序。</param>
		public IRefEntityAdapter<T> CreateAdapter<T>(BEComp comp, DatabaseCollationType collationType) where T : BusinessEntityBase
		{
			// This overload serves only BEReserve, whose adapter also needs the company entity.
			// Every other type returns null here, even one the collation-only overload supports,
			// so callers must choose the overload by entity type.
			Type type = typeof(T);
			if (type == typeof(BEReserve))
			{
				return new RefReserveAdapter(comp, collationType) as IRefEntityAdapter<T>;
			}
			return null;
		}
	}

	/// <summary>
	/// 勘定科目の業務固有の参照ダイアログアダプターです。
	/// </summary>
	class RefKmkAdapter : IRefEntityAdapter<BEKmk>, IRefEntityAdapterUnspecifiedItem<BEKmk>
	{
		/// <summary>
		/// The collation passed to every StringTool.Compare call in this adapter, so sorting
		/// follows the database's rules. It is set once in the constructor and not changed
		/// afterwards.
		/// </summary>
		private DatabaseCollationType m_CollationType;

		/// <summary>
		/// インスタンスを作成します。
		/// </summary>
		public RefKmkAdapter(DatabaseCollationType collationType)
		{
			// 標準版モードを指定します。
			IsExMode = false;
			m_CollationType = collationType;
		}

		/// <summary>
		/// セクション名を取得します。
		/// </summary>
		public string SectionName
		{
			get
			{
				// The section name is fixed and does not follow IsExMode, unlike the sub-account
				// adapter's.
				return "Ref_Kmk";
			}
		}

		/// <summary>
		/// ダイアログのタイトルを取得します。
		/// </summary>
		public string Text
		{
			get
			{
				return "勘定科目";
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
				// Both modes return the same three columns. The mode shows up only in ColumnText
				// and Compare, where the name column reads FormalName instead of Name. A new array
				// is built on each read, so a caller that changes the returned columns does not
				// affect later reads.
				if (IsExMode)
				{
					return new RefColumn[]
					{
						new RefColumn() { Type = RefColumnType.Code,	Text = "コード",		Width = -2, ImeMode = ImeMode.Off },
                        new RefColumn() { Type = RefColumnType.Kana,	Text = "ｶﾅ索引",		Width = -2, ImeMode = ImeMode.KatakanaHalf },
						new RefColumn() { Type = RefColumnType.Name,	Text = "名称",		Width = -2, ImeMode = ImeMode.Hiragana },
					};
				}
				else
				{
					return new RefColumn[]
					{
						new RefColumn() { Type = RefColumnType.Code,	Text = "コード",		Width = -2, ImeMode = ImeMode.Off },
						new RefColumn() { Type = RefColumnType.Kana,	Text = "ｶﾅ索引",		Width = -2, ImeMode = ImeMode.KatakanaHalf },
						new RefColumn() { Type = RefColumnType.Name,	Text = "名称",		Width = -2, ImeMode = ImeMode.Hiragana },
					};
				}
			}
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、一覧表の列セルの表示値を取得します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="entity">参照先の業務固有の情報</param>
		public string ColumnText(RefColumn col, BEKmk entity)
		{
			// The cell value is picked by the column's type, not by its position in Columns, so
			// reordering the column array needs no change here.
			switch (col.Type)
			{
				case RefColumnType.Code:
                    return entity.Code;
				case RefColumnType.Kana:
					return entity.Kana;
				case RefColumnType.Name:
					// In the detailed mode the name column shows the formal name, and Compare
					// sorts this column on the same field, so the sorted order matches the visible
					// text.
					if (IsExMode)
					{
						return entity.FormalName;
					}
					else
					{
						return entity.Name;
					}
				default:
					// Column types other than code, kana and name throw, so Columns and this
					// switch must be kept in step when a column is added.
					throw new TormetoException();
			}
		}

		/// <summary>
		/// 指定した列をキーに、指定した業務エンティティオブジェクト 
		/// BEKmk を比較します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="x">比較対象の業務エンティティ。</param>
		/// <param name="y">比較対象の業務エンティティ。</param>
        public int Compare(RefColumn col, BEKmk x, BEKmk y)
        {
            // Comparison is lexicographic over a fixed chain: the selected column decides first,
            // then the other two text fields, then Id. For example, sorting by code, two accounts
            // with Code "100" and kana "ｱ" and "ｲ" are ordered by kana. Under a collation that
            // ranks "ｱ" first, that row comes first.
            int ret = 0;
            switch (col.Type)
            {
                case RefColumnType.Code:
                    {
                        // Codes are compared as strings under the collation, not as numbers, so
                        // "10" and "9" are ordered as text.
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
                        if (IsExMode)
                        {
                            // In the detailed mode FormalName is compared first, matching what
                            // ColumnText displays for this column. Code and then kana break ties.
                            ret = StringTool.Compare(x.FormalName, y.FormalName, m_CollationType);
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                            }
                        }
                        else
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
                        }
                        break;
                    }
                default:
                    {
                        throw new TormetoException();
                    }
            }
            // When every text field ties, the Id difference still orders the two entities, so rows
            // with identical text sort consistently. Only entities with the same Id compare as
            // equal, which agrees with EqualsByKey.
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

		/// <summary>
		/// 指定した業務エンティティオブジェクトのキーが等しいかどうかを取得します。
		/// </summary>
		public bool EqualsByKey(BEKmk x, BEKmk y)
		{
			// Equality uses Id alone and ignores code and names, so two instances of the same
			// record still match after their text has been edited.
			return x.Id == y.Id;
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、エンティティの表示モードを取得します。
		/// </summary>
		/// <param name="entity">参照先の業務固有の情報</param>
		public bool GetDisplayMode(BEKmk entity)
		{
			// Unlike the sub-account and department adapters, which always return true, this one
			// takes the display mode from the entity itself.
			return entity.DisplayMode;
		}

		/// <summary>
		/// 指定なしアイテムを取得します。
		/// </summary>
		public BEKmk UnspecifiedItem
		{
			// Each read creates a new placeholder with only Name set, so repeated reads give
			// distinct objects. Whether EqualsByKey matches it against another entity depends on
			// the default Id of a new BEKmk.
			get { return new BEKmk() { Name = "指定なし" }; }
		}
	}

	/// <summary>
	/// 補助科目の業務固有の参照ダイアログアダプターです。
	/// </summary>
	class RefHojoAdapter : IRefEntityAdapter<BEHojo>, IRefEntityAdapterUnspecifiedItem<BEHojo>
	{
		/// <summary>
		/// The collation used by every string comparison in this adapter. It is fixed at
		/// construction.
		/// </summary>
		private DatabaseCollationType m_CollationType;

		public RefHojoAdapter(DatabaseCollationType collationType)
		{
			// 標準版モードを指定します。
			IsExMode = false;
			m_CollationType = collationType;
		}

		/// <summary>
		/// セクション名を取得します。
		/// </summary>
		public string SectionName
		{
			get
			{
				// The section name follows IsExMode, so it must be read after the mode has been
				// set, or the standard name is returned.
				if (IsExMode)
				{
					return "Ref_HojoEx";
				}
				else
				{
					return "Ref_Hojo";
				}
			}
		}

		/// <summary>
		/// ダイアログのタイトルを取得します。
		/// </summary>
		public string Text
		{
			get
			{
				return "補助科目";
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
				// The detailed mode adds address, phone and fax as Text1 to Text3 after the three
				// standard columns. ColumnText and Compare accept those column types only in this
				// mode.
				if (IsExMode)
				{
					return new RefColumn[]
					{
						new RefColumn() { Type = RefColumnType.Code,  Text = "コード",		Width = -2, ImeMode = ImeMode.Off },
						new RefColumn() { Type = RefColumnType.Kana,  Text = "ｶﾅ索引",		Width = -2, ImeMode = ImeMode.KatakanaHalf },
						new RefColumn() { Type = RefColumnType.Name,  Text = "名称",		Width = -2, ImeMode = ImeMode.Hiragana },
						new RefColumn() { Type = RefColumnType.Text1,Text = "住所",		Width = -2, ImeMode = ImeMode.Hiragana },
						new RefColumn() { Type = RefColumnType.Text2,Text = "電話番号",	Width = -2, ImeMode = ImeMode.Hiragana },
						new RefColumn() { Type = RefColumnType.Text3,Text = "FAX",		Width = -2, ImeMode = ImeMode.Hiragana },
					};
				}
				else
				{
					return new RefColumn[]
					{
						new RefColumn() { Type = RefColumnType.Code, Text = "コード",		Width = -2, ImeMode = ImeMode.Off },
						new RefColumn() { Type = RefColumnType.Kana, Text = "ｶﾅ索引",		Width = -2, ImeMode = ImeMode.KatakanaHalf },
						new RefColumn() { Type = RefColumnType.Name, Text = "名称",		Width = -2, ImeMode = ImeMode.Hiragana },
					};
				}
			}
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、一覧表の列セルの表示値を取得します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="entity">参照先の業務固有の情報</param>
		public string ColumnText(RefColumn col, BEHojo entity)
		{
			// 標準版ではRefColumnType.Text1以上はチェックしない
			if (IsExMode)
			{
				// In detailed mode each of the six column types maps to one entity value. An
				// unlisted type throws.
				switch (col.Type)
				{
					case RefColumnType.Code:
						return entity.Code;
					case RefColumnType.Kana:
						return entity.Kana;
					case RefColumnType.Name:
						return entity.Name;
					case RefColumnType.Text1:
						// The address cell joins Address1 and Address2 with one half-width space,
						// and Compare builds the same string, so sorting matches the shown text.
						// For example, "A1" and "B2" give "A1 B2". A null part is concatenated as
						// empty, which leaves only the space at one end.
						return entity.Address1 
                            //半角スペース区切り必須のため固定で入れる
#warning linkage:文字列追加禁止
                            + " " 

                            + entity.Address2;
					case RefColumnType.Text2:
						return entity.Tel;
					case RefColumnType.Text3:
						return entity.Fax;
					default:
						throw new TormetoException();
				}
			}
			else
			{
				// In standard mode the Text column types throw, since Columns does not list them
				// in this mode.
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
		}

		/// <summary>
		/// 指定した列をキーに、指定した業務エンティティオブジェクト 
		/// BEHojo を比較します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="x">比較対象の業務エンティティ。</param>
		/// <param name="y">比較対象の業務エンティティ。</param>
		public int Compare(RefColumn col, BEHojo x, BEHojo y)
        {
            int ret = 0;
            // In detailed mode the chosen column's value decides first. The remaining five values
            // follow in the order code, kana, name, address, phone, fax, with the one already used
            // skipped, and Id comes last.
            if (IsExMode)
			{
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
                            if (ret == 0)
                            {
                                // The address is compared as the space-joined string the cell
                                // shows, not as Address1 and Address2 separately. So "A" plus "B
                                // C" and "A B" plus "C" both produce "A B C" and tie at this step.
                                ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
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
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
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
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
                            }
                            break;
						}
					case RefColumnType.Text1:
						{
                            // When sorting by address, two rows whose joined address is the same,
                            // such as "A1 B2", fall back to code, then kana, name, phone and fax.
                            ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
                            }
                            break;
						}
					case RefColumnType.Text2:
						{
                            // Sorting by phone compares Tel as text under the collation, so
                            // numbers written in different formats are ordered by their
                            // characters, not their digits alone.
                            ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
                            }
                            break;
						}
					case RefColumnType.Text3:
						{
                            // Fax is the last column in the chain order, so when sorting by fax
                            // the chain ends with phone.
                            ret = StringTool.Compare(x.Fax, y.Fax, m_CollationType);
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Code, y.Code, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Name, y.Name, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Address1 + " " + x.Address2, y.Address1 + " " + y.Address2, m_CollationType);
                            }
                            if (ret == 0)
                            {
                                ret = StringTool.Compare(x.Tel, y.Tel, m_CollationType);
                            }
                            break;
						}
					default:
						throw new TormetoException();
				}
			}
			else
			{
				// Standard mode uses the same three-field chains as the account and department
				// adapters, with no address, phone or fax steps.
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
						throw new TormetoException();
				}
			}
            // As in the other adapters, the Id difference breaks any remaining tie, so only
            // entities with the same Id compare as equal.
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

		/// <summary>
		/// 指定した業務エンティティオブジェクトのキーが等しいかどうかを取得します。
		/// </summary>
		public bool EqualsByKey(BEHojo x, BEHojo y)
		{
			// Key equality uses Id only, matching the final tiebreak in Compare.
			return x.Id == y.Id;
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、エンティティの表示モードを取得します。
		/// </summary>
		/// <param name="entity">参照先の業務固有の情報</param>
		public bool GetDisplayMode(BEHojo entity)
		{
			// Every sub-account is reported with display mode true, and the entity's data is not
			// read.
			return true;
		}

		/// <summary>
		/// 指定なしアイテムを取得します。
		/// </summary>
		public BEHojo UnspecifiedItem
		{
			// A placeholder for the "unspecified" choice is created fresh on each read with only
			// Name set. Its other members keep their defaults.
			get { return new BEHojo() { Name = "指定なし" }; }
		}
	}

	/// <summary>
	/// 部門の業務固有の参照ダイアログアダプターです。
	/// </summary>
	class RefBuAdapter : IRefEntityAdapter<BEBu>, IRefEntityAdapterUnspecifiedItem<BEBu>
	{
		/// <summary>
		/// The collation for every string comparison in the department adapter. It is set in the
		/// constructor.
		/// </summary>
		private DatabaseCollationType m_CollationType;

		public RefBuAdapter(DatabaseCollationType collationType)
		{
			// 標準版モードを指定します。
			IsExMode = false;
			m_CollationType = collationType;
		}

		/// <summary>
		/// セクション名を取得します。
		/// </summary>
		public string SectionName
		{
			get
			{
				// The department section name is fixed and does not depend on IsExMode.
				return "Ref_Bu";
			}
		}

		/// <summary>
		/// ダイアログのタイトルを取得します。
		/// </summary>
		public string Text
		{
			get
			{
				return "部門";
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
				// Departments always show the same three columns whatever IsExMode holds. The
				// array is rebuilt on each read.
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
		public string ColumnText(RefColumn col, BEBu entity)
		{
			// The name column always reads Name here, since this adapter has no formal-name
			// variant. Other column types throw.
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
		/// BEBu を比較します。
		/// </summary>
		/// <param name="col">列定義情報。</param>
		/// <param name="x">比較対象の業務エンティティ。</param>
		/// <param name="y">比較対象の業務エンティティ。</param>
        public int Compare(RefColumn col, BEBu x, BEBu y)
        {
            int ret = 0;
            // The chains match the standard mode of the sub-account adapter: the chosen column
            // first, then the other two of code, kana and name, then Id.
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
            // When code, kana and name all tie, the Id difference decides the order, so only the
            // same Id gives zero.
            if (ret == 0)
            {
                ret = x.Id - y.Id;
            }
            return ret;
        }

		/// <summary>
		/// 指定した業務エンティティオブジェクトのキーが等しいかどうかを取得します。
		/// </summary>
		public bool EqualsByKey(BEBu x, BEBu y)
		{
			// Departments are matched by Id only, consistent with the last step of Compare.
			return x.Id == y.Id;
		}

		/// <summary>
		/// 指定した業務固有の情報を使用して、エンティティの表示モードを取得します。
		/// </summary>
		/// <param name="entity">参照先の業務固有の情報</param>
		public bool GetDisplayMode(BEBu entity)
		{
			// Every department is reported with display mode true, and the entity is not
			// consulted.
			return true;
		}

		/// <summary>
		/// 指定なしアイテムを取得します。
		/// </summary>
		public BEBu UnspecifiedItem
		{
			// Like the account and sub-account adapters, this placeholder has only Name set, so
			// its other members keep their defaults.
			get { return new BEBu() { Name = "指定なし" }; }
		}
	}
}
