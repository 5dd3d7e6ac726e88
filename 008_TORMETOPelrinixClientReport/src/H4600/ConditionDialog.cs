/*
 * Sets up a report condition dialog built on PelrinixReportConditionDialogBase. The constructor
 * styles the notes label. OnCreateControl does most of the work before handing over to the base
 * class: it sets field lengths, IME modes and calendar styles from the controller's SysInfo and
 * KomokuItemImeMode, fills the format combo box, and sets the search condition limit. After
 * base.OnCreateControl has laid the form out, it lines the two clear buttons up with the twelfth
 * code set of each group and resizes the form to fit its content. ClickOkButton and OnShown then
 * make small caption and height changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Handed to TitleNameSet in OnCreateControl.
        /// </summary>
        private PelrinixLabeledListBox LabeledListBoxOutputCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanelUriage;
        private TormetoFlowLayoutPanel FlowLayoutPanelTokuisaki;
        /// <summary>
        /// Its maximum item count is set to 5 in OnCreateControl, before
        /// InitializeSearchConditionCollection receives SearchItemList.
        /// </summary>
        private PelrinixSearchConditionCollection SearchConditionCollection;
        /// <summary>
        /// CodeSetKobetsu1 to 12 all get the same LimitLength (SysInfo.TokuisakiKeta) and the same
        /// ImeMode, and TokuisakiKobetsuCodeSets enumerates them in numeric order.
        /// </summary>
        private TormetoCodeSet CodeSetKobetsu1;
        private TormetoCodeSet CodeSetKobetsu2;
        private TormetoCodeSet CodeSetKobetsu3;
        private TormetoCodeSet CodeSetKobetsu4;
        private TormetoCodeSet CodeSetKobetsu5;
        private TormetoCodeSet CodeSetKobetsu6;
        private TormetoCodeSet CodeSetKobetsu7;
        private TormetoCodeSet CodeSetKobetsu8;
        private TormetoCodeSet CodeSetKobetsu9;
        private TormetoCodeSet CodeSetKobetsu10;
        private TormetoCodeSet CodeSetKobetsu11;
        private TormetoCodeSet CodeSetKobetsu12;
        private TormetoFlowLayoutPanel FlowLayoutPanelJuchu;
        private TormetoFlowLayoutPanel FlowLayoutPanelChokusosaki;
        /// <summary>
        /// CodeSetChokusoKobetsu1 to 12 mirror the Kobetsu group but use SysInfo.ChokusosakiKeta
        /// and the ChokusousakiCode IME mode; ChokusosakiKobetsuCodeSets enumerates them.
        /// </summary>
        private TormetoCodeSet CodeSetChokusoKobetsu1;
        private TormetoCodeSet CodeSetChokusoKobetsu2;
        private TormetoCodeSet CodeSetChokusoKobetsu3;
        private TormetoCodeSet CodeSetChokusoKobetsu4;
        private TormetoCodeSet CodeSetChokusoKobetsu5;
        private TormetoCodeSet CodeSetChokusoKobetsu6;
        private TormetoCodeSet CodeSetChokusoKobetsu7;
        private TormetoCodeSet CodeSetChokusoKobetsu8;
        private TormetoCodeSet CodeSetChokusoKobetsu9;
        private TormetoCodeSet CodeSetChokusoKobetsu10;
        private TormetoCodeSet CodeSetChokusoKobetsu11;
        private TormetoCodeSet CodeSetChokusoKobetsu12;
        private TormetoRangeDate RangeDateUri;
        /// <summary>
        /// Shares its digit count and upper limit with RangeNumberBoxJucNo; both come from
        /// SysInfo.DenpyoNoKeta in OnCreateControl.
        /// </summary>
        private PelrinixRangeNumberBox RangeNumberBoxDenNo;
        private TormetoLabeledComboBox LabeledComboBoxOrderUri;
        private TormetoCheckBox CheckBoxUnifyUri;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoLabeledComboBox LabeledComboBoxTargetDenUri;
        private TormetoCheckBox CheckBoxSendChokusosakiUri;
        private TormetoLabeledLine tormetoLabeledLine2;
        private TormetoRangeDate RangeDateInputDateUri;
        private TormetoRangeDate RangeDateJuc;
        private PelrinixRangeNumberBox RangeNumberBoxJucNo;
        private TormetoLabeledComboBox LabeledComboBoxOrderJuc;
        private TormetoCheckBox CheckBoxUnifyJuc;
        private TormetoLabeledLine tormetoLabeledLine6;
        private TormetoLabeledComboBox LabeledComboBoxTargetDenJuc;
        private TormetoCheckBox CheckBoxSendChokusosakiJuc;
        private TormetoLabeledLine tormetoLabeledLine7;
        private TormetoRangeDate RangeDateInputDateJuc;
        private TormetoLabeledComboBox LabeledComboBoxUserJuc;
        private TormetoLabeledComboBox LabeledComboBoxUserUri;
        private TormetoLabeledLine tormetoLabeledLine5;
        private TormetoLabeledLine tormetoLabeledLine8;
        private TormetoLabeledLine tormetoLabeledLine9;
        private TormetoLabeledLine tormetoLabeledLine10;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledLine tormetoLabeledLine4;
        /// <summary>
        /// Holds seven fixed entries at indexes 0 to 6, followed by one "F "-prefixed entry for
        /// each FormatList row.
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxFormat;
        private TormetoLabeledDate LabeledDateOkuribi;
        private TormetoLabeledNumberBox LabeledNumberBoxKoguchi;
        private TormetoLabeledTextBox LabeledTextBoxKiji1;
        private TormetoLabeledTextBox LabeledTextBoxKiji2;
        private TormetoLabeledTextBox LabeledTextBoxKiji3;
        private TormetoLabeledTextBox LabeledTextBoxKiji4;
        private TormetoLabeledTextBox LabeledTextBoxKiji5;
        private TormetoCheckBox CheckBoxOutputCompanyName;
        /// <summary>
        /// This plain label gets the default label style in the constructor and is given the height
        /// of LabeledTextBoxKiji1 in OnShown.
        /// </summary>
        private TormetoLabel LabelKiji;
        private PelrinixLabeledNumberBox LabeledNumberBoxBusu;
        private TormetoLabeledLine tormetoLabeledLine3;
        private TormetoLabeledLine tormetoLabeledLine11;
        private TormetoLabeledLine tormetoLabeledLine12;
        private PelrinixRangeCodeSet RangeCodeSetUriBumon;
        private PelrinixRangeCodeSet RangeCodeSetJucBumon;
        private TormetoCheckBox CheckBoxFormat;
        private TormetoCheckBox CheckBoxOutputOldSeino;
        private TormetoCheckBox CheckBoxOutputOldYamato;
        /// <summary>
        /// Its left margin is computed after layout so that its right edge lines up with
        /// CodeSetKobetsu12.
        /// </summary>
        private TormetoButton ClearTokuisakiButton;
        private TormetoButton ClearChokusosakiButton;

        /// <summary>
        /// Hides the base property with a typed view through an explicit cast. If the base holds
        /// another controller type, the cast throws InvalidCastException; a null value passes
        /// through as null.
        /// </summary>
        private ReportController ReportController { get { return (ReportController)base.ReportController; } }

        #region プロパティ
        /// <summary>検索条件項目コレクション</summary>
        private List<SearchConditionItem> SearchItemList { get; set; }

        /// <summary>得意先個別入力</summary>
        private IEnumerable<TormetoCodeSet> TokuisakiKobetsuCodeSets
        {
            // The iterator is lazy, so the fields are read each time the sequence is enumerated,
            // not when the property is accessed. Twelve items are yielded, from 1 through 12.
            get
            {
                yield return CodeSetKobetsu1;
                yield return CodeSetKobetsu2;
                yield return CodeSetKobetsu3;
                yield return CodeSetKobetsu4;
                yield return CodeSetKobetsu5;
                yield return CodeSetKobetsu6;
                yield return CodeSetKobetsu7;
                yield return CodeSetKobetsu8;
                yield return CodeSetKobetsu9;
                yield return CodeSetKobetsu10;
                yield return CodeSetKobetsu11;
                yield return CodeSetKobetsu12;
            }
        }

        /// <summary>直送先個別入力</summary>
        private IEnumerable<TormetoCodeSet> ChokusosakiKobetsuCodeSets
        {
            // Works the same way as TokuisakiKobetsuCodeSets: a lazy, ordered sequence of the
            // twelve CodeSetChokusoKobetsu fields.
            get
            {
                yield return CodeSetChokusoKobetsu1;
                yield return CodeSetChokusoKobetsu2;
                yield return CodeSetChokusoKobetsu3;
                yield return CodeSetChokusoKobetsu4;
                yield return CodeSetChokusoKobetsu5;
                yield return CodeSetChokusoKobetsu6;
                yield return CodeSetChokusoKobetsu7;
                yield return CodeSetChokusoKobetsu8;
                yield return CodeSetChokusoKobetsu9;
                yield return CodeSetChokusoKobetsu10;
                yield return CodeSetChokusoKobetsu11;
                yield return CodeSetChokusoKobetsu12;
            }
        }


        #endregion

        /// <summary>
        /// The controller goes to the base constructor; the ReportController property reads it back
        /// from there as the derived type.
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Runs before the styling lines below, because those lines read properties of
            // LabelKiji.
            InitializeComponent();

            // The notes label is a plain TormetoLabel, so it is given the dialog's default label
            // colours, border and gradient here to match the labeled controls.
            LabelKiji.ForeColor = DefaultLabelStyle.ForeColor;
            LabelKiji.BackColor = DefaultLabelStyle.BackColor;
            LabelKiji.BorderStyle = DefaultLabelStyle.BorderStyle;
            LabelKiji.GradientMode = DefaultLabelStyle.GradientMode;
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// Everything before base.OnCreateControl configures the controls; everything after it
        /// reads their laid-out positions and sizes, so the two halves must stay on their own sides
        /// of that call.
        /// </summary>
        protected override void OnCreateControl()
        {
            // The cancel button caption depends on UseMainForm; ClickOkButton sets the same
            // non-main-form caption again after OK.
            if (this.ReportController.UseMainForm)
            {
                ButtonCancel.Text = "キャンセル";
            }
            else
            {
                ButtonCancel.Text = "閉じる";
            }

            // 検索条件項目数
            SearchConditionCollection.MaxSearchConditionCount = 5;
            // 検索条件項目コレクション
            CreateSearchConditionItems();
            // 検索条件
            SearchConditionCollection.InitializeSearchConditionCollection(this.SearchItemList);

            // A DenpyoNoKeta of Six gives 6 digits with a maximum of 999,999. Every other value
            // falls into the else branch and gives 8 digits with a maximum of 99,999,999. Example:
            // Six gives MaxLength 6 and MaxLimit 999999 on both number ranges.
            int denNoLimit = 0;
            int denNoKeta = 0;
            if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
            {
                denNoKeta = 6;
                denNoLimit = 999999;
            }
            else
            {
                denNoKeta = 8;
                denNoLimit = 99999999;
            }

            // 伝票番号(抽出条件)
            this.RangeNumberBoxDenNo.MaxLength = denNoKeta;
            this.RangeNumberBoxDenNo.MaxLimit = denNoLimit;

            // 受注番号(抽出条件)
            this.RangeNumberBoxJucNo.MaxLength = denNoKeta;
            this.RangeNumberBoxJucNo.MaxLimit = denNoLimit;

            // 売上部門(抽出条件)
            RangeCodeSetUriBumon.LimitLength = ReportController.SysInfo.BumonKeta;
            // The Uri and Juc department ranges share the same SysInfo.BumonKeta length and the
            // same BumonCode IME mode.
            RangeCodeSetUriBumon.ImeMode = ReportController.KomokuItemImeMode.BumonCode;
            // 受注部門(抽出条件)
            RangeCodeSetJucBumon.LimitLength = ReportController.SysInfo.BumonKeta;
            RangeCodeSetJucBumon.ImeMode = ReportController.KomokuItemImeMode.BumonCode;


            // 入力日(抽出条件)
            this.RangeDateUri.CalendarStyle = ReportController.SysInfo.Nengo;
            // Every date control in the dialog uses SysInfo.Nengo for its calendar style and
            // InputDateSetting.FirstFocusCondition for its first focus item: the two date ranges,
            // the two input-date ranges and LabeledDateOkuribi.
            this.RangeDateUri.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
                      

            // 入力日(抽出条件)
            this.RangeDateJuc.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDateJuc.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;


            // 入力日時(抽出条件)
            this.RangeDateInputDateUri.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDateInputDateUri.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // 入力日時(抽出条件)
            this.RangeDateInputDateJuc.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDateInputDateJuc.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;


            // 送り日
            this.LabeledDateOkuribi.CalendarStyle = ReportController.SysInfo.Nengo;
            this.LabeledDateOkuribi.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;



            //得意先個別入力
            CodeSetKobetsu1.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu2.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu3.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu4.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu5.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu6.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu7.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu8.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu9.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu10.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu11.LimitLength = ReportController.SysInfo.TokuisakiKeta;
            CodeSetKobetsu12.LimitLength = ReportController.SysInfo.TokuisakiKeta;

            // Every Kobetsu code set gets the same TokuisakiCode IME mode, so the twelve fields
            // behave the same way.
            CodeSetKobetsu1.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu2.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu3.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu4.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu5.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu6.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu7.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu8.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu9.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu10.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu11.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetKobetsu12.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;

            //直送先個別入力
            CodeSetChokusoKobetsu1.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            // The twelve Chokusosaki code sets are limited by ChokusosakiKeta, not TokuisakiKeta.
            CodeSetChokusoKobetsu2.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu3.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu4.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu5.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu6.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu7.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu8.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu9.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu10.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu11.LimitLength = ReportController.SysInfo.ChokusosakiKeta;
            CodeSetChokusoKobetsu12.LimitLength = ReportController.SysInfo.ChokusosakiKeta;

            // The IME mode member is spelled ChokusousakiCode, which differs from the SysInfo
            // member ChokusosakiKeta.
            CodeSetChokusoKobetsu1.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu2.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu3.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu4.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu5.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu6.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu7.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu8.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu9.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu10.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu11.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;
            CodeSetChokusoKobetsu12.ImeMode = ReportController.KomokuItemImeMode.ChokusousakiCode;

            // 部数初期値
            this.LabeledNumberBoxBusu.Text = "1";
            // フォーマットリスト
            this.LabeledComboBoxFormat.Items.Clear();
            // The list is cleared first, so a second run of OnCreateControl rebuilds it rather
            // than adding duplicates. These seven fixed entries keep indexes 0 to 6.
            this.LabeledComboBoxFormat.Items.Add("佐川急便  一般");
            this.LabeledComboBoxFormat.Items.Add("ﾔﾏﾄ運輸   宅急便");
            this.LabeledComboBoxFormat.Items.Add("名鉄運輸  こぐま便");
            this.LabeledComboBoxFormat.Items.Add("西濃運輸  ｶﾝｶﾞﾙｰﾐﾆ便");
            this.LabeledComboBoxFormat.Items.Add("西濃運輸  ｶﾝｶﾞﾙｰ便");
            this.LabeledComboBoxFormat.Items.Add("福山通運");
            this.LabeledComboBoxFormat.Items.Add("郵便局    ゆうパック");

            // Each FormatList row adds "F " plus its ray_str0 after the fixed entries. Example:
            // two rows give nine items, with the added ones at indexes 7 and 8.
            ReportController.FormatList.ForEach(beRAY => this.LabeledComboBoxFormat.Items.Add("F " + beRAY.ray_str0));


            // Runs after the format list is filled and before base.OnCreateControl.
            TitleNameSet(LabeledListBoxOutputCondition);

            // The base class runs here, after all of the configuration above and before the layout
            // measurements below.
            base.OnCreateControl();

            // Casting Location to Size turns X into Width, so the left margin is the code set's X
            // plus its width minus the button width. Example: X 100, width 200 and a button width
            // of 80 give a margin of 220, putting the button's right edge at 300 if it starts at
            // the row's left edge.
            ClearTokuisakiButton.Margin = new System.Windows.Forms.Padding(((System.Drawing.Size)CodeSetKobetsu12.Location).Width + CodeSetKobetsu12.Width - ClearTokuisakiButton.Width, ClearTokuisakiButton.Margin.Top, ClearTokuisakiButton.Margin.Right, ClearTokuisakiButton.Margin.Bottom);
            // Applies the same alignment calculation to the Chokusosaki clear button, using
            // CodeSetChokusoKobetsu12.
            ClearChokusosakiButton.Margin = new System.Windows.Forms.Padding(((System.Drawing.Size)CodeSetChokusoKobetsu12.Location).Width + CodeSetChokusoKobetsu12.Width - ClearChokusosakiButton.Width, ClearChokusosakiButton.Margin.Top, ClearChokusosakiButton.Margin.Right, ClearChokusosakiButton.Margin.Bottom);

            // The target client height is the bottom of tormetoFlowLayoutPanel1, plus its
            // DPI-scaled edge overhang, plus an 18 px gap scaled for DPI, plus the OK button's
            // height and bottom margin, plus the status bar. All of these are read after layout
            // has run.
            int btn_cancel_height = ((System.Drawing.Size)tormetoFlowLayoutPanel1.Location).Height + tormetoFlowLayoutPanel1.Height + ControlTool.GetPixelByDpi(tormetoFlowLayoutPanel1.EdgeOverSize.Height) + ControlTool.GetPixelByDpi(18) + ButtonOK.Height + ButtonOK.Margin.Bottom + StatusBar.Height;
            // The frame size (Height minus ClientSize.Height) does not change, so subtracting the
            // difference sets the client height to the target. Example: a client height of 700 and
            // a target of 640 reduce Height by 60; a larger target gives a negative difference,
            // and the form grows.
            this.Height -= (this.ClientSize.Height - btn_cancel_height);
        }

        /// <summary>
        /// The base OK handling runs first; only after that is the cancel caption changed.
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // When UseMainForm is true, the caption set in OnCreateControl is left as it is.
            if (!this.ReportController.UseMainForm)
            {
                this.ButtonCancel.Text = "閉じる";
            }
        }

        /// <summary>
        /// Sizing happens here, while the form is being shown and after OnCreateControl has
        /// finished, so the text box height is read after creation and layout.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Gives the notes label the same height as the first Kiji text box.
            this.LabelKiji.Height = this.LabeledTextBoxKiji1.Height;

            // The base handling runs after the label is resized, so anything it does sees the new
            // height.
            base.OnShown(e);
        }
    }
}
