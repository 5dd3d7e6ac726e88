/*
 * Collects this report's print conditions and writes them to the controller's CurrentCondition:
 * warehouse aggregation, classification keys, line spacing and a top-N rank limit, shown beside
 * the stock period and processing date read from SysInfo. InitializeFormItemValues copies the
 * current condition into the controls, and RetrieveFormItemValues copies the control values back
 * without checking them. The warehouse panel is shown, loaded and read only while
 * SysInfo.ZaikoKanri is On. OnCreateControl fills the classification lists before the base control
 * creation runs. The output digits dialog edits a copy built from the first condition and, on OK,
 * applies its widths to every condition in ConditionCollection.
 */
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using System;
using System.Linq;
using System.Windows.Forms;


namespace TORMETO.Pelrinix.Client.Report.SA500
{
	/// <summary>
	/// 帳票出力条件ダイアログ
	/// </summary>
	internal partial class ConditionDialog: PelrinixReportConditionDialogBase
	{
        /// <summary>
        /// Hides the base property with a cast to this report's controller type, so Key1IDList,
        /// CurrentCondition and ConditionCollection can be reached; the cast throws
        /// InvalidCastException if the base holds any other controller type.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }


        #region Constructor

        public ConditionDialog(
            ReportController controller)
            : base(controller)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the nested panel and the classification items take
            // the base flow panel's width, which the designer sets to 545.
            this.FlowLayoutPanelSokoBunrui.Width = this.FlowLayoutPanelBase.Width;
            this.PelrinixBunruiItems.Width = this.FlowLayoutPanelBase.Width;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// [出力項目]ボタンのClickイベントハンドラ
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        #endregion

        #region Protected Method

        /// <summary> 
        /// ダイアログのControlを生成します。 
        /// </summary> 
        protected override void OnCreateControl()
        {
            // 毎別（分類コンボ１，分類コンボ２）
            this.PelrinixBunruiItems.AddItemGoto(
                this.ReportController.Key1IDList,
                this.ReportController.SysInfo);
            // 毎ごと（分類コンボ３）
            this.PelrinixBunruiItems.AddItemBetu(
                this.ReportController.Key2IDList,
                this.ReportController.SysInfo);

            // The designer leaves ProgramID and ProgramName null; they are filled here after both
            // key lists have been added.
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            base.OnCreateControl();
        }

