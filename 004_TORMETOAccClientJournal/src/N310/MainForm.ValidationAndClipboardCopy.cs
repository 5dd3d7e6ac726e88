/*
 * Validates an accounting slip before saving, keeps the grid's tax cells in step with the
 * form-wide tax mode, and copies slip lines to the clipboard as tab-separated text. ValidateHeader
 * checks the header first. ValidateData then walks the lines in order, stops at the first bad line
 * and otherwise checks that the debit and credit totals balance. CheckJournalErrorMessage splits
 * the lines into balanced groups and asks the user to confirm each journal error message found.
 * The clipboard header list and the per-line writer must keep the same 15 columns in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Output;
using TORMETO.AccReport;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.SetComp.Slip;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Date;

namespace TORMETO.Acc.Client.Journal.N310
{
	/// <summary>
	/// 伝票入力のメインフォームです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
		#region 端数処理
		/// <summary>
		/// 小科目の端数処理を取得します。小科目で未設定の場合は補助科目・科目から取得します。
		/// </summary>
		/// <param name="sho">小科目</param>
		/// <param name="hojo">補助科目</param>
		/// <param name="kmk">科目</param>
		/// <returns>端数処理</returns>
		private BaseFramework.TaxRoundType GetTaxRoundTypeSho(BEHojo sho, BEHojo hojo, BEKmk kmk)
		{
			// A sub-account's own rounding mode is used only when it is set to something other
			// than None; a null sub-account also falls through.
			if (sho != null && sho.TaxRoundMode != BaseFramework.TaxRoundType.None)
			{
				return sho.TaxRoundMode;
			}
			// Otherwise the choice is passed on with the hojo and kmk unchanged.
			return GetTaxRoundTypeHojo(hojo, kmk);
		}
		#endregion
		#region 消費税のフォーカス制御
		/// <summary>
		/// 消費税区分に応じて編集可／編集不可を制御する。
		/// </summary>
		/// <remarks>
		/// 借方消費税がグリッドの貸方金額にフォーカスがあるときに編集不可になったら、
		/// 続けて貸方方消費税のセットでエラーになる為調整が必要である。
		/// </remarks>
		private void ChangeTaxCalcMode()
		{
			m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData data)
			{
				// ControllerのInputSlipDataListのTaxCalcModeを変更すると、BEInputSlip.Notifyのただし書きに弾かれてしまうので、
				// このクラス内に保持してるBEInputSlipのTaxCalcModeを変更する処理を作っている
				data.DrTaxCalcMode = m_TaxCalcMode;
				data.CrTaxCalcMode = m_TaxCalcMode;

				CalcTax(data.LineNumber - 1, this.DrCrMoneyMode);
				UpdateTaxCellsEnabled(data.LineNumber - 1);
			});

			// フォーカスの消去対策
			TormetoCell cell = this.Table.TableControl.BodyColumns.GetCell(this.Table.TableControl.InputName);
			// With no cell under the current input name there is no focus to adjust.
			if (cell == null)
			{
				return;
			}
			// If the focused tax cell was just disabled by the loop above, input moves back to the
			// previous cell.
			if(this.Table.TableControl.InputName == "DrTaxMoney" && !cell.Enabled)
			{
				Table.TableControl.PreviousInputCell("DrTaxMoney");
			}
			else if(this.Table.TableControl.InputName == "CrTaxMoney" && !cell.Enabled)
			{
				Table.TableControl.PreviousInputCell("CrTaxMoney");
			}
		}
		#endregion
		#region ValidateHeader
		/// <summary>
		/// 見出し行の入力チェック(伝票日付・管理区分)
		/// </summary>
		/// <param name="beInputSlip">対象伝票マスタ</param>
		/// <returns>成功/失敗</returns>
		private bool ValidateHeader(BEInputSlip beInputSlip)
		{
			// The checks form an else-if chain, so only the first failure is reported. A MgrId
			// below 1 means no management category was chosen.
			string errMessage = string.Empty;
			System.Windows.Forms.Control focusTarget = null;

			/* 管理区分エラー判定 */
			if (beInputSlip.Header.MgrId < 1)
			{
				errMessage = ExclamationMessage.NoMgrSelected;
				focusTarget = this.CodeSetMgr;
			}
			/* 伝票日付エラー判定 */
			else if (Controller.XComp.Comp.JournalLockDate >= beInputSlip.Header.Date)
			{
				// 仕訳締切日 '{0}' 以前の仕訳は登録できません。
				string strDate = (Controller.XComp.Comp.KoyomiMode == BaseFramework.KoyomiMode.SeirekiMode)
							? Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日")
							: Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
				// The lock date is shown in Western or Japanese-era form to match the company's
				// calendar mode. Any slip dated on or before it is rejected.
				errMessage = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", strDate);
				focusTarget = this.LabeledDate;
			}
			else if (TORMETO.Acc.ClCommon.ClTool.RestrictsDate(beInputSlip.Header.Date, this.Controller.LogOnUser))
			{
				// ユーザで禁止された日付の場合はエラー
				errMessage = string.Format("{0} '{1}' の入力は許可されていないため、登録できません。", "伝票日付", beInputSlip.Header.Date.ToDisplayString(Controller.XComp.Comp.KoyomiMode, BaseFramework.IntDateDisplayStyle.YearMonthDay));
				focusTarget = this.LabeledDate;
			}

			// A non-empty message means one of the checks failed. The message is shown, and the
			// related control gets focus when one was chosen.
			if (!string.IsNullOrEmpty(errMessage))
			{
				this.ShowExclamationMessage(errMessage);
				// フォーカスの移動
				if (focusTarget != null)
				{
					focusTarget.Focus();
				}
				return false;
			}
			return true;
		}
		#endregion
		#region ValidateData
		/// <summary>
		/// 明細部の入力チェック
		/// </summary>
		/// <param name="beInputSlip">対象伝票マスタ</param>
		/// <returns>成功/失敗</returns>
		private bool ValidateData(BEInputSlip beInputSlip)
		{
			// Collects only the lines that carry an amount on either side. It is used later for
			// gap detection and the per-field validators.
			List<BEInputSlipData> addEntries = new List<BEInputSlipData>();
			string errorCellName = String.Empty;
			string errorMessage = String.Empty;
			Control focusTarget = null;

			decimal drMoneyTotal = 0;
			decimal crMoneyTotal = 0;

			BEKmk drKmk = null;
			BEKmk crKmk = null;
			BEHojo drHojo;
			BEHojo crHojo;

			// Zero-based index of the line being checked. It rises only after a line passes, and
			// Find stops at the first failure, so it always matches the current entry's position.
			int row = 0;

			// The Find predicate does the checking and also sums the totals as a side effect. The
			// first line for which it returns true is the failing line; null means every line
			// passed and the totals are complete.
			BEInputSlipData beInputSlipData = beInputSlip.DataList.Find(delegate(BEInputSlipData entry)
			{
				drKmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
				crKmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);

				// 行のチェック（科目が未入力の行で他項目に入力あり）
				if (entry.DrKmkId == 0)
				{
					// A side with no account but with a sub-account, segment, amount or tax class
					// filled in is an error for that line.
					if (entry.DrHojoId != 0 || entry.DrBuId != 0 || entry.DrMoney != Decimal.Zero || entry.DrTaxClassId != 0)
					{
						errorMessage = "{0}行目の仕訳を入力してください。";
						focusTarget = this.CodeSettingDr;

						return true;
					}
				}
				// 行のチェック（科目が未入力の行で他項目に入力あり）
				if (entry.CrKmkId == 0)
				{
					if (entry.CrHojoId != 0 || entry.CrBuId != 0 || entry.CrMoney != Decimal.Zero || entry.CrTaxClassId != 0)
					{
						errorMessage = "{0}行目の仕訳を入力してください。";
						focusTarget = this.CodeSettingCr;

						return true;
					}
				}
				// 摘要のみの入力
				if (entry.DrKmkId == 0 && entry.CrKmkId == 0 && !String.IsNullOrEmpty(entry.Summary))
				{
					errorMessage = "{0}行目の仕訳を入力してください。";
					focusTarget = this.CodeSettingDr;

					return true;
				}
				// セグメント欄未入力チェック
				if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
				{
					// When segments are managed, any side whose account has segments enabled must
					// carry a segment id.
					if ((drKmk != null && JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp)
						&& (entry.DrBuId == 0))
						|| (crKmk != null && JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp)
						&& (entry.CrBuId == 0)))
					{
						errorMessage = ExclamationMessage.NoBuSelected;
						focusTarget = this.CodeSetService;

						return true;
					}
				}

				// 借方補助科目入力チェック
				if (drKmk != null)
				{
					// An account with sub-accounts needs a sub-account that resolves. Otherwise,
					// an account with middle accounts keeps the middle account in DrHojoId. If
					// that middle account has small accounts, DrShoId must resolve too.
					if (drKmk.HojoCount > 0)
					{
						if (Controller.JournalMasters.GetHojo(entry.DrHojoId) == null)
						{
							errorMessage = "{0}行目に補助科目を入力してください。";
							errorCellName = "HojoCode";

							return true;
						}
					}
					else if (drKmk.CyuCount > 0)
					{
						drHojo = Controller.JournalMasters.GetHojo(entry.DrHojoId);
						if (drHojo == null)
						{
							errorMessage = "{0}行目に中科目を入力してください。";
							errorCellName = "CyuCode";

							return true;
						}
						else if (drHojo.ShoCount > 0 && Controller.JournalMasters.GetHojo(entry.DrShoId) == null)
						{
							errorMessage = "{0}行目に小科目を入力してください。";
							errorCellName = "ShoCode";

							return true;
						}
					}
				}

				// 貸方補助科目入力チェック
				if (crKmk != null)
				{
					// Same hierarchy check for the credit side, reading CrHojoId and CrShoId.
					if (crKmk.HojoCount > 0)
					{
						if (Controller.JournalMasters.GetHojo(entry.CrHojoId) == null)
						{
							errorMessage = "{0}行目に補助科目を入力してください。";
							errorCellName = "HojoCode";

							return true;
						}
					}
					else if (crKmk.CyuCount > 0)
					{
						crHojo = Controller.JournalMasters.GetHojo(entry.CrHojoId);
						if (crHojo == null)
						{
							errorMessage = "{0}行目に中科目を入力してください。";
							errorCellName = "CyuCode";

							return true;
						}
						else if (crHojo.ShoCount > 0 && Controller.JournalMasters.GetHojo(entry.CrShoId) == null)
						{
							errorMessage = "{0}行目に小科目を入力してください。";
							errorCellName = "ShoCode";

							return true;
						}
					}
				}

				// 金額が未入力の行
				if ((entry.DrMoney == Decimal.Zero) && (entry.CrMoney == Decimal.Zero))
				{
					// 科目または摘要が入力されている場合はエラー
					if (IsDetailLineKmkSet(row) || !String.IsNullOrEmpty(entry.Summary))
					{
						// Both amounts are zero, but an account or a summary is set. Focus goes to
						// the money cell on the side given by DrCrMoneyMode.
						errorMessage = "{0}行目の仕訳を入力してください。";
						errorCellName = (this.DrCrMoneyMode == DrCrMode.Dr ? "DrMoney" : "CrMoney"); ;

						return true;
					}
				}

				// 借方・貸方いずれかに金額が入力されている行を記録する
				if ((entry.DrMoney != Decimal.Zero) || (entry.CrMoney != Decimal.Zero))
				{
					// Only lines with an amount on either side are collected. An empty addEntries
					// therefore sends the slip to the "no input" branch below.
					addEntries.Add(entry);
				}

				// 各明細金額を加算
				drMoneyTotal += entry.DrMoney;
				// Totals include every line, including lines with no amount.
				crMoneyTotal += entry.CrMoney;

				// 税計算あり時
				if (entry.DrTaxCalcMode == BaseFramework.TaxCalcMode.Bottom)
				{
					// Tax is added per side, only when that side's mode is Bottom. Dr 1000 with
					// tax 80 therefore counts as 1080.
					drMoneyTotal += entry.DrTaxMoney;
				}
				// 税計算あり時
				if (entry.CrTaxCalcMode == BaseFramework.TaxCalcMode.Bottom)
				{
					crMoneyTotal += entry.CrTaxMoney;
				}

				row++;
				return false;
			});

			// 該当行がある際のエラーハンドリング
			if (beInputSlipData != null)
			{
				// errorMessage may hold a {0} placeholder, which is filled with the failing line's
				// number.
				this.ShowExclamationMessage(String.Format(errorMessage, beInputSlipData.LineNumber));
				// A grid cell name means focus goes to that cell on row LineNumber - 1. A control
				// in focusTarget is focused separately.
				if (!String.IsNullOrEmpty(errorCellName))
				{
					int rowIndex = beInputSlipData.LineNumber - 1;
					this.SetCellFocus(rowIndex, errorCellName);
				}
				//フォーカスの移動
				if (focusTarget != null)
				{
					focusTarget.Focus();
				}

				return false;
			}

			// 貸借不一致チェック
			if (drMoneyTotal != crMoneyTotal)
			{
				// The balance is checked only after every line has passed.
				this.ShowExclamationMessage("貸借合計金額が不一致です。");
				return false;
			}

			// 入力行のチェック
			if (addEntries.Count > 0)
			{
				// 入力行の間に空行がある場合は、質問ダイアログを表示する
				for (int i = 0; addEntries.Count > i + 1; i++)
				{
					if (addEntries[i + 1].LineNumber - addEntries[i].LineNumber > 1)
					{
						if (ShowQuestionMessage(JournalCommonMessage.Question.NotInputLineDelete, true) == false)
						{
							return false;
						}
						break;
					}
				}

				addEntries.ForEach(delegate(BEInputSlipData entry)
				{
					//正常時はエラーログ削除
					BEInputSlipData.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
					// Each field of every amount line is passed to its static validator, with the
					// entry's own value as both the new and the previous value.
					BEInputSlipData.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);
					BEInputSlipData.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
					BEInputSlipData.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);
					BEInputSlipData.ValidateDrHojoId(entry.DrHojoId, true,entry.DrHojoId);
					BEInputSlipData.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);
					BEInputSlipData.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
					BEInputSlipData.ValidateCrShoId(entry.CrShoId, true,entry.CrShoId);
					BEInputSlipData.ValidateDrTaxClassId(entry.DrTaxClassId, true, entry.DrTaxClassId);
					BEInputSlipData.ValidateCrTaxClassId(entry.CrTaxClassId, true, entry.CrTaxClassId);
					BEInputSlipData.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
					BEInputSlipData.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);
					BEInputSlipData.ValidateSummary(entry.Summary, true, entry.Summary);
				});
			}
			else
			{
				// 入力なし伝票の場合
				if (Controller.State == JournalClientState.Update)
				{
					// 確認ダイアログを表示し、キャンセルが選択されていたらそのまま処理終了
					if (ShowQuestionMessage(String.Format(JournalCommonMessage.Question.ConfirmDeleteByNotInput, Controller.MasterName), false))
					{
						// When the user confirms deleting an updated slip that has no input, it is
						// deleted. false is still returned so the caller does not go on to save.
						Controller.Delete(false);
						return false;
					}
					else
					{
						// On cancel, focus returns to the summary cell of the first row.
						errorCellName = "RemText";
						this.SetCellFocus(0, errorCellName);
						return false;
					}
				}
				else
				{
					// 伝票日付以外に入力している場合、エラーメッセージを表示する。
					if (!this.IsEnterInputRow())
					{
						// IsEnterInputRow decides between the general error display and the "enter
						// a journal" message below.
						this.ShowErrorMessage();
						return false;
					}
					// 新規入力の場合、エラー表示して終了
					else
					{
						this.ShowExclamationMessage("仕訳を入力してください。");

						errorCellName = "RemText";
						this.SetCellFocus(0, errorCellName);
						return false;
					}
				}
			}
			// Reached only when all lines pass, the totals balance, at least one line has an
			// amount, and any gap question was accepted.
			return true;
		}
		#endregion
		#region 仕訳チェックエラー
		/// <summary>
		/// 行毎のエラーメッセージチェック。
		/// </summary>
		/// <param name="beInputSlip">バックエンドへ保存するインスタンス。</param>
		/// <returns></returns>
		private bool CheckJournalErrorMessage(TORMETO.Acc.BusinessEntity.BEInputSlip beInputSlip)
		{
			decimal drMoney = 0;
			decimal crMoney = 0;
			// Ids of messages already shown, shared across all groups.
			HashSet<int> checkedMessageIds = new HashSet<int>();

			List<IDrCrKmkAndHojo> beInputSlipDataList = new List<IDrCrKmkAndHojo>();
			// Exists stops when the user declines a message, so result is true only if every shown
			// message was accepted.
			bool result = !beInputSlip.DataList.Exists(delegate(BEInputSlipData beData)
			{
				drMoney += beData.DrMoney;
				crMoney += beData.CrMoney;
				beInputSlipDataList.Add(beData);

				// Tax is added only when the form-wide mode is Bottom (外税), not per line as in
				// ValidateData. With Bottom, Dr 1000 plus tax 100 balances against Cr 1100.
				if (m_TaxCalcMode == BaseFramework.TaxCalcMode.Bottom)
				{
					drMoney += beData.DrTaxMoney;
					crMoney += beData.CrTaxMoney;
				}

				// A line with both amounts zero, reached with totals at zero, is checked on its
				// own as a one-line group.
				if (drMoney == crMoney)
				{
					if (JournalCommonTools.CheckJournalErrorMessage(this.Controller.MgrId, beInputSlipDataList, this.Controller.JournalErrorMessageList, checkedMessageIds).Exists(delegate(BEJournalErrorMessage beJournalErrorMessage)
						{
							// The id is recorded before the question is asked, and this set is
							// passed to the checks for later groups.
							checkedMessageIds.Add(beJournalErrorMessage.Id);
							// Returning true on decline makes both Exists calls true, which ends
							// the whole check.
							return !this.ShowQuestionMessage(JournalCommonMessage.Question.CreateConfirmRegistJournalErrorMessage(beJournalErrorMessage), false);
						})
					)
					{
						return true;
					}

					// Clears the totals and the group so the next line starts a new group.
					drMoney = 0;
					crMoney = 0;
					beInputSlipDataList.Clear();
				}
				return false;
			});
			return result;
		}
		#endregion
		#region クリップボード貼り付け関連
		/// <summary>
		/// 入力領域をコピー/カット時に作成するクリップボードデータヘッダ文字列のリストを取得します。
		/// </summary>
		/// <returns>クリップボードデータヘッダ文字列のリスト</returns>
		private List<string> GetClipboardHeaderItemNameList()
		{
			// The order and count here (15 names) must match the values appended per line in
			// SetClipboardInputSlipList, or pasted columns will shift.
			return new List<string>(new string[]{
				"税計算モード"
				, "摘要文"
				, "明細行指定科目コード"
				, "明細行指定科目名"
				, "借税"
				, "貸税"
				, "借方金額"
				, "借方消費税額"
				, "借方自動計算消費税額"
				, "貸方金額"
				, "貸方消費税額"
				, "貸方自動計算消費税額"
				, "フセン"
				, "フセン注意書き"
				, "内部取引区分"});
		}


		/// <summary>
		/// 明細行のリストをクリップボードへセットします。
		/// </summary>
		/// <param name="beInputSlipDataList">明細行を表すエンティティのリスト</param>
		private void SetClipboardInputSlipList(List<BEInputSlipData> beInputSlipDataList)
		{
			// A null list leaves the clipboard untouched.
			if (beInputSlipDataList == null) return;
			StringBuilder clipboardText = new StringBuilder();
			DataObject dataObject = new DataObject();

			// ヘッダーのセット
			List<string> itemNameList = this.GetClipboardHeaderItemNameList();
			itemNameList.ForEach(delegate(string item)
			{
				// IndexOf finds the first match, and the names are distinct. Every header is
				// followed by a tab except the last, which ends the line.
				if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
				{
					clipboardText.Append(item + "\t");
				}
				else
				{
					clipboardText.Append(item + Environment.NewLine);
				}
			});


			// 明細行のセット
			beInputSlipDataList.ForEach(delegate(BEInputSlipData beInputSlipData)
			{
				// drCode and drAlphaName hold the detail-line account's code and name. They are
				// filled from the debit or credit side according to DetailLineCellInputStyle,
				// despite the prefix. They stay empty when the id is 0 or does not resolve.
				string drCode = string.Empty;
				string drAlphaName = string.Empty;
				if (this.m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
				{
					if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && beInputSlipData.DrHojoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
					else if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && beInputSlipData.CrHojoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
				}
				else if (this.m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
				{
					if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && beInputSlipData.DrHojoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
					else if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && beInputSlipData.CrHojoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
				}
				else if (this.m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
				{
					if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && beInputSlipData.DrShoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.DrShoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
					else if (this.m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && beInputSlipData.CrShoId != 0)
					{
						BEHojo beHojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.CrShoId);
						if (beHojo != null)
						{
							drCode = beHojo.Code;
							drAlphaName = beHojo.Name;
						}
					}
				}

				string drTaxCode = string.Empty;
				// A tax class code stays empty when the id is 0 or the class is not found.
				if (beInputSlipData.DrTaxClassId != 0)
				{
					BETaxClass beTaxClass = this.Controller.JournalMasters.GetTaxClass(beInputSlipData.DrTaxClassId);
					if (beTaxClass != null)
					{
						drTaxCode = beTaxClass.Code;
					}
				}

				string crTaxCode = string.Empty;
				if (beInputSlipData.CrTaxClassId != 0)
				{
					BETaxClass beTaxClass = this.Controller.JournalMasters.GetTaxClass(beInputSlipData.CrTaxClassId);
					if (beTaxClass != null)
					{
						crTaxCode = beTaxClass.Code;
					}
				}

				// The tax mode column holds the form-wide m_TaxCalcMode as an integer, not a
				// per-line value.
				clipboardText.Append(((Int32)(this.m_TaxCalcMode)).ToString() + "\t");	// 税計算モード
				clipboardText.Append(beInputSlipData.Summary + "\t");					// 摘要文
				clipboardText.Append(drCode + "\t");									// 指定科目コード
				clipboardText.Append(drAlphaName + "\t");								// 指定科目名
				clipboardText.Append(drTaxCode + "\t");									// 借税
				clipboardText.Append(crTaxCode + "\t");									// 貸税
				// Amounts are written with the F0 format, which gives no decimal places.
				clipboardText.Append(beInputSlipData.DrMoney.ToString("F0") + "\t");	// 借方金額
				clipboardText.Append(beInputSlipData.DrTaxMoney.ToString("F0") + "\t");	// 借方消費税額
				clipboardText.Append(beInputSlipData.DrTaxOrgMoney.ToString("F0") + "\t");	// 借方自動計算消費税額
				clipboardText.Append(beInputSlipData.CrMoney.ToString("F0") + "\t");	// 貸方金額
				clipboardText.Append(beInputSlipData.CrTaxMoney.ToString("F0") + "\t");	// 貸方消費税額
				clipboardText.Append(beInputSlipData.CrTaxOrgMoney.ToString("F0") + "\t");	// 貸方自動計算消費税額
				// Both the label id and the label text follow, to fill the two label columns.
				clipboardText.Append(beInputSlipData.LabelId.ToString() + "\t");		// 付箋ID
				clipboardText.Append(beInputSlipData.LabelString + "\t");				// 付箋文
				clipboardText.Append(((Int32)(beInputSlipData.InTranType)).ToString() 
					+ Environment.NewLine);												// 内部取引区分
			});

			// The whole header-plus-lines text is stored as one string and handed to
			// ClipboardHelper together with the form and client info.
			dataObject.SetData(clipboardText.ToString());
			ClipboardHelper.SetDataObject(dataObject, this, Controller.ClientInfo);
		}

		/// <summary>
		/// 貼り付け可能な金額であるかをチェックします。
		/// </summary>
		/// <param name="money">検証金額</param>
		/// <returns>可:true, 否:false</returns>
		private bool ValidatePasteMoney(decimal money)
		{
			// The accepted range is inclusive, from -9,999,999,999 to 99,999,999,999. For example,
			// 100,000,000,000 is rejected.
			return -9999999999 <= money && money <= 99999999999;
		}

		/// <summary>
		/// 貼り付け可能な消費税金額であるかをチェックします。
		/// </summary>
		/// <param name="money">検証消費税金額</param>
		/// <returns>可:true, 否:false</returns>
		private bool ValidatePasteTaxMoney(decimal money)
		{
			// The tax range is one digit narrower on each side than the amount range: -999,999,999
			// to 9,999,999,999.
			return -999999999 <= money && money <= 9999999999;
		}
		#endregion
	}
}
