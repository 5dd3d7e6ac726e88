/*
 * Collects the print conditions for the H4400 report and passes them to its ReportController,
 * which holds the shared CurrentCondition and DeliveryCondition objects. OnCreateControl applies
 * system settings such as digit limits, calendar style and the conveni kit flag, and fills the
 * paper style, company name and user lists. InitializeFormItemValues then copies both condition
 * objects into the controls, and RetrieveFormItemValues copies them back. The OK, output item,
 * conveni and tax line buttons all call RetrieveFormItemValues before acting, so the controller
 * and any sub-dialog see what is on screen. The paper style selection decides which other controls
 * are enabled and which conveni mode the controller uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 印字条件画面です。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 得意先コードセットのリストを取得します。
        /// </summary>
        private IEnumerable<TormetoCodeSet> TokuisakiCodeSets
        {
            // Yields the twelve customer code boxes in screen order, CodeSet1 first. Each
            // enumeration reads the fields again, so callers always get the current control
            // instances.
            get
            {
                yield return CodeSet1;
                yield return CodeSet2;
                yield return CodeSet3;
                yield return CodeSet4;
                yield return CodeSet5;
                yield return CodeSet6;
                yield return CodeSet7;
                yield return CodeSet8;
                yield return CodeSet9;
                yield return CodeSet10;
                yield return CodeSet11;
                yield return CodeSet12;
            }
        }

        /// <summary>
        /// 出力制御クラスを取得します。
        /// </summary>
        private ReportController ReportController
        {
            // Casts the base class's controller to this report's type. This relies on the
            // constructor having passed a ReportController to the base.
            get { return (ReportController)base.ReportController; }
        }

        #region Public
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="controller">出力制御</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Must run first because it creates LabelTms and every other control used below.
            InitializeComponent();
            
            // Set after InitializeComponent so these values replace the designer's label
            // appearance; the back color comes from DefaultLabelStyle.
            this.LabelTms.TopAlign = false;
            this.LabelTms.BackColor = DefaultLabelStyle.BackColor;
        }
        #endregion

        #region Protected

        /// <summary>
        /// 出力区分を変更した際の処理。
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// 描画を行います。
        /// </summary>
        protected override void OnCreateControl()
        {
            // The cancel button reads "キャンセル" when the main form is used and "閉じる" otherwise.
            // ClickOkButton sets "閉じる" again after a non-print OK when there is no main form.
            if (ReportController.UseMainForm)
            {
                ButtonCancel.Text = "キャンセル";
            }
            else
            {
                ButtonCancel.Text = "閉じる";
            }
            // The conveni button is shown only when the conveni kit is On. Its Enabled state is
            // set separately by the paper style handler.
            ButtonConveni.Visible = ReportController.SysInfo.Convenikit == OnOffType.On;

            // Both date ranges take the calendar style and first focus item from the controller's
            // settings, replacing the designer's Nengo style.
            RangeDateTerm.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDateTerm.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            
            RangeDateUriagebi.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDateUriagebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            
            // A Six setting gives 6 digits with an upper limit of 999999, and any other setting
            // gives 8 digits with 99999999. Both limits fit in an int, which
            // RetrieveFormItemValues relies on when it parses the text.
            int maxDenpyoNo;
            int maxLength; 
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
            {
                maxLength = 6;
                maxDenpyoNo = 999999;
            }
            else
            {
                maxLength = 8;
                maxDenpyoNo = 99999999;
            }
            RangeNumberBoxDenpyoNo.MaxLength = maxLength;
            RangeNumberBoxDenpyoNo.MaxLimit = maxDenpyoNo;

            // The department code length comes from system settings, replacing the designer's
            // value of 6.
            RangeCodeSetBumon.LimitLength = this.ReportController.SysInfo.BumonKeta;
            RangeCodeSetBumon.ImeMode = this.ReportController.KomokuItemImeMode.BumonCode;

            // Every customer box gets the system's customer code length, replacing the designer's
            // 13. The twelve boxes must stay in step, because CheckErr compares their texts with
            // one another.
            CodeSet1.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet2.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet3.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet4.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet5.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet6.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet7.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet8.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet9.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet10.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet11.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSet12.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;

            // The display and value members are set before DataSource. This makes SelectedValue
            // return PrintTypeValue, which other code unboxes as a short.
            ComboBoxPaperStyle.DisplayMember = "ItemName";
            ComboBoxPaperStyle.ValueMember = "PrintTypeValue";

            // The bound list takes the place of the designer's fixed items.
            // InitializeFormItemValues casts DataSource back to List<PaperStyleComboItem>, so the
            // factory's result must keep that type.
            ComboBoxPaperStyle.DataSource = PaperStyleFactory.CreateNohinsyoComboItem(this.ReportController.SysInfo, this.ReportController.FormatList, this.ReportController.YoshiGroupList);

            // Only the members are set here; the items are bound later by the paper style handler,
            // according to the selected print type.
            ComboBoxLineStyle.DisplayMember = "ItemName";
            ComboBoxLineStyle.ValueMember = "PrintTypeValue";

            // The index order matters: 0 is "印字しない", 1 is "得意先設定で印字する", and each SenderList entry
            // follows in list order. The index is cast to and from CompNameTypeOutput, so the enum
            // must follow the same order.
            ComboBoxFormat.Items.Clear();
            ComboBoxFormat.Items.Add("印字しない");
            ComboBoxFormat.Items.Add("得意先設定で印字する");
            ReportController.SenderList.ForEach(beSyamei => ComboBoxFormat.Items.Add(beSyamei.SyameiTitle));

            // Index 0 means no user, and UserList[i] sits at index i + 1. The +1 and −1 offsets in
            // InitializeFormItemValues and RetrieveFormItemValues depend on this layout.
            ComboBoxTanto.Items.Clear();
            ComboBoxTanto.Items.Add("※指定なし");
            ReportController.UserList.ForEach(beUser => ComboBoxTanto.Items.Add(beUser.NameCache));

            // The clear button's margin below is computed after this call, from CodeSet12's
            // position. With the designer layout, X 324 + width 108 − button width 96 gives a left
            // margin of 336, so the button's right edge lands at 432.
            base.OnCreateControl();

            // 全得意先消去ボタンの位置を最後の得意先コードの右端に揃えます。
            ClearTokuisakiButton.Margin = new Padding(CodeSet12.Location.X + CodeSet12.Width - ClearTokuisakiButton.Width, ClearTokuisakiButton.Margin.Top, ClearTokuisakiButton.Margin.Right, ClearTokuisakiButton.Margin.Bottom);
        }

        /// <summary>
        /// Load イベント。  
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        ///「OK」ボタンの機能を実行します。
        /// </summary>
        protected override void ClickOkButton()
        {
            // Printing without print permission stops here with CheckValue false and no message,
            // before any validation runs.
            if (OutputCategoryType == OutputCategoryType.Print
                && ReportController.HasPermission(PelrinixPermTypes.Print) == false)
            {
                CheckValue = false;
                return;
            }

            // データチェック
            if (CheckErr() == false)
            {
                // CheckErr has already shown its own message and moved focus to the failing box.
                CheckValue = false;
                return;
            }


            // With the conveni kit on and paper style 6 or 7 (the values the paper style handler
            // maps to Conveni and Postal), a customer code length of 7 or more combined with an
            // Undecided KigyoJoho1 blocks output. For example, TokuisakiKeta 8 with Undecided is
            // rejected, while TokuisakiKeta 6 passes.
            if (ReportController.SysInfo.Convenikit == OnOffType.On)
            {
                if ((short)ComboBoxPaperStyle.SelectedValue == 6
                    || (short)ComboBoxPaperStyle.SelectedValue == 7)
                {
                    if (ReportController.SysInfo.TokuisakiKeta >= 7
                        && ReportController.SysInfo.ConveniKigyoJoho1 == BEKihonJoho.KigyoJoho1Type.Undecided)
                    {
                        TormetoMessageBox.ShowExclamation(this, "得意先コードが6桁をオーバーしているため、この帳票はプリントできません。" + Environment.NewLine + "会社基本情報の登録で設定を変更してください。", ReportController.Caption);
                        ComboBoxPaperStyle.Focus();
                        CheckValue = false;
                        return;
                    }
                }
            }

            // The screen values are copied into CurrentCondition only after every check has
            // passed, so a rejected OK leaves the condition unchanged.
            RetrieveFormItemValues();

            // Uses the print type that RetrieveFormItemValues has just stored.
            ReportController.SetPrintType(ReportController.CurrentCondition.PrintTypeOutput);

            // 「OK」ボタンがクリックされた
            m_IsOkButtonClicked = true;

            // IsConditionChanged runs before CloneCurrentCondition refreshes the copy, and
            // ClearForm is called only when it reports a change.
            if (ReportController.IsConditionChanged())
            {
                ReportController.ClearForm();
            }

            ReportController.CloneCurrentCondition();

            // 印刷の場合
            if (OutputCategoryType == OutputCategoryType.Print)
            {
                // 出力条件画面を表示します。
                ReportController.ShowOutputConditionDialog(this, OutputMethodType.Default);

                // CheckValue is set false once the output condition dialog returns, as on the
                // rejected paths above.
                CheckValue = false;
            }
            else
            {
                // For preview and other non-print output without a main form, the cancel button
                // becomes "閉じる", as in OnCreateControl.
                if (!ReportController.UseMainForm)
                {
                    ButtonCancel.Text = "閉じる";
                }
            }
        }

        #region フォーム情報表示/取得

        /// <summary>
        /// 条件情報から画面に値を初期化する時、行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are loaded first, then this report's own fields.
            base.InitializeFormItemValues();

            // 発行対象情報
            RangeDateUriagebi.FromIntDate = (ReportController.CurrentCondition.UriagebiFrom == IntDate.Empty)
                ? IntDate.Empty : ReportController.CurrentCondition.UriagebiFrom;
            RangeDateUriagebi.ToIntDate = (ReportController.CurrentCondition.UriagebiTo == IntDate.Empty)
                ? IntDate.Empty : ReportController.CurrentCondition.UriagebiTo;
            // Zero is shown as "0", not as empty text. RetrieveFormItemValues turns empty text
            // back into 0, so 0 survives the round trip either way.
            RangeNumberBoxDenpyoNo.TextFrom = ReportController.CurrentCondition.DennoFrom.ToString();
            RangeNumberBoxDenpyoNo.TextTo = ReportController.CurrentCondition.DennoTo.ToString();
            RangeCodeSetBumon.FromCodeText = ReportController.CurrentCondition.TantoBumonFrom;
            RangeCodeSetBumon.ToCodeText = ReportController.CurrentCondition.TantoBumonTo;

            // The twelve TokuisakiKobetsu slots map one to one onto the boxes.
            // RetrieveFormItemValues uses the same order.
            CodeSet1.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu1;
            CodeSet2.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu2;
            CodeSet3.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu3;
            CodeSet4.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu4;
            CodeSet5.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu5;
            CodeSet6.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu6;
            CodeSet7.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu7;
            CodeSet8.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu8;
            CodeSet9.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu9;
            CodeSet10.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu10;
            CodeSet11.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu11;
            CodeSet12.CodeText = ReportController.CurrentCondition.TokuisakiKobetsu12;
            // The IME mode is reapplied each time a condition is loaded, taken from the
            // controller's KomokuItemImeMode setting.
            CodeSet1.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet2.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet3.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet4.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet5.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet6.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet7.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet8.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet9.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet10.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet11.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSet12.ImeMode = ReportController.KomokuItemImeMode.TokuisakiCode;

            RangeDateTerm.FromIntDate = ReportController.CurrentCondition.InputFrom;
            RangeDateTerm.ToIntDate = ReportController.CurrentCondition.InputTo;

            // A stored user is looked up by Id and shifted past the "※指定なし" entry. A user at list
            // position 2 gets index 3, and an Id not found gives FindIndex −1 + 1 = 0, which falls
            // back to no user.
            if (ReportController.CurrentCondition.InputUser != 0)
            {
                ComboBoxTanto.SelectedIndex = ReportController.UserList.FindIndex(user => user.Id == ReportController.CurrentCondition.InputUser) + 1;
            }
            else
            {
                ComboBoxTanto.SelectedIndex = 0;
            }

            // A stored print type that is not among the items built for the current settings falls
            // back to 1. Setting SelectedValue can raise SelectedIndexChanged, whose handler binds
            // the line style list before the index is set below.
            if ((ComboBoxPaperStyle.DataSource as List<PaperStyleComboItem>).Exists(be => be.PrintTypeValue == ReportController.CurrentCondition.PrintTypeOutput))
            {
                ComboBoxPaperStyle.SelectedValue = ReportController.CurrentCondition.PrintTypeOutput;
            }
            else
            {
                ComboBoxPaperStyle.SelectedValue = (short)1;
            }
            // Print type 1 keeps its row setting in PrintRow and every other type in
            // PrintRowNewCut. The choice follows CurrentCondition.PrintTypeOutput, as in
            // RetrieveFormItemValues.
            if (ReportController.CurrentCondition.PrintTypeOutput == 1)
            {
                ComboBoxLineStyle.SelectedIndex = (int)ReportController.DeliveryCondition.PrintRow;
            }
            else
            {
                ComboBoxLineStyle.SelectedIndex = (int)ReportController.DeliveryCondition.PrintRowNewCut;
            }

            CheckBoxFormat.Checked = ReportController.CurrentCondition.IsOnlyThisForm;

            // These enum-to-index casts rely on the item order built in OnCreateControl and in the
            // designer's three-item direct list.
            ComboBoxFormat.SelectedIndex = (int)ReportController.DeliveryCondition.OutputCompanyName;
            LabeledComboBoxDirect.SelectedIndex = ReportController.CurrentCondition.ChokusoDenpyo;
            CheckBoxDirect.Checked = ReportController.DeliveryCondition.IsSendChokusosaki;

        }

        /// <summary>
        /// 画面に入力されている条件項目の値を内部情報に取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            #region BEPelrinixConditionBase クラス

            // The radio index is cast straight to OutputCategoryType, so the radio button order
            // must match the enum.
            ReportController.CurrentCondition.OutputCategoryType = (OutputCategoryType)RadioOutputType.SelectedIndex;

            #endregion

            #region BEH4400Condition クラス

            ReportController.CurrentCondition.UriagebiFrom = RangeDateUriagebi.FromIntDate;
            ReportController.CurrentCondition.UriagebiTo = RangeDateUriagebi.ToIntDate;
            // Empty text becomes 0, and anything else goes through int.Parse, which throws on text
            // that is not an integer. The 6- or 8-digit length limit keeps values within int
            // range.
            ReportController.CurrentCondition.DennoFrom =
                PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxDenpyoNo.TextFrom) ?
                0 : int.Parse(RangeNumberBoxDenpyoNo.TextFrom);

            ReportController.CurrentCondition.DennoTo =
                PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxDenpyoNo.TextTo) ?
                0 : int.Parse(RangeNumberBoxDenpyoNo.TextTo);

            ReportController.CurrentCondition.TantoBumonFrom = RangeCodeSetBumon.FromCodeText;
            ReportController.CurrentCondition.TantoBumonTo = RangeCodeSetBumon.ToCodeText;

            ReportController.CurrentCondition.TokuisakiKobetsu1 = CodeSet1.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu2 = CodeSet2.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu3 = CodeSet3.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu4 = CodeSet4.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu5 = CodeSet5.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu6 = CodeSet6.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu7 = CodeSet7.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu8 = CodeSet8.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu9 = CodeSet9.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu10 = CodeSet10.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu11 = CodeSet11.CodeText;
            ReportController.CurrentCondition.TokuisakiKobetsu12 = CodeSet12.CodeText;

            ReportController.CurrentCondition.InputFrom = RangeDateTerm.FromIntDate;
            ReportController.CurrentCondition.InputTo = RangeDateTerm.ToIntDate;

            // Reverses the offset used on load: index 0 stores 0, and index k stores the Id of
            // UserList[k − 1], narrowed to short.
            if (ComboBoxTanto.SelectedIndex != 0)
            {
                ReportController.CurrentCondition.InputUser = (short)ReportController.UserList[ComboBoxTanto.SelectedIndex - 1].Id;
            }
            else
            {
                ReportController.CurrentCondition.InputUser = 0;
            }

            // 納品書様式区分の値を取得する。   
            ReportController.CurrentCondition.PrintTypeOutput = (short)ComboBoxPaperStyle.SelectedValue;

            // 帳票種類によって、明細行印字処理種類の値を取得する。
            if (PaperStyleFactory.HasLineStyle((BEDelivery.PrintType)ReportController.CurrentCondition.PrintTypeOutput))
            {
                // The row setting is stored only for print types that have a line style. Type 1
                // writes PrintRow and the others write PrintRowNewCut, the same split
                // InitializeFormItemValues reads.
                if (ReportController.CurrentCondition.PrintTypeOutput == 1)
                {
                    ReportController.DeliveryCondition.PrintRow = (BEDelivery.PrintRowType)ComboBoxLineStyle.SelectedIndex;
                }
                else
                {

                    ReportController.DeliveryCondition.PrintRowNewCut = (BEDelivery.PrintRowType)ComboBoxLineStyle.SelectedIndex;

                    // 連続紙カットの場合、明細備考印字種類を設定しなおします。
                    if (ReportController.DeliveryCondition.PrintRowNewCut == BEDelivery.PrintRowType.CutLine)
                    {
                        // Cut-line output keeps only the base kind of detail note. The Kubun1 and
                        // Kubun2 Honbun variants become Honbun, the Komidashi variants become
                        // Komidashi, and plain Kubun1 or Kubun2 become NoOutput. Any other value
                        // is left as it is.
                        switch (ReportController.DeliveryCondition.OutputBikoNew)
                        {
                            case MeisaiBikoType.Kubun1Honbun:
                            case MeisaiBikoType.Kubun2Honbun:
                                ReportController.DeliveryCondition.OutputBikoNew = MeisaiBikoType.Honbun; break;
                            case MeisaiBikoType.Kubun1Komidashi:
                            case MeisaiBikoType.Kubun2Komidashi:
                                ReportController.DeliveryCondition.OutputBikoNew = MeisaiBikoType.Komidashi; break;
                            case MeisaiBikoType.Kubun1:
                            case MeisaiBikoType.Kubun2:
                                ReportController.DeliveryCondition.OutputBikoNew = MeisaiBikoType.NoOutput; break;
                        }
                    }
                }
            }
            // The remaining options are split between the two condition objects: the form filter
            // and direct slip index go to CurrentCondition, and the company name and direct
            // address flag go to DeliveryCondition.
            ReportController.CurrentCondition.IsOnlyThisForm = CheckBoxFormat.Checked;
            ReportController.DeliveryCondition.OutputCompanyName = (CompNameTypeOutput)ComboBoxFormat.SelectedIndex;
            ReportController.CurrentCondition.ChokusoDenpyo = (short)LabeledComboBoxDirect.SelectedIndex;
            ReportController.DeliveryCondition.IsSendChokusosaki = CheckBoxDirect.Checked;
            #endregion
        }

        /// <summary>
        /// タイトルリストボックスの選択位置を設定します。
        /// </summary>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Selects the list entry for the current title. Because the change handler returns
            // early when the index equals TitleNo, this does not reload the screen.
            labeledfListBoxTitles.SelectedIndex = ReportController.TitleNo;
        }  

        /// <summary>
        /// 選択タイトルのインデックスが変更された時の処理。
        /// </summary>
        protected override void SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Nothing happens when the current title is chosen again or when nothing is selected
            // (−1).
            if (labeledfListBoxTitles.SelectedIndex == ReportController.TitleNo
                || labeledfListBoxTitles.SelectedIndex == -1)
            {
                return;
            }

            // The screen is read into CurrentCondition before the title index changes.
            // InitializeFormItemValues then reloads from CurrentCondition after TitleNo is
            // updated.
            this.RetrieveFormItemValues();

            // The collection's first entry records the new selection, and TitleNo is copied from
            // it, so the two stay equal.
            ReportController.ConditionCollection[0].SelectedIndex = (short)labeledfListBoxTitles.SelectedIndex;

            ReportController.TitleNo = (short)ReportController.ConditionCollection[0].SelectedIndex;

            InitializeFormItemValues();

            // 「OK」ボタンがクリックされていないという情報を設定する。
            m_IsOkButtonClicked = false;
        }

        /// <summary>
        /// 画面に表示されている情報のチェックします。
        /// </summary>
        /// <returns>入力エラーが無し:true / 入力エラーがある:false</returns>
        /// <remarks>OK ボタンが押された時に呼び出されます。</remarks>
        protected override bool CheckErr()
        {
            // "From"の値が"To"の値を超える値が設定されていたら、入れ替える。          
            this.RangeDateTerm.CompleteCurrent();
            this.RangeDateTerm.Exchange();

            // "From"の値が"To"の値を超える値が設定されていたら、入れ替える。          
            this.RangeDateUriagebi.CompleteCurrent();
            this.RangeDateUriagebi.Exchange();

            // Same order as TokuisakiCodeSets, so the first failing box in screen order is the one
            // reported.
            List<TormetoCodeSet> list = new List<TormetoCodeSet>();
            list.Add(CodeSet1);
            list.Add(CodeSet2);
            list.Add(CodeSet3);
            list.Add(CodeSet4);
            list.Add(CodeSet5);
            list.Add(CodeSet6);
            list.Add(CodeSet7);
            list.Add(CodeSet8);
            list.Add(CodeSet9);
            list.Add(CodeSet10);
            list.Add(CodeSet11);
            list.Add(CodeSet12);

            // Empty boxes are skipped, so gaps are allowed. Each filled box is compared with every
            // earlier box, and a duplicate is reported on the later one: if CodeSet2 and CodeSet5
            // both hold the same code, CodeSet5 gets the focus. The first failure returns false
            // and leaves the remaining boxes unchecked.
            for (int i = 0; i < list.Count; i++)
            {
                if (!PelrinixStringTool.IsNullOrEmpty(list[i].CodeText))
                {
                    for (int j = 0; j < i; j++)
                    {
                        if (list[j].CodeText == list[i].CodeText)
                        {
                            TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", ReportController.Caption);
                            list[i].Focus();
                            return false;
                        }
                    }

                    // 入力値チェック
                    BusinessEntityResult<List<BEMasterTms>> res = ReportController.GetTms(list[i].CodeText);
                    // Each filled box causes one GetTms lookup. A null or empty result means the
                    // code is not registered.
                    if (res.Target == null || res.Target.Count == 0)
                    {
                        TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", ReportController.Caption);
                        list[i].Focus();
                        return false;
                    }
                    else
                    {
                        // Only the first returned record is checked for the reference lock on its
                        // department.
                        if (res.Target[0].BumonLockType == BumonLockType.RefLock)
                        {
                            TormetoMessageBox.ShowExclamation(this,
                                string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"),
                                this.ReportController.Caption);
                            list[i].Focus();
                            return false;
                        }
                    }
                }
            }

            // 基底処理
            return base.CheckErr();
        }
        #endregion
        #endregion

        // ステータスメッセージを設定します。
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);
        }

        #region "コードセット"
        /// <summary>
        /// Opens the customer reference dialog at the pressed reference button, starting from
        /// e.InitializeCode. It copies the dialog status back into e.DialogResult and returns the
        /// ShowTms result, replacing the object created just above.
        /// </summary>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui
            (IWin32Window owner, PelrinixRefController pelrinixRefDialog,
            RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinTms> pelrinixRefResult
                = new PelrinixRefResult<BESakuinTms>();

            pelrinixRefResult = pelrinixRefDialog.ShowTms(owner, e.ReferButton,
                SakuinMasterTypeTms.Concrete, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.PartAndConcrete);

            e.DialogResult = pelrinixRefResult.DialogStatus;
            return pelrinixRefResult;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 得意先参照ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeSet_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // All twelve customer boxes share this handler, so the sender identifies which box to
            // fill. The box's current code is passed in as the starting code, and the box itself
            // is the dialog owner.
            TormetoCodeSet tormetoCodeSet = (TormetoCodeSet)sender;
            RefDataEventArgs args = new RefDataEventArgs(KomokuID.Tokuisaki, RefDataEventArgs.ClickControlType.OK, tormetoCodeSet.ReferButton, DialogResult.None, tormetoCodeSet.CodeText);
            PelrinixRefController refController = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);

            PelrinixRefResult<BESakuinTms> result = OnCodeSetClickReferButtonTokui((IWin32Window)sender, refController, args);

            // A null result or a Cancel status leaves the box as it is and sets e.Cancel.
            // Otherwise the chosen customer code replaces the box text.
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                tormetoCodeSet.CodeText = result.Target.TokuisakiCode;

            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reads the screen first so the base output item dialog works from the current values.
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.RetrieveFormItemValues();

            ClickOutputItemButton();
        }

        /// <summary>
        /// Reads the screen first. The dialog instance is held by the controller and reused each
        /// time it opens; its result is not used here.
        /// </summary>
        private void ButtonConveni_Click(object sender, EventArgs e)
        {
            RetrieveFormItemValues();
            ShowConveniDialog(this);
        }

        /// <summary>
        /// コンビニ情報用画面を表示する。
        /// </summary>
        /// <param name="parent">親フォーム。</param>
        /// <returns></returns>
        private DialogResult ShowConveniDialog(Form parent)
        {
            return this.ReportController.m_ConveniDialog.ShowDialog(parent);
        }

        /// <summary>
        /// 納品書様式の変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxPaperStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The line style list is enabled only for types that have one. Its current index is
            // saved, the list is rebound for the new type, and the index is restored, so switching
            // between types keeps the chosen row position.
            BEDelivery.PrintType type = (BEDelivery.PrintType)(short)ComboBoxPaperStyle.SelectedValue;
            ComboBoxLineStyle.Enabled = PaperStyleFactory.HasLineStyle(type);
            if (ComboBoxLineStyle.Enabled)
            {
                int n = ComboBoxLineStyle.SelectedIndex;
                ComboBoxLineStyle.DataSource = PaperStyleFactory.GetLineStyleItems(type);
                ComboBoxLineStyle.SelectedIndex = n;
            }

            bool registerdMemberOnly = false;

            // 6 selects Conveni and 7 selects Postal. Every other value selects Nomal and marks
            // the registered-only range, 101 up to 999.
            if ((short)ComboBoxPaperStyle.SelectedValue == 6)
            {
                this.ReportController.SelectedConveni = ReportController.IsConveni.Conveni;
            }
            else if ((short)ComboBoxPaperStyle.SelectedValue == 7)
            {
                this.ReportController.SelectedConveni = ReportController.IsConveni.Postal;
            }
            else
            {
                this.ReportController.SelectedConveni = ReportController.IsConveni.Nomal;

                registerdMemberOnly = (short)ComboBoxPaperStyle.SelectedValue >= 101
                    && (short)ComboBoxPaperStyle.SelectedValue < 1000;
            }

            // For 150, the format combo, the output item button and the tax line button are all
            // disabled. For 6, the conveni button is enabled, the direct checkbox disabled, output
            // items enabled and tax lines disabled. For 1, every control is enabled except the
            // conveni button.
            bool isConveni = (this.ReportController.SelectedConveni != ReportController.IsConveni.Nomal);

            ButtonConveni.Enabled = isConveni;
            CheckBoxDirect.Enabled = !isConveni;
            ComboBoxFormat.Enabled = !registerdMemberOnly;
            ButtonOutputItem.Enabled = isConveni || !registerdMemberOnly;
            ButtonTotal.Enabled = !isConveni && !registerdMemberOnly;
        }

        private void LabeledComboBoxDirect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the conveni kit on and paper style 6 or 7, the direct checkbox stays disabled
            // whatever is chosen here. Both this handler and the paper style handler set
            // CheckBoxDirect.Enabled, so its state follows whichever ran last.
            if (ReportController.SysInfo.Convenikit == OnOffType.On)
            {
                if ((short)ComboBoxPaperStyle.SelectedValue == 6
                    || (short)ComboBoxPaperStyle.SelectedValue == 7)
                {
                    CheckBoxDirect.Enabled = false;
                    return;
                }
            }
            // Index 2 is the third item, "通常伝票", which disables the checkbox; 0, 1 and −1 enable
            // it.
            if (LabeledComboBoxDirect.SelectedIndex == 2)
            {
                CheckBoxDirect.Enabled = false;
            }
            else
            {
                CheckBoxDirect.Enabled = true;
            }
        }

        private void RangeCodeSetBumon_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the department reference dialog at the From button, starting from the current
            // From code. A null result or Cancel sets e.Cancel; otherwise emsb_kbn becomes the
            // From code.
            TormetoRangeCodeSet tormetoCodeSet = (TormetoRangeCodeSet)sender;
            Control ctrl = tormetoCodeSet.FromReferButton;

            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMSB> result = refController.ShowEmsb(this, ctrl, tormetoCodeSet.FromCodeText, BumonOutputType.PartAndConcrete);
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                tormetoCodeSet.FromCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void RangeCodeSetBumon_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            // Same as the From handler, but anchored at the To button and writing to ToCodeText.
            TormetoRangeCodeSet tormetoCodeSet = (TormetoRangeCodeSet)sender;
            Control ctrl = tormetoCodeSet.ToReferButton;

            PelrinixRefController refController = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMSB> result = refController.ShowEmsb(this, ctrl, tormetoCodeSet.ToCodeText, BumonOutputType.PartAndConcrete);
            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                tormetoCodeSet.ToCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ButtonTotal_Click(object sender, EventArgs e)
        {
            // 画面情報保持用の変数にユーザーが設定した値を設定する。
            this.RetrieveFormItemValues();

            // The dialog receives the TotalCondition object held by DeliveryCondition and the
            // form's font, and is disposed when it closes.
            using (PelrinixPrintTotalConditionDialog dlg = new PelrinixPrintTotalConditionDialog(this.ReportController.ProgramId, ReportController.DeliveryCondition.TotalCondition))
            {
                dlg.Font = this.Font;
                dlg.ShowDialog(this);
            }
        }

        #endregion

        private void ClearTokuisakiButton_Click(object sender, EventArgs e)
        {
            // Empties all twelve boxes. CurrentCondition keeps the old codes until
            // RetrieveFormItemValues next runs.
            this.TokuisakiCodeSets.ToList().ForEach(target => target.CodeText = string.Empty);
        }
    }
}
