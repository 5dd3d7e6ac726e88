/*
 * Initializes the journal allocation screen when it is opened from a report, and builds lists for
 * the allocation settings panel. The report-launch path reads the header by ID and closes the form
 * if the header or allocation cannot be used. Otherwise it loads the allocation, stores its key,
 * modes and period, fills the input and journal-number dictionaries, and initializes the controls
 * and tabs. It then focuses the first input only when no sub-account or tax choice is still open;
 * otherwise it unlocks. Two converters group panel rows by Mgr/Bu into flat lists, and the Dispose
 * pattern releases the condition dialog once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.Client.Journal.A160;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.Services.Response;


namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        /// <summary>
        /// 帳票から起動された時の初期化
        /// </summary>
        /// <param name="kickInfoJournal">会計帳票起動通知情報</param>
        private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
        {
            //帳票起動無し時にフォームアクティブイベントの中で電卓タブにフォーカスが移動しないようにフラグ設定
            MainForm.IsFocusFirstByShown = false;

            //起動通知URLパラメータのヘッダーIDから間接仕訳ヘッダを取得する
            var slipResult = CPJournalFactory.Create().FindHeader(this.ClientInfo.CallerId, new BEInputSlipCondition() { HeaderId = kickInfoJournal.JournalHeaderId, HeaderIdOperator = WhereQueryOperator.Equal, StateOperator = WhereQueryOperator.All });
            // If the lookup fails or finds no header, the form is closed and nothing else runs;
            // every later step reads slipResult.Target[0], so at least one header is required.
            if (slipResult.Status == BusinessStatus.Error || slipResult.Target.Count == 0)
            {
                MainForm.Close();
                return;
            }

            //統制エラー情報を保持するためのフラグ
            bool isExclusionRirectControl = false;
            //選択されている間接科目仕訳を取得する 申請が返ってきた場合は無視して取得
            var inputAlloResult = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, slipResult.Target[0].JournalAllocationId, true);
            //レコードがロックされていた場合は最新版を取得する
            if (inputAlloResult.Status == BusinessStatus.Error)
            {
                // The Error-level "BCJNA" code closes the form, but the Alert-level code with the
                // same suffix only sets the flag and falls through to the second lookup.
                if (inputAlloResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Journal, ErrorType.Error, "BCJNA"))
                {
                    MainForm.Close();
                    return;
                }
                else if (inputAlloResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Journal, ErrorType.Alert, "BCJNA"))
                {
                    isExclusionRirectControl = true;
                }
                // For any error that did not close the form, the lookup is repeated with the last
                // argument false, and that result replaces the failed one for all later steps.
                inputAlloResult = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, slipResult.Target[0].JournalAllocationId, false);
            }
            else
            {
                // A successful lookup can still report a repeated lock, which sets the same flag
                // as the Alert code.
                if (inputAlloResult.IsRepeatedLock == true)
                {
                    isExclusionRirectControl = true;
                }
            }
            //入力済みレコードで排他画面を表示中にフォーカスが行っていた場合のエラー情報を保持
            if (!isExclusionRirectControl)
            {
                // ExclusiveRecordList is replaced only when neither the Alert code nor a repeated
                // lock was seen; in those cases it keeps its earlier value.
                ExclusiveRecordList = inputAlloResult.ExclusiveRecordList;
            }

            // All later steps use the result of Clone, not inputAlloResult.Target itself.
            var targetEntity = inputAlloResult.Target.Clone();

            var keyEntity = new AllocationKmkUniqueKey(targetEntity);

            // The selected key is changed before the dictionaries and form are filled, which all
            // use this same keyEntity.
            this.ChangeSelectedAllocationKmkUniqueKey(keyEntity);

            this.AllocationSplitMode = targetEntity.AllocationSplitMode;

            this.AllocationTempKmkUseMode = targetEntity.AllocationTempKmkUseMode;

            // Only in batch mode is the calculation period taken from the loaded allocation;
            // otherwise CalcCondition keeps its dates.
            if (IsBatchAllocation)
            {
                //畗々割振り時には帳票起動時に期間指定情報も渡ってくる
                this.CalcCondition.FromDate = targetEntity.CalcPeriodFrom;
                this.CalcCondition.ToDate = targetEntity.CalcPeriodTo;
            }

            #region　アクティブエンティティにセット
            var activeEntity = new A280InputEntity();

            //選択されている間接科目仕訳をアクティブエンティティにセット
            activeEntity.InputAllocationList.Add(targetEntity);

            //入力済辞書へのセット
            this.UpdateInputAllocationDictionary(activeEntity);

            //会計伝票リストへセット
            this.ClearJournalNumberDictionary();
            // The journal-number dictionary is cleared first, so after this call it holds entries
            // only for this one key.
            this.SetJournalNumberDictionary(keyEntity, targetEntity);

            //起動時に会計伝票を取得したものにしか初期化処理を行わない処理が多いため会計伝票取得後に初期化を行う
            MainForm.InitializeControls();

            //アクティブエンティティにオペレータ情報をセット
            this.UpdateActiveEntity(activeEntity.Clone(), this.m_BEInputAllocation.SlipState);
            #endregion

            //タブの有効無効を入力モードによって設定する
            this.InitializeFormTabControl();

            //フォームの各状態を対象データを基に更新する
            this.UpdateSelectedMgr();

            //仕訳区分（流動性項目区分）を専用領域に格納
            this.MainForm.SetJournalClass(targetEntity.JournalClass);

            //振替のチェックボックスの更新
            this.MainForm.ChangeReferState();

            // When the slip state cannot be shown on the form, the form is unlocked and the focus
            // decision and control enabling below are skipped.
            if (!this.ReflectSlipStateOnForm(targetEntity))
            {
                //ステータス系の設定がなかったらここで解除して終了
                this.Unlock();
                return;
            }

            #region フォーカス移動可否判定処理
            // isMove starts true and becomes false when a sub-account or tax choice is still open
            // on the allocation.
            bool isMove = true;

            //ヘッダIDから取得した会計伝票の科目に補助と消費税がない場合のみフォーカス移動をする。
            if (IsBatchAllocation)
            {
                // Batch mode has one side: with HojoId 0, a Kmk that has any Hojo or Cyu entries
                // blocks the move; with a Hojo chosen but ShoId 0, a Hojo with any Sho entries
                // blocks it. Example: HojoId 0 and HojoCount 3 gives isMove false.
                if (this.m_BEInputAllocation.HojoId == 0)
                {
                    var kmo = this.JournalMasters.GetKmk(this.m_BEInputAllocation.KmkId, true);

                    if (kmo.HojoCount > 0 || kmo.CyuCount > 0)
                    {
                        isMove = false;
                    }
                }
                else if (this.m_BEInputAllocation.ShoId == 0)
                {
                    //補助が選択されてるけど補助返還が決まってない場合は消費税があるという判定
                    if (this.JournalMasters.GetHojo(this.m_BEInputAllocation.HojoId).ShoCount > 0)
                    {
                        isMove = false;
                    }
                }
            }
            else
            {
                #region 借方
                // Outside batch mode the debit side is checked first with the same rules, using
                // the Dr IDs.
                if (this.m_BEInputAllocation.DrHojoId == 0)
                {
                    var kmo = this.JournalMasters.GetKmk(this.m_BEInputAllocation.DrKmkId, true);

                    if (kmo.HojoCount > 0 || kmo.CyuCount > 0)
                    {
                        isMove = false;
                    }
                }
                else if (this.m_BEInputAllocation.DrShoId == 0)
                {
                    //補助が選択されてるけど消費税返還が決まってない場合は消費税があるという判定
                    if (this.JournalMasters.GetHojo(this.m_BEInputAllocation.DrHojoId).ShoCount > 0)
                    {
                        isMove = false;
                    }
                }
                #endregion

                // The credit side is checked only when the debit side did not already block the
                // move, so its master lookups are skipped otherwise.
                if (isMove)
                {
                    #region 貸方
                    if (this.m_BEInputAllocation.CrHojoId == 0)
                    {
                        var kmo = this.JournalMasters.GetKmk(this.m_BEInputAllocation.CrKmkId, true);

                        if (kmo.HojoCount > 0 || kmo.CyuCount > 0)
                        {
                            isMove = false;
                        }
                    }
                    else if (this.m_BEInputAllocation.CrShoId == 0)
                    {
                        //補助が選択されてるけど消費税返還が決まってない場合は消費税があるという判定
                        if (this.JournalMasters.GetHojo(this.m_BEInputAllocation.CrHojoId).ShoCount > 0)
                        {
                            isMove = false;
                        }
                    }
                    #endregion
                }
            }
            #endregion

            //このタイミングで明示的にフォーム上のコントロールを有効な状態に戻す ここでフォーカスを移動させる際にコントロールが有効でないとエラーが発生するため
            this.MainForm.ChangeInputControlEnabled(true);

            // Controls were enabled just before, so FocusFirst can move focus; with isMove the
            // form switches to modify state before focusing.
            if (isMove)
            {
                this.MainForm.ChangeModifyState();
                this.MainForm.FocusFirst();
            }
            else
            {
                // When focus stays put, the form is unlocked so the user can pick the missing
                // sub-account or tax.
                this.Unlock();
            }
        }

        #region　配分設定パネルデータ変換
        /// <summary>
        /// Entity　→　画面の配分設定パネルのデータに変換
        /// </summary>
        /// <returns>配分設定データ変換後のリスト</returns>
        private List<BEAllocationBasisEntry> ConvertDataToAllocationBasisEntry()
        {
            //配分設定パネルからデータを一覧で取得
            var tempDataList = this.MainForm.GetDataList();

            //辞書型へ変換（辞書型にデータを格納）
            var dataDictionary = new Dictionary<MgrBuUniqueKey, List<BEInputSlipAllocationData>>();
            // A new key is built for each row; rows share a list only when their MgrId and BuId
            // make keys that the dictionary treats as equal.
            MgrBuUniqueKey uniqueKey = null;

            tempDataList.ForEach(data =>
            {
                uniqueKey = new MgrBuUniqueKey(data.MgrId, data.BuId);

                if (dataDictionary.ContainsKey(uniqueKey))
                {
                    dataDictionary[uniqueKey].Add(data);
                }
                else
                {
                    dataDictionary.Add(uniqueKey, new List<BEInputSlipAllocationData>{ data});
                }
            });

            var resultEntityList = new List<BEAllocationBasisEntry>();

            // Each group yields one Mgr/Bu row whose ManualRatio is the first row's BuRatio,
            // followed by one row per panel row with its KmkRatio. Example: groups of 3 rows and 1
            // row give 4 + 2 = 6 entries.
            foreach (var key in dataDictionary.Keys)
            {
                //管理／部ごとのデータを追加

                //管理／部
                resultEntityList.Add(new BEAllocationBasisEntry
                {
                    MgrId = key.MgrId,
                    BuId = key.BuId,
                    ManualRatio = dataDictionary[key][0].BuRatio,
                });

                //科目／補助／照応
                resultEntityList.AddRange(dataDictionary[key].ConvertAll(data =>
                {
                    return new BEAllocationBasisEntry
                    {
                        MgrId = key.MgrId,
                        BuId = key.BuId,                        
                        KmkId = data.KmkId,
                        HojoId = data.HojoId,
                        ShoId = data.ShoId,
                        ManualRatio = data.KmkRatio
                    };
                }));
            }
            // An empty panel gives an empty list.
            return resultEntityList;
        }
        #endregion

        #region 配賦先マスタ辞書型配下のデータクラスへの変換
        /// <summary>
        /// Entity　→　画面の配分設定パネルのデータに変換
        /// </summary>
        /// <returns>配分設定データ変換後のリスト</returns>
        private List<BEAllocationDestinationByLaunched> ConvertDataToAllocationDestination(AllocationKmkUniqueKey allocationKmkUniqueKey)
        {
            //配分設定パネルからデータを一覧で取得
            var tempDataList = this.MainForm.GetDataList(allocationKmkUniqueKey);

            //辞書型へ変換（辞書型にデータを格納）
            var dataDictionary = new Dictionary<MgrBuUniqueKey, List<BEInputSlipAllocationData>>();
            MgrBuUniqueKey uniqueKey = null;

            tempDataList.ForEach(data =>
            {
                //配賦元：科目が登録された部を配賦先とする
                if(Comp.BuManageMode == BuManageMode.AllKmk)
                {
                    // In AllKmk mode BuId is forced to 0, so all rows of one MgrId form one group.
                    // Example: (Mgr 1, Bu 5) and (Mgr 1, Bu 7) both go under key (1, 0), and the
                    // group row takes the BuRatio of whichever row came first.
                    uniqueKey = new MgrBuUniqueKey(data.MgrId, 0);
                }
                else
                {
                    uniqueKey = new MgrBuUniqueKey(data.MgrId, data.BuId);
                }
            
                if (dataDictionary.ContainsKey(uniqueKey))
                {
                    dataDictionary[uniqueKey].Add(data);
                }
                else
                {
                    dataDictionary.Add(uniqueKey, new List<BEInputSlipAllocationData> { data });
                }
            });

            var resultEntityList = new List<BEAllocationDestinationByLaunched>();

            // Group rows are marked with IsBu true; detail rows leave IsBu unset and carry
            // KmkRatio in Ratio.
            foreach (var key in dataDictionary.Keys)
            {
                //管理／部ごとのデータを追加

                //管理／部
                resultEntityList.Add(new BEAllocationDestinationByLaunched
                {
                    MgrId = key.MgrId,
                    BuId = key.BuId,
                    Ratio = dataDictionary[key][0].BuRatio,
                    IsBu = true,
                });

                //科目／補助／照応
                resultEntityList.AddRange(dataDictionary[key].ConvertAll(data =>
                {
                    return new BEAllocationDestinationByLaunched
                    {
                        MgrId = key.MgrId,
                        BuId = key.BuId,
                        KmkId = data.KmkId,
                        HojoId = data.HojoId,
                        ShoId = data.ShoId,
                        Ratio = data.KmkRatio
                    };
                }));
            }
            return resultEntityList;
        }
        #endregion

        #region IDisposable メンバ
        // デストラクタ
        ~Controller()
        {
            // The finalizer passes false, so the managed condition dialog is not touched during
            // finalization.
            Dispose(false);
        }

        // IDisposable

        /// <summary>
        /// すべてのリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after Dispose(true) has run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// すべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">
        /// リソースを解放する場合は true、解放しない場合 (終了処理の場合) は false。
        /// </param>
        private void Dispose(bool disposing)
        {
            // The m_Disposed guard turns every call after the first into a no-op.
            if (m_Disposed)
                return;

            if (disposing)
            {
                // ここでマネージリソースを解放する
                if (this.m_ConditionDialog != null)
                {
                    // The field is set to null after disposal, so a later pass cannot dispose the
                    // dialog again.
                    this.m_ConditionDialog.Dispose();
                    this.m_ConditionDialog = null;
                }
            }

            // The flag is set on both paths, so a Dispose call after finalization does nothing.
            m_Disposed = true;
        }

        /// <summary>
        /// フォームを破棄します
        /// </summary>
        public void Close()
        {
            // Close only calls Dispose, so calling it after Dispose does nothing more because of
            // the guard.
            this.Dispose();
        }
        #endregion

        #region 文書チェック

        #region 非同期バッチ処理用の状態インスタンスクラス
        /// <summary>
        /// 非同期バッチ処理用の状態インスタンス
        /// </summary>
        private class EDocBatchJobUserState
        {
            /// <summary>
            /// Both properties are get-only and are set once, in the constructor.
            /// </summary>
            public BEInputAllocation SelectedEntity { get; }
            public BEInputAllocation ModifiedEntity { get; }

            public EDocBatchJobUserState(BEInputAllocation selectedEntity, BEInputAllocation modifiedEntity)
            {
                //nullチェック
                ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, selectedEntity, modifiedEntity);

                // The state keeps the results of Clone, not the instances that were passed in.
                SelectedEntity = selectedEntity.Clone();
                ModifiedEntity = modifiedEntity.Clone();
            }
        }
        #endregion

        #endregion
    }
}
