using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	public partial class BEInputSlipData
	{
		/// <summary>
		/// 貸方側モデルのデータアクセサです。
		/// </summary>
		private class CrDataAccessor : IInputSlipDataAllAccessor
		{
			/// <summary>
			/// The credit view holds a reference to the line, not a copy, so every setter below
			/// writes straight into the owning instance.
			/// </summary>
			private readonly BEInputSlipData m_Data;

			/// <summary>
			/// 各フィールドの設定とアクセスを行なうインスタンスを新規に初期化します。
			/// </summary>
			/// <param name="inputSlipData">伝票明細データ</param>
			public CrDataAccessor(BEInputSlipData inputSlipData)
			{
				// The line is stored as passed, with no null check. A view over null fails only
				// when one of its members is first used.
				this.m_Data = inputSlipData;
			}

			#region IInputSlipDataAccessor IF

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方銀行振込転送区分(<see cref="BEInputSlipData.CrBankTransferState"/>)に
			/// 作用します。
			/// </summary>
			public BankTransferState BankTransferState
			{
				get { return this.m_Data.CrBankTransferState; }
				set { this.m_Data.CrBankTransferState = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方事業ID(<see cref="BEInputSlipData.CrBuId"/>)に
			/// 作用します。
			/// </summary>
			public int BuId
			{
				get { return this.m_Data.CrBuId; }
				set { this.m_Data.CrBuId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方補助科目・中科目ID(<see cref="BEInputSlipData.CrHojoId"/>)に
			/// 作用します。
			/// </summary>
			public int HojoId
			{
				get { return this.m_Data.CrHojoId;}
				set { this.m_Data.CrHojoId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方仕訳ID(<see cref="BEInputSlipData.CrId"/>)に
			/// 作用します。
			/// </summary>
			public int Id
			{
				get { return this.m_Data.CrId; }
				set { this.m_Data.CrId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方手動入力フラグ(<see cref="BEInputSlipData.IsManualSetCrTaxCalcMode"/>)
			/// に作用します。
			/// </summary>
			public bool IsManualSetTaxCalcMode
			{
				get { return this.m_Data.IsManualSetCrTaxCalcMode; }
				// This is the only path shown that sets IsManualSetCrTaxCalcMode, since the
				// owner's setter is private and this nested class can reach it.
				set { this.m_Data.IsManualSetCrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方主科目ID(<see cref="BEInputSlipData.CrKmkId"/>)に
			/// 作用します。
			/// </summary>
			public int KmkId
			{
				get { return this.m_Data.CrKmkId; }
				set { this.m_Data.CrKmkId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方仕訳ID(<see cref="BEInputSlipData.DrId" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public int MatchId
			{
				// MatchId reads and writes the debit entry ID, the mirror of the debit view, so
				// pairing works the same from either side.
				get { return this.m_Data.DrId; }
				set { this.m_Data.DrId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方金額(<see cref="BEInputSlipData.DrMoney" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public decimal MatchMoney
			{
				get { return this.m_Data.DrMoney; }
				// Writing MatchMoney through the credit view changes DrMoney. Money is the member
				// that changes CrMoney.
				set { this.m_Data.DrMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方税計算モード(<see cref="BEInputSlipData.DrTaxCalcMode" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public TaxCalcMode MatchTaxCalcMode
			{
				get { return this.m_Data.DrTaxCalcMode; }
				// MatchTaxCalcMode sets the debit mode but leaves IsManualSetDrTaxCalcMode alone.
				// That flag moves only through the debit view.
				set { this.m_Data.DrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方消費税額(<see cref="BEInputSlipData.DrTaxMoney" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public decimal MatchTaxMoney
			{
				get { return this.m_Data.DrTaxMoney; }
				// MatchTaxMoney touches only DrTaxMoney. DrTaxOrgMoney is not reachable through
				// the credit view.
				set { this.m_Data.DrTaxMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方金額(<see cref="BEInputSlipData.CrMoney" />)に
			/// 作用します。
			/// </summary>
			public decimal Money
			{
				get { return this.m_Data.CrMoney; }
				set { this.m_Data.CrMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方予備1(<see cref="BEInputSlipData.CrReserve1" />)に
			/// 作用します。
			/// </summary>
			public int Reserve1
			{
				get { return this.m_Data.CrReserve1; }
				set { this.m_Data.CrReserve1 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方予備2(<see cref="BEInputSlipData.CrReserve2" />)に
			/// 作用します。
			/// </summary>
			public int Reserve2
			{
				get { return this.m_Data.CrReserve2; }
				set { this.m_Data.CrReserve2 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方予備3(<see cref="BEInputSlipData.CrReserve3" />)に
			/// 作用します。
			/// </summary>
			public int Reserve3
			{
				get { return this.m_Data.CrReserve3; }
				set { this.m_Data.CrReserve3 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方小科目ID(<see cref="BEInputSlipData.CrShoId" />)に
			/// 作用します。
			/// </summary>
			public int ShoId
			{
				get { return this.m_Data.CrShoId; }
				set { this.m_Data.CrShoId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方スタンプ(<see cref="BEInputSlipData.CrStamp" />)に
			/// 作用します。
			/// </summary>
			public StampMode Stamp
			{
				get { return this.m_Data.CrStamp; }
				set { this.m_Data.CrStamp = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方税計算モード(<see cref="BEInputSlipData.CrTaxCalcMode" />)に
			/// 作用します。
			/// </summary>
			public TaxCalcMode TaxCalcMode
			{
				get { return this.m_Data.CrTaxCalcMode; }
				set { this.m_Data.CrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方税区分ID(<see cref="BEInputSlipData.CrTaxClassId" />)に
			/// 作用します。
			/// </summary>
			public int TaxClassId
			{
				get { return this.m_Data.CrTaxClassId; }
				set { this.m_Data.CrTaxClassId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方消費税科目ID(<see cref="BEInputSlipData.CrTaxKmkId" />)に
			/// 作用します。
			/// </summary>
			public int TaxKmkId
			{
				get { return this.m_Data.CrTaxKmkId; }
				set { this.m_Data.CrTaxKmkId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方消費税額(<see cref="BEInputSlipData.CrTaxMoney" />)に
			/// 作用します。
			/// </summary>
			public decimal TaxMoney
			{
				get { return this.m_Data.CrTaxMoney; }
				set { this.m_Data.CrTaxMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方自動計算消費税額(<see cref="BEInputSlipData.CrTaxOrgMoney"/>)に
			/// 作用します。
			/// </summary>
			public decimal TaxOrgMoney
			{
				get { return this.m_Data.CrTaxOrgMoney; }
				set { this.m_Data.CrTaxOrgMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)のフィールドに作用します。
			/// 消費税を内税方式で再計算したときに、
			/// 課税→課税対象外に切替る場合、特例で課税区分を10％課税には切替するか
			/// </summary>
			public bool NeedsSwitchTaxClassForInvoice
			{
				// The flag is read-only here and is shared with the debit view. It does not depend
				// on the side, so both views always return the same value.
				get { return this.m_Data.NeedsSwitchTaxClassForInvoice; }
			}

			#endregion

			#region IInputSlipDataAllAccessor IF

			/// <summary>
			/// 指定された補助科目(<see cref="BEHojoSimple"/>)に設定されている貸方税区分IDを取得します。
			/// </summary>
			public int GetDefaultTaxClassId(BEHojoSimple hojo)
			{
				// The hojo argument must not be null; a null fails with an argument-null
				// exception.
				if (hojo == null)
				{
					throw AccExceptionFactory.CreateArgumentNullException("hojo");
				}

				// This returns the credit default from the sub-account. The debit view returns
				// DrTaxClassId from the same object.
				return hojo.CrTaxClassId;
			}

			/// <summary>
			/// 指定された科目に設定されている貸方税区分IDを取得します。
			/// </summary>
			public int GetDefaultTaxClassId(BEKmk kmk)
			{
				if (kmk == null)
				{
					throw AccExceptionFactory.CreateArgumentNullException("kmk");
				}

				// This returns the credit default from the account. A caller holding the wrong
				// view would get the debit default instead, with no error.
				return kmk.CrTaxClassId;
			}

			#endregion
		}
	}
}
