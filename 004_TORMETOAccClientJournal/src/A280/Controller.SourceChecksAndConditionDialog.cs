/*
 * Exposes the allocation source held in m_BEInputAllocation to the journal form and drives the
 * allocation condition dialog. The getters read either side-independent fields or the debit/credit
 * field chosen by DrCrMode. The edit-state checks build on each other: CanEdit and
 * ReflectSlipStateOnForm both combine the slip state, IsNotSettingHojo and the money range, and
 * the latter also updates the header message and the enabled state of the input controls.
 * GetAllocationSourseItemText turns the source into a tab-separated header row and value row for
 * copying. ShowConditionDialog seeds the dialog from the current selection, then applies whichever
 * tab page was active when the user pressed OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// 仕訳入力画面コントローラ（配賦追加・計算用）
	/// </summary>
	public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
	{
		#region コンディション毎の配賦元取得系メソッド

		/// <summary>
		/// 指定貸借区分における配賦元の消費税計算区分を取得
		/// </summary>
		/// <param name="drCr">貸借区分</param>
		public TaxCalcMode GetAllocationSourceTaxCalcMode(DrCrMode drCr)
		{
			// Only Debit and Credit are mapped; any other DrCrMode value throws, so callers must
			// pass one of these two sides.
			switch (drCr)
			{
				case DrCrMode.Debit:
					return m_BEInputAllocation.DrTaxCalcMode;
				case DrCrMode.Credit:
					return m_BEInputAllocation.CrTaxCalcMode;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		/// <summary>
		/// 配賦元の金額を取得
		/// </summary>
		public decimal GetAllocationSourceMoney()
		{
			// Returns the side-independent Money field, which is separate from DrMoney and
			// CrMoney; ValidateMoney and ReflectSlipStateOnForm check this field.
			return m_BEInputAllocation.Money;
		}

		/// <summary>
		/// 指定貸借区分における配賦元の金額を取得
		/// </summary>
		/// <param name="drCr">貸借区分</param>
		public decimal GetAllocationSourceMoney(DrCrMode drCr)
		{
			// Same side selection as GetAllocationSourceTaxCalcMode, reading DrMoney or CrMoney.
			switch (drCr)
			{
				case DrCrMode.Debit:
					return m_BEInputAllocation.DrMoney;
				case DrCrMode.Credit:
					return m_BEInputAllocation.CrMoney;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		/// <summary>
		/// 配賦元の消費税額を取得
		/// </summary>
		public decimal GetAllocationSourceTaxMoney()
		{
			return m_BEInputAllocation.TaxMoney;
		}

		/// <summary>
		/// 指定貸借区分における配賦元の消費税額を取得
		/// </summary>
		public decimal GetAllocationSourceTaxMoney(DrCrMode drCr)
		{
			// Same side selection, reading DrTaxMoney or CrTaxMoney; values other than Debit and
			// Credit throw.
			switch (drCr)
			{
				case DrCrMode.Debit:
					return m_BEInputAllocation.DrTaxMoney;
				case DrCrMode.Credit:
					return m_BEInputAllocation.CrTaxMoney;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		/// <summary>
		/// 配賦元の摘要を取得
		/// </summary>
		/// <returns>摘要</returns>
		public string GetJournalSummary()
		{
			// Reads JournalSummary, which is a different field from the Summary used by
			// GetAllocationSourceSummary; the clipboard text uses this one.
			return m_BEInputAllocation.JournalSummary;
		}

		/// <summary>
		/// 配賦元の摘要を取得
		/// </summary>
		/// <returns>摘要</returns>
		public string GetAllocationSourceSummary()
		{
			// Reads Summary, the field that SetAllocationSourceSummary writes.
			return m_BEInputAllocation.Summary;
		}

		/// <summary>
		/// 配賦元の摘要を設定
		/// </summary>
		/// <param name="summary">摘要</param>
		public void SetAllocationSourceSummary(string summary)
		{
			m_BEInputAllocation.Summary = summary;
		}

		/// <summary>
		/// 配賦元の付箋フラグIDを取得
		/// </summary>
		/// <returns>付箋フラグID</returns>
		public int GetAllocationSourceLabelId()
		{
			return m_BEInputAllocation.LabelId;
		}

		/// <summary>
		/// 配賦元の付箋文字列を取得
		/// </summary>
		/// <returns>文字列</returns>
		public string GetAllocationSourceLabelString()
		{
			return m_BEInputAllocation.LabelString;
		}

		/// <summary>
		/// 配賦元の仕訳の内部取引区分を取得
		/// </summary>
		/// <returns>内部取引区分</returns>
		public InTranType GetAllocationSourceJournalInTranType()
		{
			// Reads JournalInTranType; SetAllocationSourceInTranType does not change this field.
			return m_BEInputAllocation.JournalInTranType;
		}

		/// <summary>
		/// 配賦元の内部取引区分を取得
		/// </summary>
		/// <returns>内部取引区分</returns>
		public InTranType GetAllocationSourceInTranType()
		{
			// Reads InTranType, the field written by SetAllocationSourceInTranType and copied into
			// the clipboard text.
			return m_BEInputAllocation.InTranType;
		}
		/// <summary>
		/// 仕訳データ（元の伝票単位）の内部取引区分を設定
		/// </summary>
		/// <param name="inTranType">内部取引区分</param>
		public void SetAllocationSourceInTranType(InTranType inTranType)
		{
			m_BEInputAllocation.InTranType = inTranType;
		}

		/// <summary>
		/// 配賦元の貸借区分を取得
		/// </summary>
		/// <returns>貸借区分</returns>
		public DrCrMode GetAllocationSourceDrCrMode()
		{
			return m_BEInputAllocation.DrCrMode;
		}

		#endregion

		#region ステートチェック系メソッド

		/// <summary>
		/// 伝票全体で消費税額（借方／貸方）がフォーカス移動可能か
		/// </summary>
		public bool IsEnableTaxMoney()
		{
			// With no selected key the method returns false before the allocation source is read.
			if (this.IsNullOrEmptySelectedKey())
			{
				return false;
			}

			BEInputAllocation beInputAllocation = m_BEInputAllocation;

			// A NoTax calculation mode disables tax money entry, whatever tax class is set.
			if (beInputAllocation.TaxCalcMode == TaxCalcMode.NoTax)
			{
				return false;
			}

			// A tax class that cannot be found, or one with Rate 0, also disables tax entry; for
			// example, a class at 10 percent in a taxed mode gives true.
			BETaxClass beTaxClass = JournalMasters.GetTaxClass(beInputAllocation.TaxClassId);
			if ((beTaxClass == null) || (beTaxClass.Rate == 0))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// フォーカス位置の仕訳データが編集可能かどうか
		/// </summary>
		public bool CanEdit()
		{
			// Resolves the focused key to its allocation and runs the same checks as the other
			// overloads.
			return CanEdit(SelectedAllocationKmkUniqueKey);
		}

		/// <summary>
		/// 指定仕訳データが編集可能かどうか
		/// </summary>
		/// <param name="key">指定する仕訳データを特定する情報</param>
		public bool CanEdit(AllocationKmkUniqueKey key)
		{
			return CanEdit(GetInputAllocation(key));
		}

		/// <summary>
		/// 指定仕訳データが編集可能かどうか
		/// </summary>
		/// <param name="inputAllocation">指定仕訳データ</param>
		public bool CanEdit(BEInputAllocation inputAllocation)
		{
			// Only allocations whose slip does not exist yet (SlipState.NotExist) can be edited; a
			// null allocation is not editable.
			if (inputAllocation == null
				|| inputAllocation.SlipState != SlipState.NotExist)
			{
				return false;
			}

			// A required sub or small subject that is still unset blocks editing before any money
			// check runs.
			if (IsNotSettingHojo(inputAllocation))
			{
				return false;
			}

			// The money range is only enforced for batch allocation; ValidateMoney returns true
			// otherwise.
			return this.ValidateMoney(inputAllocation);
		}

		/// <summary>
		/// 指定仕訳データの状態をメインフォームに反映する（補助未設定時はメインフォームを編集不可に切り替える）
		/// </summary>
		public bool ReflectSlipStateOnForm()
		{
			// Uses the focused key; the bool result is the enabled state that was applied to the
			// form.
			return ReflectSlipStateOnForm(SelectedAllocationKmkUniqueKey);
		}

		/// <summary>
		/// 指定仕訳データの状態をメインフォームに反映する（補助未設定時はメインフォームを編集不可に切り替える）
		/// </summary>
		/// <param name="key">指定する仕訳データを特定する情報</param>
		public bool ReflectSlipStateOnForm(AllocationKmkUniqueKey key)
		{
			return ReflectSlipStateOnForm(GetInputAllocation(key));
		}

		/// <summary>
		/// 指定仕訳データの状態をメインフォームに反映する（補助未設定時はメインフォームを編集不可に切り替える）
		/// </summary>
		/// <param name="inputAllocation">指定仕訳データ</param>
		bool ReflectSlipStateOnForm(BEInputAllocation inputAllocation)
		{
			// A null allocation returns false without touching the form, so the controls keep
			// their current enabled state.
			if (inputAllocation == null)
			{
				return false;
			}

			bool isEnableControl = true;

			// An existing slip shows its state in the header and disables input, whatever the
			// client state is.
			if (inputAllocation.SlipState != SlipState.NotExist)
			{
				this.SetHeaderLabelText(inputAllocation.SlipState);

				isEnableControl = false;
			}
			else if ((this.State == JournalClientState.New)
				|| (this.State == JournalClientState.Edit))
			{
				// These checks only run in New or Edit state; in any other state an allocation
				// with no slip leaves the controls enabled.
				if (IsNotSettingHojo(inputAllocation))
				{
					this.MainForm.SetHeaderLabelInfoMessage(@"配賦元の必須項目が未設定のため編集することはできません。");

					isEnableControl = false;
				}
				else if (this.IsBatchAllocation)
				{
					// Zero money is caught before the range test so the user sees its own message;
					// both cases disable input.
					if (inputAllocation.Money == 0)
					{
						this.MainForm.SetHeaderLabelInfoMessage(@"発生金額がないため編集することはできません。");

						isEnableControl = false;
					}
					else if (inputAllocation.Money < A280TableDefine.MinLimitMoney
						|| inputAllocation.Money > A280TableDefine.MaxLimitMoney)
					{
						this.MainForm.SetHeaderLabelInfoMessage(@"発生金額が有効範囲を超えているため編集することはできません。");

						isEnableControl = false;
					}
				}
			}

			// The info message is cleared only when input is enabled, so a message set by a
			// disabling branch stays visible.
			if (isEnableControl)
			{
				this.MainForm.SetHeaderLabelInfoMessage(string.Empty);
			}

			// The enabled state is applied on every non-null path, including when it is true.
			this.MainForm.ChangeInputControlEnabled(isEnableControl);

			return isEnableControl;
		}

		#endregion

		#region 補助未設定チェック系メソッド

		/// <summary>
		/// フォーカス位置の伝票データが補助科目登録が必須の科目に対して補助未設定か
		/// </summary>
		public bool IsNotSettingHojo()
		{
			// Checks the allocation at the focused key; a missing allocation yields false.
			return this.IsNotSettingHojo(GetInputAllocation(SelectedAllocationKmkUniqueKey));
		}

		/// <summary>
		/// 指定仕訳データが補助科目登録が必須の科目に対して補助未設定か
		/// </summary>
		/// <param name="inputAllocation">指定仕訳データ</param>
		public bool IsNotSettingHojo(BEInputAllocation inputAllocation)
		{
			// Null is reported as "not missing", so callers such as CanEdit must check for null
			// themselves.
			if (inputAllocation == null)
			{
				return false;
			}

			// In batch allocation only the single KmkId/HojoId/ShoId set is checked. For example,
			// a subject with HojoCount 3 and HojoId 0 returns true, and so does a found sub
			// subject with ShoCount 2 and ShoId 0.
			if (this.IsBatchAllocation)
			{
				BEKmk alloSrcKmk = this.JournalMasters.GetKmk(inputAllocation.KmkId, true);
				BEHojo alloSrcSho = this.JournalMasters.GetHojo(inputAllocation.HojoId);

				if (alloSrcKmk != null && ((inputAllocation.HojoId == 0 && (alloSrcKmk.HojoCount > 0 || alloSrcKmk.CyuCount > 0))
					|| (alloSrcSho != null && inputAllocation.ShoId == 0 && alloSrcSho.ShoCount > 0)))
				{
					return true;
				}
			}
			else
			{
				// Outside batch allocation the debit and credit sides are each checked with the
				// same rule, and a gap on either side returns true.
				BEKmk allcSrcDrKmk = this.JournalMasters.GetKmk(inputAllocation.DrKmkId, true);
				BEHojo allcSrcDrHojo = this.JournalMasters.GetHojo(inputAllocation.DrHojoId);
				BEKmk allcSrcCrKmk = this.JournalMasters.GetKmk(inputAllocation.CrKmkId, true);
				BEHojo allcSrcCrHojo = this.JournalMasters.GetHojo(inputAllocation.CrHojoId);

				if ((allcSrcDrKmk != null && (((inputAllocation.DrHojoId == 0) && (allcSrcDrKmk.HojoCount > 0 || allcSrcDrKmk.CyuCount > 0))
					|| (allcSrcDrHojo != null && (((inputAllocation.DrShoId == 0) && (allcSrcDrHojo.ShoCount > 0))))))
					|| (allcSrcCrKmk != null && (((inputAllocation.CrHojoId == 0) && (allcSrcCrKmk.HojoCount > 0 || allcSrcCrKmk.CyuCount > 0))
					|| (allcSrcCrHojo != null && (((inputAllocation.CrShoId == 0) && (allcSrcCrHojo.ShoCount > 0)))))))
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region チェック系メソッド

		/// <summary>
		/// 仕訳入力画面用金額チェック
		/// </summary>
		/// <param name="taxCalcMode">消費税計算モード</param>
		/// <param name="money">金額</param>
		/// <param name="taxMoney">消費税額</param>
		public bool IsSetMoney(TaxCalcMode taxCalcMode, decimal money, decimal taxMoney)
		{
			// In BothAmount mode the amount is rejected when money or money plus tax is zero. For
			// example, money 1000 with tax -1000 sums to 0 and fails. Other modes only reject zero
			// money.
			if (taxCalcMode == TaxCalcMode.BothAmount)
			{
				if (money == decimal.Zero || (money + taxMoney) == decimal.Zero)
				{
					return false;
				}
			}
			else
			{
				if (money == decimal.Zero)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 指定仕訳データの金額チェック
		/// </summary>
		/// <param name="inputAllocation">指定仕訳データ</param>
		public bool ValidateMoney(BEInputAllocation inputAllocation)
		{
			// Outside batch allocation money is not checked here and the data counts as valid.
			if (!IsBatchAllocation)
			{
				return true;
			}

			// Zero is rejected even when it lies inside MinLimitMoney..MaxLimitMoney. The bounds
			// themselves are accepted because the comparisons are strict.
			decimal money = inputAllocation.Money;
			//金額チェック（配賦元金額）
			if (money == decimal.Zero
				|| money < A280TableDefine.MinLimitMoney
				|| money > A280TableDefine.MaxLimitMoney)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region 取得のみ

		/// <summary>
		/// 配賦元の配賦基準を取得
		/// </summary>
		public BEAllocationBasis GetAllocationSourceAllocationBasis()
		{
			// An AllocationBasisId of 0 means no basis and returns null without searching. An id
			// with no match in AllocationBasisList also gives null, from List.Find.
			if (m_BEInputAllocation.AllocationBasisId == 0)
			{
				return null;
			}

			return this.AllocationBasisList.Find(delegate(BEAllocationBasis allocationBasis)
			{
				return (allocationBasis.Id == m_BEInputAllocation.AllocationBasisId);
			});
		}

		/// <summary>
		/// 配賦元のその他の情報欄に表示する文字列を取得
		/// </summary>
		public string GetAllocationSourceOtherText()
		{
			// The doubled braces survive the first Format as {0} and {1}, so this first pass only
			// fills in the business term. The second Format below fills in the unit and the
			// temporary-subject setting.
			string strFormat = string.Format(@"伝票起票単位：{{0}}、 {0}間の仮科目：{{1}}", TermTool.事業_区分抜き);
			string strResult = string.Empty;

			// With no selection, or with a split mode other than the two handled, the result stays
			// empty.
			if (!this.IsNullOrEmptySelectedKey())
			{
				string strTempKmkUseMode = (m_BEInputAllocation.AllocationTempKmkUseMode == AllocationTempKmkUseMode.NotUse) ? @"使用しない" : @"使用する";

				switch (this.AllocationSplitMode)
				{
					case AllocationSplitMode.AllocationSourceUnit:
						strResult = string.Format(strFormat, TermTool.会計単位, strTempKmkUseMode);
						break;

					case AllocationSplitMode.AllocationDestinationUnit:
						strResult = string.Format(strFormat, TermTool.事業単位, strTempKmkUseMode);
						break;
				}
			}

			return strResult;
		}

		/// <summary>
		/// 配賦元の仕訳更新日時を取得
		/// </summary>
		public DateTime GetAllocationSourceJournalUpdateTime()
		{
			return m_BEInputAllocation.JournalUpdateTime;
		}

		/// <summary>
		/// 配賦元の仕訳データにつけるヘッダー名称の取得
		/// </summary>
        private List<string> GetAllocationSourseHeaderItemNameList()
        {
            // The order of these 34 names must match the order in which
            // GetAllocationSourseItemText appends values: 14 debit columns, 14 credit columns,
            // then summary, two number columns, the two label columns and the internal transaction
            // type.
            return new List<string>
            {
                "借方金額",
                "借方消費税額",
                "借方自動計算消費税額",
                "借方主科目コード",
                "借方主科目名",
                "借方補助・中科目コード",
                "借方補助・中科目名",
                "借方小科目コード",
                "借方小科目名",
                "借方税区分コード",
                "借方税区分名",
                TORMETO.Acc.ClTools.TextFileHeaderName.DrBuCode,
                TORMETO.Acc.ClTools.TextFileHeaderName.DrBuName,
                "借方税計算モード",
                "貸方金額",
                "貸方消費税額",
                "貸方自動計算消費税額",
                "貸方主科目コード",
                "貸方主科目名",
                "貸方補助・中科目コード",
                "貸方補助・中科目名",
                "貸方小科目コード",
                "貸方小科目名",
                "貸方税区分コード",
                "貸方税区分名",
                TORMETO.Acc.ClTools.TextFileHeaderName.CrBuCode,
                TORMETO.Acc.ClTools.TextFileHeaderName.CrBuName,
                "貸方税計算モード",
                "摘要文",
                "数字１",
                "数字２",
                "フセン",
                "フセン注意書き",
                "内部取引区分"
            };
        }

		/// <summary>
		/// クリップボードにコピーする文字列を取得
		/// </summary>
		public string GetAllocationSourseItemText()
		{
			// With no allocation source nothing is copied, not even the header row.
			if (m_BEInputAllocation == null)
			{
				return string.Empty;
			}

			StringBuilder clipboardText = new StringBuilder();

			List<string> itemNameList = GetAllocationSourseHeaderItemNameList();
			// Each name is followed by a tab except the last one, which ends the header row with a
			// line break.
			itemNameList.ForEach(item =>
			{
				if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
				{
					clipboardText.Append(item + '\t');
				}
				else
				{
					clipboardText.AppendLine(item);
				}
			});

			// 借方の主科目
			string drKmkCode = string.Empty;
			// Each master lookup below leaves its code and name empty when the id is 0 or the
			// master is not found, so the column count stays fixed.
			string drKmkName = string.Empty;
			if (m_BEInputAllocation.DrKmkId != 0)
			{
				BEKmk beKmk = this.JournalMasters.GetKmk(m_BEInputAllocation.DrKmkId, false);
				if (beKmk != null)
				{
					drKmkCode = beKmk.Code;
					drKmkName = beKmk.Name;
				}
			}

			// 貸方の主科目
			string crKmkCode = string.Empty;
			string crKmkName = string.Empty;
			if (m_BEInputAllocation.CrKmkId != 0)
			{
				BEKmk beKmk = this.JournalMasters.GetKmk(m_BEInputAllocation.CrKmkId, false);
				if (beKmk != null)
				{
					crKmkCode = beKmk.Code;
					crKmkName = beKmk.Name;
				}
			}

			// 借方の補助科目
			string drHojoCode = string.Empty;
			string drHojoName = string.Empty;
			if (m_BEInputAllocation.DrHojoId != 0)
			{
				BEHojo beHojo = this.JournalMasters.GetHojo(m_BEInputAllocation.DrHojoId);
				if (beHojo != null)
				{
					drHojoCode = beHojo.Code;
					drHojoName = beHojo.Name;
				}
			}

			// 貸方の補助科目
			string crHojoCode = string.Empty;
			string crHojoName = string.Empty;
			if (m_BEInputAllocation.CrHojoId != 0)
			{
				BEHojo beHojo = this.JournalMasters.GetHojo(m_BEInputAllocation.CrHojoId);
				if (beHojo != null)
				{
					crHojoCode = beHojo.Code;
					crHojoName = beHojo.Name;
				}
			}

			// 借方の小科目
			string drShoCode = string.Empty;
			string drShoName = string.Empty;
			if (m_BEInputAllocation.DrShoId != 0)
			{
				// Small subjects are looked up through GetHojo, the same lookup used for sub
				// subjects.
				BEHojo beSho = this.JournalMasters.GetHojo(m_BEInputAllocation.DrShoId);
				if (beSho != null)
				{
					drShoCode = beSho.Code;
					drShoName = beSho.Name;
				}
			}

			// 貸方の小科目
			string crShoCode = string.Empty;
			string crShoName = string.Empty;
			if (m_BEInputAllocation.CrShoId != 0)
			{
				BEHojo beSho = this.JournalMasters.GetHojo(m_BEInputAllocation.CrShoId);
				if (beSho != null)
				{
					crShoCode = beSho.Code;
					crShoName = beSho.Name;
				}
			}

			// 借方の税区分情報
			string drTaxClassCode = string.Empty;
			string drTaxClassName = string.Empty;
			if (m_BEInputAllocation.DrTaxClassId != 0)
			{
				BETaxClass beTaxClass = this.JournalMasters.GetTaxClass(m_BEInputAllocation.DrTaxClassId);
				if (beTaxClass != null)
				{
					drTaxClassCode = beTaxClass.Code;
					drTaxClassName = beTaxClass.Name;
				}
			}

			// 貸方の税区分情報
			string crTaxClassCode = string.Empty;
			string crTaxClassName = string.Empty;
			if (m_BEInputAllocation.CrTaxClassId != 0)
			{
				BETaxClass beTaxClass = this.JournalMasters.GetTaxClass(m_BEInputAllocation.CrTaxClassId);
				if (beTaxClass != null)
				{
					crTaxClassCode = beTaxClass.Code;
					crTaxClassName = beTaxClass.Name;
				}
			}

			// 借方の部門情報
			string drBuCode = string.Empty;
			string drBuName = string.Empty;
			string crBuCode = string.Empty;
			string crBuName = string.Empty;

			// Departments are looked up with GetBu; the debit and credit sides are handled
			// separately, and each leaves empty strings when no department is found.
			if (m_BEInputAllocation.DrBuId != 0)
			{
				BEBu beBu = JournalMasters.GetBu(m_BEInputAllocation.DrBuId, false);
				if (beBu != null)
				{
					drBuCode = beBu.Code;
					drBuName = beBu.Name;
				}
			}
			if (m_BEInputAllocation.CrBuId != 0)
			{
				BEBu beBu = JournalMasters.GetBu(m_BEInputAllocation.CrBuId, false);
				if (beBu != null)
				{
					crBuCode = beBu.Code;
					crBuName = beBu.Name;
				}
			}

			// 借方金額
			clipboardText.Append(m_BEInputAllocation.DrMoney.ToString("F0") + '\t');

			// 借方消費税額
			clipboardText.Append(m_BEInputAllocation.DrTaxMoney.ToString("F0") + '\t');

			// 借方消費税額(自動計算の消費税額)
			clipboardText.Append(m_BEInputAllocation.DrTaxOrgMoney.ToString("F0") + '\t');

			// 借方主科目情報
			clipboardText.Append(drKmkCode + '\t');
			// Amounts above use the "F0" format, which writes no decimal places. Each code/name
			// pair follows in header order.
			clipboardText.Append(drKmkName + '\t');

			// 借方補助科目情報
			clipboardText.Append(drHojoCode + '\t');
			clipboardText.Append(drHojoName + '\t');

			// 借方小科目情報
			clipboardText.Append(drShoCode + '\t');
			clipboardText.Append(drShoName + '\t');

			// 借方税区分情報
			clipboardText.Append(drTaxClassCode + '\t');
			clipboardText.Append(drTaxClassName + '\t');

			// 借方部門情報
			clipboardText.Append(drBuCode + '\t');
			clipboardText.Append(drBuName + '\t');

			// 借方税計算モード
			clipboardText.Append(((int)m_BEInputAllocation.DrTaxCalcMode).ToString() + '\t');

			// 貸方金額
			clipboardText.Append(m_BEInputAllocation.CrMoney.ToString("F0") + '\t');

			// 貸方消費税額
			clipboardText.Append(m_BEInputAllocation.CrTaxMoney.ToString("F0") + '\t');

			// 貸方消費税額(自動計算の消費税額)
			clipboardText.Append(m_BEInputAllocation.CrTaxOrgMoney.ToString("F0") + '\t');

			// 貸方主科目情報
			clipboardText.Append(crKmkCode + '\t');
			clipboardText.Append(crKmkName + '\t');

			// 貸方補助科目情報
			clipboardText.Append(crHojoCode + '\t');
			clipboardText.Append(crHojoName + '\t');

			// 貸方小科目情報
			clipboardText.Append(crShoCode + '\t');
			clipboardText.Append(crShoName + '\t');

			// 貸方税区分情報
			clipboardText.Append(crTaxClassCode + '\t');
			clipboardText.Append(crTaxClassName + '\t');

			// 貸方部門情報
			clipboardText.Append(crBuCode + '\t');
			// Tax calculation modes are written as the enum's integer value, not its name.
			clipboardText.Append(crBuName + '\t');

			// 貸方税計算モード
			clipboardText.Append(((int)m_BEInputAllocation.CrTaxCalcMode).ToString() + '\t');

			// 摘要
			clipboardText.Append(m_BEInputAllocation.JournalSummary + '\t');

			// 数字１
			clipboardText.Append(string.Empty + '\t');

			// 数字２
			clipboardText.Append(string.Empty + '\t');

			// フセン
			clipboardText.Append(m_BEInputAllocation.LabelId.ToString() + '\t');
			// The label id and label text fill the two label columns; the two number columns are
			// always written empty.
			clipboardText.Append(m_BEInputAllocation.LabelString + '\t');

			// 内部取引区分
			clipboardText.AppendLine(((int)m_BEInputAllocation.InTranType).ToString());

			// The result is two lines, header and values, each ending with a line break.
			return clipboardText.ToString();
		}

		#endregion

		#region 条件ダイアログ系メソッド

		/// <summary>
		/// 画面に表示されている入力を条件ダイアログに渡して条件ダイアログを表示する
		/// </summary>
		/// <param name="isCalcCondition">配賦計算条件設定ダイアログを開くか（検索条件設定ダイアログのフレーム）</param>
		/// <param name="isFirstShow">初期表示時のダイアログ表示か</param>
		/// <returns>条件ダイアログを閉じる方法がOK（保存ボタン押下）か</returns>
		public bool ShowConditionDialog(bool isCalcCondition, bool isFirstShow)
		{
			// Treats the call as not being caused by a change of slip selection conditions.
			return ShowConditionDialog(isCalcCondition, isFirstShow, false);
		}

		/// <summary>
		/// 画面に表示されている入力を条件ダイアログに渡して条件ダイアログを表示する
		/// </summary>
		/// <param name="isCalcCondition">配賦計算条件設定ダイアログを開くか（検索条件設定ダイアログのフレーム）</param>
		/// <param name="isFirstShow">初期表示時のダイアログ表示か</param>
		/// <param name="changeNew">伝票取得条件の変更によるダイアログ表示かどうか</param>
		/// <returns>条件ダイアログを閉じる方法がOK（保存ボタン押下）か</returns>
		public bool ShowConditionDialog(bool isCalcCondition, bool isFirstShow, bool changeNew)
		{
			// true opens on the calculation tab and false on the search tab. The branch that runs
			// afterwards follows the tab active when the dialog closes, which can differ.
			if (isCalcCondition)
			{
				return ShowConditionDialog(
				AllocationConditionTabPageName.AllocationSourseCalc, isFirstShow, changeNew);
			}
			else
			{
				return ShowConditionDialog(AllocationConditionTabPageName.Search, isFirstShow, changeNew);
			}
		}

		/// <summary>
		/// 画面に表示されている入力を条件ダイアログに渡して条件ダイアログを表示する
		/// </summary>
		/// <param name="selectedTabPage">条件ダイアログにおいて起動直後にどのタブページを表示するかを指定</param>
		/// <param name="isFirstShow">初期表示時のダイアログ表示か</param>
		/// <param name="changeNew">伝票選択条件の変更によるダイアログ表示かどうか</param>
		/// <returns>条件ダイアログを閉じる方法がOK（保存ボタン押下）か</returns>
		private bool ShowConditionDialog(AllocationConditionTabPageName selectedTabPage, bool isFirstShow, bool changeNew)
		{
			// These dialog properties are set on the shared dialog instance before every show.
			this.m_ConditionDialog.IsFirstShow = isFirstShow;
			this.m_ConditionDialog.SelectedTabPage = selectedTabPage;

			// A new slip condition, or no selection, starts the dialog from a fresh initial
			// allocation. Otherwise it gets a clone of the current source with its DataList
			// emptied, so only the source settings are passed.
			if (IsNullOrEmptySelectedKey() || changeNew)
			{
				m_ConditionDialog.InputAllocation = CreateInitialInputAllocation();
			}
			else
			{
				BEInputAllocation newInputAlloc = m_BEInputAllocation.Clone();
				newInputAlloc.DataList.Clear();
				m_ConditionDialog.InputAllocation = newInputAlloc;
			}

			// Only OK applies changes; the dialog is owned by the main form.
			if (this.m_ConditionDialog.ShowDialog(this.MainForm) == DialogResult.OK)
			{
				// Focus leaves the current input before the entity behind the form is changed.
				this.MainForm.FocusOut();

				// The dialog's SelectedTabPage at close decides which action runs.
				switch (this.m_ConditionDialog.SelectedTabPage)
				{
					#region 配賦計算
					case AllocationConditionTabPageName.AllocationSourseCalc:
						{
							// Stores the dialog's calculation condition before recalculating, so
							// that CalculateByCondition can use it.
							this.MainForm.IsFocusFirstByShown = true;

							this.CalcCondition = m_ConditionDialog.CalcCondition;

							CalculateByCondition();

							this.BeginChanged();
							// Undo is turned off once the recalculated data starts a new change.
							this.UndoState = false;

							break;
						}
					#endregion

					#region 検索
					case AllocationConditionTabPageName.Search:
						{
							this.MainForm.IsFocusFirstByShown = false;

							// The current lock must be released before another slip is loaded; if
							// that fails, nothing is loaded and false is returned.
							if (!this.UnLockCore())
							{
								return false;
							}

							this.IsSearchModeOn = true;

							// 仕訳データ取得
							BusinessEntityWithLockListResult<BEInputAllocation> result = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, m_ConditionDialog.SelectedInputSlipAllocationId, false);

							// On a load error, the error box is shown and false is returned;
							// IsSearchModeOn has already been set at this point.
							if (result.Status == TORMETO.BaseFramework.BusinessStatus.Error)
							{
								TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
								return false;
							}

							// The loaded target is cloned and given line numbers before it is
							// wrapped in the input entity.
							BEInputAllocation inputAllocation = result.Target.Clone();

							SetDataLineNumber(inputAllocation.DataList);

							// 仕訳編集モードの設定
							this.AllocationSplitMode = inputAllocation.AllocationSplitMode;

							// 配賦元仮科目の利用モードの設定
							this.AllocationTempKmkUseMode = inputAllocation.AllocationTempKmkUseMode;

							// 配賦計算期間の設定
							this.CalcCondition.FromDate = inputAllocation.CalcPeriodFrom;
							// The calculation period comes from the loaded allocation, replacing
							// the one in CalcCondition.
							this.CalcCondition.ToDate = inputAllocation.CalcPeriodTo;

							// 入力モデルエンティティ作成
							A280InputEntity inputEntity = new A280InputEntity();
							// The loaded slip becomes the only allocation in a new input entity.
							// The allocation dictionary is rebuilt before the journal number
							// dictionary is seeded for SelectedAllocationKmkUniqueKey.
							inputEntity.InputAllocationList.Add(inputAllocation);

							// 入力仕訳辞書初期化
							UpdateInputAllocationDictionary(inputEntity);

							// 仕訳番号一覧の初期化
							ClearJournalNumberDictionary();

							// 仕訳番号一覧に初期表示の仕訳番号を設定
							SetJournalNumberDictionary(SelectedAllocationKmkUniqueKey, inputAllocation);

							// 検索モードを設定
							this.SetReferState(inputEntity);

							// 表示中の仕訳区分を更新
							this.MainForm.SetJournalClass(inputAllocation.JournalClass);

							// The header only shows a state for slips that already exist.
							if (inputAllocation.SlipState != SlipState.NotExist)
							{
								// 表示中の伝票の状態をヘッダーに表示
								this.SetHeaderLabelText(inputAllocation.SlipState);
							}
						}
						break;
					#endregion

					#region 検索条件
					case AllocationConditionTabPageName.AllocationCondition:
						{
							// The split mode and temporary-subject mode are taken from the
							// dialog's allocation before the entity is built.
							this.MainForm.IsFocusFirstByShown = true;

							// 仕訳編集モードの設定
							this.AllocationSplitMode = m_ConditionDialog.InputAllocation.AllocationSplitMode;

							// 配賦元仮科目の利用モードの設定
							this.AllocationTempKmkUseMode = m_ConditionDialog.InputAllocation.AllocationTempKmkUseMode;

							// A search in progress is ended before the new conditions are applied.
							if (this.IsSearchModeOn)
							{
								EndSearch();
							}

							BEInputAllocation conditionInputAllocation = m_ConditionDialog.InputAllocation.Clone();

							// 入力モデルエンティティ作成
							A280InputEntity inputEntity = CreateInitialEntity(conditionInputAllocation);

							// 画面新規条件
							if (changeNew)
							{
								// 伝票番号を0で初期化
								JournalNumber = 0;

								// 仕訳番号一覧の初期化
								ClearJournalNumberDictionary();

								// For a new slip condition the journal number is reset to 0 and
								// the journal number list is cleared. Otherwise, a change of split
								// mode re-initialises the journal numbers from the new condition.
								if ((this.State == JournalClientState.Edit) || (this.State == JournalClientState.Refer))
								{
									// 初期表示時には転記元仕訳区分のまま
									this.MainForm.SetJournalClass(JournalClass.Fixed);
								}
							}
							// 配賦計算モード変更時は、伝票番号と仕訳番号を再設定
							else if (m_BEInputAllocation.AllocationSplitMode != conditionInputAllocation.AllocationSplitMode)
							{
								// 配賦計算モード変更に伴う、仕訳番号の初期化
								InitializeJournalNumberByAllocationSplitMode(conditionInputAllocation);
							}

							// 仕訳番号一覧に初期表示の仕訳番号を設定
							SetJournalNumber(inputEntity.InputAllocationList[0]);

							// 入力仕訳辞書初期化
							UpdateInputAllocationDictionary(inputEntity);

							// 新規モードでない場合は新規モードに切り替える
							if (this.State == JournalClientState.None || !this.ModifiableEntity || changeNew)
							{
								// The client switches to New state with undo off when it has no
								// state, its entity is not modifiable, or the slip condition
								// changed. Otherwise the entity is replaced and the current state
								// is kept.
								SetNewState(inputEntity);
								this.BeginChanged();
								this.UndoState = false;
							}
							else
							{
								SetNewInputEntity(inputEntity);
								this.BeginChanged();
							}
						}
						break;
					#endregion

					default:
						// Any tab page other than the three handled here throws.
						throw new TormetoException("条件指示が不正です。");
				}

				// Runs after every successful branch; the search branch's early false returns skip
				// it.
				UpdateSelectedMgr();

				return true;
			}
			else
			{
				// Cancelling the first dialog closes the main form. A later cancel only restores
				// focus in New or Edit state.
				if (isFirstShow)
				{
					// BeginInvoke defers Close until the current message has been handled, so the
					// form is not closed while this call is still running.
					this.MainForm.BeginInvoke(new Action(this.MainForm.Close));
				}
				else
				{
					if ((this.State == JournalClientState.New) || (this.State == JournalClientState.Edit))
					{
						this.MainForm.RestoreLastFocus();
					}
				}

				return false;
			}
		}

		#endregion
	}
}
