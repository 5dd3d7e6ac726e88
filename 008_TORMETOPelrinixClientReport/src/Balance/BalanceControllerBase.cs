/*
 * Drives the balance report screen: Initialize loads system information and application management
 * information (AMC) through the client proxies, and the subclass builds the extraction Condition
 * from AMC. Preview and Output run the server calculation inside a wait dialog, keep the rows in
 * Targets, and hand them to BalanceOutput objects. Running outputs are tracked in
 * m_BalanceOutputList, which Closing checks before it saves the condition back into AMC.
 * Initialize must run before the other members, because OutputMainForm, SysInfo, AMC and Condition
 * are only set there. Subclasses supply the condition type, the dialog controllers and the rule
 * for applying output-item selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    #region BalanceControllerBase

    /// <summary>
    /// 専用帳票基底コントローラ
    /// </summary>
    public abstract class BalanceControllerBase
    {
        #region 条件抽出ダイアログ生成

        /// <summary>
        /// 条件抽出ダイアログコントローラ生成
        /// </summary>
        /// <returns></returns>
        public abstract IBalanceConditionDialogController CreateBalanceConditionDialogController();

        #endregion

        #region プロパティ

        /// <summary>
        /// クライアント処理情報を取得します。
        /// </summary>
        public ClientProcessInfo ClientProcessInfo { get; } = new ClientProcessInfo();

        /// <summary>
        /// 計算抽出条件
        /// </summary>
        public BalanceConditionBase Condition { get; private set; }

        /// <summary>
        /// アプリケーション管理情報を取得します。
        /// </summary>
        private BEAMC AMC { get; set; }

        /// <summary>
        /// システム管理情報を取得します。
        /// </summary>
        public BESysInfo SysInfo { get; private set; }

        /// <summary>
        /// 対象取得した残高情報
        /// </summary>
        public IEnumerable<TORMETO.Pelrinix.BusinessEntity.BEBalance> Targets { get; private set; } = Enumerable.Empty<BEBalance>();

        /// <summary>
        /// 出力情報リスト
        /// </summary>
        private List<BalanceOutput> m_BalanceOutputList = new List<BalanceOutput>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        protected BalanceControllerBase()
        {
        }

        #endregion

        #region Initiallize

        /// <summary>
        ///　初期化
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="container"></param>
        public void Initialize(IOutputMainForm owner, IContainer container)
        {
            // These are stored first because GetSysInfo and GetAMC show their error boxes over
            // OutputMainForm, and every BalanceOutput built later receives both values.
            this.OutputMainForm = owner;
            this.Container = container;

            // システム管理情報
            this.SysInfo = this.GetSysInfo();

            // アプリケーション管理情報
            this.AMC = this.GetAMC();

            // 計算抽出条件
            this.Condition = this.CreateBalanceCondition(this.AMC);

            // 前回条件がないか、ある場合でも会計開始日付の前日以前の場合は初期値に置き換え
            if (this.Condition.CalcDateFrom.IsEmpty()  || this.Condition.CalcDateFrom <= this.SysInfo.DelYMD)
            {
                // The comparison is inclusive, so a saved start date equal to DelYMD is also
                // replaced by YMDFrom.
                this.Condition.CalcDateFrom = this.SysInfo.YMDFrom;
            }

            // 前回条件がないか、ある場合でも会計開始日付の前日以前の場合は初期値に置き換え
            if (this.Condition.CalcDateTo.IsEmpty() || this.Condition.CalcDateTo <= this.SysInfo.DelYMD)
            {
                // Unlike the start date, the end date falls back to the current day rather than to
                // a SysInfo value.
                this.Condition.CalcDateTo = IntDate.Today;
            }
        }

        /// <summary>
        /// システム管理情報取得
        /// </summary>
        /// <returns></returns>
        private BESysInfo GetSysInfo()
        {
            BusinessEntityResult<BESysInfo> result =
                CPSysInfoFactory.Create().Get(this.ClientProcessInfo.CallerId);

            // An error only shows a message; execution continues and result.Target is returned
            // either way.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.OutputMainForm, result);
            }
            return result.Target;
        }

        /// <summary>
        /// アプリケーション管理情報取得
        /// </summary>
        /// <returns></returns>
        private BEAMC GetAMC()
        {
            BusinessEntityResult<List<BEAMC>> result =
                CPBalanceFactory.Create().LoadPelrinixApp(this.ClientProcessInfo.CallerId);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.OutputMainForm, result);
            }
            // Only the first element of the loaded list is kept, and Closing saves it back as a
            // one-element list.
            return result.Target.First();
        }
        #endregion

        #region Closing

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns></returns>
        public bool Closing()
        {
            // The current Condition is written into AMC before either save path, so both paths
            // persist what the user last set.
            this.AMC = this.ReflectCondition(this.AMC);

            // 実行終了している出力情報を削除し、残りの数を確認します。
            m_BalanceOutputList.RemoveAll(output => output.Running == false);
            // After the RemoveAll the list holds only outputs still running, so zero means the
            // window can close with no prompt.
            if (m_BalanceOutputList.Count == 0)
            {
                CPBalanceFactory.Create().SavePelrinixApp(this.ClientProcessInfo.CallerId,
                    new List<BEAMC> { this.AMC });
                return true;
            }

            // Any answer other than Yes keeps the window open. AMC has already been updated in
            // memory but is not saved on this path.
            if (this.CreateConfirmMessageBox().Show() != DialogResult.Yes)
            {
                return false;
            }

            // Cancel is requested on every tracked output on a pool thread, which then spins until
            // none reports Running.
            Task task = Task.Run(() =>
            {
                m_BalanceOutputList.ForEach(target => target.Cancel());
                while (m_BalanceOutputList.Any(output => output.Running)) { }
            });

            // The save runs on the calling thread while the cancellation task is still in
            // progress.
            CPBalanceFactory.Create().SavePelrinixApp(this.ClientProcessInfo.CallerId, new List<BEAMC> { this.AMC });
            // The wait is capped at 3000 ms, and true is returned even if some outputs are still
            // running when it times out.
            Task.WaitAll(new Task[] { task }, 3000);

            return true;
        }

        /// <summary>
        /// 値のクリアを行います。
        /// </summary>
        public void ClearValue()
        {
            // A null Targets, which EditCondition can assign from a failed result, is left as null
            // here.
            if (this.Targets != null)
            {
                this.Targets = Enumerable.Empty<BEBalance>();
            }
        }

        #endregion

        #region Message

        /// <summary>
        /// 終了時の確認基底クラスを生成します。
        /// </summary>
        /// <returns>確認メッセージボックス</returns>
        private TormetoMessageBox CreateConfirmMessageBox()
        {
            // Button2 of a Yes/No box is No, so pressing Enter does not abort the running outputs.
            return new TormetoMessageBox(this.OutputMainForm)
            {
                Caption = "終了確認",
                Text = ConfirmMessage,
                Icon = MessageBoxIcon.Exclamation,
                Buttons = MessageBoxButtons.YesNo,
                DefaultButton = MessageBoxDefaultButton.Button2
            };
        }

        /// <summary>
        /// 確認メッセージ
        /// </summary>
        private static readonly string ConfirmMessage = "現在、出力作業の実行中です。このまま処理を終了してよろしいですか？" + Environment.NewLine +
                                                 "作業の実行を強制的に中断する場合は、不完全な出力結果になる可能性があります。" + Environment.NewLine +
                                                 Environment.NewLine +
                                                 "処理を終了する場合は [はい]、終了を取り止める場合は、[いいえ]を選択してください。";
        #endregion

        #region Output
        /// <summary>
        /// 出力
        /// </summary>
        /// <param name="owner"></param>
        public void Output(Form owner)
        {
            // 終了処理の判別で使用するため実行終了している処理をリストから削除しておきます。
            m_BalanceOutputList.RemoveAll(target => target.Running == false);

            // The output is tracked before its condition dialog opens. If the dialog is cancelled,
            // it stays in the list until a later RemoveAll finds Running false.
            var balanceOutput = new BalanceOutput(OutputMainForm, this.Container, this.ClientProcessInfo, this.SysInfo, this.Condition);
            m_BalanceOutputList.Add(balanceOutput);

            // 出力条件ダイアログを表示。
            if (balanceOutput.ShowOutputConditionDialog(owner) != DialogResult.OK)
            {
                return;
            }

            // IO設定の出力条件に、ユーザーが選択した出力条件を上書きします。
            // 帳票コントローラで作ることでユーザーが選択した出力条件を取得します。
            balanceOutput.ConditionDataFile.SetOutputCondition(balanceOutput.OutputCondition);

            // 実行
            var waitDialog = new WaitDialog() { ProgressBarVisible = true, ProgressBarStyle = ProgressBarStyle.Marquee, Callback = ExecuteCalcAsync };
            // ExecuteCalcAsync runs as the dialog's Callback and sets Targets and
            // m_IsCalcCanceled. Both are read only after ShowDialog returns.
            waitDialog.ShowDialog(this.OutputMainForm);

            if (m_IsCalcCanceled)
            {
                // The flag is cleared here so that the next Output or Preview is not skipped.
                m_IsCalcCanceled = false;
                return;
            }

            // 対象データが0件の場合のメッセージをPreview,Outputで共通化
            if (!Targets.Any())
            {
                TormetoMessageBox.ShowInformation(owner, "対象データがありません。", ClientProcessInfo.Caption);
                return;
            }

            // The rows from this run are pushed in after construction, because the BalanceOutput
            // was created before the calculation.
            balanceOutput.SetOutputEntities(this.Targets);

            // 実行
            balanceOutput.Output(owner);
        }
        #endregion

        #region Preview

        /// <summary>
        /// プレビューを行います。
        /// </summary>
        /// <param name="owner">親画面</param>
        public void Preview(Form owner)
        {
            // Preview calculates first and creates its BalanceOutput only when there is data, the
            // reverse order of Output.
            var waitDialog = new WaitDialog() { ProgressBarVisible = true, ProgressBarStyle = ProgressBarStyle.Marquee, Callback = ExecuteCalcAsync };
            waitDialog.ShowDialog(this.OutputMainForm);

            if (m_IsCalcCanceled)
            {
                m_IsCalcCanceled = false;
                return;
            }

            if (!Targets.Any())
            {
                TormetoMessageBox.ShowInformation(owner, "対象データがありません。", ClientProcessInfo.Caption);
                return;
            }

            // 終了処理の判別で使用するため実行終了している処理をリストから削除しておきます。
            m_BalanceOutputList.RemoveAll(target => target.Running == false);

            // Here the rows go in through the constructor. The instance is tracked so that Closing
            // waits for it.
            var balanceOutput = new BalanceOutput(OutputMainForm, this.Container, this.ClientProcessInfo, this.SysInfo, 
                this.Condition, this.Targets);

            m_BalanceOutputList.Add(balanceOutput);

            // Preview never runs the output condition dialog or SetOutputCondition; it uses the
            // controller's Condition directly.
            balanceOutput.ShowPreviewDialog(owner);
        }
        #endregion

        #region ExecuteCalcAsync
        /// <summary>
        /// 集計処理を行います。
        /// </summary>
        /// <param name="context">非同期処理のコンテキスト情報</param>
        /// <param name="executeState">進捗率</param>
        private void ExecuteCalcAsync(WaitContext context, object executeState)
        {
            // The flag is taken before the call and read again after a successful result, so a
            // cancel requested during the calculation is still seen. A failed result always counts
            // as cancelled, so callers return without the no-data message and Targets keeps its
            // previous value.
            m_IsCalcCanceled = context.Cancel;
            BusinessEntityResult<List<BEBalance>> result = CalculateOutput(this.OutputMainForm);

            if (result.Status == BusinessStatus.Ok)
            {
                Targets = result.Target;
                m_IsCalcCanceled = context.Cancel;
            }
            else
            {
                m_IsCalcCanceled = true;
            }
        }

        /// <summary>
        /// タスクがキャンセルされた場合にtrueになるフラグ
        /// </summary>
        private bool m_IsCalcCanceled;

        #endregion

        #region PrintSettings
        /// <summary>
        /// プリンタ設定
        /// </summary>
        /// <param name="owner"></param>
        public void PrintSettings(Form owner)
        {
            // This instance is not added to m_BalanceOutputList, so Closing neither checks nor
            // cancels it.
            var balanceOutput = new BalanceOutput(OutputMainForm, this.Container, this.ClientProcessInfo, this.SysInfo, 
                this.Condition, this.Targets);
            balanceOutput.ShowPrintSettingsDialog(owner);
        }
        #endregion

        #region EditCondition

        /// <summary>
        /// 条件を編集を行います。
        /// </summary>
        /// <param name="condition">条件</param>
        public BusinessEntityResult<List<BEBalance>> EditCondition(BalanceConditionBase condition)
        {
            // Unlike Recalculate, Targets is replaced even when the status is Error, so it holds
            // whatever Target the failed result carries.
            this.Condition = condition;
            var result = this.CalculateOutput(this.OutputMainForm);
            this.Targets = result.Target;
            return result;
        }
        #endregion

        #region CreateBalanceCondition

        /// <summary>
        /// 残高抽出条件を作成します
        /// </summary>
        /// <returns>残高抽出条件</returns>
        /// <param name="amc">アプリケーション管理情報</param>
        public abstract BalanceConditionBase CreateBalanceCondition(BEAMC amc);

        /// <summary>
        /// 現在の条件をアプリケーション管理情報へ反映します
        /// </summary>
        /// <returns>アプリケーション管理情報</returns>
        /// <param name="amc">アプリケーション管理情報</param>
        public abstract BEAMC ReflectCondition(BEAMC amc);

        #endregion

        #region Recalculate
        /// <summary>
        /// 再計算
        /// </summary>
        public BusinessEntityResult<List<BEBalance>> Recalculate()
        {
            BusinessEntityResult<List<BEBalance>> result = this.CalculateOutput(this.OutputMainForm);

            // On error the previous Targets is kept, and the caller gets the result so it can
            // check the status.
            if (result.Status == BusinessStatus.Ok)
            {
                this.Targets = result.Target;
            }

            return result;
        }

        #endregion

        #region ViewColumnSettings
        /// <summary>
        /// 表示列設定
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IViewColumnSetting> ViewColumnSettings
        {
            get
            {
                // The settings are rebuilt from the current Condition on every read, so a
                // Condition swapped in by EditCondition changes the columns.
                return this.Condition.CreateViewColumnSettings(new KomokuDefWidth(this.SysInfo));
            }
        }
        #endregion

        #region EditOutputItems

        /// <summary>
        /// 出力項目を編集を行います。
        /// </summary>
        /// <param name="owner">親画面</param>
        public DialogResult EditOutputItems(IWin32Window owner)
        {
            var controller = this.CreateOutputItemDialogController();
            // The dialog is disposed after use. Its selections are applied through the subclass's
            // SetOutputTargets only when the user confirms with OK.
            using (var viewColumnEditActionPane = new BalanceOutputItemDialog(controller))
            {
                var result = viewColumnEditActionPane.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    this.SetOutputTargets(controller.OutputTargets);
                }
                return result;
            }
        }

        /// <summary>
        /// 出力項目ダイアログコントローラを生成します。
        /// </summary>
        /// <returns>出力項目ダイアログコントローラ</returns>
        public abstract BalanceOutputItemDialogController CreateOutputItemDialogController();
        #endregion

        #region SetOutputTargets

        /// <summary>
        /// 出力対象を設定します。
        /// </summary>
        /// <param name="targets">出力対象</param>
        public abstract void SetOutputTargets(IEnumerable<IBalanceOutputTarget> targets);

        #endregion

        #region SetCalculateTerm

        /// <summary>
        /// 集計期間を設定します。
        /// </summary>
        /// <param name="fromDate">開始日</param>
        /// <param name="toDate">終了日</param>
        public void SetCalculateTerm(IntDate fromDate, IntDate toDate)
        {
            // Both dates are assigned as given, with no ordering check and none of the fallbacks
            // that Initialize applies.
            this.Condition.CalcDateFrom = fromDate;
            this.Condition.CalcDateTo = toDate;
        }

        #endregion

        #region CalculateOutput

        /// <summary>
        /// 出力対象情報を取得します。
        /// </summary>
        /// <param name="owner">親画面</param>
        private BusinessEntityResult<List<BEBalance>> CalculateOutput(IWin32Window owner)
        {
            // Preset so that result is never null when the status is checked below, even if the
            // proxy call throws and ThrowException returns.
            var result = new BusinessEntityResult<List<BEBalance>>();
            try
            {
                result = CPBalanceFactory.Create().CalculateOutput(this.ClientProcessInfo.CallerId, this.Condition);
            }
            catch (Exception ex)
            {
                // owner is cast to Form here, so callers pass OutputMainForm, which must be a Form
                // at run time for this path.
                ClTool.ThrowException(ex, (Form)owner);
            }

            if (result.Status == BusinessStatus.Error)
            {
                // Unlike GetSysInfo, the error box carries the screen caption. The result is
                // returned anyway so that callers can check its status.
                TormetoBusinessErrorBox.Show(owner, result, this.ClientProcessInfo.Caption);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 出力メイン画面
        /// </summary>
        protected IOutputMainForm OutputMainForm { get; private set; }

        /// <summary>
        /// Kept from Initialize and passed to each BalanceOutput this controller creates.
        /// </summary>
        protected IContainer Container { get; private set; }
    }

    #endregion
}
