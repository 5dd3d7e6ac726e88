/*
 * Builds the H6200 condition dialog, which edits one set of receipt print conditions and shows one
 * of three panels (notification, collection, handwritten) according to the print type chosen in
 * the list box. InitializeFormItemValues copies ReportController.CurrentCondition,
 * ConditionCollection[0] and ReceiptCondition into the controls, and RetrieveFormItemValues copies
 * the control values back. CheckErr validates the inputs for the selected print type before
 * deferring to the base dialog's checks. OnCreateControl sizes number and code fields from
 * SysInfo, rebuilds the payment-type check lists and fills the input-user combo; the item order it
 * creates must match the fixed indices that the read and write methods use. Key handling sets
 * IsValidate, which the closing-day validator reads to decide whether a failed lookup blocks
 * leaving the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Code;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6200
{
    /// <summary>
    /// 条件ダイアログを表します。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 条件ダイアログの選択項目の入力チェックが正しく入力されたかどうかを判定する値を取得、設定します。
        /// </summary>
        /// <returns>正しく入力されている場合：true、正しく入力されていない場合：false。</returns>
        public bool IsValidate { get; set; }

        /// <summary>
        /// 列挙項目の状態を取得、設定します。
        /// </summary>
        /// <returns>エラー時：true エラー解消時：false</returns>
        private bool m_Error = false;
        
        /// <summary>
        /// ConditionDialogで使用するController
        /// </summary>
        private ReportController ReportController
        {
            // Casts the base class's controller to this report's ReportController. The constructor
            // only accepts that type; if the base held any other type, the cast would throw
            // InvalidCastException.
            get
            {
                return (ReportController) base.ReportController;
            }
        }

        ///得意先度記入複数コードセットの取得
        private IEnumerable<TormetoCodeSet> TokuisakiKobetsuTutiCodeSets
        {
            // Yields the notification panel's six customer code sets in screen order, lazily on
            // each enumeration. ClearTokuisakiTutiButton_Click walks this sequence to empty them.
            get
            {
                yield return CodeSet1;
                yield return CodeSet2;
                yield return CodeSet3;
                yield return CodeSet4;
                yield return CodeSet5;
                yield return CodeSet6;
            }
        }

        ///得意先度回収明細複数コードセットの取得
        private IEnumerable<TormetoCodeSet> TokuisakiKobetsuKaisyuCodeSets
        {
            // Yields the collection panel's six code sets, CodeSet7 to CodeSet12, in screen order.
            // ClearTokuisakiKaisyuButton_Click uses this sequence.
            get
            {
                yield return CodeSet7;
                yield return CodeSet8;
                yield return CodeSet9;
                yield return CodeSet10;
                yield return CodeSet11;
                yield return CodeSet12;
            }
        }

        /// <summary>
        /// 仮受金・前受金から振り替えた伝票の出力が可能かどうか判定
        /// </summary>
        private bool IsOutputFurikaeEnabled 
        {
            get
            { 
                // True when the first or third account item (Urikake or Maeuke, matching the
                // SetSelected order in InitializeFormItemValues) is checked. Kariuke checked alone
                // leaves the transfer-slip checkbox disabled.
                return (MultiCheckBoxOutputKamoku.GetSelected(0) || MultiCheckBoxOutputKamoku.GetSelected(2));
            }
        }

        /// <summary>
        ///メインフォームを親ウインドウとしたコンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Runs after the base constructor has received the controller, so the ReportController
            // property is usable from here on.
            this.InitializeComponent();
        }

        /// <summary>
        /// OutputCategoryTypeが変更されたときの処理
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            // Only forwards to the base; no category-specific handling is added here.
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// ダイアログ作成時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // The cancel button's caption depends on whether the dialog runs with the main form:
            // cancel when it does, close when it does not. ClickOkButton re-applies the close
            // caption after OK has been handled.
            if (this.ReportController.UseMainForm)
            {
                this.ButtonCancel.Text = "キャンセル";
            }
            else 
            {
                this.ButtonCancel.Text = "閉じる";
            }

            // Slip-number limits come from the system's configured digit count. Both locals stay 0
            // only until one of the branches below assigns them.
            BESysInfo sysInfo = this.ReportController.CurrentCondition.SysInfo;
            int maxDenpyoNo = 0;
            int maxDenpyoNoKeta = 0;

            // Any setting other than Six takes the eight-digit branch. Six gives a maximum of
            // 999999 with 6 digits; every other value gives 99999999 with 8.
            if(sysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
            {
                maxDenpyoNo = 999999;
                maxDenpyoNoKeta = 6;
            }
            else  //設定が8のとき
            {
                maxDenpyoNo = 99999999;
                maxDenpyoNoKeta= 8;
            }
            
            //伝票通番
            if(sysInfo.DenpyoFuban == DenpyoFubanType.Auto)
            {
                // With automatic numbering, PC numbering keyed by customer code still shows the
                // start-number box, but disabled, so the value is visible without being editable.
                // Every other automatic combination hides that box and its suffix label, and shows
                // the read-only text box prefilled by the designer instead.
                if(sysInfo.NyukinDenpyoNoFubanHoho == DenpyoNoFubanHohoType.PC && 
                   sysInfo.NyukinDenpyoNoFubanKijun == DenpyoNoFubanKijunType.TokuisakiCode)
                {
                    this.LabeledNumberBoxKaishuPrintStartNum.Visible = true;
                    this.LabeledNumberBoxKaishuPrintStartNum.Enabled = false;
                    this.LabeledTextBoxKaishuPrintStartNum.Visible = false;
                    this.LabelKaishuPrintStartNum.Visible = true;
                }
                else
                {
                    this.LabeledNumberBoxKaishuPrintStartNum.Visible = false;
                    this.LabeledNumberBoxKaishuPrintStartNum.Enabled = false;
                    this.LabeledTextBoxKaishuPrintStartNum.Visible = true;
                    this.LabelKaishuPrintStartNum.Visible = false;
                }
            }
            else
            {
                // Manual numbering: the start-number box is shown and editable, and the read-only
                // automatic text box is hidden.
                this.LabeledNumberBoxKaishuPrintStartNum.Visible = true;
                this.LabeledNumberBoxKaishuPrintStartNum.Enabled = true;
                this.LabeledTextBoxKaishuPrintStartNum.Visible = false;
                this.LabelKaishuPrintStartNum.Visible = true;
            }
            // Applied after all three branches, so the collection start number always follows the
            // digit count and maximum computed above, for example 6 digits and 999999.
            this.LabeledNumberBoxKaishuPrintStartNum.MaxLength = maxDenpyoNoKeta;
            this.LabeledNumberBoxKaishuPrintStartNum.MaxLimit = maxDenpyoNo;

            //日付の暦表示の設定
            this.RangeDateTsuchiNyukin.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Like the deposit-date range just above, the input-date range, the billing period and
            // the scheduled collection date take the era display style from the system settings.
            this.RangeDateTsuchiInputDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateKaishuKikan.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.LabeledDateKaisyuYoteibi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            
            // All four date controls take their initial focus element from the shared input-date
            // setting.
            this.RangeDateTsuchiNyukin.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateTsuchiInputDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateKaishuKikan.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.LabeledDateKaisyuYoteibi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The notification slip-number range and the handwritten start number get the same
            // digit and maximum limits as the collection start number.
            this.RangeNumberBoxTsuchiDenpyoNo.MaxLength = maxDenpyoNoKeta;
            this.RangeNumberBoxTsuchiDenpyoNo.MaxLimit = maxDenpyoNo;
            this.LabeledNumberBoxTegakiPrintStartNum.MaxLength = maxDenpyoNoKeta;
            this.LabeledNumberBoxTegakiPrintStartNum.MaxLimit = maxDenpyoNo;

            //担当者コードは設定桁数で入力を制限する
            this.RangeCodeSetKaishuStam.LimitLength = this.ReportController.SysInfo.TantosyaKeta;
            // The staff range just above is capped at the configured staff code length, and its
            // IME mode follows the per-item setting for staff codes.
            this.RangeCodeSetKaishuStam.ImeMode = this.ReportController.KomokuItemImeMode.TantousyaCode;
            
            //得意先コードは設定桁数しか入力できないようにする。
            this.CodeSet1.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            // All twelve customer code sets, starting with CodeSet1 just above, accept only as
            // many characters as the configured customer code length.
            this.CodeSet2.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet3.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet4.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet5.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet6.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet7.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet8.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet9.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet10.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet11.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            this.CodeSet12.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;

            //ImeMode設定
            this.CodeSet1.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            // The IME mode of every customer code set, beginning with CodeSet1 above, comes from
            // the per-item setting for customer codes.
            this.CodeSet2.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet3.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet4.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet5.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet6.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet7.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet8.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet9.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet10.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet11.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            this.CodeSet12.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;

            //入金種別を設定
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Clear();
            // After the designer items are cleared, the eight deposit types are re-added with
            // PaymentType keys and system-configured names passed through
            // ClTool.EscapeUseMnemonic. This order fixes indices 0 to 7 in
            // InitializeFormItemValues and RetrieveFormItemValues, so moving an Add here means
            // changing both of those methods as well.
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Genkin,           ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuGenkinMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Kogitte,           ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuKogiteMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Furikomi,          ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuFurikomiMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Tegata,            ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuTegataMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.SousaiNyukin,     ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuSosaiMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Nebiki,            ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuNebikiMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Sonota,            ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuSonotaMei), 10));
            MultiCheckBoxTsuchiNyukinSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.DensaiNyukin,      ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuDensaiMei), 10));

            // The collection list gets six of the same types, without Nebiki and Sonota. Its
            // indices therefore differ from the deposit list: index 5 is DensaiNyukin here but
            // Nebiki there, and CheckErr relies on indices 2, 4 and 5 of this list.
            MultiCheckKaisyuSyubetsu.ItemList.Clear();
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Genkin,       ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuGenkinMei), 10));
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Kogitte,       ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuKogiteMei), 10));
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Furikomi,      ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuFurikomiMei), 10));
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.Tegata,        ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuTegataMei), 10));
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.SousaiNyukin,  ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuSosaiMei), 10));
            MultiCheckKaisyuSyubetsu.ItemList.Add(new TormetoMultiCheckBox.Item(PaymentType.DensaiNyukin,  ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.NyukinSyubetsuDensaiMei), 10));
            
            //科目、入金種別のプログラム名を設定
            this.MultiCheckBoxOutputKamoku.ProgramName = this.ReportController.Caption;
            // Both checkbox lists receive the controller's caption as their program name.
            MultiCheckBoxTsuchiNyukinSyubetsu.ProgramName = this.ReportController.Caption;

            //担当者コンボボックス設定
            this.ComboBoxTanto.Items.Clear();
            // Item 0 is the "not specified" entry and users follow in UserList order, so combo
            // index = user list index + 1. InitializeFormItemValues and RetrieveFormItemValues
            // both apply this offset.
            this.ComboBoxTanto.Items.Add("※指定なし");
            this.ReportController.UserList.ForEach(delegate(BEAreaUser beUser)
            {
                // Only the cached name is shown; user ids are later resolved by position in
                // UserList, not by the displayed text.
                ComboBoxTanto.Items.Add(beUser.NameCache);
            });
            
            // The base creation runs after the limits and lists above are set up, and before the
            // clear-button margins below read the code sets' positions.
            base.OnCreateControl();

            //全得意先消去ボタン
            this.ClearTokuisakiTutiButton.Margin = new Padding(this.CodeSet6.Location.X + this.CodeSet6.Width - this.ClearTokuisakiTutiButton.Width,
                                                                this.ClearTokuisakiTutiButton.Margin.Top,
                                                                this.ClearTokuisakiTutiButton.Margin.Right,
                                                                this.ClearTokuisakiTutiButton.Margin.Bottom);

            // Like the notification button just above, the collection clear button gets a left
            // margin that lines up its right edge with the right edge of the panel's last code
            // set. With the designer values, CodeSet12 at X 312 plus width 108 minus the button's
            // 96 gives a left margin of 324, so the button ends at 420.
            this.ClearTokuisakiKaisyuButton.Margin = new Padding(this.CodeSet12.Location.X + this.CodeSet12.Width - this.ClearTokuisakiKaisyuButton.Width,
                                                                  this.ClearTokuisakiKaisyuButton.Margin.Top,
                                                                  this.ClearTokuisakiKaisyuButton.Margin.Right,
                                                                  this.ClearTokuisakiKaisyuButton.Margin.Bottom);
        }

        /// <summary>
        /// フォームLoad時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Only forwards to the base load handling.
            base.OnLoad(e);
        }

        /// <summary>
        /// OKボタンを押した場合の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first; the caption change and the reload below happen
            // after it.
            base.ClickOkButton();

            // When the dialog is not running with the main form, the cancel button becomes a close
            // button once OK has been handled.
            if (!this.ReportController.UseMainForm)
            {                
                this.ButtonCancel.Text = "閉じる";
            }

            // 出力不可の為、データベースの値に復帰
            if(this.OutputCategoryType == OutputCategoryType.Output && m_Error)
            {
                // When output was requested and m_Error is still true, the last CheckErr run
                // passed every check in this class. In that case the controls are reloaded from
                // the stored condition values.
                this.InitializeFormItemValues();
            }
        }

        /// <summary>
        /// フォームが閉じられる直前の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Resets IsValidate so that a later showing of the dialog starts in the non-validating
            // state.
            this.IsValidate = false;
            base.OnClosed(e);
        }

        /// <summary>
        /// キーの判定
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The key is split into its key code and its modifier bits; for example, Shift+Tab
            // yields k = Tab and m = Shift.
            Keys k = keyData & Keys.KeyCode;
            Keys m = keyData & Keys.Modifiers;

            // Forward moves are Tab or Return with any modifier other than exactly Shift, or the
            // Right and Down arrows; they mark the next validation as a real check. Only a bare
            // Shift counts as backward, so Ctrl+Tab is treated as forward.
            if (
                 (((k == Keys.Tab) || (k == Keys.Return)) && (m != Keys.Shift)) ||
                 (((k == Keys.Right) || (k == Keys.Down)))
               )
            {
                // Read by CodeSetShimebi_CodeTextValidating2, which cancels leaving the
                // closing-day field on a failed lookup only while this is true.
                IsValidate = true;
            }
            else if (
                     (((k == Keys.Tab) || (k == Keys.Return)) && (m == Keys.Shift)) ||
                     (((k == Keys.Left) || (k == Keys.Up)))
                    )
            {
                // Backward moves (Shift+Tab, Shift+Return, Left, Up) let the closing-day field be
                // left without a failed lookup blocking.
                IsValidate = false;
            }
            else if (keyData == Keys.F5)  //出力（OkButtonボタン）
            {
                // F5 must match with no modifiers. It clears IsValidate and clicks the OK button
                // programmatically; returning true stops further key processing.
                IsValidate = false;
                this.ButtonOK.PerformClick();
                return true;
            }

            // All other keys, and the navigation keys once the flag is set, continue through the
            // base dialog key handling.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 画面表示内容の初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            //発行条件
            PelrinixLabeledListBox.SelectedIndex = (int)this.ReportController.CurrentCondition.PrintType;

            //通知書について----------------
            this.RangeDateTsuchiNyukin.FromIntDate = this.ReportController.CurrentCondition.NyukinbiFrom == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.NyukinbiFrom;
            // Both deposit date bounds, including the From bound just above, are copied over; an
            // empty IntDate stays empty.
            this.RangeDateTsuchiNyukin.ToIntDate = this.ReportController.CurrentCondition.NyukinbiTo == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.NyukinbiTo;

            // Slip numbers are stored as integers and shown as text, so a stored 0 appears as "0".
            this.RangeNumberBoxTsuchiDenpyoNo.TextFrom = this.ReportController.CurrentCondition.DenpyoNoFrom.ToString();
            this.RangeNumberBoxTsuchiDenpyoNo.TextTo = this.ReportController.CurrentCondition.DenpyoNoTo.ToString();

            // The six notification customer slots map one to one onto TokuisakiKobetsu1 to 6, in
            // the same order RetrieveFormItemValues and CheckErr use.
            this.CodeSet1.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu1;
            this.CodeSet2.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu2;
            this.CodeSet3.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu3;
            this.CodeSet4.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu4;
            this.CodeSet5.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu5;
            this.CodeSet6.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu6;

            // Indices follow the designer's item order: 0 Urikake, 1 Kariuke, 2 Maeuke.
            this.MultiCheckBoxOutputKamoku.SetSelected(0, this.ReportController.CurrentCondition.IsOutputUrikake);
            this.MultiCheckBoxOutputKamoku.SetSelected(1, this.ReportController.CurrentCondition.IsOutputKariuke);
            this.MultiCheckBoxOutputKamoku.SetSelected(2, this.ReportController.CurrentCondition.IsOutputMaeuke);

            this.CheckBoxOutputFurikaeDenpyo.Checked = this.ReportController.CurrentCondition.IsOutputFurikaeDenpyo;
            // The transfer-slip checkbox keeps its stored checked value but is enabled only when
            // IsOutputFurikaeEnabled holds. This line must come after the SetSelected calls above
            // so it sees the restored account selection.
            this.CheckBoxOutputFurikaeDenpyo.Enabled = this.IsOutputFurikaeEnabled;

            // Indices 0 to 7 match the item order rebuilt in OnCreateControl, from Genkin through
            // DensaiNyukin.
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(0, this.ReportController.CurrentCondition.IsGenkinNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(1, this.ReportController.CurrentCondition.IsKogiteNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(2, this.ReportController.CurrentCondition.IsFurikomiNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(3, this.ReportController.CurrentCondition.IsTegataNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(4, this.ReportController.CurrentCondition.IsSosaiNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(5, this.ReportController.CurrentCondition.IsNebiki);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(6, this.ReportController.CurrentCondition.IsOtherNyukin);
            MultiCheckBoxTsuchiNyukinSyubetsu.SetSelected(7, this.ReportController.CurrentCondition.IsDensaiNyukin);

            // The input date range is copied directly, without the empty-date comparison used for
            // the deposit dates.
            this.RangeDateTsuchiInputDate.FromIntDate = this.ReportController.CurrentCondition.InputFrom;
            this.RangeDateTsuchiInputDate.ToIntDate = this.ReportController.CurrentCondition.InputTo;

            // A stored user id of 0 means "not specified" and selects the placeholder. Otherwise
            // FindIndex gives the user's list position, and 1 is added for the placeholder: a user
            // at position 2 selects item 3. An id missing from UserList gives -1 + 1 = 0, which is
            // the placeholder.
            if (this.ReportController.CurrentCondition.InputUser != 0)
            {
                this.ComboBoxTanto.SelectedIndex = this.ReportController.UserList.FindIndex(user => user.Id == ReportController.CurrentCondition.InputUser) + 1;
            }
            else
            {
                this.ComboBoxTanto.SelectedIndex = 0;
            }

            //締日情報の表示
            if (this.ReportController.ConditionCollection[0].ShimebiCode != 0)
            {
                // A nonzero closing-day code from the first condition in ConditionCollection is
                // shown with its name; 0 clears both fields.
                this.CodeSetKaishuShimebi.CodeText = this.ReportController.ConditionCollection[0].ShimebiCode.ToString();
                this.CodeSetKaishuShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;
            }
            else
            {
                this.CodeSetKaishuShimebi.CodeText = String.Empty;
                this.CodeSetKaishuShimebi.NameText = String.Empty;
            }

            //締日範囲にdisableの制御をかける
            this.UpdateSeikyuShimebi();

            // By this point the closing-day refresh just above has re-formatted the code and
            // enabled or disabled the billing period. The scheduled collection date follows, and
            // an empty date stays empty.
            this.LabeledDateKaisyuYoteibi.IntDate = this.ReportController.CurrentCondition.KaisyuYoteibi == IntDate.Empty ? IntDate.Empty : this.ReportController.CurrentCondition.KaisyuYoteibi;

            // The staff range bounds are copied as stored text.
            this.RangeCodeSetKaishuStam.FromCodeText = this.ReportController.CurrentCondition.SyuTantosyaFrom;
            this.RangeCodeSetKaishuStam.ToCodeText = this.ReportController.CurrentCondition.SyuTantosyaTo;

            // The collection customer slots CodeSet7 to 12 map to TokuisakiKobetsu7 to 12.
            this.CodeSet7.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu7;
            this.CodeSet8.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu8;
            this.CodeSet9.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu9;
            this.CodeSet10.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu10;
            this.CodeSet11.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu11;
            this.CodeSet12.CodeText = this.ReportController.CurrentCondition.TokuisakiKobetsu12;

            // Output items: 0 amount printing, 1 main staff, 2 scheduled collection date.
            this.MultiCheckBoxKaisyuTarget.SetSelected(0, this.ReportController.CurrentCondition.IsKingaku);
            this.MultiCheckBoxKaisyuTarget.SetSelected(1, this.ReportController.CurrentCondition.IsSyuTantosya);
            this.MultiCheckBoxKaisyuTarget.SetSelected(2, this.ReportController.CurrentCondition.IsKaisyuYoteibi);

            // Enum values are cast straight to combo indices, so the enums' numeric values must
            // follow the designer's item order starting at 0.
            this.LabeledComboBoxKaisyuType.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputKingaku;
            this.LabeledComboBoxKaisyuSite.SelectedIndex = (int)this.ReportController.CurrentCondition.SiteKingaku;

            // Indices 0 to 5 follow the six-item collection list built in OnCreateControl, so
            // index 5 is DensaiNyukin here.
            this.MultiCheckKaisyuSyubetsu.SetSelected(0, this.ReportController.CurrentCondition.IsGenkinKaisyu);
            this.MultiCheckKaisyuSyubetsu.SetSelected(1, this.ReportController.CurrentCondition.IsKogiteKaisyu);
            this.MultiCheckKaisyuSyubetsu.SetSelected(2, this.ReportController.CurrentCondition.IsFurikomiKaisyu);
            this.MultiCheckKaisyuSyubetsu.SetSelected(3, this.ReportController.CurrentCondition.IsTegataKaisyu);
            this.MultiCheckKaisyuSyubetsu.SetSelected(4, this.ReportController.CurrentCondition.IsSosaiKaisyu);
            this.MultiCheckKaisyuSyubetsu.SetSelected(5, this.ReportController.CurrentCondition.IsDensaiKaisyu);

            // Collection method indices: 0 Syukin, 1 Yuso, 2 other.
            this.MultiCheckBoxKaisyuHoho.SetSelected(0, this.ReportController.CurrentCondition.IsSyukin);
            this.MultiCheckBoxKaisyuHoho.SetSelected(1, this.ReportController.CurrentCondition.IsYuso);
            this.MultiCheckBoxKaisyuHoho.SetSelected(2, this.ReportController.CurrentCondition.IsOtherKaisyu);

            //手書き領収書について------------------------------

            this.LabeledNumberBoxKaishuPrintStartNum.NumberText = this.ReportController.CurrentCondition.StartDenpyoNoKaisyu.ToString();

            // The handwritten start number comes from StartDenpyoNoTegaki; the collection start
            // number just above comes from StartDenpyoNoKaisyu.
            this.LabeledNumberBoxTegakiPrintStartNum.NumberText = this.ReportController.CurrentCondition.StartDenpyoNoTegaki.ToString();            

            //共通項目
            this.MultiRadioButtonCommonYosi.SelectedIndex = (int)this.ReportController.ReceiptCondition.PaperType;

            // Paper type and memo location live in ReceiptCondition, which is shared by all print
            // types, and are mapped to radio indices by a direct cast.
            this.MultiRadioButtonCommonTekiyo.SelectedIndex = (int)this.ReportController.ReceiptCondition.SiteTekiyo;

            // Common output items: 0 contact name, 1 honorific, 2 own company name.
            this.MultiCheckBoxCommonTarget.SetSelected(0, this.ReportController.ReceiptCondition.IsSenpoTantosya);
            this.MultiCheckBoxCommonTarget.SetSelected(1, this.ReportController.ReceiptCondition.IsKeisyo);
            this.MultiCheckBoxCommonTarget.SetSelected(2, this.ReportController.ReceiptCondition.IsCompanyName);

            // Runs last, so the panel for the loaded print type is shown and the other panels are
            // hidden and disabled.
            this.OnSelectedTitleChange();
        }

        /// <summary>
        /// 画面の設定値を設定(タイトルによって設定値の扱いが違うため独自に実装)
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //まとめ入力用　（手書き用）
            this.LabeledNumberBoxKaishuPrintStartNum.CompleteValue();
            // CompleteValue runs on all three number boxes, including the collection one just
            // above, before their NumberText is parsed with int.Parse further down. int.Parse
            // throws on empty or non-numeric text.
            this.LabeledNumberBoxTegakiBusu.CompleteValue();
            this.LabeledNumberBoxTegakiPrintStartNum.CompleteValue();

            // The output category is taken from the radio index by a direct enum cast.
            this.ReportController.CurrentCondition.OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;

            //タイトル
            this.ReportController.CurrentCondition.PrintType = (BEReceipt.PrintType)PelrinixLabeledListBox.SelectedIndex;

            //通知書について----------------

            this.ReportController.CurrentCondition.NyukinbiFrom = this.RangeDateTsuchiNyukin.FromIntDate;
            // Deposit date bounds are copied back. Empty slip-number text becomes 0 and anything
            // else is parsed; for example, From "" and To "500" store 0 and 500.
            this.ReportController.CurrentCondition.NyukinbiTo = this.RangeDateTsuchiNyukin.ToIntDate;
            this.ReportController.CurrentCondition.DenpyoNoFrom = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxTsuchiDenpyoNo.TextFrom) == true ? 0 : int.Parse(this.RangeNumberBoxTsuchiDenpyoNo.TextFrom) ;
            this.ReportController.CurrentCondition.DenpyoNoTo = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxTsuchiDenpyoNo.TextTo) == true ? 0 : int.Parse(this.RangeNumberBoxTsuchiDenpyoNo.TextTo);

            // Customer slots are copied back as text, empty strings included.
            this.ReportController.CurrentCondition.TokuisakiKobetsu1 = this.CodeSet1.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu2 = this.CodeSet2.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu3 = this.CodeSet3.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu4 = this.CodeSet4.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu5 = this.CodeSet5.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu6 = this.CodeSet6.CodeText;

            //出力対象科目
            this.ReportController.CurrentCondition.IsOutputUrikake = this.MultiCheckBoxOutputKamoku.GetSelected(0);
            this.ReportController.CurrentCondition.IsOutputKariuke = this.MultiCheckBoxOutputKamoku.GetSelected(1);
            this.ReportController.CurrentCondition.IsOutputMaeuke = this.MultiCheckBoxOutputKamoku.GetSelected(2);

            // The transfer-slip flag is stored as checked even while the checkbox is disabled.
            this.ReportController.CurrentCondition.IsOutputFurikaeDenpyo = this.CheckBoxOutputFurikaeDenpyo.Checked;

            // Same 0 to 7 index order as in InitializeFormItemValues.
            this.ReportController.CurrentCondition.IsGenkinNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(0);
            this.ReportController.CurrentCondition.IsKogiteNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(1);
            this.ReportController.CurrentCondition.IsFurikomiNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(2);
            this.ReportController.CurrentCondition.IsTegataNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(3);
            this.ReportController.CurrentCondition.IsSosaiNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(4);
            this.ReportController.CurrentCondition.IsNebiki = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(5);
            this.ReportController.CurrentCondition.IsOtherNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(6);
            this.ReportController.CurrentCondition.IsDensaiNyukin = MultiCheckBoxTsuchiNyukinSyubetsu.GetSelected(7);

            // Input date bounds are stored as currently shown.
            this.ReportController.CurrentCondition.InputFrom = this.RangeDateTsuchiInputDate.FromIntDate;
            this.ReportController.CurrentCondition.InputTo = this.RangeDateTsuchiInputDate.ToIntDate;

            //入力担当者
            if (ComboBoxTanto.SelectedIndex != 0)
            {
                // Subtracting 1 undoes the placeholder offset, so item 3 stores UserList[2].Id.
                // Item 0 stores 0, meaning "not specified".
                this.ReportController.CurrentCondition.InputUser = ReportController.UserList[ComboBoxTanto.SelectedIndex - 1].Id;
            }
            else
            {
                this.ReportController.CurrentCondition.InputUser = 0;
            }

            //回収表のほうの条件設定

            //締日コード
            if (PelrinixStringTool.IsNullOrEmpty(this.CodeSetKaishuShimebi.NameText) == true)
            {
                //未入力時は0にする
                this.ReportController.CurrentCondition.ShimebiCode = 0;
            }
            else
            {
                // The closing day counts as entered only when its name is filled, i.e. after a
                // successful lookup; an empty name stores 0 whatever the code text is. Otherwise
                // the code text is parsed as a short, so "05" gives 5.
                this.ReportController.CurrentCondition.ShimebiCode = short.Parse(this.CodeSetKaishuShimebi.CodeText);
            }

            //テキストと算出される日付が異なった場合に備えてOKクリックの時点でDB由来の日付を設定する
            this.ReportController.CurrentCondition.SeikyuKikanFrom = (IntDate)this.RangeDateKaishuKikan.FromDate;
            // Both billing-period bounds are read from the range's FromDate and ToDate and cast to
            // IntDate.
            this.ReportController.CurrentCondition.SeikyuKikanTo = (IntDate)this.RangeDateKaishuKikan.ToDate;

            // The scheduled collection date, staff range and collection customer slots use the
            // same one-to-one mapping as InitializeFormItemValues.
            this.ReportController.CurrentCondition.KaisyuYoteibi = this.LabeledDateKaisyuYoteibi.IntDate;

            this.ReportController.CurrentCondition.SyuTantosyaFrom = this.RangeCodeSetKaishuStam.FromCodeText;
            this.ReportController.CurrentCondition.SyuTantosyaTo = this.RangeCodeSetKaishuStam.ToCodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu7 = this.CodeSet7.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu8 = this.CodeSet8.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu9 = this.CodeSet9.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu10 = this.CodeSet10.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu11 = this.CodeSet11.CodeText;
            this.ReportController.CurrentCondition.TokuisakiKobetsu12 = this.CodeSet12.CodeText;

            //出力項目
            this.ReportController.CurrentCondition.IsKingaku = MultiCheckBoxKaisyuTarget.GetSelected(0);
            // Output items 0 to 2. The amount type and location below are stored even when item 0
            // is unchecked and their combo boxes are disabled.
            this.ReportController.CurrentCondition.IsSyuTantosya = MultiCheckBoxKaisyuTarget.GetSelected(1);
            this.ReportController.CurrentCondition.IsKaisyuYoteibi = MultiCheckBoxKaisyuTarget.GetSelected(2);

            //印字する金額
            this.ReportController.CurrentCondition.OutputKingaku = (BEReceipt.OutputKingakuType)LabeledComboBoxKaisyuType.SelectedIndex;

            //印字する場所
            this.ReportController.CurrentCondition.SiteKingaku = (BEReceipt.OutputKingakuSite)LabeledComboBoxKaisyuSite.SelectedIndex;

            //出力対象入金種別
            this.ReportController.CurrentCondition.IsGenkinKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(0);
            // Collection type indices 0 to 5, with 5 as DensaiNyukin in this six-item list.
            this.ReportController.CurrentCondition.IsKogiteKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(1);
            this.ReportController.CurrentCondition.IsFurikomiKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(2);
            this.ReportController.CurrentCondition.IsTegataKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(3);
            this.ReportController.CurrentCondition.IsSosaiKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(4);
            this.ReportController.CurrentCondition.IsDensaiKaisyu = MultiCheckKaisyuSyubetsu.GetSelected(5);

            // Collection method indices 0 to 2.
            this.ReportController.CurrentCondition.IsSyukin = MultiCheckBoxKaisyuHoho.GetSelected(0);
            this.ReportController.CurrentCondition.IsYuso = MultiCheckBoxKaisyuHoho.GetSelected(1);
            this.ReportController.CurrentCondition.IsOtherKaisyu = MultiCheckBoxKaisyuHoho.GetSelected(2);

            //手書き領収書について------------------------------

            //1.印字伝票通番
            this.ReportController.CurrentCondition.StartDenpyoNoKaisyu = int.Parse(this.LabeledNumberBoxKaishuPrintStartNum.NumberText);
            //2.発行部数
            this.ReportController.CurrentCondition.OutputCount = int.Parse(this.LabeledNumberBoxTegakiBusu.NumberText);
            //3.　手書き用の伝票通番
            this.ReportController.CurrentCondition.StartDenpyoNoTegaki = int.Parse(this.LabeledNumberBoxTegakiPrintStartNum.NumberText);

            //共通項目
            this.ReportController.ReceiptCondition.PaperType = (BEReceipt.PaperType)this.MultiRadioButtonCommonYosi.SelectedIndex;

            // Common settings go to ReceiptCondition; indices are cast straight to enum values, as
            // in InitializeFormItemValues. The start numbers and copy count just above are parsed
            // after CompleteValue ran at the top of this method.
            this.ReportController.ReceiptCondition.SiteTekiyo = (BEReceipt.OutputTekiyoSite)this.MultiRadioButtonCommonTekiyo.SelectedIndex;
             
            // Common output items: 0 contact name, 1 honorific, 2 own company name.
            this.ReportController.ReceiptCondition.IsSenpoTantosya = this.MultiCheckBoxCommonTarget.GetSelected(0);
            this.ReportController.ReceiptCondition.IsKeisyo = this.MultiCheckBoxCommonTarget.GetSelected(1);
            this.ReportController.ReceiptCondition.IsCompanyName = this.MultiCheckBoxCommonTarget.GetSelected(2);
        }

        /// <summary>
        /// 保存データの呼び出し
        /// </summary>
        /// <param name="labeledfListBoxTitles"></param>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Selects the list item whose index equals the controller's TitleNo, cast to int.
            labeledfListBoxTitles.SelectedIndex = (int)this.ReportController.TitleNo;
        }

        /// <summary>
        /// 発行条件が変更されたときの処理
        /// </summary>
        /// <param name="labeledfListBoxTitles"></param>
        protected override void SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox labeledfListBoxTitles)
        {

            // Nothing happens when the selection equals the current print type or when it is
            // cleared to -1. This also covers the assignment in InitializeFormItemValues, which
            // sets the index to that same value.
            if (labeledfListBoxTitles.SelectedIndex == (int)this.ReportController.CurrentCondition.PrintType || labeledfListBoxTitles.SelectedIndex == -1)
            {
                return;
            }

            // The new type is written to the first condition of ConditionCollection. The panels
            // are then switched and the base's OK-clicked flag is cleared.
            this.ReportController.ConditionCollection[0].PrintType = (BEReceipt.PrintType)labeledfListBoxTitles.SelectedIndex;
            this.OnSelectedTitleChange();
            base.m_IsOkButtonClicked = false;
        }

        /// <summary>
        /// 発行条件が変更された際の各FlowLayoutPanelのEnabled、Visibileの設定
        /// </summary>
        private void OnSelectedTitleChange()
        {
            // 通知タイトルが選択された場合
            if (this.ReportController.CurrentCondition.PrintType == BEReceipt.PrintType.TsuchiTokutei)
            {
                // Notification type: only the notification panel is visible and enabled, the memo
                // location choice is enabled, and output type 0 can be selected.
                this.FlowLayoutPanelTuti.Enabled = true;
                this.FlowLayoutPanelTuti.Visible = true;

                this.FlowLayoutPanelKaisyu.Enabled = false;
                this.FlowLayoutPanelKaisyu.Visible = false;

                this.FlowLayoutPanelTegaki.Enabled = false;
                this.FlowLayoutPanelTegaki.Visible = false;

                this.MultiRadioButtonCommonTekiyo.Enabled = true;
                this.RadioOutputType.SetEnabled(0, true);
            }
            else if (this.ReportController.CurrentCondition.PrintType == BEReceipt.PrintType.Kaisyu)
            {
                // Collection type: only the collection panel is shown. The memo location choice is
                // disabled while output type 0 stays selectable.
                this.FlowLayoutPanelTuti.Enabled = false;
                this.FlowLayoutPanelTuti.Visible = false;

                this.FlowLayoutPanelKaisyu.Enabled = true;
                this.FlowLayoutPanelKaisyu.Visible = true;

                this.FlowLayoutPanelTegaki.Enabled = false;
                this.FlowLayoutPanelTegaki.Visible = false;

                this.MultiRadioButtonCommonTekiyo.Enabled = false;
                this.RadioOutputType.SetEnabled(0, true);
            }
            else
            {
                // Any other print type (the handwritten entry in the list box): only the
                // handwritten panel is shown. Output type 0 is disabled and the selection moves to
                // output type 1, so it does not stay on the disabled option.
                this.FlowLayoutPanelTuti.Enabled = false;
                this.FlowLayoutPanelTuti.Visible = false;

                this.FlowLayoutPanelKaisyu.Enabled = false;
                this.FlowLayoutPanelKaisyu.Visible = false;

                this.FlowLayoutPanelTegaki.Enabled = true;
                this.FlowLayoutPanelTegaki.Visible = true;

                this.MultiRadioButtonCommonTekiyo.Enabled = false;
                this.RadioOutputType.SetEnabled(0, false);
                this.RadioOutputType.SelectedIndex = 1;
            }
        }
        
        /// <summary>
        /// チェック項目のチェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckErr()
        {

            // m_Error is set here and cleared on every failure path below. It stays true only when
            // all checks in this method pass and base.CheckErr is reached; ClickOkButton reads it.
            this.m_Error = true;

            //日付の補完と範囲の入れ替え
            this.RangeDateKaishuKikan.CompleteCurrent();
            // The billing-period range is completed and then Exchange is called on it. The other
            // two ranges below get the same pair of calls, and the scheduled date is only
            // completed. All of this runs for every print type, before the switch.
            this.RangeDateKaishuKikan.Exchange();
            
            this.LabeledDateKaisyuYoteibi.Complete();

            this.RangeDateTsuchiInputDate.CompleteCurrent();
            this.RangeDateTsuchiInputDate.Exchange();

            this.RangeDateTsuchiNyukin.CompleteCurrent();
            this.RangeDateTsuchiNyukin.Exchange();

            // Checks depend on the stored print type; any type other than notification and
            // collection has no checks of its own here.
            switch (this.ReportController.CurrentCondition.PrintType)
            {
                case BEReceipt.PrintType.TsuchiTokutei:

                    //出力対象科目 
                    if (!this.MultiCheckBoxOutputKamoku.ErrCheckItem(true, "出力対象科目の指定が正しくありません。"))
                    {
                        // The account list must pass its own item check, which receives the
                        // message text. The first failure returns false without running later
                        // checks.
                        m_Error = false;
                        return false;
                    }

                    //出力対象入金種別
                    if (!this.MultiCheckBoxTsuchiNyukinSyubetsu.ErrCheckItem(true, "出力対象入金種別の指定が正しくありません。"))
                    {
                        // The deposit type list gets the same kind of check with its own message.
                        m_Error = false;
                        return false;
                    }
                    
                    //得意先度別記入欄の得意先コードチェック
                    List<TormetoCodeSet> codeSet1 = new List<TormetoCodeSet>();
                    // The six notification code sets are gathered in screen order so the loop can
                    // compare each one with the earlier ones.
                    codeSet1.Add(this.CodeSet1);
                    codeSet1.Add(this.CodeSet2);
                    codeSet1.Add(this.CodeSet3);
                    codeSet1.Add(this.CodeSet4);
                    codeSet1.Add(this.CodeSet5);
                    codeSet1.Add(this.CodeSet6);

                    // Each filled slot is checked in order; empty slots skip all checks.
                    for (int i = 0; i < codeSet1.Count; i++)
                    {
                        if (!PelrinixStringTool.IsNullOrEmpty(codeSet1[i].CodeText))
                        {
                            //得意先コードの重複チェック
                            for (int j = 0; j < i; j++)
                            {
                                // Only earlier slots are compared, so the later of two equal codes
                                // is reported and focused. For example, CodeSet2 and CodeSet5 both
                                // holding "100" fails at i = 4, j = 1 and focuses CodeSet5. An
                                // empty earlier slot never matches a filled one.
                                if (codeSet1[j].CodeText == codeSet1[i].CodeText)
                                {
                                    // Messages use the main form's title; as on every failure
                                    // path, m_Error is cleared before returning false.
                                    TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", this.ReportController.MainForm.Text);
                                    codeSet1[i].Focus();
                                    m_Error = false;
                                    return false;
                                }
                            }

                            //得意先コード存在チェック
                            var tmsResult = ReportController.GetTms(codeSet1[i].CodeText);
                            // GetTms looks up the code; a null or empty Target means the customer
                            // is not registered. The checks that follow examine only the first
                            // record.
                            if (tmsResult.Target == null || tmsResult.Target.Count == 0)
                            {
                                TormetoMessageBox.ShowExclamation(this,"得意先コードが未登録です。", this.ReportController.MainForm.Text);
                                codeSet1[i].Focus();
                                m_Error = false;
                                return false;
                            }

                            //請求先を持つ得意先は除外
                            if (tmsResult.Target[0].TorihikisakiCode != tmsResult.Target[0].SeikyusakiCode)
                            {
                                // A customer whose billing-party code differs from its own
                                // trading-partner code is rejected.
                                TormetoMessageBox.ShowExclamation(this,"請求先を持つ得意先は入力できません。", this.ReportController.MainForm.Text);
                                codeSet1[i].Focus();
                                m_Error = false;
                                return false;
                            }

                            //参照権限のない部門が設定されている得意先は除外
                            if (tmsResult.Target[0].BumonLockType == BumonLockType.Disable)
                            {
                                // A customer assigned to a department the user has no reference
                                // right to is rejected.
                                TormetoMessageBox.ShowExclamation(this, String.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.ReportController.MainForm.Text);
                                codeSet1[i].Focus();
                                m_Error = false;
                                return false;
                            }
                        }
                    }
                    

                    // All six notification slots passed; control continues to the base checks.
                    break;

                case BEReceipt.PrintType.Kaisyu:


                    //締日にも回収予定日にも入力がない場合は検索できない。
                    if (this.ReportController.CurrentCondition.ShimebiCode == 0)
                    {

                        // With no closing day stored, a scheduled collection date is required
                        // instead. With neither, a message is shown and focus moves to the
                        // closing-day field; a nonzero ShimebiCode skips this check.
                        if (this.LabeledDateKaisyuYoteibi.IntDate.IsEmpty() == true)
                        {
                            TormetoMessageBox.ShowExclamation(this, "請求締日または回収予定日を指定してください。", this.ReportController.MainForm.Text);
                            CodeSetKaishuShimebi.Focus();
                            m_Error = false;
                            return false;
                        }
                    }

                    //得意先度別記入欄の得意先コードチェック
                    List<TormetoCodeSet> codeSet2 = new List<TormetoCodeSet>();
                    // The collection slots CodeSet7 to 12 go through the same duplicate,
                    // existence, billing-party and department checks as the notification slots.
                    codeSet2.Add(this.CodeSet7);
                    codeSet2.Add(this.CodeSet8);
                    codeSet2.Add(this.CodeSet9);
                    codeSet2.Add(this.CodeSet10);
                    codeSet2.Add(this.CodeSet11);
                    codeSet2.Add(this.CodeSet12);

                    for (int i = 0; i < codeSet2.Count; i++)
                    {
                        if (!PelrinixStringTool.IsNullOrEmpty(codeSet2[i].CodeText))
                        {
                            //得意先コードの重複チェック
                            for (int j = 0; j < i; j++)
                            {
                                if (codeSet2[j].CodeText == codeSet2[i].CodeText)
                                {
                                    TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", this.ReportController.MainForm.Text);
                                    codeSet2[i].Focus();
                                    m_Error = false;
                                    return false;
                                }
                            }

                            //得意先コード存在チェック
                            var tmsResult = ReportController.GetTms(codeSet2[i].CodeText);
                            if (tmsResult.Target == null || tmsResult.Target.Count == 0)
                            {
                                TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", this.ReportController.MainForm.Text);
                                codeSet2[i].Focus();
                                m_Error = false;
                                return false;
                            }

                            //請求先を持つ得意先は除外
                            if (tmsResult.Target[0].TorihikisakiCode != tmsResult.Target[0].SeikyusakiCode)
                            {
                                TormetoMessageBox.ShowExclamation(this, "請求先を持つ得意先は入力できません。", this.ReportController.MainForm.Text);
                                codeSet2[i].Focus();
                                m_Error = false;
                                return false;
                            }

                            //参照権限のない部門が設定されている得意先は除外
                            if (tmsResult.Target[0].BumonLockType == BumonLockType.Disable)
                            {
                                TormetoMessageBox.ShowExclamation(this, String.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.ReportController.MainForm.Text);
                                codeSet2[i].Focus();
                                m_Error = false;
                                return false;
                            }

                            //指定された締日の得意先かチェック
                            if (PelrinixStringTool.IsNullOrEmpty(this.CodeSetKaishuShimebi.CodeText) == false)
                            {
                                // When a closing-day code is entered, the customer's billing
                                // closing day must equal it; code "05" accepts only customers
                                // whose SeikyuShimebi is 5. An empty code field skips this check.
                                if (tmsResult.Target[0].SeikyuShimebi != Convert.ToInt16(this.CodeSetKaishuShimebi.CodeText))
                                {
                                    TormetoMessageBox.ShowExclamation(this, string.Format("指定された締日の{0}ではありません。", "得意先"), this.ReportController.MainForm.Text);
                                    codeSet2[i].Focus();
                                    m_Error = false;
                                    return false;
                                }
                            }
                        }
                    }

                    //出力対象回収種別が未入力チェック
                    if (!this.MultiCheckKaisyuSyubetsu.ErrCheckItem(false, ""))
                    {
                        // The list check gets false and no text, and this dialog shows its own
                        // message when the collection type list fails.
                        TormetoMessageBox.ShowExclamation(this, "出力対象回収種別と回収方法を指定して下さい。", this.ReportController.MainForm.Text);
                        m_Error = false;
                        return false;
                    }

                    //振込・相殺・電債のいずれも指定がない場合は回収方法の指定が必須
                    if ( (!(this.MultiCheckKaisyuSyubetsu.GetSelected(2)))
                        && (!(this.MultiCheckKaisyuSyubetsu.GetSelected(4)))
                        && (!(this.MultiCheckKaisyuSyubetsu.GetSelected(5))))
                    {
                        // If none of indices 2, 4 and 5 (Furikomi, SousaiNyukin, DensaiNyukin in
                        // the six-item list) is checked, the collection method list must also
                        // pass. For example, Genkin alone requires a method, while Furikomi alone
                        // does not.
                        if (!this.MultiCheckBoxKaisyuHoho.ErrCheckItem(false, ""))
                        {
                            TormetoMessageBox.ShowExclamation(this,"回収方法を指定して下さい。", this.ReportController.MainForm.Text);
                            m_Error = false;
                            return false;
                        }
                    }

                    // Collection checks passed; any other print type reaches the base checks
                    // directly.
                    break;

            }

            // Reached only when all checks for the current type pass, leaving m_Error true.
            return base.CheckErr();
        }

        /// <summary>
        /// ステータスメッセージを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Only forwards to the base status message handling.
            base.SetStatusMessage(sender, e);
        }

        /// <summary>
        /// 印刷タイプが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Routes list box changes through the override that compares the selection with the
            // stored print type.
            this.SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }


        /// <summary>
        /// 得意先参照ボタンの表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinTms> refResult = new PelrinixRefResult<BESakuinTms>();
            // Opens the customer reference for trading-partner codes, starting from the event's
            // initial code. The dialog status is copied into the event args before the result is
            // returned.
            refResult = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.TorihikisakiCode, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Use);
            e.DialogResult = refResult.DialogStatus;

            return refResult;
        }

        /// <summary>
        /// 回収用担当者の参照表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private PelrinixRefResult<BEEMST> OnCodeSetClickReferButtonTanto(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            new PelrinixRefResult<BEEMST>();
            // Opens the staff reference owned by BaseMultiOutputRange rather than by the owner
            // argument, and returns its result unchanged.
            return pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Use);

        }

        /// <summary>
        /// 締日参照ボタンの表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private PelrinixRefResult<BESMB> OnCodeSetClickReferButtonShimebi(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            //締日参照ボタンをクリックした場合
            PelrinixRefResult<BESMB> refResult = new PelrinixRefResult<BESMB>();
            // Opens the closing-day reference anchored on the closing-day code set, for the
            // receipt application type.
            refResult = pelrinixRefDialog.ShowSmb(this.CodeSetKaishuShimebi, e.ReferButton, PelrinixKanApplicationType.Receipt, BumonOutputType.Use);

            // Returns null when the dialog was not confirmed with OK or nothing was picked; the
            // caller treats null as a cancel.
            if (refResult.DialogStatus != DialogResult.OK || refResult.Target == null)
            {
                return null;
            }

            // Loads the picked closing day through GetSmb with true; a false result also returns
            // null, so the caller cancels.
            if (!this.ReportController.GetSmb(refResult.Target.smb_smb, true))
            {
                return null;
            }

            return refResult;
        }

        /// <summary>
        /// 締日履歴参照ボタンの表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private  PelrinixRefResult<BESMBR> OnCodeSetClickReferButtonShimebiRireki(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, Int16 shimebi)
        {
            //締日入力済み
            new PelrinixRefResult<BESMBR>();
            // Opens the closing-day history reference for the given closing day, anchored on the
            // billing-period range.
            return pelrinixRefDialog.ShowSmbr(this.RangeDateKaishuKikan, e.ReferButton, PelrinixKanApplicationType.Receipt, shimebi);
        }

        /// <summary>
        /// 区分参照ボタンの表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        /// <param name="selectEms"></param>
        /// <returns></returns>
        private PelrinixRefResult<BEEMS> OnCodeSetClickReferButtonKubun(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, EmsId selectEms)
        {
            new PelrinixRefResult<BEEMS>();
            // Opens the category reference for the given EmsId, anchored on BaseMultiOutputRange,
            // with the event's initial code.
            return pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange, e.ReferButton, selectEms, e.InitializeCode);
        }


        #region 各コードセットのボタンクリック処理
        
        /// <summary>
        /// 締日参照ボタンを表示させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetShimebi_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Handler for the closing-day code set's reference button.
            TormetoCodeSet target = ((TormetoCodeSet)sender);

            RefDataEventArgs args = new RefDataEventArgs(KomokuID.smbShimebi, RefDataEventArgs.ClickControlType.CodeControl, target.ReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            
            // The helper returns null on cancel, on an empty pick, or when GetSmb fails.
            PelrinixRefResult<BESMB> refResult = this.OnCodeSetClickReferButtonShimebi(this.CodeSetKaishuShimebi, pelrinixRefDialog, args);

            if ((null != refResult) && (refResult.DialogStatus != DialogResult.Cancel))
            {
                // On success the code set shows the picked code and name, and UpdateSeikyuKikan
                // then reloads the billing period from the first condition.
                this.CodeSetKaishuShimebi.CodeText = refResult.Target.smb_smb.ToString();
                this.CodeSetKaishuShimebi.NameText = refResult.Target.smb_mei;

                //請求期間を更新する
                this.UpdateSeikyuKikan();
            }
            else
            {
                // Setting Cancel tells the code set that the reference produced no value.
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// 請求期間指定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSelectTerm_Click(object sender, EventArgs e)
        {
            // The period picker needs a stored closing day. With code 0 a message is shown and
            // focus returns to the closing-day field.
            if (this.ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "締日が未入力です。", this.ReportController.MainForm.Text);
                this.CodeSetKaishuShimebi.Focus();
                return;
            }

            RefDataEventArgs args = new RefDataEventArgs(KomokuID.smbShimebi, RefDataEventArgs.ClickControlType.CodeControl, this.ButtonKaishuKikan, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            
            // The closing day is read back from the code set text, so "05" becomes 5;
            // Convert.ToInt16 throws on non-numeric text.
            PelrinixRefResult<BESMBR> refResult = this.OnCodeSetClickReferButtonShimebiRireki(this.RangeDateKaishuKikan, pelrinixRefDialog, args, Convert.ToInt16(this.CodeSetKaishuShimebi.CodeText));

            if ((null != refResult) && (refResult.DialogStatus != DialogResult.Cancel))
            {
                // The chosen history row supplies the start and end billing dates.
                this.RangeDateKaishuKikan.FromIntDate = refResult.Target.smbr_sseiymd;
                this.RangeDateKaishuKikan.ToIntDate = refResult.Target.smbr_eseiymd;

                // ValidateChildren validates the range's inner controls. Focus then moves forward
                // to the next tab stop after the button, wrapping around if needed.
                this.RangeDateKaishuKikan.ValidateChildren();
                this.SelectNextControl((Control)sender, true, true, true, true);
            }
        }

        /// <summary>
        /// 請求得意先参照ボタンの表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKobetsu_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Shared by the reference buttons of all twelve customer code sets, so the target is
            // taken from the sender.
            TormetoCodeSet target = ((TormetoCodeSet)sender);

            RefDataEventArgs args = new RefDataEventArgs(KomokuID.crfTorihikisaki, RefDataEventArgs.ClickControlType.CodeControl, target.ReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BESakuinTms> refResult = this.OnCodeSetClickReferButtonTokui(target, pelrinixRefDialog, args);

            if ((null != refResult) && (refResult.DialogStatus != DialogResult.Cancel))
            {
                // The picked customer's code becomes the clicked code set's text; the other code
                // sets are left untouched.
                target.CodeText = refResult.Target.TokuisakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 回収担当者取得参照ボタンの表示（自）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKaishuStam_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // From-side handler of the main-staff range; the picked emst_kbn fills the From code.
            TormetoRangeCodeSet target = ((TormetoRangeCodeSet)sender);

            RefDataEventArgs args = new RefDataEventArgs(KomokuID.emstTantosha, RefDataEventArgs.ClickControlType.CodeControl, target.FromReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMST> refResult = this.OnCodeSetClickReferButtonTanto(target, pelrinixRefDialog, args);

            if ((null != refResult) && (refResult.DialogStatus != DialogResult.Cancel))
            {
                target.FromCodeText = refResult.Target.emst_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 回収担当者参照ボタンの表示（至）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKaishuStam_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // To-side counterpart; the picked emst_kbn fills the To code.
            TormetoRangeCodeSet target = ((TormetoRangeCodeSet)sender);
            RefDataEventArgs args = new RefDataEventArgs(KomokuID.emstTantosha, RefDataEventArgs.ClickControlType.CodeControl, target.ToReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMST> refResult = this.OnCodeSetClickReferButtonTanto(target, pelrinixRefDialog, args);

            if ((null != refResult) && (refResult.DialogStatus != DialogResult.Cancel))
            {
                target.ToCodeText = refResult.Target.emst_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion
        
        /// <summary>
        /// 締日IDの存在チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSetShimebi_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // The trimmed code is parsed as a 16-bit number and an empty field counts as 0.
            // Int16.Parse throws on non-numeric text; the designer restricts this field to numeric
            // input of length 2.
            string code = this.CodeSetKaishuShimebi.CodeText.Trim();
            short id = string.IsNullOrEmpty(code) ? (short)0 : Int16.Parse(code);

            //今までの入力チェックと同じままだと空欄を許してしまう
            if((id == this.ReportController.CurrentCondition.ShimebiCode) && (id != 0))
            {
                // An unchanged nonzero code restores the stored name and skips the lookup and the
                // billing-period refresh; IsValidate is still reset before returning.
                this.CodeSetKaishuShimebi.NameText = this.ReportController.CurrentCondition.ShimebiName;
                this.IsValidate = false;
                return;
            }
            
            //コードブランクなら
            if(id == 0)
            {
                // An empty or zero code clears the stored closing-day code and name.
                this.ReportController.CurrentCondition.ShimebiCode = 0;
                this.ReportController.CurrentCondition.ShimebiName = String.Empty;
            }
            else if(!this.ReportController.GetSmb(id, IsValidate) && IsValidate)
            {
                // Otherwise GetSmb loads the closing day, receiving IsValidate. Only a failed
                // lookup during forward navigation shows the stored name with an empty code and
                // cancels leaving the field; a failure while moving backward is let through.
                CodeSetKaishuShimebi.NameTextWithEmptyCode = this.ReportController.ConditionCollection[0].ShimebiName;
                e.Cancel = true;
            }

            // The flag is reset after every validation, and the code, name and billing period are
            // then refreshed from the first condition.
            this.IsValidate = false;
            this.UpdateSeikyuShimebi();
        }
        
        /// <summary>
        /// 締日IDがある場合に締め日に対応した請求期間を検索する
        /// </summary>
        private void UpdateSeikyuShimebi()
        {
            // With no closing day, the billing range and its picker button are disabled and the
            // code set is emptied.
            if (this.ReportController.ConditionCollection[0].ShimebiCode == 0)
            {
                this.RangeDateKaishuKikan.Enabled = false;
                this.ButtonKaishuKikan.Enabled = false;
                this.CodeSetKaishuShimebi.CodeText = String.Empty;
                this.CodeSetKaishuShimebi.NameText = String.Empty;
            }
            else
            {
                // The code is shown with two digits (5 becomes "05") together with the stored
                // name, and the billing period is then loaded.
                this.CodeSetKaishuShimebi.CodeText = String.Format("{0:00}", this.ReportController.ConditionCollection[0].ShimebiCode);
                this.CodeSetKaishuShimebi.NameText = this.ReportController.ConditionCollection[0].ShimebiName;
                this.UpdateSeikyuKikan();
            }
        }

        /// <summary>
        /// 締日にある場合締め日に対応する請求日を検索
        /// </summary>
        private void UpdateSeikyuKikan()
        {
            // Without a closing-day code there is no period to load, and the controls are left
            // unchanged.
            if (String.IsNullOrEmpty(this.CodeSetKaishuShimebi.CodeText))
            {
                return;
            }

            // Enables the range and its picker, then copies in the billing period stored in the
            // first condition.
            this.RangeDateKaishuKikan.Enabled = true;
            this.ButtonKaishuKikan.Enabled = true;
            this.RangeDateKaishuKikan.FromIntDate = this.ReportController.ConditionCollection[0].SeikyuKikanFrom;
            this.RangeDateKaishuKikan.ToIntDate = this.ReportController.ConditionCollection[0].SeikyuKikanTo;
        }

        /// <summary>
        /// 出力項目ボタンをクリックした際に状態を登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Delegates to the base ClickOutputItemButton.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 回収得意先度別出力のチェックボックス変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiCheckBoxKaisyuTarget_SelectedValueChanged(object sender, EventArgs e)
        {
            // The amount type and location combo boxes are enabled only while output item 0,
            // amount printing, is checked.
            if (MultiCheckBoxKaisyuTarget.GetSelected(0))
            {
                this.LabeledComboBoxKaisyuType.Enabled = true;
                this.LabeledComboBoxKaisyuSite.Enabled = true;
            }
            else
            {
                this.LabeledComboBoxKaisyuType.Enabled = false;
                this.LabeledComboBoxKaisyuSite.Enabled = false;
            }
        }

        /// <summary>
        /// 出力対象科目のチェックボックス変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiCheckBoxOutputKamoku_ItemCheckedChanged(object sender, MultiCheckItemEventArgs e)
        {
            // Re-evaluates the transfer-slip checkbox on every account item change; its checked
            // state is kept when it becomes disabled.
            this.CheckBoxOutputFurikaeDenpyo.Enabled = this.IsOutputFurikaeEnabled;
        }

        /// <summary>
        /// 入力された得意先を全て消去する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearTokuisakiTutiButton_Click(object sender, EventArgs e)
        {
            // Empties the six notification code sets through TokuisakiKobetsuTutiCodeSets. The
            // stored condition values change only when RetrieveFormItemValues runs.
            System.Linq.Enumerable.ToList(this.TokuisakiKobetsuTutiCodeSets).ForEach(delegate(TormetoCodeSet target)
            {
                target.CodeText = String.Empty;
            });
        }

        /// <summary>
        /// 入力された得意先を全て消去する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearTokuisakiKaisyuButton_Click(object sender, EventArgs e)
        {
            // Empties CodeSet7 to CodeSet12 the same way for the collection panel.
            System.Linq.Enumerable.ToList(this.TokuisakiKobetsuKaisyuCodeSets).ForEach(delegate(TormetoCodeSet target)
            {
                target.CodeText = String.Empty;
            });
        }
    }
}
