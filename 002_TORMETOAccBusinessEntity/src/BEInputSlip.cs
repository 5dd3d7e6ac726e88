/*
 * Represents one journal slip (a header plus a list of line entities) and the rules that keep each
 * line's account, sub-account, department, tax class, tax calculation mode and tax amount
 * consistent. The static Write/Clear/Adjust helpers act on one side of a line through an
 * IInputSlipDataAccessor and look up master data through an IInputSlipRefMasterContainer. A change
 * cascades downward: writing a Kmk resets or fills its Hojo, a Hojo its Sho, and each of these
 * resets the tax class and calculation mode, which in turn recompute the tax through CalcTaxMoney.
 * Each helper returns whether it changed anything. Instance members total both sides, renumber
 * lines, edit per-row text fields and validate the whole slip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳(BEInputSlip)エンティティクラスです。
	/// </summary>
	/// <remarks>
	/// 1つの仕訳を表します。
	/// </remarks>
	[Serializable()]
	public class BEInputSlip : BusinessEntityBase, IInputSlipDataList<BEInputSlipData>
	{
		/// <summary>
		/// 物理テーブル名です。
		/// </summary>
		public const string PhysicalTableName = "InputSlip";

		/// <summary>
		/// マスタ名です。
		/// </summary>
		public const string MasterName = "伝票";

		/// <summary>
		/// ヘッダエンティティを取得/設定します。
		/// </summary>
		public BEInputSlipHeader Header { get; set; }

		/// <summary>
		/// ボディエンティティの一覧を取得/設定します。
		/// </summary>
		/// <seealso cref="BEInputSlipData"/>
		public List<BEInputSlipData> DataList
		{
			get { return m_DataList; }
			set { m_DataList = value; }
		}

        /// <summary>
        /// 税抜金額欄が税計算の元金額をかどうかを取得/設定します。
        /// </summary>
        public bool TaxOrgMoneyCalcedByAs { get; set; }

        /// <summary>
        /// 仕訳番号を変更するかどうかを取得/設定します。
        /// </summary>
        [XmlIgnore]
        public bool ChangeJournalNumber { get; set; }

        /// <summary>
        /// 予備Idを取得/設定します。
        /// </summary>
        [XmlIgnore]
        public int ReserveId { get; set; }

        /// <summary>
        /// 基本貸借区分を取得/設定します。
        /// </summary>
        public DrCrMode MainDrCrMode { get; set; }

        /// <summary>
        /// 仕訳の経理状態を取得/設定します。
        /// </summary>
        public BEInputSlipKeiri Keiri { get; set; }

        /// <summary>
        /// 出納帳モードを取得/設定します。
        /// </summary>
        public bool FundTradeMode { get; set; }

        /// <summary>
        /// 型・スペックを取得/設定します。
        /// </summary>
        public SlipState SlipState { get; set; }

		/// <summary>
		/// 	 ボディエンティティの一覧を保持しています。
		/// </summary>
		[CustomClonableEntityItems(typeof(ICustomClonable))]
		private List<BEInputSlipData> m_DataList = new List<BEInputSlipData>();

        /// <summary>
        /// 無効な理由を保持しています。
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// <see cref="BEInputSlip"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BEInputSlip()
            : base()
        {
			// ヘッダーエンティティを初期化
			this.Header = new BEInputSlipHeader();
            // New slips start as Normal journals and Modifiable, with TaxOrgMoneyCalcedByAs on and
            // an empty line list from the field initializer.
            this.Header.JournalClass = JournalClass.Normal;
            this.TaxOrgMoneyCalcedByAs = true;
            this.SlipState = SlipState.Modifiable;
            this.Keiri = new BEInputSlipKeiri();
        }

		/// <summary>
		/// 正常であるか検証を行い、結果を返します。
		/// </summary>
		/// <returns>検証の成功: True, 失敗: False</returns>
		/// <remarks>
		/// ヘッダー、ボディのすべての項目について再検証します。
		/// </remarks>
		public bool Validate()
		{
			// ヘッダーの再検証
			if( !this.Header.Validate() )
			{
				// The header is checked before any line, so when both are invalid, the header's
				// message is the one kept.
				this.m_InvalidMessage = this.Header.GetInvalidMessage();
				return false;
			}

			// ボディエンティティの再検証
			BEInputSlipData inputSlipData = this.DataList.Find(
				delegate( BEInputSlipData item )
				{
					// Find stops at the first line whose own Validate fails, so only that line's
					// message is recorded and later lines are not checked.
					return !item.Validate();
				} );
			if( inputSlipData != null )
			{
				this.m_InvalidMessage = inputSlipData.GetInvalidMessage();
				return false;
			}

			return true;
		}

        /// <summary>
        /// 行番号を再設定する
        /// </summary>
        public void SetDataLineNumber()
        {
            // Numbering starts at 1 and follows list order. Three lines get 1, 2 and 3, whatever
            // numbers they held before.
            int num = 1;

            this.DataList.ForEach(data => { data.LineNumber = num++; });
        }

        /// <summary>
        /// 借方金額の合計を取得します。
        /// </summary>
        /// <returns>借方金額の合計</returns>
        public decimal DrTotalMoney
        {
            get
            {
                // Within8 lines count money plus tax, and other modes count money alone. Example:
                // Dr lines of 1000 (Within8, tax 80) and 500 (another mode) total 1080 + 500 =
                // 1580.
                return DataList.Sum(target => target.DrTaxCalcMode == TaxCalcMode.Within8 ? target.DrMoney + target.DrTaxMoney : target.DrMoney);
            }
        }

        /// <summary>
        /// 貸方金額の合計を取得します。
        /// </summary>
        /// <returns>貸方金額の合計</returns>
        public decimal CrTotalMoney
        {
            get
            {
                // Mirrors DrTotalMoney for the credit side: tax is added only on Within8 lines.
                return DataList.Sum(target => target.CrTaxCalcMode == TaxCalcMode.Within8 ? target.CrMoney + target.CrTaxMoney : target.CrMoney);
            }
        }

        /// <summary>
        /// 差額を取得します。
        /// </summary>
        /// <returns>借方金額の合計 - 貸方金額の合計</returns>
        public decimal TotalDifferenceMoney
        {
            get
            {
                // Positive when debits exceed credits. AdjustDiffMoneyZero uses this sign to
                // decide how much to move onto one row.
                return DrTotalMoney - CrTotalMoney;
            }
        }

        /// <summary>
        /// 金額を変更します。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="money">新しい金額</param>
        /// <param name="masterContainer">各マスタコンテナ。この値を使用して消費税額を再計算します。</param>
        /// <returns>
        /// 変更されたらtrue、同じならfalse
        /// </returns>
        /// <remarks>金額を書きすると、その連動で消費税額も更新されます。</remarks>
        internal static bool WriteMoney(IInputSlipDataAccessor accessor, decimal money, IInputSlipRefMasterContainer masterContainer)
        {
            // The change flag is taken before the write. The tax recalculation below can still
            // turn it true when the money is unchanged but the tax differs.
            bool changed = accessor.Money != money;
            accessor.Money = money;

            // 金額が変わったので、消費税を再計算する
            if (CalcTaxMoney(accessor, masterContainer))
            {
                // The tax is recalculated even when the money is unchanged, so stale tax values
                // are brought back in line as a side effect.
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// 消費税額を計算します。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>
        /// 変更されたらtrue、同じならfalse
        /// </returns>
        internal static bool CalcTaxMoney(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // The tax is derived from the line's current tax class, money, calculation mode and
            // Kmk/Hojo/Sho ids, so callers must write those before calling this.
            decimal money = BEJournalTool.CalcTaxMoney(
                accessor.TaxClassId,
                accessor.Money,
                accessor.TaxCalcMode,
                accessor.KmkId,
                accessor.HojoId,
                accessor.ShoId,
                masterContainer);
           
            // Changed if either stored tax field differs from the new result; both fields are then
            // set to the same value.
            bool changed = accessor.TaxOrgMoney != money ||
                           accessor.TaxMoney != money;
            
            // TaxMoney is copied from TaxOrgMoney, so after this call the two are always equal.
            accessor.TaxOrgMoney = money;
            accessor.TaxMoney = accessor.TaxOrgMoney;

            return changed;
        }
		
        /// <summary>
        /// 科目を変更します。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="kmk">科目</param>
        /// <param name="date">使用する税率を決定するための基準日付。<br/>
        /// 仕訳の計上日です。</param>
        /// <param name="matchInvoiceIssuerType">同じ仕訳明細行に入力されている相手科目補助科目のインボイス発行事業者区分</param>
        /// <param name="matchAccessor">同じ仕訳明細行に入力されている相手科目の仕訳データ</param>
        /// <param name="masterContainer">
        /// 各マスタコンテナ。以下のマスタを使用します。
        /// <list>
        /// <item>補助科目</item>
        /// <item>仕訳明細行部門</item>
        /// <item>消費税分類</item>
        /// </list>
        /// </param>
        /// <param name="skipAdjustTaxClass">税区分の補正を行わないかどうか（※顧客の特殊設定用の引数。デフォルトはfalse:補正する）</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>Argumentで指定した引数がNothingです。</para>
		/// </exception>
        internal static bool WriteKmk(IInputSlipDataAccessor accessor, BEKmk kmk, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer, bool skipAdjustTaxClass = false)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (kmk == null) throw AccExceptionFactory.CreateArgumentNullException("kmk");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // 科目IDを書く直前で検証する
            BEJournalData.ValidateKmkId(kmk.Id, true, kmk.Id);
            // The old id is kept so the code can tell a re-selection of the same Kmk from a real
            // change.
            int oldKmkId = accessor.KmkId;

            // 科目を書く
            accessor.KmkId = kmk.Id;

            // 更新前の科目Idが今回指定されたものと同じ場合
            if (oldKmkId == accessor.KmkId)
            {
                // Same Kmk picked again: nothing is cleared. The only action is to auto-fill an
                // empty Hojo when the Kmk has exactly one child.
                if (accessor.HojoId == 0)
                {
                    // A count of one in either HojoCount or CyuCount means the single child can be
                    // chosen without asking the user.
                    if (kmk.HojoCount == 1 || kmk.CyuCount == 1)
                    {
                        // FindChildHojo is expected to yield that single child. An empty result
                        // leaves the line as it is.
                        BEHojoSimple hojo = masterContainer.FindChildHojo(kmk.Id).FirstOrDefault();
                        if (hojo != null)
                        {
                            return WriteHojo(accessor, hojo, date, matchInvoiceIssuerType, matchAccessor, masterContainer, skipAdjustTaxClass);
                        }
                    }
                }

                // Re-selecting the same Kmk with a Hojo already set, or with no single child,
                // reports no change.
                return false;
            }

            // On a real Kmk change, the old Hojo and Sho are always cleared first, because they
            // belonged to the previous Kmk.
            if (kmk.HojoCount == 1 || kmk.CyuCount == 1)
            {
                // 科目の補助情報をクリアします
                ClearHojo(accessor);

                // When the single child is written, WriteHojo resets the tax class and calculation
                // mode from that child rather than from the Kmk.
                BEHojoSimple hojo = masterContainer.FindChildHojo(kmk.Id).FirstOrDefault();
                if (hojo != null)
                {
                    WriteHojo(accessor, hojo, date, matchInvoiceIssuerType, matchAccessor, masterContainer, skipAdjustTaxClass);
                }
            }
            else
            {
                // 科目の補助情報をクリアします
                ClearHojo(accessor);

                // 消費税分類をクリアします
                ClearTaxClass(accessor, masterContainer);

                // 消費税計算方法は書き直す
                AdjustTaxCalcMode(accessor, masterContainer);

                // 消費税分類を書く
                WriteAdjustmentTaxClass(accessor, accessor.GetDefaultTaxClassId(kmk), date, matchInvoiceIssuerType, masterContainer, skipAdjustTaxClass);
            }

            // 科目を書き換えた場合は補助部門をクリアする
            ClearBu(accessor);

            // Reached only when the Kmk id actually changed, so it reports true even when the
            // later steps changed nothing further.
            return true;
        }

        /// <summary>
        /// 補助科目を変更します。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="hojo">補助科目</param>
        /// <param name="date">使用する税率を決定するための基準日付。<br/>
        /// 仕訳の計上日です。</param>
        /// <param name="matchInvoiceIssuerType">同じ仕訳明細行に入力されている相手科目補助科目のインボイス発行事業者区分</param>
        /// <param name="matchAccessor">同じ仕訳明細行に入力されている相手科目の仕訳データ</param>
        /// <param name="masterContainer">
        /// 各マスタコンテナ。以下のマスタを使用します。
        /// <list>
        /// <item>補助科目</item>
        /// <item>仕訳明細行部門</item>
        /// <item>消費税分類</item>
        /// </list>
        /// </param>
        /// <param name="skipAdjustTaxClass">税区分の補正を行わないかどうか（※顧客の特殊設定用の引数。デフォルトはfalse:補正する）</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>Argumentで指定した引数がNothingです。</para>
		/// </exception>
        internal static bool WriteHojo(IInputSlipDataAccessor accessor, BEHojoSimple hojo, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer, bool skipAdjustTaxClass = false)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (hojo == null) throw AccExceptionFactory.CreateArgumentNullException("hojo");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // 補助科目IDが正しいかを確認する。
            BEJournalData.ValidateHojoId(hojo.Id, true, hojo.Id);
            // A Hojo can only be written under an existing Kmk, so the Kmk must be written first.
            if (accessor.KmkId == 0)
            {
                throw AccExceptionFactory.CreateInvalidOperationException("");
            }
            // The Hojo must belong to the line's current Kmk; a Hojo from another Kmk is rejected
            // as a bad argument.
            if (masterContainer.GetKmk(accessor.KmkId).Id != hojo.KmkId)
            {
                throw AccExceptionFactory.CreateArgumentException("hojo");
            }			

            // As in WriteKmk, the old id separates re-selecting the same Hojo from a real change.
            int oldHojoId = accessor.HojoId;

            // 補助科目を書く
            accessor.HojoId = hojo.Id;

            // 更新前の補助科目Idが今回指定されたものと同じ場合
            if (oldHojoId == accessor.HojoId)
            {
                // Same Hojo picked again: only an empty Sho is auto-filled, and only when the Hojo
                // has exactly one Sho child.
                if (accessor.ShoId == 0 && hojo.ShoCount == 1)
                {
                    BEHojoSimple sho = masterContainer.FindChildSho(hojo.Id).FirstOrDefault();
                    if (sho != null)
                    {
                        return WriteSho(accessor, sho, date, matchInvoiceIssuerType, masterContainer, skipAdjustTaxClass);
                    }
                }

                // Re-selection with nothing to auto-fill reports no change and leaves the tax
                // settings untouched.
                return false;
            }

            // A real Hojo change always clears the old Sho. With a single Sho child, WriteSho then
            // drives the tax reset from that Sho.
            if (hojo.ShoCount == 1)
            {
                // 科目の補助情報をクリアします
                ClearSho(accessor);

                BEHojoSimple sho = masterContainer.FindChildSho(hojo.Id).FirstOrDefault();
                if (sho != null)
                {
                    WriteSho(accessor, sho, date, matchInvoiceIssuerType, masterContainer, skipAdjustTaxClass);
                }
            }
            else
            {
                // 科目の補助情報をクリアします
                ClearSho(accessor);

                // 消費税分類をクリアします
                ClearTaxClass(accessor, masterContainer);

                // 消費税計算方法は書き直す
                AdjustTaxCalcMode(accessor, masterContainer);

                // 消費税分類を書く
                WriteAdjustmentTaxClass(accessor, accessor.GetDefaultTaxClassId(hojo), date, matchInvoiceIssuerType, masterContainer, skipAdjustTaxClass);

                // For a Hojo of HojoType.Hojo, the tax class on the opposite side of the same line
                // may be switched using this Hojo's invoice issuer type.
                if (hojo.HojoType == HojoType.Hojo && TaxClassSwitcherForInvoice.NeedsSwitchMatchTaxClass(matchAccessor, masterContainer))
                {
                    var invoiceIssuerType = (InvoiceIssuerType?)hojo.InvoiceIssuerType;
                    // Other is not passed on to the match side; null asks SwitchForInvoice for the
                    // tax class without an issuer-type option.
                    if (hojo.InvoiceIssuerType == InvoiceIssuerType.Other)
                    {
                        // {その他}は補助科目からはインポートできない。相手側を区分オプションなしで取得する。
                        invoiceIssuerType = null;
                    }
                    // This rewrites the opposite side of the same line (matchAccessor) instead of
                    // the accessor being edited. WriteDirectTaxClass recomputes that side's tax if
                    // its class changes.
                    var switchedTaxClass = matchAccessor.SwitchForInvoice(matchAccessor.TaxClassId, date, invoiceIssuerType, masterContainer);
                    WriteDirectTaxClass(matchAccessor, switchedTaxClass, masterContainer);
                }
            }

            // A changed Hojo id always reports true, whether or not the tax class or the match
            // side changed.
            return true;
        }

        /// <summary>
        /// 補助科目をクリアします。
        /// </summary>
        /// <param name="accessor">仕訳明細行</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        internal static bool ClearHojo(IInputSlipDataAccessor accessor)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");

            // Only a non-zero HojoId counts as a change. ShoId is also zeroed, because a Sho
            // cannot stand without its Hojo.
            bool changed = accessor.HojoId != 0;

            accessor.HojoId = 0;
            accessor.ShoId = 0;

            return changed;
        }

        /// <summary>
        /// 枝番を変更します。
        /// </summary>
        /// <param name="accessor">仕訳明細行</param>
        /// <param name="sho">枝番</param>
        /// <param name="date">使用する税率を決定するための基準日付。<br/>
        /// 仕訳の計上日です。</param>
        /// <param name="matchInvoiceIssuerType">同じ仕訳明細行に入力されている相手科目補助科目のインボイス発行事業者区分</param>
        /// <param name="masterContainer">
        /// 各マスタコンテナ。以下のマスタを使用します。
        /// <list>
        /// <item>枝番科目</item>
        /// <item>消費税分類</item>
        /// </list>
        /// </param>
        /// <param name="skipAdjustTaxClass">税区分の補正を行わないかどうか（※顧客の特殊設定用の引数。デフォルトはfalse:補正する）</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>Argumentで指定した引数がNothingです。</para>
		/// </exception>
        /// <remarks>枝番を変更すると、消費税分類と消費税額計算方法が更新されます。</remarks>
        internal static bool WriteSho(IInputSlipDataAccessor accessor, BEHojoSimple sho, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipRefMasterContainer masterContainer, bool skipAdjustTaxClass = false)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (sho == null) throw AccExceptionFactory.CreateArgumentNullException("sho");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // 枝番が存在するかを確認       
            BEJournalData.ValidateShoId(sho.Id, true, sho.Id);

            // 科目・補助科目が未設定の場合は書けない。
            if (accessor.KmkId == 0 || accessor.HojoId == 0)
            {
                throw AccExceptionFactory.CreateInvalidOperationException("");
            }
            // The Sho must be a child of the line's current Hojo (its CyuId matches the Hojo id);
            // otherwise it is rejected.
            if (masterContainer.GetHojo(accessor.HojoId).Id != sho.CyuId)
            {
                throw AccExceptionFactory.CreateArgumentException("sho");
            }

            // The old value is kept to detect re-selection of the same Sho.
            int oldHojoId = accessor.ShoId;

            // 枝番を書く
            accessor.ShoId = sho.Id;

            // 更新前と同じなら何もしない
            if (oldHojoId == accessor.ShoId)
            {
                // Re-selecting the same Sho changes nothing, including the tax settings.
                return false;
            }

            // 消費税分類をクリアします
            ClearTaxClass(accessor, masterContainer);

            // 消費税計算方法は書き直す
            AdjustTaxCalcMode(accessor, masterContainer);

            // 消費税分類を書く
            WriteAdjustmentTaxClass(accessor, accessor.GetDefaultTaxClassId(sho), date, matchInvoiceIssuerType, masterContainer, skipAdjustTaxClass);

            return true;
        }

        /// <summary>
        /// 枝番をクリアします。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
        /// <para>accessorで指定した引数がNothingです。</para>
        /// </exception>
        internal static bool ClearSho(IInputSlipDataAccessor accessor)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");

            // Only a non-zero ShoId counts as a change; the tax settings are not touched here.
            bool changed = accessor.ShoId != 0;
            accessor.ShoId = 0;

            return changed;
        }

        /// <summary>
        /// 消費税分類をクリアします。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
        /// <para>accessorで指定した引数がNothingです。</para>
        /// </exception>
        /// <exception cref="AccArgumentNullException">
        /// <para>masterContainerで指定した引数がNothingです。</para>
        /// <para>補助科目</para>
        /// <para>消費税分類</para>
        /// </exception>
        internal static bool ClearTaxClass(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // Zero means no tax class. The tax is then recalculated with class 0, and either
            // change makes the result true.
            bool changed = accessor.TaxClassId != 0;
            accessor.TaxClassId = 0;

            // 消費税分類がクリアされたので、消費税を再計算する
            if (CalcTaxMoney(accessor, masterContainer))
            {
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// 消費税分類を計上日付に合わせて書きます。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="id">消費税分類ID</param>
        /// <param name="date">計上日付</param>
        /// <param name="matchInvoiceIssuerType">同じ仕訳明細行に入力されている相手科目補助科目のインボイス発行事業者区分</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <param name="skip">税区分の補正を行わない場合はtrue</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
        /// <para>accessorで指定した引数がNothingです。</para>
        /// </exception>
        /// <exception cref="AccArgumentNullException">
        /// <para>masterContainerで指定した引数がNothingです。</para>
        /// <para>補助科目</para>
        /// <para>消費税分類</para>
        /// </exception>
        internal static bool WriteAdjustmentTaxClass(IInputSlipDataAccessor accessor, int id, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipRefMasterContainer masterContainer, bool skip)
        {
            // When skip is true it returns false before any argument check, so the line's tax
            // class (already cleared by the callers) stays 0.
            if (skip)
            {
                return false;
            }

            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // The requested class is first moved to the one in force on the date, then switched
            // again for the invoice issuer type.
            BETaxClass taxClass = SwitchTaxClass(id, date, masterContainer);

            // 消費税分類が無ければクリアする
            if (taxClass == null)
            {
                return ClearTaxClass(accessor, masterContainer);
            }

            // SwitchForInvoice picks the final class from the date-adjusted id and the opposite
            // side's issuer type.
            var switchedTaxClass = accessor.SwitchForInvoice(taxClass.Id, date, matchInvoiceIssuerType, masterContainer);
            return WriteDirectTaxClass(accessor, switchedTaxClass, masterContainer);
        }

        /// <summary>
        /// 消費税計算方法を補助科目＞科目＞法人の優先順で再設定します。
        /// </summary>
        /// <param name="accessor">仕訳明細行</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        internal static bool AdjustTaxCalcMode(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // A calculation mode the user set by hand is never overwritten by master defaults.
            if (accessor.IsManualSetTaxCalcMode)
            {
                return false;
            }

            // Kmk, Hojo and Sho are all fetched by id. The Sho is looked up through GetHojo with
            // ShoId, and id 0 may give null, which GetDefaultTaxCalcMode skips.
            BEKmk kmk = masterContainer.GetKmk(accessor.KmkId);
            BEHojoSimple hojo = masterContainer.GetHojo(accessor.HojoId);
            BEHojoSimple sho = masterContainer.GetHojo(accessor.ShoId);

            // Priority runs Sho, then Hojo, then Kmk, then company. The first one not set to
            // Sharing decides the mode.
            TaxCalcMode taxCalcMode = GetDefaultTaxCalcMode(masterContainer.Comp, kmk, hojo, sho);

            return WriteTaxCalcMode(accessor, taxCalcMode, masterContainer);
        }

        /// <summary>
        /// 消費税分類を書きます。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="taxClass">消費税分類</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>accessorで指定した引数がNothingです。</para>
		/// </exception>
        /// <exception cref="AccArgumentNullException">
		/// <para>taxClassで指定した引数がNothingです。</para>
		/// </exception>
        /// <exception cref="AccArgumentNullException">
		/// <para>masterContainerで指定した引数がNothingです。</para>
        /// <para>消費税分類</para>
		/// </exception>
        internal static bool WriteDirectTaxClass(IInputSlipDataAccessor accessor, BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (taxClass == null) throw AccExceptionFactory.CreateArgumentNullException("taxClass");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // 消費税分類Idが正しいかをチェック
            BEJournalData.ValidateTaxClassId(taxClass.Id, true, taxClass.Id);

            // The tax is only recalculated when the class id actually differs, so writing the same
            // class leaves the tax amounts as they are.
            bool changed = accessor.TaxClassId != taxClass.Id;
            accessor.TaxClassId = taxClass.Id;
            if (changed)
            {
                // 消費税の再計算を行う
                CalcTaxMoney(accessor, masterContainer);

                return true;
            }

            // An unchanged class returns false without recalculating the tax.
            return false;
        }

        /// <summary>
        /// 日付に合わせた消費税分類を取得します。
        /// </summary>
        /// <param name="id">消費税分類ID</param>
        /// <param name="date">経過措置日付</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>消費税分類</returns>
        private static BETaxClass SwitchTaxClass(int id, IntDate date, IInputSlipRefMasterContainer masterContainer)
        {
            // Walks back through PriorId links until it reaches a class whose StartDate is not
            // after the date.
            BETaxClass newTaxClass = null;
            BETaxClass taxClass = masterContainer.GetTaxClass(id);

            // 消費税分類なしの場合
            // ※顧客ではあり得ないけど処理しないとエラーになる
            if (taxClass == null)
            {
                return null;
            }

            // A date before the class's start date means an earlier class applies, so its PriorId
            // is followed.
            if (date < taxClass.StartDate)
            {
                // One step back: if class A starts after the date, its prior class B is used.
                newTaxClass = masterContainer.GetTaxClass(taxClass.PriorId);
                // If B also starts after the date, the walk continues from B. It stops at a class
                // that is its own prior (Id equals PriorId), so a self-linked class ends the
                // chain.
                if (date < newTaxClass.StartDate && newTaxClass.Id != newTaxClass.PriorId)
                {
                    // 取得した旧分類も日付以前だった場合は、さらに前の分類を取得する
                    newTaxClass = SwitchTaxClass(newTaxClass.Id, date, masterContainer);
                }
            }
            else
            {
                // Dates on or after StartDate keep the requested class unchanged.
                newTaxClass = taxClass;
            }

            return newTaxClass;
        }

        /// <summary>
        /// 税計算区分を変更します。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="taxCalcMode">新しい値</param>
        /// <param name="masterContainer">各マスタコンテナ。</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>accessorで指定した引数がNothingです。</para>
		/// </exception>
        /// <exception cref="AccArgumentException">
		/// <para>税計算区分に指定できない値です。</para>
		/// </exception>
		/// <exception cref="AccArgumentNullException">
		/// <para>masterContainerで指定した引数がNothingです。</para>
		/// <para>消費税分類</para>
		/// </exception>
        internal static bool WriteTaxCalcMode(IInputSlipDataAccessor accessor, TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            // Only Within8, Free and Out pass; Sharing or any other value throws before anything
            // is written.
            if(!ValidateTaxCalcMode(taxCalcMode))
            {
                throw AccExceptionFactory.CreateArgumentException("taxCalcMode");
            }
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // The tax is recalculated only when the mode really changes.
            bool changed = accessor.TaxCalcMode != taxCalcMode;
            accessor.TaxCalcMode = taxCalcMode;

            if (changed)
            {
                // 消費税を再計算
                CalcTaxMoney(accessor, masterContainer);
            }

            return changed;
        }

        /// <summary>
        /// 税計算区分として有効な値かどうかを検査します。
        /// </summary>
        /// <param name="taxCalcMode">税計算区分</param>
        /// <returns>税計算区分として有効な値かどうか</returns>
        private static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode)
        {
            // Sharing means "defer to the parent master", so it is not a concrete mode and falls
            // to the default case.
            switch (taxCalcMode)
            {
                // 総額・課税・免税の場合のみ許可する。
                case TaxCalcMode.Within8:
                case TaxCalcMode.Free:
                case TaxCalcMode.Out:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// 科目エンティティに指定されている税計算区分ないし法人設定の税計算区分を返します。
        /// </summary>
        /// <param name="comp">法人</param>
        /// <param name="kmk">科目</param>
        /// <param name="hojo">補助科目</param>
        /// <param name="sho">枝番補助科目</param>
        /// <returns>税計算区分</returns>
        private static TaxCalcMode GetDefaultTaxCalcMode(BEComp comp, BEKmk kmk, BEHojoSimple hojo, BEHojoSimple sho)
        {
            // The company value is the last fallback, so it must exist; Kmk, Hojo and Sho may each
            // be null.
            if (comp == null) throw AccExceptionFactory.CreateArgumentNullException("comp");

            // 枝番補助科目
            if (sho != null && sho.TaxCalcMode != TaxCalcMode.Sharing)
            {
                return sho.TaxCalcMode;
            }

            // 補助科目
            if (hojo != null && hojo.TaxCalcMode != TaxCalcMode.Sharing)
            {
                return hojo.TaxCalcMode;
            }

            // 科目
            if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.Sharing)
            {
                return kmk.TaxCalcMode;
            }

            // 法人
            return comp.TaxCalcMode;
        }

        /// <summary>
        /// 科目をクリアします。
        /// </summary>
        /// <param name="accessor">仕訳データ</param>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
		/// <para>masterContainerで指定した引数がNothingです。</para>
		/// </exception>
        /// <exception cref="AccArgumentNullException">
		/// <para>accessorで指定した引数がNothingです。</para>
		/// </exception>
        internal static bool ClearKmk(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");

            // Only a non-zero KmkId counts as a change; clearing an already empty line can still
            // report true if the tax recalculation changes the amounts.
            bool changed = accessor.KmkId != 0;

            accessor.KmkId = 0;
            accessor.HojoId = 0;
            accessor.ShoId = 0;
            accessor.BuId = 0;
            accessor.TaxClassId = 0;

            // Unless set by hand, the mode falls back to the company's, as GetDefaultTaxCalcMode
            // would with no Kmk, Hojo or Sho. It is assigned directly, without WriteTaxCalcMode's
            // checks.
            if (!accessor.IsManualSetTaxCalcMode)
            {
                accessor.TaxCalcMode = masterContainer.Comp.TaxCalcMode;
            }

            // 科目がクリアされたので、消費税を再計算する
            if (CalcTaxMoney(accessor, masterContainer))
            {
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// 補助部門（仕訳明細行部門）を変更します。
        /// </summary>
        /// <param name="accessor">仕訳明細行</param>
        /// <param name="mgrId">管理部門ID</param>
        /// <param name="bu">補助部門（補助部門）</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <param name="masterContainer">各マスタコンテナ</param>
        /// <exception cref="AccArgumentNullException">
        /// <para>Argumentで指定した引数がNothingです。</para>
        /// </exception>
        /// <exception cref="AccArgumentException">
        /// <para>補助部門エンティティを指定する管理部門idが経理設定に存在しません。</para>
        /// </exception>
        /// <exception cref="AccArgumentException">
        /// <para>管理部門idと補助部門エンティティの管理部門IDが合致しません。</para>
        /// </exception>
        internal static bool WriteBu(IInputSlipDataAccessor accessor, int mgrId, BEBu bu, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");
            if (bu == null) throw AccExceptionFactory.CreateArgumentNullException("bu");
            if (masterContainer == null) throw AccExceptionFactory.CreateArgumentNullException("masterContainer");

            // 管理部門を確認する
            BEMgr mgr = masterContainer.GetMgr(mgrId);
            // The manager id must exist in the master data and must own the given Bu; each check
            // throws a bad-argument exception naming the faulty parameter.
            if (mgr == null)
            {
                throw AccExceptionFactory.CreateArgumentException("mgrId");
            }

            // 管理部門IDが合っているかを確認する
            if (mgr.Id != bu.MgrId)
            {
                throw AccExceptionFactory.CreateArgumentException("bu");
            }			

            // 補助部門Idが正しいかをチェック。
            BEJournalData.ValidateBuId(bu.Id, true, bu.Id);

            //科目が決まっていない場合
            if (accessor.KmkId == 0)
            {
                // With no Kmk on the line a Bu cannot be held, so any existing Bu is cleared
                // instead and the argument Bu is ignored.
                return ClearBu(accessor);
            }

            int oldBuId = accessor.BuId;

            // コモンの場合は他の部門科目と同等のコモンにする。
            if (!BEInputSlipData.NeedsWriteBu(accessor, masterContainer))
            {
                // When NeedsWriteBu says this line needs no specific Bu, the common Bu of the same
                // manager is stored instead of the requested one.
                accessor.BuId = masterContainer.GetCommonBu(mgrId).Id;
            }
            else
            {
                accessor.BuId = bu.Id;
            }

            // Reports a change only when the stored BuId differs from before, whichever branch
            // chose it.
            return oldBuId != accessor.BuId;
        }

        /// <summary>
        /// 補助部門をクリアします。（仕訳明細行部門）
        /// </summary>
        /// <param name="accessor">仕訳明細行</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        /// <exception cref="AccArgumentNullException">
        /// <para>accessorで指定した引数がNothingです。</para>
        /// </exception>
        internal static bool ClearBu(IInputSlipDataAccessor accessor)
        {
            // 引数チェック
            if (accessor == null) throw AccExceptionFactory.CreateArgumentNullException("accessor");

            bool changed = accessor.BuId != 0;
            accessor.BuId = 0;

            return changed;
        }

        /// <summary>
        /// 付箋番号１を変更します。
        /// </summary>
        /// <param name="rowIndex">インデックス</param>
        /// <param name="number1">付箋番号１</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        internal bool WriteNumber1(int rowIndex, string number1)
        {
            // rowIndex must lie in 0..Count-1; with an empty list every index throws.
            if (rowIndex < 0 || DataList.Count <= rowIndex)
            {
                throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
            }

            // Validation runs with throwOnError true, so an invalid value throws before the row is
            // modified.
            BEInputSlipData.ValidateNumber1(number1, true, number1);

            // String inequality: null and an empty string count as different values.
            bool changed = DataList[rowIndex].Number1 != number1;
            DataList[rowIndex].Number1 = number1;

            return changed;
        }

        /// <summary>
        /// 付箋番号２を変更します。
        /// </summary>
        /// <param name="rowIndex">インデックス</param>
        /// <param name="number2">付箋番号２</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        internal bool WriteNumber2(int rowIndex, string number2)
        {
            if (rowIndex < 0 || DataList.Count <= rowIndex)
            {
                throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
            }

            BEInputSlipData.ValidateNumber2(number2, true, number2);

            bool changed = DataList[rowIndex].Number2 != number2;
            DataList[rowIndex].Number2 = number2;

            return changed;

        }

        /// <summary>
        /// 摘要欄を変更します。
        /// </summary>
        /// <param name="rowIndex">インデックス</param>
        /// <param name="summary">摘要欄に文字列を上書きします。</param>
        /// <returns>変更されたらtrue、同じならfalse</returns>
        internal bool OverwriteSummary(int rowIndex, string summary)
        {
            if (rowIndex < 0 || DataList.Count <= rowIndex)
            {
                throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
            }

            // The change flag compares the stored summary with the argument as passed, before its
            // length is adjusted.
            bool changed = DataList[rowIndex].Summary != summary;
            // AdjustRemTextLength adjusts the length first, and the adjusted text is what gets
            // validated and stored.
            string correctedSummary = BEJournalTool.AdjustRemTextLength(summary);

            BEInputSlipData.ValidateSummary(correctedSummary, true, correctedSummary);

            DataList[rowIndex].Summary = correctedSummary;

            return changed;
        }

        /// <summary>
        /// 指定された仕訳明細行金額のうち、入力された金額があわなくなる側の金額を0に変更する。
        /// </summary>
        /// <param name="rowIndex">仕訳明細行のインデックス番号</param>
        /// <param name="drCrMode">対象とする貸借区分</param>
        /// <param name="masterContainer">消費税取得のために必要な各マスタコンテナ</param>
        /// <returns>変更されたらtrue、変更されなければfalse</returns>
        /// <exception cref="AccArgumentOutOfRangeException">
        /// <para>指定された仕訳行インデックスの指すデータが存在しません。</para>
        /// </exception>
        /// <exception cref="AccInvalidEnumException">
        /// <para>指定された貸借区分は不正値です。</para>
        /// </exception>
        /// <exception cref="AccArgumentNullException">
        /// <para>masterContainerの値がNothingです。</para>
        /// </exception>
        /// <remarks>差額がゼロの場合は変更しません。</remarks>
        public bool AdjustDiffMoneyZero(int rowIndex, DrCrMode drCrMode, IInputSlipRefMasterContainer masterContainer)
        {
            // 引数チェック
            if (rowIndex < 0 || DataList.Count <= rowIndex)
            {
                throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
            }
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
            // Only Dr or Cr is accepted; None or any other value throws.
            if (drCrMode != DrCrMode.Dr && drCrMode != DrCrMode.Cr)
            {
                throw AccExceptionFactory.CreateInvalidEnumException("drCrMode");
            }

            // 差額を決定する
            decimal diffMoney = this.TotalDifferenceMoney;
            // A balanced slip is left untouched and reports false.
            if (diffMoney == decimal.Zero)
            {
                return false;
            }
            // TotalDifferenceMoney is Dr minus Cr. For a Cr row the gap adds to credits; for a Dr
            // row the sign is flipped so it reduces debits.
            diffMoney = drCrMode == DrCrMode.Cr ? diffMoney : diffMoney * -1;

            // The accessor exposes the chosen side (Dr or Cr) of the row as Money, TaxMoney,
            // TaxClassId and so on.
            var accessor = this.DataList[rowIndex].CreateAccessor(drCrMode);
            // Adding the row's current gross gives the gross it needs to balance. Example: Dr
            // 1000, Cr 800, diff 200; a Cr row of 300 (not Within8) needs 200 + 300 = 500, and
            // credits become 800 - 300 + 500 = 1000.
            diffMoney += accessor.TaxCalcMode == TaxCalcMode.Within8 ? accessor.Money + accessor.TaxMoney : accessor.Money;

            // From here the target is a gross amount, which the core splits into money and tax.
            return AdjustDiffMoneyZeroCore(accessor, diffMoney, masterContainer);
        }

        /// <summary>
        /// 指定された仕訳明細行金額のうち、入力された金額があわなくなる側の金額を0に変更する。
        /// </summary>
        /// <param name="accessor">指定された仕訳明細行明細行の金額アクセサ</param>
        /// <param name="diffMoney">指定された仕訳明細行の差額</param>
        /// <param name="masterContainer">消費税取得のために必要な各マスタコンテナ</param>
        /// <returns>変更されたらtrue、変更されなければfalse</returns>
        private bool AdjustDiffMoneyZeroCore(IInputSlipDataAccessor accessor, decimal diffMoney, IInputSlipRefMasterContainer masterContainer)
        {
            // 元データにあわせて金額を調整する
            decimal dMoney = diffMoney;
            // Targets above 99999999999 or below -9999999999 are treated as impractical; nothing
            // is written and false is returned.
            if (dMoney > 99999999999M || dMoney < -9999999999M)
            {
                // 実用性のないケース
                return false;
            }
            // The tax is worked out on the gross target in the line's own mode, and net money is
            // then derived from it below.
            TaxCalcMode destMode = accessor.TaxCalcMode;
            // The tax is computed on the gross target with the row's own class, mode and
            // Kmk/Hojo/Sho.
            decimal tax = BEJournalTool.CalcTaxMoney(
                                accessor.TaxClassId,
                                dMoney,
                                destMode,
                                accessor.KmkId,
                                accessor.HojoId,
                                accessor.ShoId,
                                masterContainer);
            // The Kmk is fetched only to check its special mode; a null Kmk skips the subtraction.
            BEKmk kmk = masterContainer.GetKmk(accessor.KmkId);
            // For Within8 rows the stored money excludes tax, so the tax is taken off the gross:
            // if the tax for 1080 comes to 80, the money stored is 1000. Kmks in TaxPaid or
            // TaxReceived special mode keep the full amount.
            if (accessor.TaxCalcMode == TaxCalcMode.Within8 && kmk != null && kmk.SpecialMode != KmkSpecialMode.TaxPaid && kmk.SpecialMode != KmkSpecialMode.TaxReceived)
            {
                dMoney -= tax;
            }

            // Money and both tax fields are written directly, without WriteMoney, so no further
            // recalculation runs; the method always reports true past the range check.
            accessor.Money = dMoney;
            accessor.TaxMoney = tax;
            accessor.TaxOrgMoney = tax;

            return true;
        }

        /// <summary>
        /// 無効な理由を返します。
        /// </summary>
        /// <returns>無効な理由</returns>
        public string GetInvalidMessage()
        {
            // Holds the message from the most recent failing Validate call.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 貸借区分の値に不備が無いかどうかを検証します。
        /// </summary>
        /// <param name="drCrMode">貸借区分 値</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">指摘検索用のデータ</param>
        /// <returns>不備が無い場合はtrueが返ります。</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // ValidateItemHelper runs the checks and either rethrows or turns a failure into
            // false, depending on throwOnError.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), "貸借区分", tag);
                // A defined enum value can still be None, which is refused separately after the
                // enum check.
                if (drCrMode == DrCrMode.None)
                {
                    throw new TormetoBEEnumException("貸借区分", string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", "貸借区分"), tag);
                }
            });
        }

        /// <summary>
        /// 指定された値の内容が、現在の<see cref="BEInputSlip">仕訳エンティティ</see>に割り当てられている等しい値に対しディープコピーされます。
        /// </summary>
        /// <param name="obj">仕訳エンティティ</param>
        /// <exception cref="AccInvalidCastException">
        /// <para>現在のオブジェクトは、指定されたobjと互換性のある型ではありません。</para>
        /// </exception>
        /// <exception cref="AccArgumentNullException">
        /// <para>指定されたobjのインスタンスが存在しません。</para>
        /// </exception>
        public void CopyTo(BEInputSlip obj)
        {
            // The copy is done entirely by the base class; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在の<see cref="BEInputSlip">仕訳エンティティ</see>からコピーした値を含む新しい<see cref="BEInputSlip">仕訳エンティティ</see>を作成します。
        /// </summary>
        /// <returns>現在の<see cref="BEInputSlip">仕訳エンティティ</see>の複製</returns>
        public new BEInputSlip Clone()
        {
            // The base clone is cast back to BEInputSlip, so callers get the concrete type without
            // casting.
            return (BEInputSlip)base.Clone();
        }
    }
}
