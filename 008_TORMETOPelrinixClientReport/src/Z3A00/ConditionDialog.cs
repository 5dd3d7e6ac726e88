/*
 * Collects the report conditions for this screen: the two date ranges labelled 受注日 and 発注日, three
 * number ranges, and two output-target check boxes. InitializeFormItemValues copies each value
 * from ReportController.CurrentCondition into its control. RetrieveFormItemValues copies each
 * value back the other way, in the same order. CheckErr settles the date ranges and requires a
 * valid check box selection before handing off to the base check. The reference-button override
 * picks a search dialog by KomokuID and writes the chosen code into the range control that raised
 * the event.
 */
using System;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    /// <summary>
    /// [C2011シリーズ目玉テーマ対応]条件画面。
    /// </summary>
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region プロパティ

        /// <summary>
        /// コントローラを取得します。
        /// </summary>
        private ReportController ReportController
        {
            // Casts the base class's controller to this namespace's ReportController so that
            // CurrentCondition, SysInfo, InputDateSetting and Caption can be used below; the cast
            // throws InvalidCastException if the base holds any other type.
            get { return (ReportController)base.ReportController; }
        }

        #endregion

        #region 初期処理

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // The base constructor has already run here, because the language runs
            // base(controller) before this body. InitializeComponent then sets properties on
            // BaseMultiOutputRange, RadioOutputType and the OK/Cancel/Help buttons, which it does
            // not create itself.
            InitializeComponent();
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// タイトルボタンのクリックイベント。
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Hands the output list box to the base so that title editing works on this dialog's
            // list.
            this.ClickTitleButton(PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目ボタンのクリックイベント。
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 出力リスト選択後のイベント。
        /// </summary>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the same list box so the base can react to the newly selected entry.
            this.SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }

        /// <summary>
        /// フォーカス入場イベント。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void BaseMultiOutputRange_FocusEnter(object sender, GuideEventArgs e)
        {
            // Shows the guide text from the multi-range control in the status area whenever focus
            // enters it.
            this.StatusMessage = e.GetGuideMessage;
        }

        #endregion

        #region イベントオーバーライドメソッド

        /// <summary>
        /// コントロールが作成されたときに呼び出されるイベント
        /// </summary>
        protected override void OnCreateControl()
        {
            // Both the program name and the list titles are set before base.OnCreateControl runs,
            // so anything the base does on creation already sees them.
            this.MultiCheckBoxTarget.ProgramName = this.ReportController.Caption;

            //タイトル名の設定
            this.TitleNameSet(this.PelrinixLabeledListBox);

            base.OnCreateControl();
        }

        #endregion

        #region 画面クラスへのオーバーライド

        /// <summary>画面の初期値を設定します</summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are loaded first, then each control of this dialog in screen order;
            // RetrieveFormItemValues mirrors this sequence.
            base.InitializeFormItemValues();
            this.InitializeControlJuchubi();
            this.InitializeControlHachubi();
            this.InitializeControlDojiDenpyoNo();
            this.InitializeControlJuchuNo();
            this.InitializeControlChumonNo();
            this.InitializeControlSyoriKubun();
        }

        /// <summary>チェック前に画面の値をビジネスエンティティに設定します</summary>
        protected override void RetrieveFormItemValues()
        {
            // Values written back here are parsed from control text (see the Retrieve methods), so
            // this runs before validation and does not check ranges itself.
            base.RetrieveFormItemValues();
            this.RetrieveValueJuchubi();
            this.RetrieveValueHachubi();
            this.RetrieveValueDojiDenpyoNo();
            this.RetrieveValueJuchuNo();
            this.RetrieveValueChumonNo();
            this.RetrieveValueSyoriKubun();
        }

        /// <summary>エラーチェックをする</summary>
        protected override bool CheckErr()
        {
            // Each date range first completes any half-entered value and then calls Exchange, and
            // this happens before any check. Because it comes before the check box test, it runs
            // even when that test fails.
            this.RangeDateJuchubi.CompleteCurrent();
            this.RangeDateJuchubi.Exchange();

            this.RangeDateHachubi.CompleteCurrent();
            this.RangeDateHachubi.Exchange();

            // ErrCheckItem is passed true and the error text. On failure the method returns false
            // at once and the base checks are skipped.
            if (!this.MultiCheckBoxTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
            {
                return false;
            }

            // The base checks are reached only after the output-target selection passes.
            return base.CheckErr();
        }

        /// <summary>範囲指定の機能コード参照が押下された場合の処理を行います</summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
        {
            // One result variable per search type, because each search dialog returns a
            // differently typed PelrinixRefResult.
            PelrinixRefResult<BESakuinTms> targetTms;
            PelrinixRefResult<BESakuinRms> targetRms;
            PelrinixRefResult<BEEMSB> targetEmsb;
            PelrinixRefResult<BEEMST> targetEmst;
            PelrinixRefResult<BEEMS> targetEms;
            PelrinixRefResult<BEPJMS> targetPjms;
            // Several cases stack two KomokuID values onto one handler, so both IDs open the same
            // search. Every case copies the dialog status into e.DialogResult and writes a code
            // only when Target is not null; when no row is chosen, the existing text stays as it
            // is.
            switch (e.KomokuID)
            {
                // [C2011シリーズ目玉テーマ対応]得意先検索
                case KomokuID.TokuisakiRangeCodeSetting:
                    // Opens the customer index search with TokuisakiTms, a zero short argument,
                    // OnOffType.Off and the field's current code as its starting value. The
                    // returned TokuisakiCode goes into the control that was clicked.
                    targetTms = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.TokuisakiTms
                        , (short)0, OnOffType.Off, e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = targetTms.DialogStatus;
                    if (targetTms.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetTms.Target.TokuisakiCode);
                    }
                    break;
                // [C2011シリーズ目玉テーマ対応]仕入先検索
                case KomokuID.ShiresakiRangeCodeSetting:
                    // Works the same way as the customer case, but uses the supplier index
                    // (ShiresakiRms) and writes back ShiresakiCode.
                    targetRms = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.ShiresakiRms
                        , (short)0, OnOffType.Off, e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = targetRms.DialogStatus;
                    if (targetRms.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetRms.Target.ShiresakiCode);
                    }
                    break;
                // [6年目標対応]ｅＭｓ課税区分ＭＳＢ
                case KomokuID.TaxationCategoryMSB:
                case KomokuID.EMSIndTaxationCategoryMSB:
                    // Starts from the current code and writes the chosen emsb_kbn into the clicked
                    // control.
                    targetEmsb = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = targetEmsb.DialogStatus;
                    if (targetEmsb.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetEmsb.Target.emsb_kbn);
                    }
                    break;
                // [6年目標対応]ｅＭｓ個別課税ＭＳＴ
                case KomokuID.IndTaxationMST:
                case KomokuID.EMSIndTaxationMST:
                    // Same as the previous case, using the MST search and its emst_kbn field.
                    targetEmst = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Output);
                    e.DialogResult = targetEmst.DialogStatus;
                    if (targetEmst.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetEmst.Target.emst_kbn);
                    }
                    break;
                // [6年目標対応]ｅＭｓ課税区分
                case KomokuID.TaxationCategoryDenpyo:
                case KomokuID.EMSIndTaxationDenpyo:
                    // Searches with EmsId.Denpyo; unlike the MSB and MST searches, no
                    // BumonOutputType is passed.
                    targetEms = pelrinixRefDialog.ShowEms(BaseMultiOutputRange, e.ReferButton, EmsId.Denpyo, e.InitializeCode);
                    e.DialogResult = targetEms.DialogStatus;
                    if (targetEms.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetEms.Target.ems_kbn);
                    }
                    break;
                // [6年目標対応]ｅＭｓプロジェクト
                case KomokuID.ProjectDenpyo:
                case KomokuID.EMSIndTaxationProject:
                    // Opens the project search with OnOffType.Off and writes back pjms_code.
                    targetPjms = pelrinixRefDialog.ShowPjms(BaseMultiOutputRange, e.ReferButton, OnOffType.Off, e.InitializeCode);
                    e.DialogResult = targetPjms.DialogStatus;
                    if (targetPjms.Target != null)
                    {
                        this.SetCodeText(e.ClickControl, targetPjms.Target.pjms_code);
                    }
                    break;
                default:
                    // Any KomokuID not listed above falls through to the base handler unchanged.
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        #endregion

        #region キャプション初期表示処理

        /// <summary>
        /// 受注日を初期表示します。
        /// </summary>
        private void InitializeControlJuchubi()
        {
            // The calendar style comes from the system era setting. Both date ranges share one
            // first-focus setting from InputDateSetting.
            this.RangeDateJuchubi.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;
            this.RangeDateJuchubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Dates are carried as integers in both directions; RetrieveValueJuchubi copies
            // FromIntDate and ToIntDate back without conversion.
            this.RangeDateJuchubi.FromIntDate = this.ReportController.CurrentCondition.JuchubiFrom;
            this.RangeDateJuchubi.ToIntDate = this.ReportController.CurrentCondition.JuchubiTo;
        }

        /// <summary>
        /// 発注日を初期表示します。
        /// </summary>
        private void InitializeControlHachubi()
        {
            this.RangeDateHachubi.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;
            this.RangeDateHachubi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            this.RangeDateHachubi.FromIntDate = this.ReportController.CurrentCondition.HachubiFrom;
            this.RangeDateHachubi.ToIntDate = this.ReportController.CurrentCondition.HachubiTo;
        }

        /// <summary>
        /// 伝票Noを初期表示します。
        /// </summary>
        private void InitializeControlDojiDenpyoNo()
        {
            // The digit count and the maximum value are chosen together. Ketasu6 gives 6 digits up
            // to 999999, and any other setting gives 8 digits up to 99999999. These replace the
            // designer defaults of 8 and 99999999. This box is the only one that reads
            // JucHacDojiDenpyoNoKeta; the other two read DenpyoNoKeta.
            int maxLimit = 0;
            int maxLength = 0;

            // 伝票桁数によっての判別
            if (this.ReportController.SysInfo.JucHacDojiDenpyoNoKeta == DenpyoNoKetaType.Ketasu6)
            {
                maxLength = 6;
                maxLimit = 999999;
            }
            else
            {
                maxLength = 8;
                maxLimit = 99999999;
            }

            // 最大桁数
            this.RangeNumberBoxDojiNo.MaxLength = maxLength;
            // 最大値
            this.RangeNumberBoxDojiNo.MaxLimit = maxLimit;
            // 開始
            this.RangeNumberBoxDojiNo.TextFrom =  this.ReportController.CurrentCondition.DenpyoNoFrom.ToString();
            // 終了
            this.RangeNumberBoxDojiNo.TextTo = this.ReportController.CurrentCondition.DenpyoNoTo.ToString();
        }

        /// <summary>
        /// 受注Noを初期表示します。
        /// </summary>
        private void InitializeControlJuchuNo()
        {
            // Same 6-digit or 8-digit rule as the 伝票No box, but driven by SysInfo.DenpyoNoKeta.
            int maxLimit = 0;
            int maxLength = 0;

            // 伝票桁数によっての判別
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ketasu6)
            {
                maxLength = 6;
                maxLimit = 999999;
            }
            else
            {
                maxLength = 8;
                maxLimit = 99999999;
            }

            // 最大桁数
            this.RangeNumberBoxJucNo.MaxLength = maxLength;
            // 最大値
            this.RangeNumberBoxJucNo.MaxLimit = maxLimit;
            // 開始
            this.RangeNumberBoxJucNo.TextFrom = this.ReportController.CurrentCondition.JuchuNoFrom.ToString();
            // 終了
            this.RangeNumberBoxJucNo.TextTo = this.ReportController.CurrentCondition.JuchuNoTo.ToString();
        }

        /// <summary>
        /// 発注Noを初期表示します。
        /// </summary>
        private void InitializeControlChumonNo()
        {
            // Uses DenpyoNoKeta, as RangeNumberBoxJucNo does, so these two boxes always share the
            // same limits.
            int maxLimit = 0;
            int maxLength = 0;

            // 伝票桁数によっての判別
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ketasu6)
            {
                maxLength = 6;
                maxLimit = 999999;
            }
            else
            {
                maxLength = 8;
                maxLimit = 99999999;
            }

            // 最大桁数
            this.RangeNumberBoxHacNo.MaxLength = maxLength;
            // 最大値
            this.RangeNumberBoxHacNo.MaxLimit = maxLimit;
            // 開始
            this.RangeNumberBoxHacNo.TextFrom = this.ReportController.CurrentCondition.ChumonNoFrom.ToString();
            // 終了
            this.RangeNumberBoxHacNo.TextTo = this.ReportController.CurrentCondition.ChumonNoTo.ToString();
        }

        /// <summary>
        /// 処理区分を初期表示します。
        /// </summary>
        private void InitializeControlSyoriKubun()
        {
            // 発注・受注（Ｚ３１００）
            this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsZ3100);
            // 受注・発注（Ｚ３２００）
            this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsZ3200);
        }

        #endregion

        #region キャプション更新処理

        /// <summary>
        /// 受注日を更新します。
        /// </summary>
        private void RetrieveValueJuchubi()
        {
            // Copies the integer dates straight back. CheckErr's CompleteCurrent and Exchange
            // calls act on these controls separately from this copy.
            this.ReportController.CurrentCondition.JuchubiFrom = this.RangeDateJuchubi.FromIntDate;
            this.ReportController.CurrentCondition.JuchubiTo = this.RangeDateJuchubi.ToIntDate;
        }

        /// <summary>
        /// 発注日を更新します。
        /// </summary>
        private void RetrieveValueHachubi()
        {
            this.ReportController.CurrentCondition.HachubiFrom = this.RangeDateHachubi.FromIntDate;
            this.ReportController.CurrentCondition.HachubiTo = this.RangeDateHachubi.ToIntDate;
        }

        /// <summary>
        /// 伝票Noを更新します。
        /// </summary>
        private void RetrieveValueDojiDenpyoNo()
        {
            // 開始
            if (string.IsNullOrEmpty(this.RangeNumberBoxDojiNo.TextFrom))
            {
                // An empty box is stored as 0 rather than left unset.
                this.ReportController.CurrentCondition.DenpyoNoFrom = 0;
            }
            else
            {
                // int.Parse throws on any text that is not a plain integer, so a non-numeric value
                // here would raise an exception instead of returning false. Eight digits, at most
                // 99999999, fit within int's range.
                this.ReportController.CurrentCondition.DenpyoNoFrom = int.Parse(this.RangeNumberBoxDojiNo.TextFrom);
            }
            // 終了
            if (string.IsNullOrEmpty(this.RangeNumberBoxDojiNo.TextTo))
            {
                this.ReportController.CurrentCondition.DenpyoNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.DenpyoNoTo = int.Parse(this.RangeNumberBoxDojiNo.TextTo);
            }
        }

        /// <summary>
        /// 受注Noを更新します。
        /// </summary>
        private void RetrieveValueJuchuNo()
        {
            // 開始
            if (string.IsNullOrEmpty(this.RangeNumberBoxJucNo.TextFrom))
            {
                // Same empty-means-0 rule as for 伝票No, applied to the 受注No range.
                this.ReportController.CurrentCondition.JuchuNoFrom = 0;
            }
            else
            {
                // Parsed with int.Parse, just like the 伝票No range.
                this.ReportController.CurrentCondition.JuchuNoFrom = int.Parse(this.RangeNumberBoxJucNo.TextFrom);
            }
            // 終了
            if (string.IsNullOrEmpty(this.RangeNumberBoxJucNo.TextTo))
            {
                this.ReportController.CurrentCondition.JuchuNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.JuchuNoTo = int.Parse(this.RangeNumberBoxJucNo.TextTo);
            }
        }

        /// <summary>
        /// 発注Noを更新します。
        /// </summary>
        private void RetrieveValueChumonNo()
        {
            // 開始
            if (string.IsNullOrEmpty(this.RangeNumberBoxHacNo.TextFrom))
            {
                // Same empty-means-0 rule, applied to the 注文No range.
                this.ReportController.CurrentCondition.ChumonNoFrom = 0;
            }
            else
            {
                // The 注文No box feeds the ChumonNo fields, and its text is parsed the same way.
                this.ReportController.CurrentCondition.ChumonNoFrom = int.Parse(this.RangeNumberBoxHacNo.TextFrom);
            }
            // 終了
            if (string.IsNullOrEmpty(this.RangeNumberBoxHacNo.TextTo))
            {
                this.ReportController.CurrentCondition.ChumonNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.ChumonNoTo = int.Parse(this.RangeNumberBoxHacNo.TextTo);
            }
        }

        /// <summary>
        /// 処理区分を更新します。
        /// </summary>
        private void RetrieveValueSyoriKubun()
        {
            // Index 0 maps to IsZ3100 and index 1 to IsZ3200. This matches the order of the two
            // items added to ItemList in the designer and the order used in
            // InitializeControlSyoriKubun. Reordering the items would swap the flags.
            this.ReportController.CurrentCondition.IsZ3100 = this.MultiCheckBoxTarget.GetSelected(0);
            this.ReportController.CurrentCondition.IsZ3200 = this.MultiCheckBoxTarget.GetSelected(1);
        }

        #endregion
    }
}
