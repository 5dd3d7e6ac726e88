/*
 * Dialog that edits the report's output conditions: two date ranges, three slip-number ranges and
 * a two-item target check box, all backed by ReportController.CurrentCondition.
 * InitializeFormItemValues copies the condition values into the controls, and
 * RetrieveFormItemValues writes them back in the same grouping. CheckErr finalizes both date
 * ranges and requires a valid target selection before deferring to the base check.
 * Reference-button clicks are routed by KomokuID to a lookup dialog, and the chosen code is
 * written into the clicked control. The title list box and the guide-message status text are
 * handled through base-class helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;



namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    /// <summary>
    /// 仕入・売上伝票チェックリスト出力条件指定ダイアログの機能を提供します。
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {

        #region ローカル変数・定数

        /// <summary>
        /// Container disposed by Dispose, which skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Title-name list box, passed to the base helpers for the title button, for selection
        /// changes and for TitleNameSet.
        /// </summary>
        private PelrinixLabeledListBox PelrinixLabeledListBox;

        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine1;
        /// <summary>
        /// Sales-date range, labelled 売上日, mapped to UriagebiFrom and UriagebiTo.
        /// </summary>
        private TormetoRangeDate RangeDateUriagebi;
        /// <summary>
        /// Purchase-date range, labelled 仕入日, mapped to ShirebiFrom and ShirebiTo.
        /// </summary>
        private TormetoRangeDate RangeDateShirebi;
        /// <summary>
        /// Range labelled 売上伝票No, mapped to UriageNoFrom and UriageNoTo; its digit limit follows
        /// SysInfo.DenpyoNoKeta.
        /// </summary>
        private PelrinixRangeNumberBox RangeNumberBoxSykNo;
        /// <summary>
        /// Range labelled 伝票No, mapped to DenpyoNoFrom and DenpyoNoTo; its digit limit follows
        /// SysInfo.SykNykDojiDenpyoNoKeta.
        /// </summary>
        private PelrinixRangeNumberBox RangeNumberBoxDojiNo;
        /// <summary>
        /// Two-item check box: index 0 maps to IsZ4100 and index 1 maps to IsZ4200, in both the
        /// initialize and the retrieve methods.
        /// </summary>
        private PelrinixMultiCheckBox MultiCheckBoxTarget;
        /// <summary>
        /// Range labelled 仕入伝票No, mapped to ShireNoFrom and ShireNoTo; its digit limit also follows
        /// SysInfo.DenpyoNoKeta.
        /// </summary>
        private PelrinixRangeNumberBox RangeNumberBoxNykNo;

        #endregion

        #region プロパティ

        /// <summary>
        /// Typed view of the base controller; the constructor passes this type in, so the cast
        /// holds for the controller given there.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        #endregion

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // All control fields are created here, so the overrides below can only use them after
            // construction.
            InitializeComponent();
        }

        #region 各コントロールのイベント関数の定義

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // The base class runs the title-button handling against this dialog's list box.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes in the title list box are handled by the base class.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);

        }
        private void BaseMultiOutputRange_FocusEnter(object sender, GuideEventArgs e)
        {
            // Shows the guide message of the focused range row as the dialog's status text.
            this.StatusMessage = e.GetGuideMessage;
        }

        #endregion

        #region 入力画面制御

        #region 入力画面制御

        /// <summary>
        /// ダイアログが入力可能になったことをシステムに通知します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The check box gets the controller caption and the list box gets its titles before
            // base.OnCreateControl runs.
            this.MultiCheckBoxTarget.ProgramName = ReportController.Caption;
            this.TitleNameSet(this.PelrinixLabeledListBox);
            base.OnCreateControl();
        }

        #endregion

        #region データの初期化・設定

        /// <summary>
        /// 帳票出力条件をダイアログに表示するときに使用されるメソッドです。
        /// このメソッドはイベント InitializeFormItemValuesEvent イベントを発生します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first, then each control is filled from CurrentCondition;
            // the six calls do not depend on each other's order.
            base.InitializeFormItemValues();

            this.InitializeControlUriagebi();
            this.InitializeControlShirebi();
            this.InitializeControlDojiDenpyoNo();
            this.InitializeControlUriageDenpyoNo();
            this.InitializeControlShireDenpyoNo();
            this.InitializeControlSyoriKubun();
        }

        #endregion

        #region データの取得・設定

        /// <summary>
        /// ダイアログの帳票出力条件入力フォームの値を取得するときに使用されるメソッドです。
        /// このメソッドは RetrieveFormItemValuesEvent イベントを発生します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Mirrors InitializeFormItemValues: after the base step, each control's current value
            // is written back into CurrentCondition.
            base.RetrieveFormItemValues();

            this.RetrieveValueUriagebi();
            this.RetrieveValueShirebi();
            this.RetrieveValueDojiDenpyoNo();
            this.RetrieveValueUriageDenpyoNo();
            this.RetrieveValueShireDenpyoNo();
            this.RetrieveValueSyoriKubun();
        }

        #endregion


        #endregion

        #region エラーチェック

        protected override bool CheckErr()
        {
            // Both date ranges are completed and exchanged unconditionally, before the target
            // check and base.CheckErr, so the controls hold the finalized values even when
            // validation fails.
            RangeDateUriagebi.CompleteCurrent();
            RangeDateUriagebi.Exchange();
            RangeDateShirebi.CompleteCurrent();
            RangeDateShirebi.Exchange();

            // An invalid target selection returns false right away with this message, and the base
            // check is skipped.
            if (!MultiCheckBoxTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
                return false;

            return base.CheckErr();
        }

        #endregion

        #region キー入力＆参照

        /// <summary>
        /// 汎用参照ボタン押下時に呼ばれるイベント。
        /// </summary>
        /// <param name="pelrinixRefDialog">外部用参照コントローラー。</param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            //汎用参照の画面別処理。
            var nikonKomokuID = (KomokuID)e.KomokuID;
            // Each case opens a lookup dialog anchored to BaseMultiOutputRange and copies its
            // DialogStatus into e.DialogResult. It writes the chosen code into e.ClickControl only
            // when Target is not null. Paired Sel/Res IDs share one case, and unlisted IDs go to
            // the base handler.
            switch (nikonKomokuID)
            {
                // 得意先
                case KomokuID.Tokuisaki:
                    {
                        // Customer lookup; the selected record's TokuisakiCode becomes the clicked
                        // control's text.
                        var result = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.TokuisakiCode, 0,
                                                          OnOffType.OFF, e.InitializeCode, BumonOutputType.Normal);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.TokuisakiCode);
                        }
                        break;
                    }
                // 仕入先
                case KomokuID.Shiresaki:
                    {
                        // Supplier lookup; the selected record's ShiresakiCode becomes the clicked
                        // control's text.
                        var result = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.ShiresakiCode, 0,
                                                          OnOffType.OFF, e.InitializeCode, BumonOutputType.Normal);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.ShiresakiCode);
                        }
                        break;
                    }
                // 商品区分
                case KomokuID.SelHinKbn:
                // Both IDs open the same lookup and copy emsb_kbn from the result.
                case KomokuID.ResHinKbn:
                    {
                        var result = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Normal);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                        break;
                    }
                // 商品番号
                case KomokuID.SelHinNo:
                // Both IDs open the same lookup and copy emst_kbn from the result.
                case KomokuID.ResHinNo:
                    {
                        var result = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Normal);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                        break;
                    }
                // 汎用検索
                case KomokuID.SelHanyoCode:
                case KomokuID.ResHanyoCode:
                    {
                        // EmsId.Pcs_Yobi1 selects which master ShowEms lists; the result's ems_kbn
                        // is copied.
                        var result = pelrinixRefDialog.ShowEms(BaseMultiOutputRange, e.ReferButton, EmsId.Pcs_Yobi1, e.InitializeCode);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.ems_kbn);
                        }
                        break;
                    }
                // プロジェクト番号
                case KomokuID.SelPjCode:
                case KomokuID.ResPjCode:
                    {
                        // The result's pjms_code is copied into the clicked control.
                        var result = pelrinixRefDialog.ShowPjms(BaseMultiOutputRange, e.ReferButton, OnOffType.OFF, e.InitializeCode);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            this.SetCodeText(e.ClickControl, result.Target.pjms_code);
                        }
                        break;
                    }
                default:
                    // Any other item ID keeps the base class behaviour.
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        #endregion

        #region Initializeメソッド
        /// <summary>
        /// 売上日コントロールの初期化処理
        /// </summary>
        private void InitializeControlUriagebi()
        {
            // The calendar style comes from the system's Nengo setting, and the initial focus
            // comes from the controller's date-input setting.
            RangeDateUriagebi.CalendarStyle = ReportController.CurrentCondition.SysInfo.Nengo;
            RangeDateUriagebi.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // The stored integer dates are assigned unchanged, and RetrieveValueUriagebi reads
            // them back through the same properties.
            RangeDateUriagebi.FromIntDate = ReportController.CurrentCondition.UriagebiFrom;
            RangeDateUriagebi.ToIntDate = ReportController.CurrentCondition.UriagebiTo;
        }

        /// <summary>
        /// 仕入日コントロールの初期化処理
        /// </summary>
        private void InitializeControlShirebi()
        {
            RangeDateShirebi.CalendarStyle = ReportController.CurrentCondition.SysInfo.Nengo;
            RangeDateShirebi.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDateShirebi.FromIntDate = ReportController.CurrentCondition.ShirebiFrom;
            RangeDateShirebi.ToIntDate = ReportController.CurrentCondition.ShirebiTo;
        }

        /// <summary>
        /// 同時伝票No コントロールの初期化処理
        /// </summary>
        private void InitializeControlDojiDenpyoNo()
        {
            // The limits are chosen by digit type. SixDigits gives MaxLength 6 and MaxLimit
            // 999999; any other value gives 8 and 99999999, which equal the designer defaults.
            int dojiDenpyoNoMaxLength = 0;
            int dojiDenpyoNoMaxLimit = 0;

            // ケタ数判定
            if (ReportController.SysInfo.SykNykDojiDenpyoNoKeta == DenpyoNoKetaType.SixDigits)
            {
                dojiDenpyoNoMaxLength = 6;
                dojiDenpyoNoMaxLimit = 999999;
            }
            else
            {
                dojiDenpyoNoMaxLength = 8;
                dojiDenpyoNoMaxLimit = 99999999;
            }

            RangeNumberBoxDojiNo.MaxLength = dojiDenpyoNoMaxLength;
            RangeNumberBoxDojiNo.MaxLimit = dojiDenpyoNoMaxLimit;
            // int.ToString never returns an empty string, so a stored 0 is shown as "0" rather
            // than as a blank box.
            RangeNumberBoxDojiNo.TextFrom = ReportController.CurrentCondition.DenpyoNoFrom.ToString();
            RangeNumberBoxDojiNo.TextTo = ReportController.CurrentCondition.DenpyoNoTo.ToString();
        }

        /// <summary>
        /// 売上伝票No コントロールの初期化処理
        /// </summary>
        private void InitializeControlUriageDenpyoNo()
        {
            int uriageDenpyoNoMaxLength = 0;
            int uriageDenpyoNoMaxLimit = 0;

            // ケタ数判定
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.SixDigits)
            {
                uriageDenpyoNoMaxLength = 6;
                uriageDenpyoNoMaxLimit = 999999;
            }
            else
            {
                uriageDenpyoNoMaxLength = 8;
                uriageDenpyoNoMaxLimit = 99999999;
            }

            RangeNumberBoxSykNo.MaxLength = uriageDenpyoNoMaxLength;
            RangeNumberBoxSykNo.MaxLimit = uriageDenpyoNoMaxLimit;
            RangeNumberBoxSykNo.TextFrom = ReportController.CurrentCondition.UriageNoFrom.ToString();
            RangeNumberBoxSykNo.TextTo = ReportController.CurrentCondition.UriageNoTo.ToString();
        }

        /// <summary>
        /// 仕入伝票No コントロールの初期化処理
        /// </summary>
        private void InitializeControlShireDenpyoNo()
        {
            int shireDenpyoNoMaxLength = 0;
            int shireDenpyoNoMaxLimit = 0;

            // ケタ数判定
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.SixDigits)
            {
                shireDenpyoNoMaxLength = 6;
                shireDenpyoNoMaxLimit = 999999;
            }
            else
            {
                shireDenpyoNoMaxLength = 8;
                shireDenpyoNoMaxLimit = 99999999;
            }

            RangeNumberBoxNykNo.MaxLength = shireDenpyoNoMaxLength;
            RangeNumberBoxNykNo.MaxLimit = shireDenpyoNoMaxLimit;
            RangeNumberBoxNykNo.TextFrom = ReportController.CurrentCondition.ShireNoFrom.ToString();
            RangeNumberBoxNykNo.TextTo = ReportController.CurrentCondition.ShireNoTo.ToString();
        }

        /// <summary>
        /// 出力対象の初期化処理
        /// </summary>
        private void InitializeControlSyoriKubun()
        {
            // The indices must match those used in RetrieveValueSyoriKubun and the order of the
            // designer's ItemList.
            MultiCheckBoxTarget.SetSelected(0, ReportController.CurrentCondition.IsZ4100);
            MultiCheckBoxTarget.SetSelected(1, ReportController.CurrentCondition.IsZ4200);
        }

        #endregion

        #region RetrieveValueメソッド

        /// <summary>
        /// 売上日コントロールの設定
        /// </summary>
        private void RetrieveValueUriagebi()
        {
            // The dates are written back unchanged; CheckErr normalizes these ranges before its
            // own checks.
            ReportController.CurrentCondition.UriagebiFrom = RangeDateUriagebi.FromIntDate;
            ReportController.CurrentCondition.UriagebiTo = RangeDateUriagebi.ToIntDate;
        }

        /// <summary>
        /// 仕入日コントロールの設定
        /// </summary>
        private void RetrieveValueShirebi()
        {
            ReportController.CurrentCondition.ShirebiFrom = RangeDateShirebi.FromIntDate;
            ReportController.CurrentCondition.ShirebiTo = RangeDateShirebi.ToIntDate;
        }

        /// <summary>
        /// 同時伝票No コントロールの設定
        /// </summary>
        private void RetrieveValueDojiDenpyoNo()
        {
            // A null or empty box is stored as 0, otherwise the text is parsed. For example, ""
            // becomes 0 and "123" becomes 123. int.Parse throws on text that is not an integer or
            // is out of int range, and 99999999 is well inside that range.
            if (string.IsNullOrEmpty(RangeNumberBoxDojiNo.TextFrom))
            {
                ReportController.CurrentCondition.DenpyoNoFrom = 0;
            }
            else
            {
                ReportController.CurrentCondition.DenpyoNoFrom = int.Parse(RangeNumberBoxDojiNo.TextFrom);
            }
            if (string.IsNullOrEmpty(RangeNumberBoxDojiNo.TextTo))
            {
                ReportController.CurrentCondition.DenpyoNoTo = 0;
            }
            else
            {
                ReportController.CurrentCondition.DenpyoNoTo = int.Parse(RangeNumberBoxDojiNo.TextTo);
            }
        }

        /// <summary>
        /// 売上伝票No コントロールの設定
        /// </summary>
        private void RetrieveValueUriageDenpyoNo()
        {
            // Same empty-to-zero rule for the 売上伝票No range: a blank From or To is stored as 0.
            if (string.IsNullOrEmpty(RangeNumberBoxSykNo.TextFrom))
            {
                ReportController.CurrentCondition.UriageNoFrom = 0;
            }
            else
            {
                ReportController.CurrentCondition.UriageNoFrom = int.Parse(RangeNumberBoxSykNo.TextFrom);
            }
            if (string.IsNullOrEmpty(RangeNumberBoxSykNo.TextTo))
            {
                ReportController.CurrentCondition.UriageNoTo = 0;
            }
            else
            {
                ReportController.CurrentCondition.UriageNoTo = int.Parse(RangeNumberBoxSykNo.TextTo);
            }
        }

        /// <summary>
        /// 仕入伝票No コントロールの設定
        /// </summary>
        private void RetrieveValueShireDenpyoNo()
        {
            // Same empty-to-zero rule for the 仕入伝票No range.
            if (string.IsNullOrEmpty(RangeNumberBoxNykNo.TextFrom))
            {
                ReportController.CurrentCondition.ShireNoFrom = 0;
            }
            else
            {
                ReportController.CurrentCondition.ShireNoFrom = int.Parse(RangeNumberBoxNykNo.TextFrom);
            }
            if (string.IsNullOrEmpty(RangeNumberBoxNykNo.TextTo))
            {
                ReportController.CurrentCondition.ShireNoTo = 0;
            }
            else
            {
                ReportController.CurrentCondition.ShireNoTo = int.Parse(RangeNumberBoxNykNo.TextTo);
            }
        }

        /// <summary>
        /// 出力対象の設定
        /// </summary>
        private void RetrieveValueSyoriKubun()
        {
            // Reads back the same two indices that InitializeControlSyoriKubun sets.
            ReportController.CurrentCondition.IsZ4100 = MultiCheckBoxTarget.GetSelected(0);
            ReportController.CurrentCondition.IsZ4200 = MultiCheckBoxTarget.GetSelected(1);

        }

        #endregion

        #region Genericメソッド

        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は
        /// false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; base.Dispose always runs
            // afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.ButtonOutputItem = new TormetoButton();
            this.ButtonTitle = new TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoPanel1 = new TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDateUriagebi = new TormetoRangeDate();
            this.RangeDateShirebi = new TormetoRangeDate();
            this.RangeNumberBoxDojiNo = new PelrinixRangeNumberBox();
            this.RangeNumberBoxSykNo = new PelrinixRangeNumberBox();
            this.RangeNumberBoxNykNo = new PelrinixRangeNumberBox();
            this.MultiCheckBoxTarget = new PelrinixMultiCheckBox();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 22;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 22;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 275);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(635, 92);
            this.BaseMultiOutputRange.FocusEnter += new TORMETO.Pelrinix.UIParts.GuideEventHandler(this.BaseMultiOutputRange_FocusEnter);

            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(638, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(401, 391);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(497, 391);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(575, 391);
            //
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 15;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 184;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 204);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(61, 6);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(61, 34);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 205);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(290, 145);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(158, 58);
            this.tormetoPanel1.TabIndex = 7;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 58);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(642, 206);
            this.tormetoFlowLayoutPanel1.TabIndex = 2;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeDateUriagebi);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeDateShirebi);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxDojiNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxSykNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.RangeNumberBoxNykNo);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiCheckBoxTarget);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(451, 206);
            this.tormetoFlowLayoutPanel3.TabIndex = 2;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(444, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateUriagebi
            // 
            this.RangeDateUriagebi.AllowEmpty = true;
            this.RangeDateUriagebi.AutoTopMargin = false;
            this.RangeDateUriagebi.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDateUriagebi.ClientProcess = null;
            this.RangeDateUriagebi.Holidays = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeDateUriagebi, true);
            this.RangeDateUriagebi.Location = new System.Drawing.Point(6, 20);
            this.RangeDateUriagebi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
            this.RangeDateUriagebi.MaxLabelLength = 14;
            this.RangeDateUriagebi.Name = "RangeDateUriagebi";
            this.RangeDateUriagebi.RangeGroupBoxText = "売上日";
            this.RangeDateUriagebi.RangeGroupBoxVisible = false;
            this.RangeDateUriagebi.Size = new System.Drawing.Size(420, 20);
            this.RangeDateUriagebi.TabIndex = 1;
            // 
            // RangeDateShirebi
            // 
            this.RangeDateShirebi.AllowEmpty = true;
            this.RangeDateShirebi.AutoTopMargin = false;
            this.RangeDateShirebi.CalendarStyle = TORMETO.Controls.CalendarStyle.Default;
            this.RangeDateShirebi.ClientProcess = null;
            this.RangeDateShirebi.Holidays = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeDateShirebi, true);
            this.RangeDateShirebi.Location = new System.Drawing.Point(6, 45);
            this.RangeDateShirebi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeDateShirebi.MaxLabelLength = 14;
            this.RangeDateShirebi.Name = "RangeDateShirebi";
            this.RangeDateShirebi.RangeGroupBoxText = "仕入日";
            this.RangeDateShirebi.RangeGroupBoxVisible = false;
            this.RangeDateShirebi.Size = new System.Drawing.Size(420, 20);
            this.RangeDateShirebi.TabIndex = 2;
            // 
            // RangeNumberBoxDojiNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxDojiNo, true);
            this.RangeNumberBoxDojiNo.LabelText = "伝票No";
            this.RangeNumberBoxDojiNo.Location = new System.Drawing.Point(6, 70);
            this.RangeNumberBoxDojiNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxDojiNo.MaxLabelLength = 14;
            this.RangeNumberBoxDojiNo.MaxLength = 8;
            this.RangeNumberBoxDojiNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxDojiNo.MaxTextLength = 10;
            this.RangeNumberBoxDojiNo.Name = "RangeNumberBoxDojiNo";
            this.RangeNumberBoxDojiNo.ShowCalculator = false;
            this.RangeNumberBoxDojiNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxDojiNo.StatusMsg = null;
            this.RangeNumberBoxDojiNo.TabIndex = 3;
            this.RangeNumberBoxDojiNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDojiNo.TextFrom = "";
            this.RangeNumberBoxDojiNo.TextTo = "";
            // 
            // RangeNumberBoxSykNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxSykNo, true);
            this.RangeNumberBoxSykNo.LabelText = "売上伝票No";
            this.RangeNumberBoxSykNo.Location = new System.Drawing.Point(6, 95);
            this.RangeNumberBoxSykNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxSykNo.MaxLabelLength = 14;
            this.RangeNumberBoxSykNo.MaxLength = 8;
            this.RangeNumberBoxSykNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxSykNo.MaxTextLength = 10;
            this.RangeNumberBoxSykNo.Name = "RangeNumberBoxSykNo";
            this.RangeNumberBoxSykNo.ShowCalculator = false;
            this.RangeNumberBoxSykNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxSykNo.StatusMsg = null;
            this.RangeNumberBoxSykNo.TabIndex = 4;
            this.RangeNumberBoxSykNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxSykNo.TextFrom = "";
            this.RangeNumberBoxSykNo.TextTo = "";
            // 
            // RangeNumberBoxNykNo
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.RangeNumberBoxNykNo, true);
            this.RangeNumberBoxNykNo.LabelText = "仕入伝票No";
            this.RangeNumberBoxNykNo.Location = new System.Drawing.Point(6, 120);
            this.RangeNumberBoxNykNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.RangeNumberBoxNykNo.MaxLabelLength = 14;
            this.RangeNumberBoxNykNo.MaxLength = 8;
            this.RangeNumberBoxNykNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxNykNo.MaxTextLength = 10;
            this.RangeNumberBoxNykNo.Name = "RangeNumberBoxNykNo";
            this.RangeNumberBoxNykNo.ShowCalculator = false;
            this.RangeNumberBoxNykNo.Size = new System.Drawing.Size(234, 20);
            this.RangeNumberBoxNykNo.StatusMsg = null;
            this.RangeNumberBoxNykNo.TabIndex = 5;
            this.RangeNumberBoxNykNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxNykNo.TextFrom = "";
            this.RangeNumberBoxNykNo.TextTo = "";
            // 
            // MultiCheckBoxTarget
            // 
            this.MultiCheckBoxTarget.ClientProcess = null;
            this.MultiCheckBoxTarget.GroupBoxVisible = false;
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仕入・売上", 18, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "売上・仕入", 28, ""));
            this.MultiCheckBoxTarget.LabeledLineVisible = true;
            this.MultiCheckBoxTarget.Location = new System.Drawing.Point(0, 154);
            this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
            this.MultiCheckBoxTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTarget.Size = new System.Drawing.Size(288, 40);
            this.MultiCheckBoxTarget.TabIndex = 6;
            this.MultiCheckBoxTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxTarget.XMargin = 6;

            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 447);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
