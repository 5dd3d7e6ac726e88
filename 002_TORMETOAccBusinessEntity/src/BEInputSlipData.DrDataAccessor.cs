using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	public partial class BEInputSlipData
	{
		/// <summary>
		/// 借方側モデルのデータアクセサです。
		/// </summary>
		private class DrDataAccessor : IInputSlipDataAllAccessor
		{
			/// <summary>
			/// The debit view holds a reference, not a copy, so every setter below changes the
			/// owning line at once.
			/// </summary>
			private readonly BEInputSlipData m_Data;

			/// <summary>
			/// 各フィールドの設定とアクセスを行なうインスタンスを新規に初期化します。
			/// </summary>
			/// <param name="inputSlipData">伝票明細データ</param>
			public DrDataAccessor(BEInputSlipData inputSlipData)
			{
				// The line is stored as passed, with no null check. A view over null fails only
				// when one of its members is first used.
				this.m_Data = inputSlipData;
			}

			#region IInputSlipDataAccessor IF

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方銀行振込転送区分(<see cref="BEInputSlipData.DrBankTransferState"/>)に
			/// 作用します。
			/// </summary>
			public BankTransferState BankTransferState
			{
				get { return this.m_Data.DrBankTransferState; }
				set { this.m_Data.DrBankTransferState = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方事業ID(<see cref="BEInputSlipData.DrBuId"/>)に
			/// 作用します。
			/// </summary>
			public int BuId
			{
				get { return this.m_Data.DrBuId; }
				set { this.m_Data.DrBuId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方補助科目・中科目ID(<see cref="BEInputSlipData.DrHojoId"/>)に
			/// 作用します。
			/// </summary>
			public int HojoId
			{
				get { return this.m_Data.DrHojoId;}
				set { this.m_Data.DrHojoId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方仕訳ID(<see cref="BEInputSlipData.DrId"/>)に
			/// 作用します。
			/// </summary>
			public int Id
			{
				get { return this.m_Data.DrId; }
				set { this.m_Data.DrId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方手動入力フラグ(<see cref="BEInputSlipData.IsManualSetDrTaxCalcMode"/>)
			/// に作用します。
			/// </summary>
			public bool IsManualSetTaxCalcMode
			{
				get { return this.m_Data.IsManualSetDrTaxCalcMode; }
				// IsManualSetDrTaxCalcMode has a private setter on the owner. This nested class
				// can still set it, which makes the views the only writers of the flag shown here.
				set { this.m_Data.IsManualSetDrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方主科目ID(<see cref="BEInputSlipData.DrKmkId"/>)に
			/// 作用します。
			/// </summary>
			public int KmkId
			{
				get { return this.m_Data.DrKmkId; }
				set { this.m_Data.DrKmkId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方仕訳ID(<see cref="BEInputSlipData.CrId" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public int MatchId
			{
				// MatchId reads and writes the credit-side entry ID, so code working through the
				// debit view can pair itself with the opposite side.
				get { return this.m_Data.CrId; }
				set { this.m_Data.CrId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方金額(<see cref="BEInputSlipData.CrMoney" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public decimal MatchMoney
			{
				// Writing MatchMoney through the debit view changes CrMoney, not DrMoney. Money is
				// the member that changes the debit amount.
				get { return this.m_Data.CrMoney; }
				set { this.m_Data.CrMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方税計算モード(<see cref="BEInputSlipData.CrTaxCalcMode" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public TaxCalcMode MatchTaxCalcMode
			{
				// MatchTaxCalcMode sets the credit mode but leaves IsManualSetCrTaxCalcMode alone.
				// Only IsManualSetTaxCalcMode on the credit view moves that flag.
				get { return this.m_Data.CrTaxCalcMode; }
				set { this.m_Data.CrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の貸方消費税額(<see cref="BEInputSlipData.CrTaxMoney" />)に
			/// 作用します。
			/// </summary>
			/// <remarks>
			/// 他側モデルの貸借区分の値に作用します。
			/// </remarks>
			public decimal MatchTaxMoney
			{
				get { return this.m_Data.CrTaxMoney; }
				// MatchTaxMoney touches only CrTaxMoney. CrTaxOrgMoney is not reachable through
				// the debit view.
				set { this.m_Data.CrTaxMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方金額(<see cref="BEInputSlipData.DrMoney" />)に
			/// 作用します。
			/// </summary>
			public decimal Money
			{
				get { return this.m_Data.DrMoney; }
				set { this.m_Data.DrMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方予備1(<see cref="BEInputSlipData.DrReserve1" />)に
			/// 作用します。
			/// </summary>
			public int Reserve1
			{
				get { return this.m_Data.DrReserve1; }
				set { this.m_Data.DrReserve1 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方予備2(<see cref="BEInputSlipData.DrReserve2" />)に
			/// 作用します。
			/// </summary>
			public int Reserve2
			{
				get { return this.m_Data.DrReserve2; }
				set { this.m_Data.DrReserve2 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方予備3(<see cref="BEInputSlipData.DrReserve3" />)に
			/// 作用します。
			/// </summary>
			public int Reserve3
			{
				get { return this.m_Data.DrReserve3; }
				set { this.m_Data.DrReserve3 = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方小科目ID(<see cref="BEInputSlipData.DrShoId" />)に
			/// 作用します。
			/// </summary>
			public int ShoId
			{
				get { return this.m_Data.DrShoId; }
				set { this.m_Data.DrShoId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方スタンプ(<see cref="BEInputSlipData.DrStamp" />)に
			/// 作用します。
			/// </summary>
			public StampMode Stamp
			{
				get { return this.m_Data.DrStamp; }
				set { this.m_Data.DrStamp = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方税計算モード(<see cref="BEInputSlipData.DrTaxCalcMode" />)に
			/// 作用します。
			/// </summary>
			public TaxCalcMode TaxCalcMode
			{
				get { return this.m_Data.DrTaxCalcMode; }
				set { this.m_Data.DrTaxCalcMode = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方税区分ID(<see cref="BEInputSlipData.DrTaxClassId" />)に
			/// 作用します。
			/// </summary>
			public int TaxClassId
			{
				get { return this.m_Data.DrTaxClassId; }
				set { this.m_Data.DrTaxClassId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方消費税科目ID(<see cref="BEInputSlipData.DrTaxKmkId" />)に
			/// 作用します。
			/// </summary>
			public int TaxKmkId
			{
				get { return this.m_Data.DrTaxKmkId; }
				set { this.m_Data.DrTaxKmkId = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方消費税額(<see cref="BEInputSlipData.DrTaxMoney" />)に
			/// 作用します。
			/// </summary>
			public decimal TaxMoney
			{
				get { return this.m_Data.DrTaxMoney; }
				set { this.m_Data.DrTaxMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得・設定した際に、
			/// 伝票明細(<see cref="BEInputSlipData"/>)の借方自動計算消費税額(<see cref="BEInputSlipData.DrTaxOrgMoney"/>)に
			/// 作用します。
			/// </summary>
			public decimal TaxOrgMoney
			{
				get { return this.m_Data.DrTaxOrgMoney; }
				set { this.m_Data.DrTaxOrgMoney = value; }
			}

			/// <summary>
			/// このインスタンスを取得した際に、(<see cref="BEInputSlipData"/>)のフィールドに作用します。
			/// 消費税を内税方式で再計算したときに、
			/// 課税→課税対象外に切替る場合、特例で課税区分を10％課税には切替するか
			/// </summary>
			public bool NeedsSwitchTaxClassForInvoice
			{
				// The flag is read-only here, so it can only be set on the line itself. Both views
				// return the same single value, because the flag does not depend on the side.
				get { return this.m_Data.NeedsSwitchTaxClassForInvoice; }
			}

			#endregion

			#region IInputSlipDataAllAccessor IF

			/// <summary>
			/// 指定された補助科目(<see cref="BEHojoSimple"/>)に設定されている借方税区分IDを取得します。
			/// </summary>
			public int GetDefaultTaxClassId(BEHojoSimple hojo)
			{
				// The hojo argument must not be null; a null fails with an argument-null
				// exception.
				if (hojo == null)
				{
					throw AccExceptionFactory.CreateArgumentNullException("hojo");
				}

				// This returns the debit default from the sub-account. The credit view returns
				// CrTaxClassId from the same object.
				return hojo.DrTaxClassId;
			}

			/// <summary>
			/// 指定された科目に設定されている借方税区分IDを取得します。
			/// </summary>
			public int GetDefaultTaxClassId(BEKmk kmk)
			{
				if (kmk == null)
				{
					throw AccExceptionFactory.CreateArgumentNullException("kmk");
				}

				// This returns the debit default from the account. The credit view reads
				// CrTaxClassId, so the view chosen decides which default is used.
				return kmk.DrTaxClassId;
			}

			#endregion
		}
	}
}
