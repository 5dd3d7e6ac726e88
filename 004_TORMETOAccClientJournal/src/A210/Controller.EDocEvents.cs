/*
 * Handles the document-management events for the transfer slip. It keeps the slip's document
 * button in step with the integrator's item count. It wraps newly attached documents in
 * JournalEDocItem entries in EDocItems and uploads them in Refer or Modify state. It fills each
 * job's summary, link key and tags, stores a link record on the server when a job completes, and
 * erases records when documents are unlinked. EDocIntegrator.Items and EDocItems are kept as
 * parallel lists throughout. ItemsAdded appends the wrappers before starting a batch job, because
 * the job's start and completion handlers look the wrappers up through the job state's EDocItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.EBTool;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 振替伝票コントローラ
    /// </summary>
    public partial class Controller: JournalControllerBase<BEInputSlip>
    {
        /// <summary>
        /// PCAe文書管理オブジェクト変更イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EDocIntegrator_Items_CollectionChanged(object sender, EventArgs e)
        {
            // Only the main integrator's collection updates the button, so changes to any other
            // collection, such as the immediate-job integrator's items, are ignored here.
            if (sender == EDocIntegrator.Items)
            {
                //イベントが画面ユーザー操作によらないスレッドから呼ばれるとする。
                //その場合はInvokeを使ってメインスレッドにて処理する。
                if (MainForm.InvokeRequired)
                {
                    // BeginInvoke queues the update on the UI thread and does not wait, so the
                    // item count is read when the queued delegate runs, not when the event was
                    // raised.
                    MainForm.BeginInvoke(new Action(() =>
                    {
                        MainForm.EDocLinkButton.DocumentCount = EDocIntegrator.Items.Count;
                        MainForm.RefreshEDocIconChanged();
                    }));
                }
                else
                {
                    // Already on the UI thread, so the badge count and icon are updated directly.
                    MainForm.EDocLinkButton.DocumentCount = EDocIntegrator.Items.Count;
                    MainForm.RefreshEDocIconChanged();
                }
            }
        }

        /// <summary>
        /// PCAe文書管理オブジェクト項目追加イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EDocIntegrator_ItemsAdded(object sender, ItemsAddedEventArgs e)
        {
            #region event処理
            // Additions raised by any other integrator instance, including the immediate-job one,
            // are ignored.
            if ((sender as EDocIntegrator) == null ||
                sender != EDocIntegrator)
            {
                return;
            }
            #endregion
            /* フィールド宣言 */
            EDocIntegrator integratorMain  = sender as EDocIntegrator;
            #region テーブルに変更が無い場合を除外
            // Equal counts mean EDocItems already mirrors the integrator, so there is nothing new
            // to wrap or upload.
            if (integratorMain.Items.Count == EDocItems.Count)
            {
                return;
            }
            #endregion
            /* フィールド宣言 */
            List<DocumentItem> addItems = integratorMain.Items.FindAll(item => !EDocItems.Exists(edocItem => edocItem.EqualsUrlAndLineNumber(item.Url, item.LineNumber)));
            #region 追加された項目数が想定と異なる場合にエラーをthrowする
            // New items are those whose URL and line number have no match in EDocItems. For
            // example, with 5 integrator items and 3 wrappers, exactly 2 must be found; any other
            // result means the two lists have drifted apart, and an exception is thrown.
            if (integratorMain.Items.Count - EDocItems.Count != addItems.Count)
            {
                throw new TormetoException("追加された項目数が想定と異なります。");
            }
            #endregion
            /* フィールド宣言 */
            BEInputSlip modifiedEntity = e.UserState as BEInputSlip;

            #region PCAe文書管理用の独自クラスのリスト
            // この画面はキー情報を保持しているが、
            // ドキュメント側は「伝票」と「明細」を
            // キーとしている為、独自の入れ物が必要

            EDocItems.AddRange(addItems.Select(addItem => new JournalEDocItem(addItem, modifiedEntity)));
            #endregion
            /* PCAe文書管理登録処理
             *  照会時又は修正時に登録可能 */
            #region 照会時
            if (State == JournalClientState.Refer)
            {
                // A slip whose SlipState is None uploads nothing in refer mode, though the
                // wrappers appended above stay in EDocItems.
                if (SelectedEntity.SlipState == SlipState.None)
                {
                    return;
                }
                // The job state carries the selected and modified slips plus EDocItems, which
                // ItemJobStart and ItemJobCompleted read for every item. The job is joined before
                // the upload-setting check below.
                EDocIntegrator.BatchJob(new EDocBatchJobUserState(SelectedEntity, modifiedEntity, EDocItems), ShowUI.Silent);
                EDocIntegrator.JoinBatchJob();
                #region アップロードの設定が無い場合、追加された項目を削除
                if (EDocIntegrator.UploadSetting == null)
                {
                    // Without an upload setting, the new items are taken back out of both the
                    // integrator and EDocItems.
                    RemoveEDocItemsByUploadSettingIsNull(addItems);
                    return;
                }
                #endregion
                return;
            }
            #endregion
            #region 修正時
            // In any state other than Refer or Modify, nothing is uploaded; the wrappers are only
            // appended to EDocItems.
            if (State == JournalClientState.Modify)
            {
                #region 伝票に登録する場合、又は明細に登録、直前の明細が登録されている場合
                if (e.LineNumber == 0 ||
                    modifiedEntity.DataList[e.LineNumber - 1].RemId != 0)
                {
                    // A second integrator holding only the added items lets this job upload just
                    // those, rather than every document the main integrator already lists.
                    m_EDocIntegratorForImmediateJob.Items.Clear();
                    m_EDocIntegratorForImmediateJob.Items.AddRange(addItems);
                    m_EDocIntegratorForImmediateJob.BatchJob(new EDocBatchJobUserState(SelectedEntity, modifiedEntity, EDocItems), ShowUI.Silent);
                    m_EDocIntegratorForImmediateJob.JoinBatchJob();
                    #region アップロードの設定が無い場合、追加された項目を削除
                    if (EDocIntegrator.UploadSetting == null)
                    {
                        RemoveEDocItemsByUploadSettingIsNull(addItems);
                    }
                    #endregion
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 追加された項目を削除
        /// </summary>
        /// <param name="removeItems">追加された項目</param>
        private void RemoveEDocItemsByUploadSettingIsNull(IEnumerable<DocumentItem> removeItems)
        {
            // Each item is removed from the integrator, and every wrapper referencing that same
            // instance (reference equality) is dropped, so both lists stay aligned.
            foreach (var item in removeItems)
            {
                EDocIntegrator.Items.Remove(item);
                #region PCAe文書管理用の独自クラスのリストから該当要素を削除
                EDocItems.RemoveAll(eDocItem => eDocItem.DocumentItem == item);
                #endregion
            }
        }

        /// <summary>
        /// PCAe文書管理オブジェクト起動開始イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EDocIntegrator_ItemJobStart(object sender, ItemJobStartEventArgs e)
        {
            /* フィールド宣言 */
            EDocBatchJobUserState userState = e.UserState as EDocBatchJobUserState;
            /* フィールド宣言 */
            JournalEDocItem eDocItem = userState.EDocItems.First(item =>
            {
                // The wrapper is matched with DocumentItem.Equals; First throws if the job state's
                // list lacks the item.
                return item.DocumentItem.Equals(e.Item);
            });
            // Slip-level items get the date and number only. Detail items add the LineNumber of
            // the SelectedEntity row whose RemId equals the wrapper's LinkDetailId.
            e.Summary = e.Item.LineNumber == 0
                       ? String.Format("振替伝票 伝票日付 {0}, 伝票番号 {1}",
                                     userState.SelectedEntity.Header.Date.ToAccSeirekiString(),
                                     userState.SelectedEntity.Header.Number)
                       : String.Format("振替伝票 伝票日付 {0}, 伝票番号 {1}, 行番号 {2}",
                                     userState.SelectedEntity.Header.Date.ToAccSeirekiString(),
                                     userState.SelectedEntity.Header.Number,
                                     userState.SelectedEntity.DataList.First(data => data.RemId == eDocItem.LinkDetailId).LineNumber);
            /* アップロードデータエリアの設定 */
            e.LinkDataKey = CreateLinkDataKey(e.Item.LineNumber, userState.ModifiedEntity);
            /* フィールド宣言 */
            Dictionary<string, string> tags = new Dictionary<string, string>();
            #region 送信情報の設定
            // Each map entry pairs a tag key with a mapping-item name. Only names that have a
            // producer in EDocMapItemValueDict yield a tag, evaluated for this item's line number;
            // other names are skipped without error.
            foreach (KeyValuePair<string, string> keyValue in EDocUploadSetting.GetMap(EDocUploadDataArea.ServiceType))
            {
                if (EDocMapItemValueDict.ContainsKey(keyValue.Value))
                {
                    tags[keyValue.Key] = EDocMapItemValueDict[keyValue.Value](e.Item.LineNumber, userState);
                }
            }
            // Tags are assigned even when no map entry matched, leaving an empty dictionary.
            e.Tags = tags;
            #endregion
        }

        private String CreateLinkDataKey(Int32 lineNumber, BEInputSlip inputSlip)
        {
            return lineNumber == 0 ? inputSlip.Header.Id.ToString() : String.Format("{0}_{1}", inputSlip.Header.Id, inputSlip.DataList[lineNumber - 1].RemId);
        }

        /// <summary>
        /// Built on first access and cached in m_EDocMapItemValueDict, so every later job reuses
        /// the same producers.
        /// </summary>
        private Dictionary<String, Func<Int32, EDocBatchJobUserState, String>> EDocMapItemValueDict
        {
            get
            {
                return m_EDocMapItemValueDict ?? (m_EDocMapItemValueDict = CreateEDocMapItemValueDict());
            }
        }

        /// <summary>
        /// Each producer takes the item's line number and the job state and returns the tag text.
        /// The management entry is keyed by the EDocMapItem.Mgr constant; the others use literal
        /// item names.
        /// </summary>
        private Dictionary<String, Func<Int32, EDocBatchJobUserState, String>> CreateEDocMapItemValueDict()
        {
            return new Dictionary<String, Func<Int32, EDocBatchJobUserState, String>>
            {
                { "伝票日付", CreateEDocMapItemValueJournalDate }, //伝票日付
                { "伝票番号", CreateEDocMapItemValueJournalNumber }, //伝票番号
                { "仕訳区分", CreateEDocMapItemValueJournalClass }, //仕訳区分
                { EDocMapItem.Mgr, CreateEDocMapItemValueMgr }, //管理２
                { "入力担当者", CreateEDocMapItemValueInputUser }, //入力担当者
                { "金額", CreateEDocMapItemValueMoney }, //金額
                { "補助科目名", CreateEDocMapItemValueHojoName }, //補助科目名
                { "摘要", CreateEDocMapItemValueRem }, //摘要
            };
        }

        /// <summary>
        /// Header-level producers ignore the line number, so slip and detail items receive the same
        /// value.
        /// </summary>
        private String CreateEDocMapItemValueJournalDate(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.Header.Date.ToAccSeirekiString();
        }

        private String CreateEDocMapItemValueJournalNumber(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.Header.Number.ToString();
        }

        private String CreateEDocMapItemValueJournalClass(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.Header.JournalClass.ToStringEx();
        }

        private String CreateEDocMapItemValueMgr(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            // Yields an empty string when no entry in MgrList has the header's MgrId.
            return MgrList.Find(target => target.Id == userState.SelectedEntity.Header.MgrId)?.Name ?? String.Empty;
        }

        private String CreateEDocMapItemValueInputUser(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            // Yields an empty string when no area user has the header's InputAreaUserId.
            return AreaUserList.Find(entity => entity.Id == userState.SelectedEntity.Header.InputAreaUserId)?.NameCache ?? String.Empty;
        }

        private String CreateEDocMapItemValueMoney(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            // The amount exists only per detail line, so a slip-level item gets an empty tag.
            if (lineNumber == 0)
            {
                return String.Empty;
            }
            // The row is found by its LineNumber in ModifiedEntity; First throws if no row has
            // that number.
            BEInputSlipData inputSlipData = userState.ModifiedEntity.DataList.First(data => data.LineNumber == lineNumber);
            //借貸科目共に入っていない場合はスキップ
            if (inputSlipData.DrKmkId == 0 && inputSlipData.CrKmkId == 0)
            {
                return String.Empty;
            }
            // Only the debit account is set, so the debit amount is used. "F0" formats it with no
            // decimal places.
            if (inputSlipData.CrKmkId == 0)
            {
                return GetEDocMapItemValueMoney(inputSlipData.DrTaxCalcMode, inputSlipData.DrMoney, inputSlipData.DrTaxMoney).ToString("F0");
            }
            if (inputSlipData.DrKmkId == 0)
            {
                return GetEDocMapItemValueMoney(inputSlipData.CrTaxCalcMode, inputSlipData.CrMoney, inputSlipData.CrTaxMoney).ToString("F0");
            }
            // With both sides set, the larger tax-adjusted amount wins. For example, tax-excluded
            // debit 1000 with tax 100 gives 1100; an included credit of 1050 stays 1050; the
            // result is "1100".
            Decimal drMoney = GetEDocMapItemValueMoney(inputSlipData.DrTaxCalcMode, inputSlipData.DrMoney, inputSlipData.DrTaxMoney);
            Decimal crMoney = GetEDocMapItemValueMoney(inputSlipData.CrTaxCalcMode, inputSlipData.CrMoney, inputSlipData.CrTaxMoney);
            return Math.Max(drMoney, crMoney).ToString("F0");
        }

        /// <summary>
        /// Tax is added only in Excluded mode; every other mode returns the amount unchanged.
        /// </summary>
        private Decimal GetEDocMapItemValueMoney(TaxCalcMode taxCalcMode, Decimal money, Decimal taxMoney)
        {
            if (taxCalcMode == TaxCalcMode.Excluded)
            {
                return money + taxMoney;
            }
            else
            {
                return money;
            }
        }

        private String CreateEDocMapItemValueHojoName(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            if (lineNumber == 0)
            {
                return String.Empty;
            }
            BEInputSlipData inputSlipData = userState.ModifiedEntity.DataList.First(data => data.LineNumber == lineNumber);
            // A side's name is kept only when its master exists and has HojoType.Hojo.
            BEHojo drHojo = JournalMasters.GetHojo(inputSlipData.DrHojoId);
            BEHojo crHojo = JournalMasters.GetHojo(inputSlipData.CrHojoId);
            String drHojoName = drHojo != null && drHojo.HojoType == HojoType.Hojo
                    ? drHojo.FormalName
                    : String.Empty;
            String crHojoName = crHojo != null && crHojo.HojoType == HojoType.Hojo
                    ? crHojo.FormalName
                    : String.Empty;
            // Empty names are dropped before joining, so one side gives a single name and neither
            // side gives an empty string.
            return String.Join(" ", new String[] { drHojoName, crHojoName }.Where(hojoName => !String.IsNullOrEmpty(hojoName)));
        }

        private String CreateEDocMapItemValueRem(Int32 lineNumber, EDocBatchJobUserState userState)
        {
            if (lineNumber == 0)
            {
                return String.Empty;
            }
            // The remark comes from ModifiedEntity's row with the matching LineNumber.
            BEInputSlipData selectedEntityData = userState.ModifiedEntity.DataList.First(data => data.LineNumber == lineNumber);
            return selectedEntityData.Summary;
        }

        /// <summary>
        /// PCAe文書管理オブジェクト起動完了イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EDocIntegrator_ItemJobCompleted(object sender, ItemJobCompletedEventArgs e)
        {
            /* フィールド宣言 */
            EDocBatchJobUserState userState = e.UserState as EDocBatchJobUserState;
            /* フィールド宣言 */
            EDocIntegrator integrator = (EDocIntegrator)sender;
            /* キャンセルかスキップの場合 */
            if (e.Result.Skipped)
            {
                // A skipped item from either known integrator is removed from the main Items and
                // from EDocItems before returning. Items from other integrators fall through to
                // the status check.
                if (integrator == EDocIntegrator ||
                    integrator == m_EDocIntegratorForImmediateJob)
                {
                    /* PCAe文書管理オブジェクトから「スキップ」した項目を消去 */
                    EDocIntegrator.Items.Remove(e.Item);
                    /* PCAe文書管理項目を削除する */
                    EDocItems.RemoveAll(eDocItem => eDocItem.DocumentItem == e.Item);
                    return;
                }
            }
            /* アップロードに失敗した場合 */
            if (e.Result.Status == BusinessStatus.Error)
            {
                // A failed upload removes the item the same way, but the handler returns whatever
                // the sender was.
                if (integrator == EDocIntegrator || integrator == m_EDocIntegratorForImmediateJob)
                {
                    EDocIntegrator.Items.Remove(e.Item);
                    EDocItems.RemoveAll(eDocItem => eDocItem.DocumentItem == e.Item);
                }
                return;
            }

            /* リンク情報の作成 */
            BEEDocLink metaData = new BEEDocLink
            {
                LinkType = EDocLinkType.Journal,
                LinkId = userState.ModifiedEntity.Header.Id,
                LinkDetailId = userState.EDocItems.First(eDocItem => eDocItem.DocumentItem.Equals(e.Item)).LinkDetailId,
                URL = e.Item.Url
            };
            /* 値の取得 */
            BusinessEntityResult<List<BEEDocLink>> findResult = CPEDocLinkFactory.Create().Find(
                ClientInfo.CallerId,
                new BEEDocLinkCondition
                {
                    LinkId = metaData.LinkId,
                    LinkDetailId = metaData.LinkDetailId,
                    URL = metaData.URL,
                    LinkType = metaData.LinkType
                });
            // When the lookup fails, an error box is shown for the known integrators and the rest
            // of the batch is cancelled. The failed result is stored on JournalWorkerState, when
            // present, so later registration for that key can stop.
            if (findResult.Status == BusinessStatus.Error)
            {
                if (sender == EDocIntegrator || sender == m_EDocIntegratorForImmediateJob)
                {
                    TormetoBusinessErrorBox.Show(MainForm, findResult, MainForm.ProgramName);
                }
                integrator.CancelBatchJob();
                /* エラー該当キーのドキュメントデータが登録された場合に
                   登録を中断するための設定 */
                if (JournalWorkerState != null)
                {
                    JournalWorkerState.LinkFailureResult = findResult;
                }
                return;
            }
            // A matching link record already exists, so none is created. If the main integrator
            // now lists the same document more than once, one copy is removed.
            if (findResult.Target.Count > 0)
            {
                // Duplicates are counted with Equals, and Remove takes out a single occurrence.
                if (EDocIntegrator.Items.Count(item => item.Equals(e.Item)) > 1)
                {
                    if (integrator == EDocIntegrator || integrator == m_EDocIntegratorForImmediateJob)
                    {
                        EDocIntegrator.Items.Remove(e.Item);
                        EDocItems.RemoveAll(eDocItem => eDocItem.DocumentItem == e.Item);
                    }
                }
                return;
            }
            // No record matched the link type, slip id, detail id and URL, so a new one is created
            // from metaData.
            BusinessEntityResult<BEEDocLink> createResult = CPEDocLinkFactory.Create().Create(ClientInfo.CallerId, metaData);
            if (createResult.Status == BusinessStatus.Error)
            {
                if (sender == EDocIntegrator || sender == m_EDocIntegratorForImmediateJob)
                {
                    TormetoBusinessErrorBox.Show(MainForm, createResult, MainForm.ProgramName);
                }
                // A create failure is handled like a lookup failure: error box, cancelled batch,
                // and the result recorded on JournalWorkerState.
                integrator.CancelBatchJob();
                /* エラー該当キーのドキュメントデータが登録された場合に
                    登録を中断するための設定 */
                if (JournalWorkerState != null)
                {
                    JournalWorkerState.LinkFailureResult = createResult;
                }
                return;
            }
            // Reached only when the create succeeded, so the item gets the created link.
            userState.EDocItems.First(eDocItem => eDocItem.DocumentItem == e.Item).UpdateEDocLink(createResult.Target);
        }

        /// <summary>
        /// PCAe文書管理オブジェクト関連付け解除開始イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        void EDocIntegrator_ItemUnLinkStart(object sender, ItemUnLinkStartEventArgs e)
        {
            // UserState is read as a BEInputSlip, and the key is built exactly as for uploads, so
            // the unlink targets the same data area.
            BEInputSlip selectedEntity = e.UserState as BEInputSlip;
            //アップロードデータエリアを設定
            e.LinkDataKey = CreateLinkDataKey(e.LineNumber, selectedEntity);
        }

        /// <summary>
        /// PCAe文書管理オブジェクト関連付け解除イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        void EDocIntegrator_ItemsUnLinked(object sender, ItemsUnLinkedEventArgs e)
        {
            /* フィールド宣言 */
            Int32 count = e.UnLinkedUrls.Length;
            // UnLinkedUrls and LineNumbers are parallel arrays read at the same index; the loop
            // length comes from the URL array.
            for (Int32 i = 0; i < count; i++)
            {
                /* フィールド宣言 */
                Int32 lineNumber = e.LineNumbers[i];
                String url = e.UnLinkedUrls[i];
                /* フィールド宣言 */
                JournalEDocItem item = EDocItems.First(eDocItem => eDocItem.EqualsUrlAndLineNumber(url, lineNumber));
                /* PCAe文書管理項目の削除 */
                EDocItems.Remove(item);
                // The wrapper leaves EDocItems before any server call. Only wrappers with a
                // registered link record cause a server-side erase.
                if (item.IsRegisteredEDocLink)
                {
                    /* 削除の実行 */
                    BusinessEntityWithLockResult<BEEDocLink> result = CPEDocLinkFactory.Create().Get(ClientInfo.CallerId, item.EDocLinkId, false);
                    // If the record cannot be fetched or is missing, the erase is skipped without
                    // a message.
                    if (result.Status != BusinessStatus.Error && result.Target != null)
                    {
                        BusinessResult eraseResult = CPEDocLinkFactory.Create().Erase(ClientInfo.CallerId, result.Target);
                        if (eraseResult.Status == BusinessStatus.Error)
                        {
                            TormetoBusinessErrorBox.Show(MainForm, eraseResult, MainForm.ProgramName);
                            // An erase error shows a message and ends the loop, so later URLs in
                            // this event are not processed.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PCAe文書管理オブジェクト明細行番号変更イベント処理
        /// </summary>
        /// <param name="sender">PCAe文書管理オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void EDocIntegrator_ItemLineNumberChanged(object sender, ItemLineNumberChangedEventArgs e)
        {
            #region 同じドキュメント・明細番号がPCAe文書管理で登録済みの場合キャンセル
            // URLs are compared case-insensitively. The move is rejected if any item already sits
            // on the target line with the same URL; target 0 is shown as the slip itself.
            if (EDocIntegrator.Items.Count(item => item.LineNumber == e.NewValue && String.Equals(item.Url, e.Item.Url, StringComparison.OrdinalIgnoreCase)) > 0)
            {
                String lineNumberString = e.NewValue == 0 ? "伝票" : String.Format("{0}行目", e.NewValue);
                TormetoMessageBox.ShowExclamation(MainForm, lineNumberString + "に同じドキュメントへのリンクが重複してしまうため、明細行を変更できません。", MainForm.ProgramName);
                e.Cancel = true;
                return;
            }
            #endregion
            // Refer and Modify update the wrappers through their own helpers; New accepts the
            // change with no list update; any other state throws.
            switch (State)
            {
                case JournalClientState.Refer:
                    ChangeEDocItemsLineNumberRefer(e);
                    break;
                case JournalClientState.Modify:
                    ChangeEDocItemsLineNumberModify(e);
                    break;
                case JournalClientState.New:
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("State");
            }
            // Refreshed after every accepted change, including in New state.
            MainForm.RefreshEDocIconChanged();
        }
    }
}
