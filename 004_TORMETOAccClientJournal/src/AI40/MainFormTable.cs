/*
 * Handles the reference-dialog side of the journal slip table: it turns a code the user picked
 * into a master record, writes it into the row entity and repaints the row's cells. Validate
 * methods look the code up, check its type and parent, then hand it to the SetMaster methods. The
 * SetMaster methods write into InputSlipDataList[row], choosing Main or Match elements from the
 * side given. RefreshTableValues reads a whole row back through the Reflect methods, stores the
 * list in the controller dictionary under the selected header id and redraws totals. Other methods
 * pick where focus returns after a dialog is cancelled, and re-pick tax classes from a referable
 * hojo id.
 */
using System;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 日次伝票入力画面(AI40)
	/// </summary>
	public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
	{
		#region 三段式用処理
		/// <summary>
		/// 三段式リファレンスのキャンセル処理値取得
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="drCr">貸借モード</param>
		/// <returns>取得したCellName</returns>
		private string GetNextFocusCellNameForRefDialogEx( int row, DrCrMode drCr )
		{
			// The account is read back by the id stored for this side. The checks below follow the
			// input chain kmk, then hojo or cyu, then sho, then tax/bu/money, and return the first
			// step still unfilled whose cell is enabled.
			BEKmk kmk = Controller.JournalMasters.GetKmk( this.GetDataKmkId( row, drCr ), false);

			if (kmk == null)
			{// 勘定がなければ戻る
				// With no account, focus returns to the account code cell. Dr maps to the Main
				// cells and every other mode, None included, maps to Match.
				return (drCr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch");
			}

			// Hojo and Cyu share one stored id (GetDataHojoId). Only when that id resolves to
			// nothing does focus stay on the enabled one of the two cells, with Hojo checked
			// first.
			if (this.Controller.JournalMasters.GetHojoSimple(this.GetDataHojoId(row, drCr)) == null)
			{// 補助が未選択なら

				// エラーダイアログ対応処理用分岐
				string cell = (drCr == DrCrMode.Dr ? "HojoCodeMain"  : "HojoCodeMatch" );
				string cyu  = (drCr == DrCrMode.Dr ? "CyuCodeMain"   : "CyuCodeMatch" );

				// 補助コードで指定できるなら
				if (this.TableDenp.BodyColumns.GetCell(cell).Enabled)
				{// 補助コードに居続ける必要がある
					return cell;
				}

				// 中科目で指定できるなら
				if (this.TableDenp.BodyColumns.GetCell(cyu).Enabled)
				{ // 中科目に居続ける必要がある
					return cyu;
				}
			}

			// Reached when a hojo or cyu is set, or when neither of their cells is enabled.
			BEHojoSimple sho = this.Controller.JournalMasters.GetHojoSimple(this.GetDataShoId(row, drCr));

			string cellSho = (drCr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch");

			// 細目が未選択かつ
			if (sho == null &&
				this.TableDenp.BodyColumns.GetCell(cellSho).Enabled)
			{
				// 細目に戻る
				return cellSho;
			}

			// Every sub-account step is filled or disabled, so the choice moves to the cells after
			// the chain.
			return GetNextCellName_TaxAndBuAndMoney(drCr, kmk);
		}

		/// <summary>
		/// Returns the first cell after the account chain. That is tax class if the account allows
		/// it, else bu if enabled for the account, else money. Example: a Cr account with no tax
		/// class and bu disabled gives "MoneyTextMatch".
		/// </summary>
		private string GetNextCellName_TaxAndBuAndMoney(DrCrMode drCr, BEKmk kmk)
		{
			string nextCell = string.Empty;

			// A null account is treated like a tax-enabled one, so focus lands on the tax class
			// cell.
			if (kmk == null || JournalCommonTools.GetTaxClassEnabled(kmk))
			{// 税区分が指定可能な時は、
				nextCell = (drCr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch");
			}
			else
			{// 指定不可能なら、
				if (this.GetBuEnabled(kmk))
				{
					nextCell = (drCr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch");
				}
				else
				{
					nextCell = (drCr == DrCrMode.Dr ? "MoneyTextMain" : "MoneyTextMatch");
				}
			}

			return nextCell;
		}

		/// <summary>
		/// 摘要コードリファレンスのキャンセル処理値取得
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="direction">左右キー押下の有無</param>
		/// <param name="kmk">選択中の勘定科目</param>
		/// <returns>取得したCellName</returns>
		private string GetNextCellName_RemCode(int row, bool direction, BEKmk kmk)
		{
			// The empty string comes back unchanged whenever direction is true; only the
			// no-arrow-key case picks a cell.
			string nextCell = string.Empty;

			if (direction == false)
			{
				BEDealReceivedJournal beDeal = this.GetDenpEntity(row);

				// Only the Match side's elements are consulted here, whatever side the account
				// came from.
				if (kmk == null || JournalCommonTools.GetTaxClassEnabled(kmk))
				{// 税区分が指定可能、または科目が未入力の時は、
					// Example: TaxMoney 80 gives "ConsumptionTaxTextMatch"; TaxMoney 0 or below
					// gives "MoneyTextMatch".
					if (beDeal.MatchElements.TaxMoney > 0)
					{ // 消費税額が0より大きいなら、
						nextCell = "ConsumptionTaxTextMatch";
					}
					else
					{ // 消費税額が0なら（消費税0は入力できない場合も）、
						nextCell = "MoneyTextMatch";
					}
				}
				else
				{ // 税区分が指定不可能なら、
					nextCell = "MoneyTextMatch";
				}
			}
			return nextCell;
		}
		#endregion

		#region 変更/追加時のフラグメソッド

		/// <summary>
		/// 現在のテーブルが変更状態である揚合はtrueを返す
		/// </summary>
		/// <returns>trueなら変更状態</returns>
		private bool IsTableStatusModify()
		{
			// True only when all of these hold: a document exists with at least one input row,
			// exactly one header row is selected, that header is Unvarying, the list mode fits,
			// and the worker is idle. The null and count checks come first so the header lists are
			// never indexed on an empty document. Since && binds tighter than ||, IsExistFlag is
			// required only in DuplicateData mode.
			return (this.ViewDocument != null &&
					this.ViewDocument.InputSlipDataList != null &&
					this.ViewDocument.InputSlipDataList.Count != 0 &&
					this.ViewList.SelectedArea.Height == 1 &&
					this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].State == TransferState.Unvarying &&
					(ListMode == ListMode.DataList ||
					ListMode == ListMode.DuplicateData && this.ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag) &&
					!this.SelectedViewWorker.IsBusy);
		}
		#endregion

		#region セットメソッド（マスタを登録）

		/// <summary>
		/// 科目リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">科目コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateKmk(int row, string cellName, string code)
		{
			//引数を基に科目(BE)取得
			BEKmk kmk = null;
			// An empty code means the user cleared the reference. kmk then stays null and
			// SetMasterKmk receives null, which clears this side's account.
			if (!string.IsNullOrEmpty(code))
			{
				kmk = this.Controller.JournalMasters.GetKmk(code, true);
				// An unknown code is rejected before anything in the row is written.
				if (kmk == null)
				{
					return false;
				}
			}

			// The side comes from the cell-name suffix. A cleared account also returns false,
			// because SetMasterKmk reports false for an empty code.
			return SetMasterKmk(this.GetDrCrMode(cellName), row, kmk != null ? kmk.Code : null);
		}

		/// <summary>
		/// 補助リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">補助コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateHojo(int row, string cellName, string code)
		{
			// A hojo must belong to the row's current account on this side, so with no account the
			// value is rejected.
			DrCrMode drCr = this.GetDrCrMode(cellName);
			int kmkId = this.GetDataKmkId(row, drCr);
			BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
			if (kmk == null)
			{
				return false;
			}

			BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
			// A code found under the account but of Cyu or Sho type is refused here; ValidateCyu
			// below takes only Cyu. Both end in SetMasterHojo because Hojo and Cyu occupy the same
			// HojoId slot.
			if (hojo == null || hojo.HojoType != HojoType.Hojo)
			{
				return false;
			}
			return SetMasterHojo(drCr, row, hojo != null ? hojo.Code : null);
		}

		/// <summary>
		/// 中科目リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">補助コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateCyu(int row, string cellName, string code)
		{
			DrCrMode drCr = this.GetDrCrMode(cellName);
			int kmkId = this.GetDataKmkId(row, drCr);
			BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
			if (kmk == null)
			{
				return false;
			}

			BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(code, kmk.Id);
			if (hojo == null || hojo.HojoType != HojoType.Cyu)
			{
				return false;
			}
			return SetMasterHojo(drCr, row, hojo != null ? hojo.Code : null);
		}

		/// <summary>
		/// 細目リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">補助コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateSho(int row, string cellName, string code)
		{
			// The parent of a Sho is the stored hojo id, and that parent must be of type Cyu. With
			// a plain Hojo parent, every Sho code is refused.
			DrCrMode drCr = this.GetDrCrMode(cellName);
			int hojoId = this.GetDataHojoId(row, drCr);
			BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(hojoId);
			if (hojo == null || hojo.HojoType != HojoType.Cyu)
			{
				return false;
			}

			// The Sho is looked up under the parent's Id, so a code belonging to another Cyu is
			// not found.
			BEHojoSimple hojoSho = this.Controller.JournalMasters.GetHojoSimpleSho(code, hojo.Id);
			if (hojoSho == null || hojoSho.HojoType != HojoType.Sho)
			{
				return false;
			}

			return SetMasterSho(drCr, row, hojoSho != null ? hojoSho.Code : null);
		}

		/// <summary>
		/// 消費税リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">消費税コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateTaxClass(int row, string cellName, string code)
		{
			// An unknown tax code returns false before the row is touched.
			BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(code);
			if (taxClass == null)
			{
				return false;
			}

			return SetMasterTaxClass(this.GetDrCrMode(cellName), row, taxClass.Code);
		}

		/// <summary>
		/// 部門リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="cellName">セル名称</param>
		/// <param name="code">部門コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateBu(int row, string cellName, string code)
		{
			//引数を基に部門(BE)取得
			BEBu bu = null;
			// Unlike ValidateKmk, an empty code is rejected here rather than clearing the bu.
			if (!string.IsNullOrEmpty(code))
			{
				// The bu lookup is scoped by the data source's MgrId.
				bu = this.Controller.JournalMasters.GetBu(code, true, this.Controller.DataSource.MgrId);
				if (bu == null)
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			return SetMasterBu(this.GetDrCrMode(cellName), row, bu != null ? bu.Code : null);
		}

		/// <summary>
		/// 摘要リファレンスから返ってきた値を設定する
		/// </summary>
		/// <param name="row">行番号</param>
		/// <param name="code">摘要コード</param>
		/// <returns>基幹情報返却値(false:エラー)</returns>
		private bool ValidateRem(int row, string code)
		{
			// An unknown or empty code is ignored and true is still returned, so this never
			// reports an error.
			BERem rem = this.Controller.JournalMasters.GetRem(code);
			if (rem != null)
			{
				SetMasterRem(row, rem);
				// After the entity's summary changes, the Summary cell is rewritten from it so the
				// table shows the merged text.
				this.TableDenp.SetCellValue(row, "Summary", this.GetDenpEntity(row).JournalSummary.SummaryText);
			}
			return true;
		}

		/// <summary>
		/// Tests the suffix with "Main" first. Examples: "HojoCodeMain" gives Dr,
		/// "TaxClassCodeMatch" gives Cr and "Summary" gives None. The SetMaster methods test only
		/// for Dr, so None writes the Match side.
		/// </summary>
		private DrCrMode GetDrCrMode(string cellName)
		{
			if (cellName.Contains("Main"))
			{
				return DrCrMode.Dr;
			}
			else if(cellName.Contains("Match"))
			{
				return DrCrMode.Cr;
			}
			else
			{
				return DrCrMode.None;
			}
		}

		/// <summary>
		/// 科目マスタから取得した勘定科目を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="code">勘定科目コード</param>
		/// <returns>true:成功, false:失敗</returns>
		private bool SetMasterKmk(DrCrMode drCr, int inputRow, string code)
		{
			// The row is indexed directly, so inputRow must lie within InputSlipDataList.
			BEDealReceivedJournal deal = this.ViewDocument.InputSlipDataList[inputRow];
			BEDealJournalElements elements = drCr == DrCrMode.Dr ? deal.MainElements : deal.MatchElements;
			// Clear path: the account is cleared only if one is set (KmkId non-zero). It returns
			// false in both cases, so a caller cannot tell a clear from a failed lookup.
			if (string.IsNullOrEmpty(code))
			{
				//クリアして返ってきた時も同じ項目の補助をクリアする
				if (elements.KmkId != 0 )
				{
					if (drCr == DrCrMode.Dr)
					{
						deal.ClearMainKmk(this.Controller.DataSource.CreateMasterContainer());
					}
					else
					{
						deal.ClearMatchKmk(this.Controller.DataSource.CreateMasterContainer());
					}
				}
				return false;
			}
			else
			{
				BEKmk kmk = this.Controller.JournalMasters.GetKmk(code, false);
				if (kmk != null)
				{
					if (drCr == DrCrMode.Dr)
					{
						// The row index and the whole list are passed along, so the entity can
						// look at other rows while it sets the account.
						deal.InputMainKmk(kmk, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
					}
					else
					{
						deal.InputMatchKmk(kmk, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
					}
					// ReflectInTran runs only after an account was actually set.
					this.ReflectInTran(inputRow);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 補助科目マスタから取得した補助科目を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="code">補助科目コード</param>
		/// <returns>true:成功, false:失敗</returns>
		private bool SetMasterHojo(DrCrMode drCr, int inputRow, string code)
		{
			//補助を変えたら細目はリセット
			SetMasterSho(drCr, inputRow, String.Empty);

			// The Sho reset above runs before the new hojo is looked up, so it works on the side's
			// old HojoId. It runs even when the new code then fails.
			BEDealReceivedJournal deal = this.ViewDocument.InputSlipDataList[inputRow];
			BEDealJournalElements elements = drCr == DrCrMode.Dr ? deal.MainElements : deal.MatchElements;
			// The hojo is looked up under this side's current KmkId, so the account must already
			// be set.
			BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(code, elements.KmkId);

			if (hojo != null)
			{
				if (drCr == DrCrMode.Dr)
				{
					deal.InputMainHojo(hojo, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
				}
				else
				{
					deal.InputMatchHojo(hojo, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 補助科目マスタから取得した補助科目を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="code">補助科目コード</param>
		/// <returns>true:成功, false:失敗</returns>
		private bool SetMasterSho(DrCrMode drCr, int inputRow, string code)
		{
			BEDealReceivedJournal deal = this.ViewDocument.InputSlipDataList[inputRow];
			BEDealJournalElements elements = drCr == DrCrMode.Dr ? deal.MainElements : deal.MatchElements;
			// The Sho is looked up under this side's current HojoId, which holds either a Hojo or
			// a Cyu.
			BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimpleSho(code, elements.HojoId );

			if (hojo != null)
			{
				if (drCr == DrCrMode.Dr)
				{
					deal.InputMainSho(hojo, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
				}
				else
				{
					deal.InputMatchSho(hojo, this.Controller.DataSource.CreateMasterContainer(), inputRow, this.ViewDocument.InputSlipDataList);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 部門マスタから取得した部門を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="code">部門コード</param>
		/// <returns>true:成功, false:失敗</returns>
		private bool SetMasterBu(DrCrMode drCr, int inputRow, string code)
		{
			// MgrId is read once and used both for the lookup and for Input*Bu, so both use the
			// same manager.
			int mgrId = this.Controller.DataSource.MgrId;
			BEBu bu = this.Controller.JournalMasters.GetBu(code, false, mgrId);
			if (bu != null)
			{
				if (drCr == DrCrMode.Dr)
				{
					this.GetDenpEntity(inputRow).InputMainBu(mgrId, bu, this.Controller.DataSource.CreateMasterContainer());
				}
				else
				{
					this.GetDenpEntity(inputRow).InputMatchBu(mgrId, bu, this.Controller.DataSource.CreateMasterContainer());
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 外税計算区分を取得した行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="taxCalcMode">外税計算区分</param>
		private void SetMasterTaxCalcMode(DrCrMode drCr, int inputRow, TaxCalcMode taxCalcMode)
		{
			// Any mode other than Dr, None included, writes the Match side.
			if (drCr == DrCrMode.Dr)
			{
				this.GetDenpEntity(inputRow).InputMainTaxCalcMode(taxCalcMode, this.Controller.DataSource.CreateMasterContainer());
			}
			else
			{
				this.GetDenpEntity(inputRow).InputMatchTaxCalcMode(taxCalcMode, this.Controller.DataSource.CreateMasterContainer());
			}
		}

		/// <summary>
		/// 消費税マスタから取得した消費税区分を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="code">消費税コード</param>
		/// <returns>true:成功, false:失敗</returns>
		private bool SetMasterTaxClass(DrCrMode drCr, int inputRow, string code)
		{
			BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(code);
			if (taxClass != null)
			{
				if (drCr == DrCrMode.Dr)
				{
					this.GetDenpEntity(inputRow).InputMainTaxClass(taxClass, this.Controller.DataSource.CreateMasterContainer());
				}
				else
				{
					this.GetDenpEntity(inputRow).InputMatchTaxClass(taxClass, this.Controller.DataSource.CreateMasterContainer());
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// 金額を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="money">金額</param>
		private void SetMasterMoney(DrCrMode drCr, int inputRow, decimal money)
		{
			if (drCr == DrCrMode.Dr)
			{
				this.GetDenpEntity(inputRow).InputMainMoney(money, this.Controller.DataSource.CreateMasterContainer());
			}
			else
			{
				this.GetDenpEntity(inputRow).InputMatchMoney(money, this.Controller.DataSource.CreateMasterContainer()); ;
			}
			// Totals are redrawn after every money change so the footer matches the rows.
			this.DisplayTotalMoney();
		}

		/// <summary>
		/// 消費税金額を各行データに設定する
		/// </summary>
		/// <param name="drCr">貸借モード</param>
		/// <param name="inputRow">入力行</param>
		/// <param name="taxMoney">消費税金額</param>
		private void SetMasterTaxMoney(DrCrMode drCr, int inputRow, decimal taxMoney)
		{
			if (drCr == DrCrMode.Dr)
			{
				// Unlike money, tax money is written without a master container.
				this.GetDenpEntity(inputRow).InputMainTaxMoney(taxMoney);
			}
			else
			{
				this.GetDenpEntity(inputRow).InputMatchTaxMoney(taxMoney);
			}
			this.DisplayTotalMoney();
		}

		/// <summary>
		/// 番号１を各行データに設定する
		/// </summary>
		/// <param name="inputRow">入力行</param>
		/// <param name="number1">番号１</param>
		private void SetNumber1(int inputRow, string number1)
		{
			this.GetDenpEntity(inputRow).InputNumber1(number1);
		}

		/// <summary>
		/// 番号２を各行データに設定する
		/// </summary>
		/// <param name="inputRow">入力行</param>
		/// <param name="number2">番号２</param>
		private void SetNumber2(int inputRow, string number2)
		{
			this.GetDenpEntity(inputRow).InputNumber2(number2);
		}

		/// <summary>
		/// 摘要を各行データに設定する　リファレンスがないため、引数は文字列のまま
		/// </summary>
		/// <param name="inputRow">入力行</param>
		/// <param name="remText">摘要テキスト</param>
		private void SetMasterRem(int inputRow, string remText)
		{
			// A null text becomes empty, and the length adjustment applies in every case.
			string sText = String.IsNullOrEmpty(remText) ? string.Empty : remText;
			this.GetDenpEntity(inputRow).JournalSummary.SummaryText = JournalCommonTools.AdjustRemTextLength(sText);
		}

		/// <summary>
		/// 摘要を各行データに設定する
		/// </summary>
		/// <param name="inputRow">入力行</param>
		/// <param name="rem">摘要エンティティ</param>
		private void SetMasterRem(int inputRow, BERem rem)
		{
			if (rem == null)
			{
				// A null rem blanks the summary instead of keeping the old text.
				this.GetDenpEntity(inputRow).JournalSummary.SummaryText = string.Empty;
				return;
			}

			string sText = string.Empty;
			// The cell being edited decides how the rem text merges. In RemCode, rem.Name is
			// appended to the current Summary cell: "Paid " and "Rent" give "Paid Rent". In
			// Summary, AdjastRemText merges with the input state. In any other cell, the summary
			// becomes the adjusted empty text.
			if (this.TableDenp.InputName == "RemCode")
			{
				//摘要コードで入力を始めた瞬間に摘要コード内容が消える
				//入力開始時は継続入力の可能性があるので既存の文字列を引き継ぐ
				object oText = this.TableDenp.GetCellValue(inputRow, "Summary");
				sText = oText != null ? oText.ToString() + rem.Name : rem.Name;
			}
			else if (this.TableDenp.InputName == "Summary")
			{
				//摘要欄で入力されている場合の調整
				sText = ClCommon.ClTool.AdjastRemText(this.TableDenp.GetInputCellState(), rem.Name);
			}
			this.GetDenpEntity(inputRow).JournalSummary.SummaryText = JournalCommonTools.AdjustRemTextLength(sText);
		}
		#endregion

		#region インボイス絡み

		/// <summary>
		/// インボイスを考慮した借方消費税区分を再セットする
		/// </summary>
		/// <param name="autoEntry">自動仕訳エンティティ</param>
		/// <param name="targetRow">補正対象入力行</param>
		/// <param name="date">補正対象の起算日</param>
		/// <param name="keepTax">補正対象の貸方側消費税</param>
		private void ReadjustDrTaxClassForInvoice(BEAutoEntry autoEntry, int targetRow, IntDate date, bool keepTax)
		{
			// 借方補正処理
			int refId = this.FindReferenceHojoId(this.ViewDocument.InputSlipDataList, targetRow, DrCrMode.Dr);
			// The Dr tax class is re-picked from the current Dr TaxClassId, the date and a
			// referable hojo id found on this row or earlier rows. A null result passes an empty
			// code to SetMasterTaxClass.
			BETaxClass switchedTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(
				this.ViewDocument.InputSlipDataList[targetRow].MainElements.TaxClassId,
				date,
				refId,
				this.Controller.JournalMasters);
			this.SetMasterTaxClass(DrCrMode.Dr, targetRow, switchedTaxClass?.Code ?? string.Empty);

			// 貸方側税区分を整合性を確認して必要ならば補正
			int target = keepTax ? this.ViewDocument.InputSlipDataList[targetRow].MatchElements.TaxClassId : autoEntry.CrTaxClassId;
			// keepTax picks the row's current Cr tax class, otherwise the auto entry's
			// CrTaxClassId. The Cr side is switched only when NeedsAdjustMatchTaxClassForInvoice
			// says so, using the entry's DrHojoId as the reference.
			if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(autoEntry.DrHojoId, autoEntry.CrHojoId, target, this.Controller.JournalMasters))
			{
				BETaxClass switchedMatch = JournalCommonTools.SwitchTaxClassForInvoice(
					target,
					date,
					autoEntry.DrHojoId,
					this.Controller.JournalMasters);
				this.SetMasterTaxClass(DrCrMode.Cr, targetRow, switchedMatch?.Code ?? string.Empty);
			}
		}

		/// <summary>
		/// インボイスを考慮した貸方消費税区分を再セットする
		/// </summary>
		/// <param name="autoEntry">自動仕訳エンティティ</param>
		/// <param name="targetRow">補正対象入力行</param>
		/// <param name="date">補正対象の起算日</param>
		/// <param name="keepTax">補正対象の借方側消費税</param>
		private void ReadjustCrTaxClassForInvoice(BEAutoEntry autoEntry, int targetRow, IntDate date, bool keepTax )
		{
			// 貸方側補正処理
			int refId = this.FindReferenceHojoId(this.ViewDocument.InputSlipDataList, targetRow, DrCrMode.Cr);
			// Mirror of the Dr version with the sides swapped: Cr is re-picked first from a hojo
			// found via the Dr sides.
			BETaxClass switchedTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(
				this.ViewDocument.InputSlipDataList[targetRow].MatchElements.TaxClassId,
				date,
				refId,
				this.Controller.JournalMasters);
			this.SetMasterTaxClass(DrCrMode.Cr, targetRow, switchedTaxClass?.Code ?? string.Empty);

			// 借方側税区分を整合性を確認して必要ならば補正
			int target = keepTax ? this.ViewDocument.InputSlipDataList[targetRow].MainElements.TaxClassId : autoEntry.DrTaxClassId;
			// The hojo arguments are in swapped order compared with the Dr version, so the Dr side
			// is checked against the entry's CrHojoId.
			if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(autoEntry.CrHojoId, autoEntry.DrHojoId, target, this.Controller.JournalMasters))
			{
				BETaxClass switchedMatch = JournalCommonTools.SwitchTaxClassForInvoice(
					target,
					date,
					autoEntry.CrHojoId,
					this.Controller.JournalMasters);
				this.SetMasterTaxClass(DrCrMode.Dr, targetRow, switchedMatch?.Code ?? string.Empty);
			}
		}

		/// <summary>
		///  指定された入力位置から相手側にさかのぼって参照可能な補助科目IDを探索する
		/// </summary>
		/// <param name="dealReceivedJournalList">日計表を構成する入力行のリスト</param>
		/// <param name="inputRowIndex">起点となる入力行</param>
		/// <param name="inputDrCrMode">起点となるモード（借方起点なら貸方を見ていく形に）</param>
		/// <returns>見つけた補助科目ID</returns>
		private int FindReferenceHojoId(System.Collections.Generic.List<BEDealReceivedJournal> dealReceivedJournalList, int inputRowIndex, DrCrMode inputDrCrMode)
		{
			// The starting side's own hojo is tried first, and a referable one there is returned
			// at once.
			BEDealJournalElements elm = inputDrCrMode == DrCrMode.Dr ?
				dealReceivedJournalList[inputRowIndex].MainElements :
				dealReceivedJournalList[inputRowIndex].MatchElements;

			//正常な紐付けを確認する前に参照可能かどうか確認し、確定を優先する
			if (JournalCommonTools.IsReferableHojoIdForInvoice(
						elm.HojoId,
						this.Controller.DataSource.CreateMasterContainer()))
			{
				return elm.HojoId;
			}

			// Then rows are walked from the start row back to row 0 on the opposite side, start
			// row included. Example: Dr start at row 3 checks Main of row 3, then Match of rows 3,
			// 2, 1 and 0. The result is 0 when none is referable.
			for (int j = inputRowIndex; 0 <= j; j--)
			{
				elm = inputDrCrMode == DrCrMode.Dr ?
					dealReceivedJournalList[j].MatchElements :
					dealReceivedJournalList[j].MainElements;
				if (JournalCommonTools.IsReferableHojoIdForInvoice(
							elm.HojoId,
							this.Controller.DataSource.CreateMasterContainer()))
				{
					return elm.HojoId;
				}
			}
			return 0;
		}

		#endregion

		#region セットメソッド（テーブルに表示する値をセット）

		/// <summary>
		/// テーブル値更新処理
		/// ※行を確定させる時、日付を入力した時
		/// </summary>
		/// <param name="inputRow">入力対象行</param>
		private void RefreshTableValues(int inputRow)
		{
			// Repaints every cell of the row from the entity: Dr cells, then Cr cells, then
			// summary and numbers.
			BEKmk kmkMain = this.Controller.JournalMasters.GetKmk(this.ViewDocument.InputSlipDataList[inputRow].MainElements.KmkId, false);
			this.ReflectKmk(kmkMain, DrCrMode.Dr, inputRow);
			// Hojo and Sho are shown only when the account resolves; otherwise both are blanked so
			// no orphan sub-accounts appear.
			if (kmkMain != null)
			{
				this.ReflectHojo(this.Controller.JournalMasters.GetHojoSimple(this.ViewDocument.InputSlipDataList[inputRow].MainElements.HojoId), DrCrMode.Dr, inputRow);
				this.ReflectSho(this.Controller.JournalMasters.GetHojoSimple(this.ViewDocument.InputSlipDataList[inputRow].MainElements.ShoId), DrCrMode.Dr, inputRow);
			}
			else
			{
				// 勘定科目がない時は補助科目はなし
				this.ReflectHojo(null, DrCrMode.Dr, inputRow);
				this.ReflectSho(null, DrCrMode.Dr, inputRow);
			}
			this.ReflectTaxClass(this.Controller.JournalMasters.GetTaxClass(this.ViewDocument.InputSlipDataList[inputRow].MainElements.TaxClassId), DrCrMode.Dr, inputRow);
			this.ReflectTaxMoney(this.ViewDocument.InputSlipDataList[inputRow].MainElements.TaxMoney,
								 this.ViewDocument.InputSlipDataList[inputRow].MainElements.Money,
								 this.Controller.JournalMasters.GetTaxClass(this.ViewDocument.InputSlipDataList[inputRow].MainElements.TaxClassId),
								 this.ViewDocument.InputSlipDataList[inputRow].MainElements.TaxCalcMode,
								 DrCrMode.Dr,
								 inputRow);
			this.ReflectBu(this.Controller.JournalMasters.GetBu(this.ViewDocument.InputSlipDataList[inputRow].MainElements.BuId, false), kmkMain, DrCrMode.Dr, inputRow);
			this.ReflectMoney(this.ViewDocument.InputSlipDataList[inputRow].MainElements.Money, DrCrMode.Dr, inputRow);
			BEKmk kmkMatch = this.Controller.JournalMasters.GetKmk(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.KmkId, false);
			this.ReflectKmk(kmkMatch, DrCrMode.Cr, inputRow);
			if (kmkMatch != null)
			{
				this.ReflectHojo(this.Controller.JournalMasters.GetHojoSimple(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.HojoId), DrCrMode.Cr, inputRow);
				this.ReflectSho(this.Controller.JournalMasters.GetHojoSimple(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.ShoId), DrCrMode.Cr, inputRow);
			}
			else
			{
				this.ReflectHojo(null, DrCrMode.Cr, inputRow);
				this.ReflectSho(null, DrCrMode.Cr, inputRow);
			}
			this.ReflectTaxClass(this.Controller.JournalMasters.GetTaxClass(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.TaxClassId), DrCrMode.Cr, inputRow);
			this.ReflectTaxMoney(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.TaxMoney,
								 this.ViewDocument.InputSlipDataList[inputRow].MatchElements.Money,
								 this.Controller.JournalMasters.GetTaxClass(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.TaxClassId),
								 this.ViewDocument.InputSlipDataList[inputRow].MatchElements.TaxCalcMode,
								 DrCrMode.Cr,
								 inputRow);
			this.ReflectBu(this.Controller.JournalMasters.GetBu(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.BuId, false), kmkMatch, DrCrMode.Cr, inputRow);
			this.ReflectMoney(this.ViewDocument.InputSlipDataList[inputRow].MatchElements.Money, DrCrMode.Cr, inputRow);
			this.ReflectSummary(this.ViewDocument.InputSlipDataList[inputRow].JournalSummary.SummaryText, inputRow);
			this.ReflectNumber1(this.ViewDocument.InputSlipDataList[inputRow].JournalSummary.Number1, inputRow);
			this.ReflectNumber2(this.ViewDocument.InputSlipDataList[inputRow].JournalSummary.Number2, inputRow);

			// Enabling is decided after the values are written, so it sees the refreshed row.
			this.ControlCellsEnabled(inputRow);

			// 補助科目に連動したインボイス警告色の制御を行う。
			this.AdjustTaxClassCellForeColor(inputRow, this.ViewDocument.InputSlipDataList[inputRow]);

			// The list is stored under the selected header's id, which relies on SelectedArea.Y
			// indexing a valid header row.
			int id = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;

			this.Controller.InputSlipDataListDictionary[id] = this.ViewDocument.InputSlipDataList;

			this.DisplayTotalMoney();
		}

		private void ReflectKmk(BEKmk kmk, DrCrMode drcr, int inputRow)
		{
			string cellcode = drcr == DrCrMode.Dr ? "KmkCodeMain" : "KmkCodeMatch";
			string celltext = drcr == DrCrMode.Dr ? "KmkTextMain" : "KmkTextMatch";

			this.TableDenp.SetCellValue(inputRow, cellcode, kmk != null ? kmk.Code : null);
			this.TableDenp.SetCellValue(inputRow, celltext, kmk != null ? kmk.Name : null);
		}

		private void ReflectHojo(BEHojoSimple hojo, DrCrMode drcr, int inputRow)
		{
			string cellcode = drcr == DrCrMode.Dr ? "HojoCodeMain" : "HojoCodeMatch";
			string celltext = drcr == DrCrMode.Dr ? "HojoTextMain" : "HojoTextMatch";
			// A Cyu shares the Hojo slot, so its code goes to the Cyu code cell while its name
			// still goes to the Hojo text cell.
			if (hojo != null && hojo.HojoType == HojoType.Cyu)
			{
				cellcode = drcr == DrCrMode.Dr ? "CyuCodeMain" : "CyuCodeMatch";
			}
			// A null hojo writes empty strings to both cells.
			this.TableDenp.SetCellValue(inputRow, cellcode, hojo != null ? hojo.Code : string.Empty);
			this.TableDenp.SetCellValue(inputRow, celltext, hojo != null ? hojo.Name : string.Empty);
		}

		private void ReflectSho(BEHojoSimple sho, DrCrMode drcr, int inputRow)
		{
			string cellcode = drcr == DrCrMode.Dr ? "ShoCodeMain" : "ShoCodeMatch";
			string celltext = drcr == DrCrMode.Dr ? "ShoTextMain" : "ShoTextMatch";
			this.TableDenp.SetCellValue(inputRow, cellcode, sho != null ? sho.Code : string.Empty);
			this.TableDenp.SetCellValue(inputRow, celltext, sho != null ? sho.Name : string.Empty);
		}

		private void ReflectTaxClass(BETaxClass taxClass, DrCrMode drcr, int inputRow)
		{
			string cellcode = drcr == DrCrMode.Dr ? "TaxClassCodeMain" : "TaxClassCodeMatch";
			string celltext = drcr == DrCrMode.Dr ? "TaxClassTextMain" : "TaxClassTextMatch";
			this.TableDenp.SetCellValue(inputRow, cellcode, string.Empty);
			this.TableDenp.SetCellValue(inputRow, celltext, taxClass != null ? taxClass.Name : string.Empty);
		}

		private void ReflectBu(BEBu bu, BEKmk kmk, DrCrMode drcr, int inputRow)
		{
			// When bu is not managed, nothing is written and the bu cells keep what they held.
			if (this.Controller.GetBuManageMode == BuManageMode.NotManage)
			{
				return;
			}

			string cellcode = drcr == DrCrMode.Dr ? "BuCodeMain" : "BuCodeMatch";
			string celltext = drcr == DrCrMode.Dr ? "BuTextMain" : "BuTextMatch";

			// A bu is shown only when the account requires one. Otherwise both cells are blanked
			// even if the entity holds a bu, so the display matches the account's bu setting.
			if (this.RequiredInputBu(kmk))
			{
				this.TableDenp.SetCellValue(inputRow, cellcode, bu != null ? bu.Code : null);
				this.TableDenp.SetCellValue(inputRow, celltext, bu != null ? bu.Name : null);
				return;
			}

			//預かり消費税等のチェック済みデータが科目の種別変更後に表示されない
			//科目での部門指定の有無により、表示を消さないと状態と一致しない
			this.TableDenp.SetCellValue(inputRow, cellcode, string.Empty);
			this.TableDenp.SetCellValue(inputRow, celltext, string.Empty);
		}

		private bool RequiredInputBu(BEKmk kmk)
		{
			// Required when the mode is AllKmk, or when it is PLKmk and the account is not BS for
			// the product type. A null account counts as required. Example: PLKmk with a BS
			// account gives false, so the cells are blanked.
			return this.Controller.GetBuManageMode == BuManageMode.AllKmk || (this.Controller.GetBuManageMode == BuManageMode.PLKmk && (kmk == null || !kmk.IsBS(this.Comp.ProductType)));
		}
		#endregion
	}
}