        /// <summary>
        /// 初期表示終了後に発生するイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 「倉庫集計」の在庫管理オプションの切替
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // オプションが有効な場合
                this.FlowLayoutPanelSoko.Visible = true;
                // Enabled is switched together with Visible, so a hidden warehouse combo cannot
                // take focus.
                this.FlowLayoutPanelSoko.Enabled = true;
            }
            else
            {
                // オプションが無効な場合
                this.FlowLayoutPanelSoko.Visible = false;
                this.FlowLayoutPanelSoko.Enabled = false;
            }
        }

        /// <summary>
        /// 帳票出力条件ダイアログの各種コントロールの初期化を実行します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // 在庫期間
            this.LabelZaikoKikan.Text =
                KomokuEdit.EditDateFromTo(this.ReportController.SysInfo.Nengo, 1,
                this.ReportController.SysInfo.ZaiYMDFrom, this.ReportController.SysInfo.ZaiYMDTo).Trim();
            // 処理日
            this.LabelSyoribi.Text =
                KomokuEdit.EditDateGengo(this.ReportController.SysInfo.Nengo, 1,
                (int)this.ReportController.SysInfo.ZaikoYMDDate) +
                " " + this.ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");

            // Index 0 is the per-warehouse item and index 1 is the warehouse-total item, matching
            // the designer's item order; when the option is Off, the combo keeps the designer's
            // index of -1.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                this.LabeledComboBoxSoko.SelectedIndex
                    = this.ReportController.CurrentCondition.IsSokoGoto ? 0 : 1;
            }

            // Each of the three condition keys is mapped to a single selection on the
            // classification items control, and RetrieveFormItemValues reads them back in the same
            // pairing.
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

            // GyoKankaku is used directly as the index into the items "０" and "１", so a stored 1
            // selects one blank line.
            this.LabeledComboBoxLineMargin.SelectedIndex
                = this.ReportController.CurrentCondition.GyoKankaku;

            // The text shown is the stored rank limit; the number box accepts values from 1 to
            // 9999 in four integer digits.
            this.NumberBoxJuni.Text = ReportController.CurrentCondition.JuniMax.ToString();
        }

        /// <summary>
        /// ダイアログのControlの値をチェックをせずに条件クラスに格納します。 
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are retrieved first. For the warehouse option, any combo index other
            // than 0, including -1 when nothing is selected, stores IsSokoGoto as false.
            base.RetrieveFormItemValues();

            #region Initialize Control Values

            // 倉庫集計
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // オプションが有効な場合

                if (this.LabeledComboBoxSoko.SelectedIndex == 0)
                {
                    // 倉庫毎
                    this.ReportController.CurrentCondition.IsSokoGoto = true;
                }
                else
                {
                    // 倉庫計
                    this.ReportController.CurrentCondition.IsSokoGoto = false;
                }
            }

            // 行間隔
            this.ReportController.CurrentCondition.GyoKankaku = this.LabeledComboBoxLineMargin.SelectedIndex;

            // 順位
            this.NumberBoxJuni.CompleteValue();
            // CompleteValue runs first so that Text holds the finished value of the number box;
            // for example, a Text of "100" stores JuniMax as 100.
            this.ReportController.CurrentCondition.JuniMax = Convert.ToInt32(this.NumberBoxJuni.Text);

            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

            #endregion
        }

        /// <summary>
        /// 範囲ボタンを押した時の処理を実施します
        /// </summary>
        /// <param name="pelrinixRefDialog">範囲ボタン押下時に起動する照会画面コントローラ</param>
        /// <param name="e">範囲ボタン押下時のイベント引数</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Only product-code range buttons open the product reference dialog here; every other
            // item ID goes to the base handler.
            if (e.KomokuID == KomokuID.SyohinCD)
            {
                var result = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton,
                    SakuinSystemType.Pelrinix, SakuinMasterTypeSms.Syohin,
                    OnOffType.Off, "", e.InitializeCode);
                // The dialog status is always passed back through the event args, but the code
                // text changes only when a product was picked.
                e.DialogResult = result.DialogStatus;
                if (result.Target != null)
                {
                    base.SetCodeText(e.ClickControl, result.Target.SyohinCode);
                }

                // Returning here stops the base handler from handling the same click a second
                // time.
                return;
            }

            base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
        }

        /// <summary>
        /// [金額丸め処理]ボタンクリック時の条件オブジェクト作成
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The controller is built only from the first condition, and LINQ First throws
            // InvalidOperationException if ConditionCollection is empty.
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new SA500.OutputDigitsDialogController(
                firstCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves every condition unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // After OK, the four display-width values are copied from the edited condition to each
            // condition in the collection, so all of them print with the same widths.
            this.ReportController.ConditionCollection.ForEach(
                delegate(BESA500Condition condition)
                {
                    condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                    condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                    condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                });
        }

        private void NumberBoxJuni_Enter(object sender, EventArgs e)
        {
            // The hint stays on the status line only while the rank box has focus; the Leave
            // handler clears it, and the 9999 in the hint matches the box's MaxLimit.
            this.StatusMessage = "最大9999位まで指定できます。";
        }

        /// <summary>
        /// 順位フォームからフォーカスが離れた時のイベント
        /// </summary>
        private void NumberBoxJuni_Leave(object sender, EventArgs e)
        {
            this.StatusMessage = string.Empty;
        }

        #endregion


    }
}
