/*
 * Condition dialog for a report, with two parallel groups of inputs, one for Uri/Uriage and one
 * for Juc/Juchu. Each group has date ranges, a slip number range, a Bumon code range and twelve
 * code sets, plus shared output options. When the control is created, OnCreateControl reads
 * limits, calendar style and IME modes from the controller's SysInfo and KomokuItemImeMode, fills
 * the search condition collection, and sets the cancel caption from UseMainForm. After the base
 * call it aligns the two clear buttons with the twelfth code set of each group. ClickOkButton lets
 * the base class do the OK work, then puts the cancel caption back when the dialog is not hosted
 * by the main form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.ComboBox;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    /// <summary>
    /// 売上・受注伝票（品番別発送指図書）出力 の条件画面
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// このクラスで使うリソースを格納するコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passed to TitleNameSet in OnCreateControl just before the base call.
        /// </summary>
        private PelrinixLabeledListBox LabeledListBoxOutputCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanelUriage;
        private TormetoFlowLayoutPanel FlowLayoutPanelTokuisaki;
        /// <summary>
        /// Its MaxSearchConditionCount is set to 5 before it is initialized with SearchItemList in
        /// OnCreateControl.
        /// </summary>
        private PelrinixSearchConditionCollection SearchConditionCollection;
        /// <summary>
        /// Twelve Tokuisaki code sets, yielded in the order 1 to 12 by TokuisakiKobetsuCodeSets. In
        /// OnCreateControl each one gets the same LimitLength (SysInfo.TokuisakiKeta) and ImeMode
        /// (TokuisakiCode). The twelfth also fixes where ClearTokuisakiButton is placed.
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
        /// Twelve Chokusosaki code sets, yielded in the order 1 to 12 by
        /// ChokusosakiKobetsuCodeSets. In OnCreateControl each one gets LimitLength from
        /// SysInfo.ChokusosakiKeta and ImeMode from ChokusousakiCode. The twelfth also fixes where
        /// ClearChokusosakiButton is placed.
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
        /// <summary>
        /// RangeDateUri, RangeDateInputDateUri and their Juc counterparts all get the same
        /// CalendarStyle and FirstFocusItem in OnCreateControl.
        /// </summary>
        private TormetoRangeDate RangeDateUri;
        /// <summary>
        /// MaxLength and MaxLimit are not fixed here; OnCreateControl sets them from
        /// SysInfo.DenpyoNoKeta, the same way as for RangeNumberBoxJucNo.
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
        private TormetoMultiRadioButton MultiRadioButtonSealType;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoLabeledLine tormetoLabeledLine3;
        private PelrinixNumberBox NumberBoxCirculation;
        private TormetoLabel tormetoLabel3;
        private TormetoMultiCheckBox MultiCheckBoxTan;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine tormetoLabeledLine4;
        private TormetoLabel tormetoLabel4;
        private PelrinixNumberBox NumberBoxColumn;
        private TormetoLabel tormetoLabel2;
        private TormetoLabel tormetoLabel6;
        private PelrinixNumberBox NumberBoxRow;
        private TormetoLabel tormetoLabel5;
        private TormetoLabeledLine tormetoLabeledLine12;
        private TormetoLabeledLine tormetoLabeledLine11;
        private TormetoLabeledLine tormetoLabeledLine13;
        /// <summary>
        /// LimitLength is SysInfo.BumonKeta and MaxCodeLength is two more than that.
        /// RangeCodeSetJuchuTantoBumon is set up the same way.
        /// </summary>
        private PelrinixRangeCodeSet RangeCodeSetUriageTantoBumon;
        private PelrinixRangeCodeSet RangeCodeSetJuchuTantoBumon;
        /// <summary>
        /// Only the left margin of each clear button is changed at run time; the other three
        /// margins keep their designer values.
        /// </summary>
        private TormetoButton ClearTokuisakiButton;
        private TormetoButton ClearChokusosakiButton;

        /// <summary>
        /// The controller goes to the base class; the typed ReportController property below reads
        /// it back from there.
        /// </summary>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            // Creates the child controls held in the fields above. OnCreateControl dereferences
            // those fields, so they must exist by then.
            this.InitializeComponent();
        }

        /// <summary>
        /// Casts the base class's controller to this dialog's ReportController so that SysInfo,
        /// KomokuItemImeMode, InputDateSetting and UseMainForm can be read. The cast fails if the
        /// base returns a controller of another type.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// ＳＱＬのインクリメンタルサーチの条件項目リスト
        /// </summary>
        private List<SearchConditionItem> SearchItemList { get; set; }

        /// <summary>特定チェーン店（得意先固別１～１２）</summary>
        private IEnumerable<TormetoCodeSet> TokuisakiKobetsuCodeSets
        {
            // An iterator, so each enumeration yields the same twelve field values again,
            // CodeSetKobetsu1 first and CodeSetKobetsu12 last. Whatever the fields hold at that
            // moment is what it yields.
            get
            {
                yield return this.CodeSetKobetsu1;
                yield return this.CodeSetKobetsu2;
                yield return this.CodeSetKobetsu3;
                yield return this.CodeSetKobetsu4;
                yield return this.CodeSetKobetsu5;
                yield return this.CodeSetKobetsu6;
                yield return this.CodeSetKobetsu7;
                yield return this.CodeSetKobetsu8;
                yield return this.CodeSetKobetsu9;
                yield return this.CodeSetKobetsu10;
                yield return this.CodeSetKobetsu11;
                yield return this.CodeSetKobetsu12;
            }
        }

        /// <summary>特定直送先（直送先固別１～１２）</summary>
        private IEnumerable<TormetoCodeSet> ChokusosakiKobetsuCodeSets
        {
            // Works the same way as TokuisakiKobetsuCodeSets, over CodeSetChokusoKobetsu1 to
            // CodeSetChokusoKobetsu12 in that order.
            get
            {
                yield return this.CodeSetChokusoKobetsu1;
                yield return this.CodeSetChokusoKobetsu2;
                yield return this.CodeSetChokusoKobetsu3;
                yield return this.CodeSetChokusoKobetsu4;
                yield return this.CodeSetChokusoKobetsu5;
                yield return this.CodeSetChokusoKobetsu6;
                yield return this.CodeSetChokusoKobetsu7;
                yield return this.CodeSetChokusoKobetsu8;
                yield return this.CodeSetChokusoKobetsu9;
                yield return this.CodeSetChokusoKobetsu10;
                yield return this.CodeSetChokusoKobetsu11;
                yield return this.CodeSetChokusoKobetsu12;
            }
        }

        /// <summary>
        /// 出力帳票テーブルの値を変更した時に呼ばれます
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            // Adds nothing to the base handling.
            base.OnOutputCategoryChanged();
        }


        #region 標準メソッド（条件画面初期化時に呼ばれる）

        /// <summary>
        /// 条件画面が生成された時に呼ばれます
        /// </summary>
        protected override void OnCreateControl()
        {
            // Sets the cancel caption before anything else: キャンセル when UseMainForm is true, 閉じる
            // otherwise. ClickOkButton writes 閉じる again for the false case.
            if (ReportController.UseMainForm)
            {
                this.ButtonCancel.Text = "キャンセル";
            }
            else
            {
                this.ButtonCancel.Text = "閉じる";
            }
            this.SearchConditionCollection.MaxSearchConditionCount = 5;
            this.CreateSearchConditionItems();
            this.SearchConditionCollection.InitializeSearchConditionCollection(this.SearchItemList);

            // 伝票番号項目の桁数と上限を変更
            int iMax = 0, iKeta = 0;
            // Six means 6 digits with an upper bound of 999999. Any other DenpyoNoKeta value gives
            // 8 digits with an upper bound of 99999999. Both slip number ranges share these two
            // values.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
            {
                iKeta = 6;
                iMax = 999999;
            }
            else
            {
                iKeta = 8;
                iMax = 99999999;
            }

            // 売上
            this.RangeNumberBoxDenNo.MaxLength = iKeta;
            // MaxLength limits how many characters can be typed, and MaxLimit limits the value.
            // With 6 digits, 999999 is the largest number that fits, so the two agree.
            this.RangeNumberBoxDenNo.MaxLimit = iMax;
            // 受注
            this.RangeNumberBoxJucNo.MaxLength = iKeta;
            this.RangeNumberBoxJucNo.MaxLimit = iMax;

            // 部門（売上部門）
            this.RangeCodeSetUriageTantoBumon.LimitLength = this.ReportController.SysInfo.BumonKeta;
            // For example, with BumonKeta 4, LimitLength is 4 and MaxCodeLength is 6.
            this.RangeCodeSetUriageTantoBumon.MaxCodeLength = this.ReportController.SysInfo.BumonKeta + 2;
            this.RangeCodeSetUriageTantoBumon.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;
            // 部門（受注部門）
            this.RangeCodeSetJuchuTantoBumon.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.RangeCodeSetJuchuTantoBumon.MaxCodeLength = this.ReportController.SysInfo.BumonKeta + 2;
            this.RangeCodeSetJuchuTantoBumon.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            // 有効入力カレンダーを設定
            // （売上）
            this.RangeDateUri.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // All four date ranges get the same calendar style and first focus item. A new date
            // range on this dialog needs both lines to behave the same way.
            this.RangeDateUri.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // （受注）
            this.RangeDateJuc.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateJuc.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // （売上納入日）
            this.RangeDateInputDateUri.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateInputDateUri.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // （受注納入日）
            this.RangeDateInputDateJuc.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateInputDateJuc.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Each of the twelve Tokuisaki code sets gets the same length limit. Adding a
            // thirteenth means adding it here, in the ImeMode block below and in
            // TokuisakiKobetsuCodeSets.
            this.CodeSetKobetsu1.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu2.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu3.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu4.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu5.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu6.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu7.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu8.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu9.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu10.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu11.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSetKobetsu12.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;

            // All twelve use the TokuisakiCode IME mode.
            this.CodeSetKobetsu1.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu2.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu3.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu4.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu5.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu6.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu7.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu8.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu9.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu10.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu11.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSetKobetsu12.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;


            // The Chokusosaki code sets take their length from ChokusosakiKeta rather than
            // TokuisakiKeta.
            this.CodeSetChokusoKobetsu1.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu2.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu3.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu4.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu5.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu6.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu7.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu8.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu9.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu10.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu11.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;
            this.CodeSetChokusoKobetsu12.LimitLength = this.ReportController.SysInfo.ChokusosakiKeta;

            // All twelve use the ChokusousakiCode IME mode.
            this.CodeSetChokusoKobetsu1.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu2.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu3.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu4.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu5.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu6.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu7.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu8.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu9.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu10.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu11.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;
            this.CodeSetChokusoKobetsu12.ImeMode = this.ReportController.KomokuItemImeMode.ChokusousakiCode;

            // Called with the output condition list box before the base OnCreateControl runs.
            TitleNameSet(LabeledListBoxOutputCondition);

            // All of the settings above are applied before this base call. The clear button
            // margins below are worked out after it, from the code sets' Location and Width at
            // that moment.
            base.OnCreateControl();

            //クリアボタンの位置をあわせる
            ClearTokuisakiButton.Margin = new Padding(
                this.CodeSetKobetsu12.Location.X + this.CodeSetKobetsu12.Width - this.ClearTokuisakiButton.Width,
                this.ClearTokuisakiButton.Margin.Top,
                this.ClearTokuisakiButton.Margin.Right,
                this.ClearTokuisakiButton.Margin.Bottom
                );
            // The left margin is the twelfth code set's right edge (X + Width) minus the button's
            // width. So, from the same left origin, the button ends where the code set ends. For
            // example, X 20, Width 300 and a button width of 80 give a left margin of 240, and the
            // button spans 240 to 320. ClearTokuisakiButton above is handled the same way with
            // CodeSetKobetsu12.
            ClearChokusosakiButton.Margin = new Padding(
                this.CodeSetChokusoKobetsu12.Location.X + this.CodeSetChokusoKobetsu12.Width - this.ClearChokusosakiButton.Width,
                this.ClearChokusosakiButton.Margin.Top,
                this.ClearChokusosakiButton.Margin.Right,
                this.ClearChokusosakiButton.Margin.Bottom
                );
        }

        /// <summary>
        /// Does nothing beyond the base class's load handling.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region 標準メソッド（印刷ボタン、ブレビューボタン、EXCELボタンをクリックした時に呼ばれる） 
        /// <summary>
        /// Runs for the print, preview and Excel buttons, as the region title says. The base
        /// handling comes first, and the caption change happens only after it returns.
        /// </summary>
        protected override void ClickOkButton()
        {
            // 基底クラスの処理を呼び出す。
            base.ClickOkButton();

            // When the dialog is not hosted by the main form, the cancel button reads 閉じる again
            // once the base processing is done. When it is hosted, the caption is left as it is.
            if (!ReportController.UseMainForm)
            {
                ButtonCancel.Text = "閉じる";
            }
        }

        #endregion

    }
}
