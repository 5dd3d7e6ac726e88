/*
 * Extends the application manager with accounting behaviour. When the data area changes, it
 * synchronizes caches and loads the company record into m_Comp. When the area is ready, it shows
 * the tax-calculation-mode repair notice and tries to launch the announcement clients. On close,
 * it may launch those announcements first and cancel the close. m_LauncherState and
 * m_LaunchedReceiveEBNextDataAnnounceAfterA210 link OnClosing, OnClientRequestPosted and the
 * ClientEnded handler; OnClientRequestPosted calls Host.Exit once the close may go ahead. Menu
 * evaluation hides items by user level, license and Hyper subsidiary status. Client start checks
 * block launches that conflict with standalone programs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Client.Journal.AB50;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using TORMETO.Services;
using TORMETO.UITools;
using TORMETO.Subscription;
using WinForms = System.Windows.Forms;

namespace TORMETO.Acc
{
    /// <summary>
    /// Application manager for the accounting app; most members are overrides of base hooks, plus
    /// private helpers they call.
    /// </summary>
    public class AccAppManager : ApplicationManager
    {
        const string AssemblyName_Journal = "TORMETO.Acc.Journal";
        /// <summary>
        /// {0} is a program id, so "A1D1" yields the type name ending in Journal.A1D1.MainForm
        /// inside the AssemblyName_Journal assembly.
        /// </summary>
        const String MainFormTypeFormat = "TORMETO.Acc.Client.Journal.{0}.MainForm";

        /// <summary>
        /// File name of the per-user, per-area profile that LaunchReceiveEBNextDataAnnounce reads
        /// the AB50/ReceiveConfirm switch from.
        /// </summary>
        const String UserProfileName = "UserProfile.config";
        /// <summary>
        /// Used twice: interpolated into CurrentCalcModeModifyMessage and set as the dialog's link
        /// label next to LinkPath.
        /// </summary>
        const String LinkText = "クイック処理をご利用のお客様へ";
        const string LinkPath = "https://support.example/area_support/patchdl/240129.html";

        /// <summary>
        /// Tracks how far the close sequence has got. SelectDataArea is the default value, so the
        /// field starts there until OnClosing first moves it to Close.
        /// </summary>
        enum LauncherState
        {
            SelectDataArea,
            Close,
            CloseCancel,
        }

        /// <summary>
        /// Written by OnClosing and OnClientRequestPosted; read by both to decide whether to
        /// relaunch announcements or exit.
        /// </summary>
        LauncherState m_LauncherState;
        /// <summary>
        /// True only while the AB51 announcement launched from Host_AnnounceClientEnded is running;
        /// cleared when its ApplicationExit response arrives.
        /// </summary>
        bool m_LaunchedReceiveEBNextDataAnnounceAfterA210;
        /// <summary>
        /// Composite format with one placeholder; {0} is filled with GetLogFilePath() when the
        /// current-area dialog is built, while LinkText is fixed in at construction.
        /// </summary>
        private readonly string CurrentCalcModeModifyMessage = 
            $"詳しくは、「{LinkText}」をご確認ください。" + Environment.NewLine
            + "ご不明な点はサポートセンターまでお問い合わせください。" + Environment.NewLine
            + Environment.NewLine
            + "修復ログ({0})";
        /// <summary>
        /// Shown as-is, with no log path, because nothing is written for the previous area.
        /// </summary>
        private readonly String PreviousCalcModeModifyMessage =
            "前年度領域において領域の更新時に仕訳データの [税計算モード] を修復しました。" + Environment.NewLine
            + "前年度領域にログインし、仕訳データの確認をお願いします。";
        /// <summary>
        /// Maps program id to the caption with segment tokens replaced; cleared on every area
        /// change, because segment names come from the area's company record.
        /// </summary>
        private readonly Dictionary<string, string> m_AdhocProgramNameDict = new Dictionary<string, string>();
        /// <summary>
        /// Stays null until LoadComp succeeds, and keeps its old value if a later load fails, so
        /// readers use null-conditional access.
        /// </summary>
        private BEComp m_Comp;

        /// <summary>
        /// The base result and error message are passed through unchanged; colours are read
        /// whatever the base returned.
        /// </summary>
        public override bool Startup(out string errorMessage)
        {
            bool ret = base.Startup(out errorMessage);
            AccColors.ReadAccColors();
            return ret;
        }

        /// <summary>
        /// 実行プログラムを終了する際の現象をキャンセルします。
        /// </summary>
        /// <param name="e">System.ComponentModel.CancelEventArgs クラスのインスタンス</param>
        /// <remarks>
        /// データ領域未選択の場合は、本イベントを発生させない。
        /// </remarks>
        protected override void OnClosing(CancelEventArgs e)
        {
            // No area logged on, or a close already in progress: announcements are not launched
            // again here, which stops a second close from relaunching them in a loop.
            if (LogOnDataArea == null 
                || m_LauncherState == LauncherState.Close 
                || m_LauncherState == LauncherState.CloseCancel)
            {
                // AB51 is still open from the A210 chain; letting the parent close now would end
                // it out from under its own shutdown.
                if (m_LaunchedReceiveEBNextDataAnnounceAfterA210)
                {
                    // 起動ダイアログの終了処理（領域更新フラグのクリアなど）を実行する前に、応答メッセージに
                    // より A210起動ダイアログの終了処理が走った場合は、起動ダイアログの終了をキャンセルして
                    // 親ウィンドウの終了が先に行われようとしたら、親ウィンドウの終了をキャンセルする。
                    //   キャンセルせず親ウィンドウの終了精力を実行すると、親ウィンドウの終了が先に行われてA210
                    // 起動ダイアログはHandleLost状態となり、A210起動ダイアログの終了がクラッシュする。
                    e.Cancel = true;
                    return;
                }
                // 起動ダイアログを表示しないケースでは、基底に処理をゆだねる。
                base.OnClosing(e);
                return;
            }

            // 入替済処理と入替通知を並行実行しないようケースを作る。
            //   並行実行すると、親ウィンドウの終了（入替済処理の終了）が先に行われた場合に入替通知が強制
            // 終了となり正常な終了処理が行われない。

            // 起動ダイアログの表示にに遷移し、起動ダイアログ表示チャンスを更新する
            m_LauncherState = LauncherState.Close;
            
            // The state is set to Close before launching so that responses handled in
            // OnClientRequestPosted see the close sequence; if nothing launches, the close simply
            // proceeds.
            if (this.LaunchAnnounce())
            {
                // 起動ダイアログが実際に起動した場合は、親ウィンドウの終了をキャンセルする。
                // そして、親ウィンドウの終了精力は、起動ダイアログの終了応答やA210領域の更新完了など
                // を契機(ClientReequestPostedEvent()内)に再度起動される。
                // （LauncherStateがCloseのままだと起動ダイアログの終了応答の際にCloseCancelに遷移できず
                //   ループしてしまう）
                e.Cancel = true;
                return;
            }

            // 起動ダイアログを表示しない場合は、基底に処理をゆだねる。
            base.OnClosing(e);
        }

        /// <summary>
        /// 開設通知の起動を試みる。
        /// </summary>
        /// <returns>起動した場合は true。そうでなければ false。</returns>
        private bool LaunchAnnounce()
        {
            // A forced close skips every announcement so the app can exit at once.
            if (this.ForceAppClosing)
            {
                return false;
            }
            
            // The reserve announcement takes priority; AB51 is only tried directly when no reserve
            // announcement was launched.
            if (LaunchReserveAnnounce())
            {
                return true;
            }

            return LaunchReceiveEBNextDataAnnounce();
        }

        /// <summary>
        /// 引数のイベントをコールします。
        /// </summary>
        /// <param name="e">TORMETO.BaseFramework.Menu.ClientRequestEventArgs クラスのインスタンス</param>
        protected override void OnClientRequestPosted(ClientRequestEventArgs e)
        {
            // Only activate and exit requests take part in the close sequence; every other request
            // goes straight to the base.
            if (e.RequestType != ClientRequestType.ApplicationActivate
                && e.RequestType != ClientRequestType.ApplicationExit)
            {
                base.OnClientRequestPosted(e);
                return;
            }

            // The response belongs to the AB51 launched after A210, so the flag is cleared before
            // its result is examined.
            if (e.RequestType == ClientRequestType.ApplicationExit && m_LaunchedReceiveEBNextDataAnnounceAfterA210)
            {
                // A210の領域更新終了通知の待ち間に、開設通知の終了の応答が戻ってきたら、起動ダイアログ
                // 表示状態を終了状態に更新して短絡的に応答を受け取った際の作用を抑止する。
                m_LaunchedReceiveEBNextDataAnnounceAfterA210 = false;
                // A No answer while in CloseCancel drops back to Close, so the switch below
                // reaches Host.Exit.
                if ((WinForms.DialogResult)e.RequestState == WinForms.DialogResult.No && m_LauncherState == LauncherState.CloseCancel)
                {
                    m_LauncherState = LauncherState.Close;
                }
            }

            // Yes moves Close to CloseCancel and skips the switch, so this response does not
            // trigger Host.Exit.
            if ((WinForms.DialogResult)e.RequestState == WinForms.DialogResult.Yes)
            {
                // 終了応答を受けて OnClosing() が再び走る前に、起動ダイアログ終了がおこなう領域更新
                // 判定が「強制終了しないため領域更新後に親ウィンドウ終了」となってしまいダイアログが
                // クラッシュする問題を抑止する。
                if (m_LauncherState == LauncherState.Close)
                {
                    m_LauncherState = LauncherState.CloseCancel;
                }

                base.OnClientRequestPosted(e);
                return;
            }

            // None resets to Close and answers the base before any exit handling.
            if ((WinForms.DialogResult)e.RequestState == WinForms.DialogResult.None)
            {
                m_LauncherState = LauncherState.Close;

                // 再起動を行う場合があるので終了通知前に応答
                base.OnClientRequestPosted(e);
                return;
            }

            // The remaining results depend on state. In SelectDataArea, activation only tries
            // AB51. In Close, activation tries AB51 and exits if it did not launch, while exit
            // exits at once. CloseCancel does nothing here.
            switch (m_LauncherState)
            {
            case LauncherState.SelectDataArea:
                if (e.RequestType == ClientRequestType.ApplicationActivate)
                {
                    LaunchReceiveEBNextDataAnnounce();
                }
                break;
            case LauncherState.Close:
                if (e.RequestType == ClientRequestType.ApplicationActivate)
                {
                    if (LaunchReceiveEBNextDataAnnounce() == false)
                    {
                        Host.Exit();
                    }
                }
                else if (e.RequestType == ClientRequestType.ApplicationExit)
                {
                    Host.Exit();
                }
                break;
            }

            // 再起動を行う場合があるので終了通知ののちに応答
            base.OnClientRequestPosted(e);
        }

        /// <summary>
        /// 引数のイベントを発生させる。
        /// </summary>
        /// <param name="e">EventArgs クラスのインスタンス</param>
        protected override void OnDataAreaReady(EventArgs e)
        {
            // The base prepares the area first; the repair notice is shown before any announcement
            // client is launched.
            base.OnDataAreaReady(e);
            LaunchProgramConfiguration();
            LaunchAnnounce();
        }

        /// <summary>
        /// Reads the AI40_Tax configuration for the current area, then for the previous area if the
        /// company has one. Only the first returned entry is used in each case.
        /// </summary>
        private void LaunchProgramConfiguration()
        {
            var cpProgramConfiguration = CPProgramConfigurationFactory.Create();
            var beCondition = new BEProgramConfigurationCondition { ProgramId = "AI40_Tax", };

            var result = cpProgramConfiguration.Find(CallerId, beCondition);
            if (result.Status == BusinessStatus.Error)
            {
                // サーバ情報初期化中か再起動中・再利用可能を除くサーバ エラー
                Host.ShowBusinessError(result);
                return;
            }

            // An empty result means no repair was recorded, so no dialog appears.
            if (result.Target.Count > 0)
            {
                this.LaunchCurrentProgramConfiguration(result.Target.FirstOrDefault());
            }

            // 前年度領域についての税計算モードメッセージ の表示対応
            if (String.IsNullOrEmpty(m_Comp?.PreviousAreaName) == false)
            {
                var previousResult = CPProgramConfigurationFactory.Create().
                    FindPrevious(CallerId, new BEProgramConfigurationCondition { ProgramId = "AI40_Tax", });

                if (previousResult.Status == BusinessStatus.Error)
                {
                    // エラーは表示しない
                    return;
                }

                if (previousResult.Target.Count > 0)
                {
                    this.LaunchPreviousProgramConfiguration(previousResult.Target.FirstOrDefault());
                }
            }

        }

        /// <summary>
        /// The log is written before the dialog so that the path quoted in its message points at a
        /// fresh file. When IsShowNextTime is true, IsDisplay is saved back as false, and the
        /// IsDisplay check at the top then suppresses the dialog on later loads.
        /// </summary>
        private void LaunchCurrentProgramConfiguration(BEProgramConfiguration beProgramConfiguration)
        {
            var beTaxConfiguration = new BEAI40TaxCalcModeModifyConfiguration(beProgramConfiguration);
            if (!beTaxConfiguration.IsDisplay)
            {
                return;
            }

            SaveLogFile(beTaxConfiguration);

            {
                var messageDialog = this.CreateCurrentAreaProgramConfigurationMessageDialog();
                messageDialog.ShowDialog();

                // 表示しない指定だったら、表示設定を更新
                if (messageDialog.IsShowNextTime)
                {
                    beTaxConfiguration.IsDisplay = false;
                    beProgramConfiguration.Configuration = beTaxConfiguration.CreateConfigurationDocument();
                    ModifyProgramConfiguration(beProgramConfiguration);
                }
            }
        }

        /// <summary>
        /// Nothing is logged or saved back for the previous area, so this message repeats on every
        /// load while its IsDisplay stays true.
        /// </summary>
        private void LaunchPreviousProgramConfiguration(BEProgramConfiguration beProgramConfiguration)
        {
            var beTaxConfiguration = new BEAI40TaxCalcModeModifyConfiguration(beProgramConfiguration);
            if (!beTaxConfiguration.IsDisplay)
            {
                return;
            }

            // 前年度は簡素なメッセージ表示
            {
                var messageDialog = this.CreatePreviousAreaProgramConfigurationMessageDialog();
                messageDialog.ShowExclamation();
            }
        }

        /// <summary>
        /// Built fresh on each call; the message embeds the same log path that SaveLogFile wrote
        /// to.
        /// </summary>
        private ExclamationMessageDialog CreateCurrentAreaProgramConfigurationMessageDialog()
        {
            return new ExclamationMessageDialog
            {
                Text = this.AppName,
                LinkPath = LinkPath,
                LinkText = LinkText,
                Message = String.Format(this.CurrentCalcModeModifyMessage, GetLogFilePath()),
                ShowInTaskbar = true
            };
        }

        /// <summary>
        /// The null constructor argument is passed through as given; only the text and caption are
        /// set.
        /// </summary>
        private TormetoMessageBox CreatePreviousAreaProgramConfigurationMessageDialog()
        {
            return new TormetoMessageBox(null)
            {
                Text = this.PreviousCalcModeModifyMessage,
                Caption = this.AppName,
            };
        }

        /// <summary>プログラム構成を登録する</summary>
        private void ModifyProgramConfiguration(BEProgramConfiguration beProgramConfiguration)
        {
            // A failed save is shown to the user and not retried, so the dialog will appear again
            // next time.
            var result = CPProgramConfigurationFactory.Create().Modify(this.CallerId, beProgramConfiguration);
            if (result.Status == BusinessStatus.Error)
            {
                Host.ShowBusinessError(result);
                return;
            }
        }

        /// <summary>
        /// Skips writing when the computed path is empty.
        /// </summary>
        private void SaveLogFile(BEAI40TaxCalcModeModifyConfiguration beAI40TaxConfiguration)
        {
            String logFilePath = GetLogFilePath();
            if (!String.IsNullOrEmpty(logFilePath))
            {
                this.WriteLog(beAI40TaxConfiguration, logFilePath);
            }
        }

        /// <summary>
        /// The log file is overwritten on each call and written in Shift_JIS. File IO failures
        /// surface as TormetoFileIOException and are shown as a message, not thrown.
        /// </summary>
        private void WriteLog(BEAI40TaxCalcModeModifyConfiguration beAI40TaxConfiguration, String logFilePath)
        {
            // Each element in state Temporary or Registered gets one line with its date and
            // number. Any element in another state only sets a flag, which adds a single summary
            // line at the end. Example: elements Temporary, Deleted, Deleted give one voucher line
            // followed by one double-line repair line.
            try
            {
                Tool.ActionWithAggregatedException(() =>
                {
                    // The Log folder may not exist on first use, so it is created before the file
                    // is opened.
                    String directory = Path.GetDirectoryName(logFilePath);
                    CreateDirectory(directory);
                    using (var stream = new FileStream(logFilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var streamWriter = new StreamWriter(stream, Encoding.GetEncoding("Shift_JIS")))
                        {
                            bool isDoubleLineNothing = false;

                            foreach (var beElement in beAI40TaxConfiguration.Element)
                            {
                                if (beElement.State == "Temporary"
                                    || beElement.State == "Registered")
                                {
                                    streamWriter.WriteLine("伝票[" + beElement.Date + " " + beElement.Number + "]の税計算モードを修復しました。");
                                }
                                else
                                {
                                    if (!isDoubleLineNothing)
                                    {
                                        isDoubleLineNothing = true;
                                    }
                                }
                            }

                            if (isDoubleLineNothing)
                            {
                                streamWriter.WriteLine("二重線データを修復しました。");
                            }
                        }
                    }
                });
            }
            catch (TormetoFileIOException exp)
            {
                // ログファイルの作成に失敗した場合はメッセージを表示する
                Host.ShowExclamationMessage(exp.Message, this.AppName);
                return;
            }
        }


        /// <summary>
        /// Example: for an area named X, the path is
        /// &lt;CommonApplicationData&gt;\TORMETO\&lt;AppId&gt;\Log\仕訳データ修復結果_X.log. LogOnDataArea
        /// must not be null.
        /// </summary>
        private String GetLogFilePath()
        {
            // Built under the machine-wide application data folder, so every user of the machine
            // shares one log per area name.
            String commonApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            String logFilePath = Path.Combine(commonApplicationDataPath, "TORMETO");
            logFilePath = Path.Combine(logFilePath, ApplicationInfo.AppId);
            logFilePath = Path.Combine(logFilePath, "Log");
            logFilePath = Path.Combine(logFilePath, string.Format("仕訳データ修復結果_{0}.log", this.LogOnDataArea.Name));
            return logFilePath;
        }

        /// <summary>
        /// Creates the folder only when it is missing; an existing folder is left as it is.
        /// </summary>
        private void CreateDirectory(string directory)
        {
            DirectoryInfo info = new DirectoryInfo(directory);

            if (!info.Exists)
            {
                info.Create();
            }
        }

        /// <summary>
        /// 引数のイベントを発生させる。
        /// </summary>
        /// <param name="e">CancelEventArgs クラスのインスタンス</param>
        protected override void OnDataAreaChanged(CancelEventArgs e)
        {
            // The base runs first. For SaaS, a refresh of the area-selection dialog with a named
            // area shrinks that area's company chain before the caches are touched.
            base.OnDataAreaChanged(e);

            if (ServiceHelper.IsSaaS)
            {
                var args = e as SelectAreaRequestEventArgs;
                if (args != null && args.DialogRefresh && !String.IsNullOrEmpty(args.SelectedDataArea))
                {
                    this.ShrinkDB(args.SelectedDataArea);
                }
            }


            // Cached captions belong to the previous company's segment names.
            m_AdhocProgramNameDict.Clear();

            var cpAccDataArea = CPAccDataAreaFactory.Create();

            // If all caches are synchronized, the individual caches are refreshed; otherwise one
            // full synchronization runs behind a progress dialog.
            var synchronizedResult = cpAccDataArea.IsAllCachesSynchronized(this.CallerId);
            if (synchronizedResult.Status == BusinessStatus.Error)
            {
                // サーバ情報初期化中か再起動中・再利用可能を除くサーバ エラー
                Host.ShowBusinessError(synchronizedResult);
                return;
            }

            if (synchronizedResult.BusinessValue)
            {
                var cpTaxClass = CPTaxClassFactory.Create();
                var cpKmkAttribute = CPKmkAttributeFactory.Create();
                var cpKmkAttributeGroup = CPKmkAttributeGroupFactory.Create();
                var cpAreaUser = CPAreaUserFactory.Create();
                var cpComp = CPCompFactory.Create();

                // All Begin calls are issued before the first End, so the cache requests can
                // overlap instead of running one after another.
                var cacheLoading1 =
                    cpTaxClass.BeginSyncCache(this.CallerId, null, null);
                var cacheLoading2 =
                    cpKmkAttribute.BeginSyncCache(this.CallerId, null, null);
                var cacheLoading3 =
                    cpKmkAttributeGroup.BeginSyncCache(this.CallerId, null, null);
                var cacheLoading4 =
                    cpAreaUser.BeginSyncCache(this.CallerId, null, null);

                // The company cache is synced only for Hyper; the same IsHyper check guards its
                // End call and its entry in results.
                IAsyncResult cacheLoading5 = null;
                if (ApplicationInfo.IsHyper)
                {
                    cacheLoading5 =
                        cpComp.BeginSyncCache(this.CallerId, null, null);
                }

                var taxClassResult = cpTaxClass.EndSyncCache(cacheLoading1);
                var kmkAttributeResult = cpKmkAttribute.EndSyncCache(cacheLoading2);
                var kmkAttributeGroupResult = cpKmkAttributeGroup.EndSyncCache(cacheLoading3);
                var areaUserResult = cpAreaUser.EndSyncCache(cacheLoading4);

                BusinessResult compResult = null;
                if (ApplicationInfo.IsHyper)
                {
                    compResult = cpComp.EndSyncCache(cacheLoading5);
                }

                var results = new List<BusinessResult>
                {
                    taxClassResult,
                    kmkAttributeResult,
                    kmkAttributeGroupResult,
                    areaUserResult,
                };

                if (ApplicationInfo.IsHyper)
                {
                    results.Add(compResult);
                }

                // The first error is shown and the method returns, which skips LoadComp and leaves
                // m_Comp unchanged.
                foreach (var result in results)
                {
                    if (result.Status == BusinessStatus.Error)
                    {
                        // サーバ情報初期化中か再起動中を除くサーバ エラー
                        Host.ShowBusinessError(result);
                        return;
                    }
                }
            }
            else
            {
                // 最終更新日時が異なるキャッシュは同期
                var dialogSetup = new BELongProcessingDialogSetup();
                var task = new BELongProcessingTask();
                // Assigned inside the task closure; it stays null if the dialog never ran the
                // task, which the check below tolerates.
                BusinessResult syncResult = null;
                dialogSetup.Message = "データ領域のキャッシュを更新中です...";
                dialogSetup.ProcessingTasks.Add(task);

                task.ProcessingAction = state =>
                {
                    syncResult = cpAccDataArea.SynchronizeAllCaches(CallerId);
                };

                Host.ShowLongProcessingDialog(dialogSetup);

                // Unlike the branch above, an error here is shown but LoadComp still runs.
                if (syncResult != null && syncResult.Status == BusinessStatus.Error)
                {
                    // サーバ情報初期化中か再起動中を除くサーバ エラー
                    Host.ShowBusinessError(syncResult);
                }
            }

            // Loaded after synchronization so that m_Comp reflects the refreshed company cache.
            LoadComp();
        }

        /// <summary>
        /// Shrinks every common data area that shares the selected area's CompanyChainId, the
        /// selected one included. A lookup error or an unknown name shrinks nothing.
        /// </summary>
        private void ShrinkDB(string selectedDataAreaName)
        {
            var cpCommonDataArea = CPCommonDataAreaFactory.Create();
            var commonDataAreaResult = cpCommonDataArea.Find(CallerId, null);
            if (commonDataAreaResult.Status == BusinessStatus.Error)
            {
                // エラー時はシュリンクを行わずに終了する
                return;
            }

            // 切り替えた領域
            var selectedDataArea = commonDataAreaResult.Target.Find(dataArea => dataArea.Name == selectedDataAreaName);
            if (selectedDataArea == null)
            {
                return;
            }

            // 切り替えた領域と同じ会社チェーンの領域をすべてシュリンクする
            var nonConnectCommonDataAreas = commonDataAreaResult.Target.
                Where(dataArea => dataArea.CompanyChainId == selectedDataArea.CompanyChainId);

            foreach (var targetDataArea in nonConnectCommonDataAreas)
            {
                ClTool.ShrinkTableJournalDataAndZan(targetDataArea.Name);
            }
        }

        /// <summary>
        /// On error, m_Comp keeps whatever it held before, which may be null on first load.
        /// </summary>
        private void LoadComp()
        {
            var comp = CPCompFactory.Create();
            var result = comp.GetCache(CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                Host.ShowBusinessError(result);
                return;
            }

            m_Comp = result.Target;
        }

        /// <summary>
        /// 予約伝票通知の起動を試みる。
        /// </summary>
        /// <returns>起動した場合は true。そうでなければ false。</returns>
        private bool LaunchReserveAnnounce()
        {
            // 入出金データ受入通知が終わった時点で処理が途切れるのは良くないので、すでに入出金データ受入通知ダイアログで起動中であれば当処理は行わない
            if(m_LaunchedReceiveEBNextDataAnnounceAfterA210)
            {
                return false;
            }

            // 強制終了のタイマーが終了している場合はメッセージを出さない
            var forceExitRemaining = ServiceHelper.GetForceExitRemaining();
            // In SaaS, a zero remaining time means the forced exit is due, so no announcement is
            // shown.
            if (ServiceHelper.IsSaaS && forceExitRemaining == TimeSpan.Zero)
            {
                return false;
            }

            var cpReserve = CPReserveFactory.Create();
            var result = cpReserve.GetReserveAnnounceList(this.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                Host.ShowBusinessError(result);
                return false;
            }

            // No pending reserve announcements means nothing to launch, and the caller then tries
            // AB51.
            if (result.Target.Count == 0)
            {
                return false;
            }

            var cli = new ClientLaunchInfo();
            var idSetting = CallerIdSettings.Parse(this.CallerId);

            var node = new MenuItemNode(String.Empty)
            {
                ProgramId = "A1D1",
                AssemblyName = AssemblyName_Journal,
                MainFormType = String.Format(MainFormTypeFormat, "A1D1"),
                Caption = "予約伝票通知"
            };

            // The caller id is re-issued with ProgramId set to A1D1 so that the launched client
            // identifies as that program.
            idSetting["ProgramId"] = node.ProgramId;

            cli.MenuNode = node;
            cli.CallerId = idSetting.ToString();
            cli.Exclusive = new BEExclusiveProcess();

            this.Host.LaunchClient(cli);
            // Subscribed after the launch. LaunchReceiveEBNextDataAnnounce removes the handler on
            // its first line, whether it launches or not.
            this.Host.ClientEnded += Host_AnnounceClientEnded;

            return true;
        }

        private void Host_AnnounceClientEnded(object sender, ClientExecutionEventArgs e)
        {
            // Only the end of a client whose ProgramId is A210 triggers AB51; the flag records
            // whether AB51 actually launched.
            if (e.ClientInfo.ProgramId == "A210")
            {
                m_LaunchedReceiveEBNextDataAnnounceAfterA210 = LaunchReceiveEBNextDataAnnounce();
            }
        }


        /// <summary>
        /// 入出金データ受入通知の起動を試みる。
        /// </summary>
        /// <returns>起動した場合は true。そうでなければ false。</returns>
        private bool LaunchReceiveEBNextDataAnnounce()
        {
            // 予約伝票通知の終了イベントの購読を解除する
            this.Host.ClientEnded -= Host_AnnounceClientEnded;
            


            // 強制終了のタイマーが終了している場合はメッセージを出さない
            var forceExitRemaining = ServiceHelper.GetForceExitRemaining();
            // The handler removal above runs before this check, so it happens even when this
            // method returns false.
            if (ServiceHelper.IsSaaS && forceExitRemaining == TimeSpan.Zero)
            {
                return false;
            }
            
            #region [プロファイルのチェック]
            // Reads <user profile folder>\<area name>\UserProfile.config; a missing
            // AB50/ReceiveConfirm entry counts as false, so AB51 launches only when it is
            // explicitly enabled.
            using (var profile = new ProfileSettings(Path.Combine(this.MakeProfileFolderPath(this.LogOnUser.UserId, false), this.LogOnDataArea.Name, UserProfileName)))
            {
                if (!profile.Sections["AB50"].Entries["ReceiveConfirm"].GetBool(false))
                {
                    return false;
                }
            }
            #endregion

            #region [取込もとのデータ領域がおかしくないかのチェック]
            // When the bank-data file check fails, nothing is launched and false is returned.
            if (ReceiveAnnounceTool.ValidateEBDataFile() == false)
            {
                return false;
            }
            #endregion

            #region [通知の起動] 
            // Same launch setup as the reserve announcement, but for AB51 and without subscribing
            // to ClientEnded.
            var cli = new ClientLaunchInfo();
            var idSetting = CallerIdSettings.Parse(this.CallerId);

            var node = new MenuItemNode(String.Empty)
            {
                ProgramId = "AB51",
                AssemblyName = AssemblyName_Journal,
                MainFormType = String.Format(MainFormTypeFormat, "AB51"),
                Caption = "入出金データ受入通知"
            };

            idSetting["ProgramId"] = node.ProgramId;

            cli.MenuNode = node;
            cli.CallerId = idSetting.ToString();
            cli.Exclusive = new BEExclusiveProcess();

            this.Host.LaunchClient(cli);

            return true;
            #endregion
        }

        /// <summary>
        /// Acc20 yields Acc10; SAcc20 yields Acc20 then Acc10, in that order; any other id yields
        /// nothing.
        /// </summary>
        protected override IEnumerable<string> EnumerateLegacyAppIds()
        {
            switch (ApplicationInfo.AppId)
            {
                case "Acc20":
                    yield return "Acc10";
                    break;

                case "SAcc20":
                    yield return "Acc20";
                    yield return "Acc10";
                    break;
            }
        }

        /// <summary>
        /// Starts from the base decision, and each later rule can only turn visibility off.
        /// </summary>
        protected override bool EvaluateMenuItem(MenuItemNode menuItem, bool cancelled)
        {
            bool visible = base.EvaluateMenuItem(menuItem, cancelled);

            // AG10,AG20,AG30はSaaS管理者または領域管理者のみ
            if (this.LogOnUser.AppUserLevel != SystemUserLevel.SaaSUser
                && this.LogOnAreaUser.IsAreaAdmin == false)
            {
                switch (menuItem.ProgramId)
                {
                    case "AG10":
                    case "AG20":
                    case "AG30":
                        visible = false;
                        break;
                }
            }

            // AB60,AB61,AJ10,AJ20はライセンスまたは顧客契約が有効な場合のみ
            if (visible)
            {
                if (menuItem.ProgramId == "AB60"
                    || menuItem.ProgramId == "AB61"
                    || menuItem.ProgramId == "AJ10"
                    || menuItem.ProgramId == "AJ20")
                {
                    // && binds tighter than ||, so this reads: managed license valid, or (not a
                    // trial and at least one contract license valid). Example: a trial with an
                    // invalid managed license stays hidden even with valid contracts.
                    visible = this.IsValidManagedLicense || this.Trial == false && this.CustomerContracts.Any(contract => contract.IsValidLicense());
                }
            }
            // AA40はSaaS管理者のみ
            if (visible && menuItem.ProgramId == "AA40")
            {
                // AA40 needs the SaaS user level, whatever the license checks gave.
                visible = (this.LogOnUser.AppUserLevel == SystemUserLevel.SaaSUser);
            }

           if (visible && ! this.IsValidForSubsidiary(menuItem))
            {
                // Hyper の子会社では表示しない
                visible = false;
            }

            return visible;
        }

        /// <summary>
        /// False when SubscriptionFacade is null.
        /// </summary>
        private bool IsLicenseManagerTarget
        {
            get
            {
                return this.SubscriptionFacade?.IsLicenseManagerTarget == true;
            }
        }
        /// <summary>
        /// True when the license manager does not apply; otherwise only OK or Exceeded usage
        /// counts, and a null license gives false.
        /// </summary>
        private bool IsValidManagedLicense
        {
            get
            {
                if (IsLicenseManagerTarget)
                {
                    var license = Host.ClientManager.SubscriptionLicense;
                    return license?.UsageStatus == LMLicenseUsageStatus.OK ||
                           license?.UsageStatus == LMLicenseUsageStatus.Exceeded;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Only AA10 and AA30 under Hyper are affected; they are hidden when the logged-on area is
        /// a subsidiary.
        /// </summary>
        private bool IsValidForSubsidiary(MenuItemNode menuItem)
        {
            if (!ApplicationInfo.IsHyper)
            {
                return true;
            }

            if (menuItem.ProgramId != "AA10" && menuItem.ProgramId != "AA30")
            {
                return true;
            }

            return this.LogOnDataArea.GroupCompanyType != GroupCompanyType.Subsidiary;
        }

        /// <summary>
        /// Today's date as an int is compared with the term bounds. Both bounds are inclusive, so
        /// the first and last days of the term show 今期.
        /// </summary>
        protected override CompanyStateItem CreateCompanyStateItem(BECommonDataArea logOnDataArea)
        {
            var state = new CompanyStateItem { Visible = true};

            // 本日が会計期間外の場合は「期間外」を表示する
            var nowDate = (int)IntDate.Today;
            if (nowDate < logOnDataArea.CompanyTermStart || logOnDataArea.CompanyTermEnd < nowDate)
            {
                state.LabelStyle = CompanyStateLabelStyle.OutOfPeriod;
                state.Text = "期間外";
            }
            else
            {
                state.LabelStyle = CompanyStateLabelStyle.Standard;
                state.Text = "今期";
            }

            return state;
        }

        /// <summary>
        /// Only successful replacements are cached; captions without a token fall back to the base
        /// on every call.
        /// </summary>
        protected override String GetAdhocProgramName(IMenuNode menuNode)
        {
            if (m_AdhocProgramNameDict.ContainsKey(menuNode.ProgramId))
            {
                return m_AdhocProgramNameDict[menuNode.ProgramId];
            }
            else
            {
                String programName;
                if (ReplaceProgramName(menuNode.Caption, out programName))
                {
                    m_AdhocProgramNameDict[menuNode.ProgramId] = programName;
                    return programName;
                }
            }

            return base.GetAdhocProgramName(menuNode);
        }

        // メニュー名のセグメント置換文字列をセグメント名に置き換える
        private bool ReplaceProgramName(String programName, out String replacedProgramName)
        {
            // Only the first token found, checked in order SEGMENT1 to SEGMENT3, is replaced. A
            // missing name uses the fixed fallback text. If the result is empty, the original
            // caption is returned with false, and GetAdhocProgramName then defers to the base.
            replacedProgramName = null;

            if (programName.Contains("%SEGMENT1%"))
            {
                // m_Comp の null はありえないけど保険であった方がいいかな。
                var seg1Name = m_Comp?.SegmentSettings?.Segment1Setting.Name;
                replacedProgramName = programName.Replace("%SEGMENT1%", seg1Name ?? "セグメント１");
                // "セグメント１" は暫定の措置
            }
            else if (programName.Contains("%SEGMENT2%"))
            {
                var seg2Name = m_Comp?.SegmentSettings?.Segment2Setting.Name;
                replacedProgramName = programName.Replace("%SEGMENT2%", seg2Name ?? "セグメント２");
                // "セグメント２" は暫定の措置
            }
            else if (programName.Contains("%SEGMENT3%"))
            {
                var seg3Name = m_Comp?.SegmentSettings?.Segment3Setting.Name;
                replacedProgramName = programName.Replace("%SEGMENT3%", seg3Name ?? "セグメント３");
                // "セグメント３" は暫定の措置
            }
            
            if (String.IsNullOrEmpty(replacedProgramName))
            {
                replacedProgramName = programName;
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Two checks run in order: whether a standalone program is already running, then whether
        /// the target itself must run alone. Either one aborts the launch before the base check
        /// runs.
        /// </summary>
        protected override void OnClientStartChecking(ClientStartingEventArgs e)
        {
            if (!ConfirmLaunchStandaloneClient(e))
            {
                return;
            }

            if (!ConfirmAloneLanch(e))
            {
                return;
            }

            base.OnClientStartChecking(e);
        }

        /// <summary>
        /// Blocks any launch while a standalone program is active. That program is brought to the
        /// front, and its menu caption is used in the message when it can be found.
        /// </summary>
        private bool ConfirmLaunchStandaloneClient(ClientStartingEventArgs e)
        {
            var aloneLaunchs = this.CreateStandaloneExclusives();

            for (var i = 0; i < aloneLaunchs.Length; i++)
            {
                var exclusive = aloneLaunchs[i];
                if (Host.ClientManager.ExistsActiveClient(exclusive))
                {
                    string processName = "単独で実行する処理";
                    var menu = Host.ClientManager.MenuConfig.FindMenuNode(node => node.Name == exclusive);
                    if (menu != null)
                    {
                        processName = menu.Caption;
                    }

                    Host.ShowInformationMessage($"｢{processName}｣ が起動しているため、この処理を起動することができません。", AppName);
                    Host.ClientManager.ActivateClient(exclusive);
                    e.LaunchResult = ClientLaunchResult.AbortLaunch;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A standalone program may start only when no other client is active; the message is shown
        /// through SafeUI.
        /// </summary>
        private bool ConfirmAloneLanch(ClientStartingEventArgs e)
        {
            var aloneLaunchs = this.CreateStandaloneExclusives();

            if (Array.Exists(aloneLaunchs, excusive => excusive == e.TargetNode.Name) && 
                Host.ClientManager.ExistsActiveClients())
            {
                this.SafeUI(() =>
                {
                    Host.ShowInformationMessage("この処理を起動するには、すべての処理を終了してください。", AppName);
                });

                e.LaunchResult = ClientLaunchResult.AbortLaunch;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Outside Hyper the list is empty, so both start checks always pass.
        /// </summary>
        private String[] CreateStandaloneExclusives()
        {
            if (ApplicationInfo.IsHyper)
            {
                return new []
                {
                    "AA40",
                    "AA50"
                };
            }

            return new String[0];
        }
    }
}
