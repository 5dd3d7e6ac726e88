/*
 * Drives the slip-input screen's search, change detection, label and in/out-type edits, default
 * slip date and startup, each depending on how the screen was launched. InitializeLaunchedByClient
 * picks a startup path from the invocation state. The report path loads a slip from the server,
 * passes it through UpdateActiveEntity and then switches the main form to refer or modify state.
 * CheckInputChanged decides whether there is unsaved input. It strips blank rows with AdjustData
 * from SelectedEntity and from a clone of ModifiedEntity, then compares the two. The Modify*
 * methods call the server first and patch SelectedEntity, ModifiedEntity and the form only on
 * success, so the two entities stay equal for later change checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.Label;
using TORMETO.EDocIntegration.Models;
using TORMETO.EDocIntegration.Utils;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.EBTool.Utils;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 伝票入力のＣＮＳクラスです。
    /// </summary>
    public partial class Controller : JournalControllerBase<BEInputSlip>
    {
        /// <summary>
        /// 絞込検索ダイアログを作成します。
        /// </summary>
        /// <returns>絞込検索ダイアログのインスタンス</returns>
        private SearchDialog CreateSearchDialog()
        {
            // Only masters whose lock type is None reach the dialog. The Previous* lists go
            // through ?. so a null previous list is passed as null rather than filtered. The
            // auxiliary list is filtered on its KmkLockType field, like the account list.
            return new SearchDialog(ClientInfo.ProgramId, ClientInfo, PreviousAreaErrorMessage, MgrList.FindAll(target => target.MgrLockType == MasterLockType.None), PreviousMgrList?.FindAll(target => target.MgrLockType == MasterLockType.None), BuList.FindAll(target => target.BuLockType == MasterLockType.None), PreviousBuList?.FindAll(target => target.BuLockType == MasterLockType.None), KmkList.FindAll(target => target.KmkLockType == MasterLockType.None), PreviousKmkList?.FindAll(target => target.KmkLockType == MasterLockType.None), HojoList.FindAll(target => target.KmkLockType == MasterLockType.None), PreviousHojoList?.FindAll(target => target.KmkLockType == MasterLockType.None), LogOnUser);
        }

        /// <summary>
        /// Raises CellsEnableChangeRequired with this controller as sender, and does nothing when
        /// no handler is attached.
        /// </summary>
        private void OnCellsEnableChangeRequired(EventArgs e)
        {
            CellsEnableChangeRequired?.Invoke(this, e);
        }

        /// <summary>
        /// Both server calls take the current SearchCondition. isCurrent true asks FindNeighbor,
        /// and false asks FindPreviousNeighbor.
        /// </summary>
        private BusinessEntityResult<BEInputSlip> FindNeighbor(bool isCurrent)
        {
            if (isCurrent)
                return CPJournalFactory.Create().FindNeighbor(ClientInfo.CallerId, SearchCondition);
            return CPJournalFactory.Create().FindPreviousNeighbor(ClientInfo.CallerId, SearchCondition);
        }

        /// <summary>
        /// 検索処理を終了する.
        /// </summary>
        public override void EndSearch()
        {
            // The base search end runs first. Then the condition-dialog flag is cleared and the
            // form is put into new-entry state before a fresh entity replaces the searched one.
            base.EndSearch();

            m_SearchFromConditionDlg = false;
            MainForm.ChangeNewState();

            // The initial entity is activated with its own SlipState, so UpdateActiveEntity below
            // still normalises its header state and may still downgrade that slip state.
            var addEntity = CreateInitialEntity();
            UpdateActiveEntity(addEntity, addEntity.SlipState);
        }

        /// <summary>
        /// 入力データに変更があるか調べる.
        /// </summary>
        /// <returns>true:変更あり false:変更なし</returns>
        public override bool CheckInputChanged()
        {
            // Returns before touching the form or either entity, so no form values are pulled and
            // AdjustData does not run.
            if (!IsEditing)
            {
                // 編集中でないなら変更チェックの必要なし
                return false;
            }

            // When launched with a journal list, any pending entry in KickedInputSlipList counts
            // as a change, so the caller runs its confirm path even if nothing on screen differs.
            if (this.IsLaunchedWithJournalList)
            {
                // 確定が必要なものがあるので、変更有りで確定処理を走らせる
                if (KickedInputSlipList.Count > 0)
                {
                    return true;
                }
                // 確定した情報からの変更は考慮しなくてOK
            }

            // 電子保存のメタデータ入力に変更があるかチェック
            if (EDocUploadDataArea.Enabled && EDocIntegrator.Items.Where(i => i.State != DocumentItemState.None || (i.State == DocumentItemState.None && i.LineNumber != 0 && ModifiedEntity.DataList[i.LineNumber - 1].RemId == 0)).Any())
            {
                // An e-document item counts as a change when its State is not None. An item still
                // in None also counts when it points at a line (LineNumber is one-based, so 3
                // reads DataList[2]) whose row has RemId 0.
                return true;
            }

            // Form values are copied into ModifiedEntity here, so the comparison below sees what
            // is on screen rather than the last synced values.
            MainForm.RetrieveFormItemValues(ModifiedEntity);

            // For this label state the department id is copied from ModifiedEntity into
            // SelectedEntity, so a different header MgrId alone never makes the result true.
            if (MainForm.StateLabel.State == LabelStateType.OriginalRegist)
            {
                // 出納帳伝票の場合のみ、仕訳伝票部門を保持する
                this.SelectedEntity.Header.MgrId = this.ModifiedEntity.Header.MgrId;
            }

            // AdjustData rewrites the list in place. SelectedEntity is stripped directly, but
            // ModifiedEntity is cloned first so the padded rows being edited stay intact.
            AdjustData(SelectedEntity, true);
            var modifiedEntity = ModifiedEntity.Clone();
            AdjustData(modifiedEntity, true);

            // The result is true when the stripped saved entity and the stripped edited copy are
            // not Equal.
            return !SelectedEntity.Equals(modifiedEntity);
        }

        // 変更チェックのため、空明細を消す
        private void AdjustData(BEInputSlip beInputSlip, bool checkAllItem)
        {
            // A row survives when any of the listed ids, amounts, tax fields or Summary is set.
            // Label, Number1, Number2 and InTranType only count when checkAllItem is true, so a
            // row holding only Number1 is kept with true and dropped with false.
            var addEntries = new List<BEInputSlipData>();
            beInputSlip.DataList.ForEach(beInputSlipData =>
            {
                // 空白ではない明細のみ残す
                if (beInputSlipData.DrKmkId != 0 ||
                    beInputSlipData.CrKmkId != 0 ||
                    beInputSlipData.DrHojoId != 0 ||
                    beInputSlipData.CrHojoId != 0 ||
                    beInputSlipData.DrShoId != 0 ||
                    beInputSlipData.CrShoId != 0 ||
                    beInputSlipData.DrBuId != 0 ||
                    beInputSlipData.CrBuId != 0 ||
                    beInputSlipData.DrMoney != 0 ||
                    beInputSlipData.CrMoney != 0 ||
                    beInputSlipData.DrTaxClassId != 0 ||
                    beInputSlipData.CrTaxClassId != 0 ||
                    (checkAllItem && (beInputSlipData.LabelId != 0 || !String.IsNullOrEmpty(beInputSlipData.LabelString))) ||
                    beInputSlipData.DrTaxMoney != 0 ||
                    beInputSlipData.CrTaxMoney != 0 ||
                    !String.IsNullOrEmpty(beInputSlipData.Summary) ||
                    (checkAllItem && !String.IsNullOrEmpty(beInputSlipData.Number1)) ||
                    (checkAllItem && !String.IsNullOrEmpty(beInputSlipData.Number2)) ||
                    (checkAllItem && beInputSlipData.InTranType != InTranType.None))
                {
                    // Kept rows get their HeaderId set to the header Id, so both sides of a
                    // comparison carry the same value there.
                    beInputSlipData.HeaderId = beInputSlip.Header.Id;
                    addEntries.Add(beInputSlipData);
                }
            });

            // The original list object is cleared and refilled rather than replaced. Any other
            // holder of the same DataList sees the stripped rows.
            beInputSlip.DataList.Clear();
            beInputSlip.DataList.AddRange(addEntries);
        }

        /// <summary>
        /// 現在操作中のエンティティと最後に保存したエンティティを
        /// 更新する
        /// </summary>
        /// <param name="activeEntity">登録データ</param>
        /// <param name="slipState">伝票状態</param>
        public override void UpdateActiveEntity(BEInputSlip activeEntity, SlipState slipState)
        {
            // CP3Sがクライアント側で行う直課計算を行っているかどうか
            activeEntity.TaxOrgMoneyCalcedByAs = false;

            // 伝票承認機能
            if (this.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                // 読み込んだ時の状態が承認待ちなら、変更対象レコードの状態が変わってしまうので、
                // 前提状態は、常に「起票」で書き換えすること
                activeEntity.Header.State = JournalState.Tickted;
            }
            else
            {
                // 伝票承認機能を使わない場合の前提状態は、常に「承認」で書き換えすること
                activeEntity.Header.State = JournalState.Registered;
            }
            // 修正の場合で、指定した日付が現在の会計期間になければ、登録や削除は不可
            if (SlipState == SlipState.Modifiable && !ConfirmCurrentTerm(activeEntity.Header.Date))
            {
                // The test reads the controller's current SlipState property, not the parameter.
                // When that state is Modifiable and ConfirmCurrentTerm rejects the entity's date,
                // the state handed to the base becomes ModifyInError.
                slipState = SlipState.ModifyInError;
            }

            // JournalNumber is read from the entity after the base update has made it active.
            base.UpdateActiveEntity(activeEntity, slipState);
            JournalNumber = activeEntity.Header.Number;
        }

        /// <summary>
        /// 複写した伝票かもしれないエンティティから
        /// 複写用のエンティティを生成する
        /// </summary>
        /// <param name="entity">複写した伝票かもしれないエンティティ</param>
        /// <returns>複写したときのエンティティ</returns>
        public override BEInputSlip CreateCloneEntity(BEInputSlip entity)
        {
            // The base builds the copy. Then an empty slip date is filled with DefaultDate, or
            // with the company StartDate when DefaultDate is empty too.
            var cloneEntity = base.CreateCloneEntity(entity);

            // 伝票日付がゼロなら、入力予定日を表示し、それがゼロなら対象会計期間の開始年月日を表示する
            if (cloneEntity.Header.Date == IntDate.Empty)
            {
                if (DefaultDate == IntDate.Empty)
                {
                    cloneEntity.Header.Date = this.XComp.Comp.StartDate;
                }
                else
                {
                    cloneEntity.Header.Date = DefaultDate;
                }
            }

            // 明細行の最大行数(999行)になるまで勘定科目等がすべて未入力のレコードを追加する
            cloneEntity.DataList.AddRange((from index in Enumerable.Range(0, 999 - cloneEntity.DataList.Count) select new BEInputSlipData() { DrTaxCalcMode = this.XComp.Comp.TaxCalcMode, CrTaxCalcMode = this.XComp.Comp.TaxCalcMode }));
            // The rows added just above pad the list to 999 blank rows carrying the company
            // TaxCalcMode, for example 994 rows for a 5-row slip. Enumerable.Range throws when the
            // list already holds more than 999 rows. SetDataLineNumber then numbers every row,
            // padding included.
            cloneEntity.SetDataLineNumber();
            return cloneEntity;
        }

        /// <summary>
        /// 入力伝票にあるマスタ名称をローカルに反映し、サーバーに変更を依頼します。<para/>
        /// </summary>
        /// <param name="beJournalLabel">変更する科目伝票</param>
        /// <param name="row">入力伝票の行番号</param>
        /// <returns>true:成功 false:失敗</returns>
        /// <remarks>
        /// サーバーの更新処理を呼んだ後にアクティブレコード、明細行をローカルで書き換えます。<br/>
        /// </remarks>
        public override bool ModifyLabel(BEJournalLabel beJournalLabel, int row)
        {
            // XComp is sent along with the label. Local state is changed only after this call
            // succeeds.
            var result = CPJournalFactory.Create().ModifyLabel(ClientInfo.CallerId, beJournalLabel, XComp);

            // On error the box is shown and false returned, and neither entity nor the form is
            // touched.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            // ローカルキャッシュの値を書き換える
            SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // JournalFinderConditionのOrderByを指定しているので、IDで済むはず
            var dataRow = SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            // The row is matched on RemId equal to the returned Id. A row that matches nothing,
            // such as one not yet saved with RemId 0, is skipped without error.
            if (dataRow != null)
            {
                dataRow.LabelId = result.Target.LabelId;
                dataRow.LabelString = result.Target.LabelString;
            }

            // 入力行も合わせて書き換える
            ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // JournalFinderConditionのOrderByを指定しているので、IDで済むはず
            dataRow = ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            // The same label goes into ModifiedEntity, so a later CheckInputChanged does not
            // report this server-side edit as unsaved input.
            if (dataRow != null)
            {
                dataRow.LabelId = result.Target.LabelId;
                dataRow.LabelString = result.Target.LabelString;
            }


            // The form row is updated by the caller's row index, not by the RemId match used for
            // the entities.
            MainForm.UpdateLocalLabel(result.Target, row);

            return true;
        }

        /// <summary>
        /// 入力伝票にある入出区分をローカルに反映し、サーバーに変更を依頼します。
        /// </summary>
        /// <param name="journalIntran">変更する入出区分</param>
        /// <param name="row">入力伝票の行番号</param>
        /// <returns>true:成功 false:失敗</returns>
        /// <remarks>
        /// サーバーの更新処理を呼んだ後にアクティブレコード、明細行をローカルで書き換えます。<br/>
        /// </remarks>
        public override bool ModifyInTranName(BEJournalInTran journalIntran, int row)
        {
            // Unlike ModifyLabel, XComp is not passed. The server result is the only source of the
            // new UpdateTime and InTranType.
            var result = CPJournalFactory.Create().ModifyInTran(ClientInfo.CallerId, journalIntran);

            // On error nothing local is changed and false is returned.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            // ローカルキャッシュの値を書き換える
            SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // JournalFinderConditionのOrderByを指定しているので、IDで済むはず
            var dataRow = SelectedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            // A missing RemId match leaves that entity unchanged, while the other entity and the
            // form are still updated.
            if (dataRow != null)
            {
                dataRow.InTranType = result.Target.InTranType;
            }

            // 入力行も合わせて書き換える
            ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // JournalFinderConditionのOrderByを指定しているので、IDで済むはず
            dataRow = ModifiedEntity.DataList.Find(target => target.RemId == result.Target.Id);
            // Keeping ModifiedEntity in step with SelectedEntity stops this edit from appearing as
            // a change in CheckInputChanged.
            if (dataRow != null)
            {
                dataRow.InTranType = result.Target.InTranType;
            }

            // The form row is addressed by the caller's row index.
            MainForm.UpdateLocalInTran(result.Target, row);

            return true;
        }

        /// <summary>
        /// 入力伝票にある入出区分を一括で変更するためにデータベースを更新要求する。
        /// </summary>
        /// <param name="journalInTran">変更する入出区分</param>
        /// <param name="row">行番号(0から)</param>
        /// <returns>true:成功 false:失敗</returns>
        public override bool BatchModifyInTranName(BEJournalInTran journalInTran, int row)
        {
            // サーバーに通知
            var result = CPJournalFactory.Create().BatchModifyInTran(ClientInfo.CallerId, journalInTran);

            // On error the box is shown and false returned, before any local row is rewritten.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                return false;
            }

            // ローカルキャッシュの値を書き換える
            SelectedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // Rows are picked by index, not by RemId. A row is rewritten when any of the eight id
            // or money fields is non-zero, or when its index equals row. A row holding only a
            // Summary or tax amount is left alone unless it is the current row.
            for (int i = 0; i < SelectedEntity.DataList.Count; i++)
            {
                var dataRow = SelectedEntity.DataList[i];

                // 勘定科目、補助科目、消費税区分、金額の
                // どれかが入力済の明細行か、カレントの行を書き換える
                if (!((dataRow.DrKmkId == 0) && (dataRow.CrKmkId == 0) &&
                      (dataRow.DrHojoId == 0) && (dataRow.CrHojoId == 0) &&
                      (dataRow.DrShoId == 0) && (dataRow.CrShoId == 0) &&
                      (dataRow.DrMoney == 0) && (dataRow.CrMoney == 0)) || (row == i))
                {
                    dataRow.InTranType = result.Target.InTranType;
                }
            }

            // 入力行も合わせて書き換える
            ModifiedEntity.Header.UpdateTime = result.Target.UpdateTime;
            // The same rule is applied to ModifiedEntity. Both lists change identically only when
            // their rows line up by index.
            for (int i = 0; i < ModifiedEntity.DataList.Count; i++)
            {
                var dataRow = ModifiedEntity.DataList[i];

                // 勘定科目、補助科目、消費税区分、金額の
                // どれかが入力済の明細行か、カレントの行を書き換える
                if (!((dataRow.DrKmkId == 0) && (dataRow.CrKmkId == 0) &&
                      (dataRow.DrHojoId == 0) && (dataRow.CrHojoId == 0) &&
                      (dataRow.DrShoId == 0) && (dataRow.CrShoId == 0) &&
                      (dataRow.DrMoney == 0) && (dataRow.CrMoney == 0)) || (row == i))
                {
                    dataRow.InTranType = result.Target.InTranType;
                }
            }

            // メインフォームに反映
            MainForm.UpdateLocalInTranAll(result.Target, row);

            // true is returned after the server, both entities and the whole form have been
            // updated.
            return true;
        }

        /// <summary>
        /// 検索条件を会計起動時のデフォルト条件にすべて戻す
        /// </summary>
        public override void InitSearchCondition()
        {
            // 文字表示の入力順序を変えないようにOrderByのみ避けて、退避/回復処理を行う。
            var orderBy = SearchCondition.OrderBy;
            // The base reset also resets OrderBy, which is why OrderBy is saved above and restored
            // below.
            base.InitSearchCondition();
            // The search is limited to input programs in this In list of thirteen classes.
            SearchCondition.InputProgramClassOperator = WhereQueryOperator.In;
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Buy);                 // 買掛金伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Sale);                // 売掛金伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Genkin);                // 出納帳伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Kokuyo);                // 仕訳伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Reverse);             // 戻し仕訳伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.InitialForAsset);     // 期首残高伝票(固定資産)
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.CarryOver);           // 科目繰越伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.DepreciationForCopy); // 減価償却伝票(仕訳複写時)
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Was);                 // 振戻伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Depreciation);        // 減価償却伝票
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.DownPayment);         // 前受金処理
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.BankCommission);      // 銀行手数料処理
            SearchCondition.InputProgramClassCollection.Add(InputProgramClass.Advance);             // 立替金処理
            SearchCondition.InputAreaUserId = m_SelectedInputAreaUser;
            // A selected input-area user of 0 turns that filter off (operator None). Any other id
            // becomes an Equal filter.
            SearchCondition.InputAreaUserIdOperator = SearchCondition.InputAreaUserId == 0 ? WhereQueryOperator.None : WhereQueryOperator.Equal;
            // Restoring OrderBy after the reset keeps the display order the user had.
            SearchCondition.OrderBy = orderBy;
            // Clears the remembered header id from the previous search.
            m_PrevSearchJournalHeaderId = 0;
        }

        /// <summary>モードに応じてデフォルトの伝票日付を初期化する</summary>
        protected override void InitDefaultDate()
        {
            // P20943 同じ処理が入力基準(A720)でも必要だったため追記
            if (ClientInfo.ProgramId == "A710" || ClientInfo.ProgramId == "A720")
            {
                // 今日が会計期間の中にあるなら今日を基準に月度を算出
                var monthOrder = MonthRangeTool.GetContainMonth(XComp.MonthRanges, IntDate.Today);
                // -1 means today lies outside every month range, so the last day of the term is
                // used instead.
                if (monthOrder == -1)
                {
                    // 今日が会期の中にないときは会期の最終日
                    DefaultDate = XComp.Comp.EndDate;
                }
                else
                {
                    // #21550 #20933 月度の中に期間データが存在しないことがあるため、その対応、かつ、会期より後にならないようにする
                    var period = MonthRangeTool.GetContainPeriod(XComp.MonthRanges, monthOrder);
                    // A month with no period data falls back to the term end date. Otherwise the
                    // default becomes the last day of today's period.
                    if (period == null)
                    {
                        DefaultDate = XComp.Comp.EndDate;
                    }
                    else
                    {
                        DefaultDate = period.DateTo;
                    }
                }

                var restrictionState = LogOnUser.GetJournalRestrictionState();
                // When the default is before the restriction start, it moves to the last day of
                // the period holding the start date. When it is after the restriction end, it
                // moves to the last day of the end date's period, or to the day before that period
                // starts if the end date falls short of the period's last day.
                if (restrictionState == JournalRestrictionState.OnlyAfterDays)
                {
                    // 制限仕訳の開始日設定より、そこに翌日以降設定されていたら制限仕訳の開始日か制限仕訳の開始日の月度最終日
                    if (DefaultDate < LogOnUser.JournalRestrictionStartDate)
                    {
                        monthOrder = MonthRangeTool.GetContainMonth(XComp.MonthRanges, LogOnUser.JournalRestrictionStartDate);

                        // 月度の中に期間データが存在しないことがあるため、その対応
                        var period = MonthRangeTool.GetContainPeriod(XComp.MonthRanges, monthOrder);
                        if (period == null)
                        {
                            DefaultDate = XComp.Comp.EndDate;
                        }
                        else
                        {
                            DefaultDate = period.DateTo;
                        }
                    }
                    // 制限仕訳の終了日設定より、今日がその月度より後なら制限仕訳終了日の月度最終日か、制限仕訳終了日
                    else if (LogOnUser.JournalRestrictionEndDate < DefaultDate)
                    {
                        DefaultDate = LogOnUser.JournalRestrictionEndDate;

                        monthOrder = MonthRangeTool.GetContainMonth(XComp.MonthRanges, LogOnUser.JournalRestrictionEndDate);

                        // 月度の中に期間データが存在しないことがあるため、その対応
                        // 制限仕訳の終了日が、月度の最終日付より前なら前月度の最終日付を、そうでなければ月度の最終日付を示す
                        var period = MonthRangeTool.GetContainPeriod(XComp.MonthRanges, monthOrder);

                        if (period == null)
                        {
                            DefaultDate = XComp.Comp.EndDate;
                        }
                        else
                        {
                            // For example, a restriction end on the 15th of a period ending the
                            // 31st gives DateFrom minus one day, the last day of the previous
                            // period.
                            if (LogOnUser.JournalRestrictionEndDate < period.DateTo)
                                DefaultDate = period.DateFrom.AddDays(-1);
                            else
                                DefaultDate = period.DateTo;
                        }
                    }

                }
                else if (restrictionState == JournalRestrictionState.OnlyPeriodDays)
                {
                    // 制限仕訳の終了日設定より、そこに当日以前設定されていたら制限仕訳の終了日翌日か月度の最終日
                    if (DefaultDate <= LogOnUser.JournalRestrictionEndDate)
                    {
                        // Under OnlyPeriodDays a default on or before the restriction end moves
                        // into the period holding the following day, taking that period's last
                        // day.
                        monthOrder = MonthRangeTool.GetContainMonth(XComp.MonthRanges, LogOnUser.JournalRestrictionEndDate.AddDays(1));

                        // 月度の中に期間データが存在しないことがあるため、その対応
                        var period = MonthRangeTool.GetContainPeriod(XComp.MonthRanges, monthOrder);
                        if (period == null)
                        {
                            DefaultDate = XComp.Comp.EndDate;
                        }
                        else
                        {
                            DefaultDate = period.DateTo;
                        }
                    }
                }
                else
                {
                    // 制限仕訳なしの場合は当初の入力日
                }

                // A default on or before the journal lock date moves to the last day of the period
                // holding the day after the lock date.
                if (DefaultDate <= XComp.Comp.JournalLockDate)
                {
                    // 仕訳ロック日以前は入力できないようにすべてずらす
                    monthOrder = MonthRangeTool.GetContainMonth(XComp.MonthRanges, XComp.Comp.JournalLockDate.AddDays(1));

                    // 月度の中に期間データが存在しないことがあるため、その対応
                    var period = MonthRangeTool.GetContainPeriod(XComp.MonthRanges, monthOrder);
                    if (period == null)
                    {
                        DefaultDate = XComp.Comp.EndDate;
                    }
                    else
                    {
                        DefaultDate = period.DateTo;
                    }
                }

                // 会計期間の範囲に収める
                if (DefaultDate < XComp.Comp.StartDate)
                {
                    DefaultDate = XComp.Comp.StartDate;
                }
                else if (DefaultDate > XComp.Comp.EndDate)
                {
                    DefaultDate = XComp.Comp.EndDate;
                }
            }
            else
            {
                // Program ids other than A710 and A720 use the base rule unchanged.
                base.InitDefaultDate();
            }
        }

        /// <summary>
        /// 会計起動パラメータで各クライアントから起動されたときの初期化。
        /// </summary>
        protected override void InitializeLaunchedByClient()
        {
            if (IsLaunchedByReport)
            {
                // A report launch whose state is not a KickInfoJournal returns before search mode
                // is switched on.
                if (!(ClientInfo.InvocationState is KickInfoJournal kickInfoJournal)) return;
                IsSearchModeOn = true;
                InitializeLaunchedByClient_LaunchedByReport(kickInfoJournal);
            }
            else
            {
                // 会計起動パラメータは付かないので、呼び出し元プログラムから判定する
                if (ClientInfo.InvocationChain.ProgramId == "A1D1")
                {
                    IsLaunchedByReserevAnnounce = true;
                    ClientInfo.CallbackClient(null);
                    InitializeLaunchedByClient_LaunchedByReserevAnnounce();
                    return;
                }

                // The as casts give null for other state types. The error type is checked first,
                // and when neither type matches no launch flag is set.
                var kickInfoJournalError = ClientInfo.InvocationState as KickInfoJournalError;
                var kickInfoJournalList = ClientInfo.InvocationState as KickInfoJournalList;
                if (!(kickInfoJournalError is null))
                {
                    IsLaunchedByErrorJournal = true;
                    InitializeLaunchedByClient_LaunchedByErrorJournal(kickInfoJournalError);
                }
                else if (!(kickInfoJournalList is null))
                {
                    IsLaunchedWithJournalList = true;
                    InitializeLaunchedByClient_LaunchedWithJournalList(kickInfoJournalList);
                }
            }
        }


        /// <summary>
        /// 入力を終了するかどうかの判断を行う
        /// </summary>
        /// <param name="withUnlock">ロック解除をする場合はtrue</param>
        /// <param name="leaveInputCause">入力終了時のイベント</param>
        /// <returns>入力終了を続け、メッセージを表示させる場合はtrue</returns>
        public override bool LeaveInput(bool withUnlock, LeaveInputCause leaveInputCause)
        {
            // Only when the base agrees to leave input is the reservation unlocked. A false from
            // the base skips both the unlock and the reset.
            if (base.LeaveInput(withUnlock, leaveInputCause))
            {
                UnlockReserve();
                // 呼び出し元プログラムから起動された場合は入力終了時に初期状態に戻す
                if (IsLaunchedByReserevAnnounce) {
                    // An A1D1 launch returns to a fresh entity after each finished input, as
                    // EndSearch does.
                    var addEntity = CreateInitialEntity();
                    UpdateActiveEntity(addEntity, addEntity.SlipState);
                }
                return true;
            }

            return false;
        }

        private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
        {
            // 表示時に先頭項目へフォーカスしない
            MainForm.IsFocusFirstByShown = false;

            // Set when the first fetch fails with the NotUpdate code, so the slip opens read-only
            // while still unlocked.
            bool useEditState = false;

            // The slip is first requested with the third argument true.
            var entityResult = CPJournalFactory.Create().Get(ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, true, false);
            if (entityResult.Status == BusinessStatus.Error)
            {
                // A failure with the Exist code closes the form at once. A NotUpdate failure sets
                // useEditState. Any other failure also falls through to the retry.
                if (entityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.Exist, "BCJNL"))
                {
                    // 削除されていた場合、検索から遷移しても結果は同じなので、終了する
                    MainForm.Close();
                    return;
                }
                else if (entityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.NotUpdate, "BCJNL"))
                {
                    // 編集状態になっていた場合、検索から遷移しても結果は同じなので、編集状態チェックはスルー
                    useEditState = true;
                }

                // The retry passes false as the third argument. A second failure shows the error
                // and closes the form.
                entityResult = CPJournalFactory.Create().Get(ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, false, false);
                if (entityResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(MainForm, entityResult, MainForm.ProgramName);
                    MainForm.Close();
                    return;
                }
            }

            BEInputSlip beInputSlip = ((BusinessEntityResult<BEInputSlip>)entityResult).Target;

            // DataCount records the loaded row count before UpdateActiveEntity runs.
            DataCount = beInputSlip.DataList.Count;

            // ExclusiveRecord is copied only for slips not in InputSearch state, and is left
            // untouched otherwise.
            if (((BusinessEntityResult<BEInputSlip>)entityResult).Target.SlipState != SlipState.InputSearch)
            {
                // 検索モードで開始するとExclusiveRecordがnullになるので、
                // それが起こったらまずいところで設定する
                this.ExclusiveRecord = entityResult.ExclusiveRecord;
            }

            // The slip goes through UpdateActiveEntity before the mode choice below, so the header
            // state has already been normalised.
            UpdateActiveEntity(beInputSlip, beInputSlip.SlipState);
            // メイン画面へ反映
            if (beInputSlip.SlipState != SlipState.Modifiable
                || (beInputSlip.Header.InputMode == JournalInputMode.RegularJournal &&
                        beInputSlip.Header.InputProgramClass == InputProgramClass.Was))
            {
                // 修正できない伝票、もしくは振戻伝票は参照モードで表示する
                MainForm.ChangeReferState();
                // Slips that cannot be modified, and regular-mode Was slips, open read-only with
                // their header label set and are unlocked.
                SetHeaderLabelText(beInputSlip.SlipState);
                Unlock();
            }
            else if (useEditState)
            {
                // In the useEditState case the refer state is shown but Unlock is not called.
                MainForm.ChangeReferState();
            }
            else
            {
                // Only an editable slip loaded cleanly opens in modify state with focus on the
                // first item.
                MainForm.ChangeModifyState();
                MainForm.FocusFirst();
            }

            if(kickInfoJournal.LineNumber > 0) {
                // LineNumber is one-based and LaunchedLine zero-based, so 5 becomes 4. A value of
                // 0 or less leaves LaunchedLine as it was.
                LaunchedLine = kickInfoJournal.LineNumber - 1;
            }
        }

    }
}
