/*
 * Sets up the output condition dialog of the input journal daybook. It enables or disables detail
 * options and formal printer settings according to the selected output format. The constructor
 * subscribes to format changes, and OnCreateControl then applies print defaults followed by the
 * first switch, so DisplaySlipStyle should be set before the dialog is shown. The switch finds the
 * format file whose DisplayName matches the selected combo text, then takes either the paper-print
 * branch or the general branch.
 */
using System;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.A210 
{
    /// <summary>
    /// 入力仕訳日記帳の帳票条件設定クラスの実装です。
    /// </summary>
    public partial class OutputConditionDialog : JournalOutputConditionDialogBase
    {
        /// <summary>
        /// 表示密度を取得または設定する
        /// </summary>
        public DisplaySlipStyle DisplaySlipStyle { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
       public OutputConditionDialog()
        {
            InitializeComponent();

            // After this subscription, every later change of the format selection re-runs the
            // switch and recomputes the detail flags.
            this.ComboBoxFormat.SelectedIndexChanged += new EventHandler<SelectedIndexChangedEventArgs>(ComboBoxFormat_SelectedIndexChanged);
        }

        /// <summary>
        /// コントロール一頭の描画直前に発生します
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Print defaults must come first because they set UseFormalPrinterSettings to false.
            // The switch below may then set it to true for a paper-print format; in the reverse
            // order the defaults would undo that.
            InitializePrintSettingDialog();
            SwitchDetailSetting();
        }

        /// <summary>
        /// 印刷設定ダイアログの初期化をします
        /// </summary>
        private void InitializePrintSettingDialog()
        {
            // 用紙印刷画面.利用しない設定をnoneに設定する。
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.出力済伝票 | PrintSettingItemFlags.履歴付伝票;
            // 正式用紙使用を不使用に設定する
            this.PrintSettingsDialog.PrintCondition.UseFormalPrinterSettings = false;
            // 項目２の利用を表示（"2行目のタイトル文字位置補正"）に設定する
            this.PrintSettingsDialog.Paragraph2Visible = true;
        }

        /// <summary>
        /// 選択されたコンボボックスのインデックスが変更された場合に実行されるイベントハンドラです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ComboBoxFormat_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            SwitchDetailSetting();
        }

        /// <summary>
        /// 選択された形式に応じて出力詳細設定の使用可否を切り替えます
        /// </summary>
        private void SwitchDetailSetting()
        {
            // The selected item's text is the only key used to find the matching format file.
            string formatName = this.ComboBoxFormat.ComboBoxItems[ComboBoxFormat.ComboBoxSelectedIndex].ToString();
            // Find returns the first entry whose DisplayName matches, so if two entries share a
            // name, the first one decides.
            BEFormatFile formatFile = this.BindingEntity.ConditionData.FormatFileList.Find(target => target.DisplayName == formatName);
            // 専用用紙／単票／新標準伝票形式で出力仕様が用紙印刷の場合
            if (formatFile.OutpuType == OutputDesignType.用紙印刷)
            {
                // 用紙印刷条件のみを活性化する
                this.PrintSettingsDialog.PrintCondition.UseFormalPrinterSettings = true;
                // 2行表示のフラグ
                OutputDetailSetting.IsTwoLineEnable = formatFile.DisplayName == string.Format("専用用紙／単票／{0}", TermTool.V12形式);
                // ページ切り替えのフラグ
                OutputDetailSetting.IsChangingPageBySlipEnable =false;
                // Returning here keeps the general branch below from overwriting the paper-print
                // settings. In that branch, two-line output is enabled only for the format named
                // "専用用紙／単票／" followed by TermTool.V12形式.
                return;
            }
            // 正式用紙使用を不使用に設定する
            this.PrintSettingsDialog.PrintCondition.UseFormalPrinterSettings = false;
            // 2行表示（ワイド表示）を使用可能とする
            // （専用用紙／単票／新標準伝票形式、専用用紙／単票／従来形式、
            // 　ページ一覧式形式、摘要欄１サイズ大形式、科目サイズ小形式で1行表示の場合）
            OutputDetailSetting.IsTwoLineEnable = this.DisplaySlipStyle == DisplaySlipStyle.Line1;
            // ページ切り替えを使用可能とする
            // （ページ一覧式形式、摘要欄１サイズ大形式、科目サイズ小形式の場合）
            OutputDetailSetting.IsChangingPageBySlipEnable = true;
        }
    }
}
