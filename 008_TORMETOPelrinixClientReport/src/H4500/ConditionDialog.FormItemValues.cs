/*
 * Copies report conditions between this dialog's controls and the controller's condition
 * collection, in both directions. InitializeFormItemValues fills the controls from four entries:
 * entry 0 feeds the Uri controls, entry 1 the Juc controls, entry 2 the five search rows and the
 * twelve Tokuisaki codes, and entry 3 the twelve Chokusosaki codes. It then shows exactly one of
 * four panels, chosen by TitleNo. RetrieveFormItemValues writes back only the entry chosen by the
 * current ProgramKey, then copies the print and output settings into every entry. Settings shown
 * on both the Uri and Juc panels are loaded from entry 0 alone, so every save of them must keep
 * entry 0 current.
 */
namespace TORMETO.Pelrinix.Client.Report.H4500
{
    using TORMETO.Controls;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.Pelrinix.UIParts;
    using TORMETO.Pelrinix.UIParts.ListBox;
    using TORMETO.Pelrinix.UIParts.OutputCondition;
    using System;
    using System.Windows.Forms;

    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Fills the controls from the controller's stored conditions after the base initialization
        /// has run. Entries 0 to 3 of ConditionCollection are read by direct index, so the
        /// collection must already hold at least four entries when this is called.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            // Entry 0 supplies the Uri date range, the Uri number range, the department code range
            // and the sort order.
            this.RangeDateUri.FromIntDate = base.ReportController.ConditionCollection[0].UriagebiFrom;
            this.RangeDateUri.ToIntDate = base.ReportController.ConditionCollection[0].UriagebiTo;
            // The stored integers are shown as text, so a stored 0 appears as "0" and not as an
            // empty box. RetrieveFormItemValues turns an empty box back into 0, so clearing the
            // box and saving reloads as "0".
            this.RangeNumberBoxDenNo.TextFrom = base.ReportController.ConditionCollection[0].UriageNoFrom.ToString();
            this.RangeNumberBoxDenNo.TextTo = base.ReportController.ConditionCollection[0].UriageNoTo.ToString();
            ((TormetoRangeCodeSet)this.RangeCodeSetUriageTantoBumon).FromCodeText = base.ReportController.ConditionCollection[0].UriageTantoBumonFrom;
            ((TormetoRangeCodeSet)this.RangeCodeSetUriageTantoBumon).ToCodeText = base.ReportController.ConditionCollection[0].UriageTantoBumonTo;
            // The enum value is used directly as the combo index, so the combo items must be
            // listed in the same order as the OrderUriage values. For example, enum value 2
            // selects the third item.
            this.LabeledComboBoxOrderUri.SelectedIndex = (int)base.ReportController.ConditionCollection[0].OrderUriage;
            // Entry 1 supplies the matching Juc date range, number range, department range and
            // sort order.
            this.RangeDateJuc.FromIntDate = base.ReportController.ConditionCollection[1].JuchubiFrom;
            this.RangeDateJuc.ToIntDate = base.ReportController.ConditionCollection[1].JuchubiTo;
            this.RangeNumberBoxJucNo.TextFrom = base.ReportController.ConditionCollection[1].JuchuNoFrom.ToString();
            this.RangeNumberBoxJucNo.TextTo = base.ReportController.ConditionCollection[1].JuchuNoTo.ToString();
            ((TormetoRangeCodeSet)this.RangeCodeSetJuchuTantoBumon).FromCodeText = base.ReportController.ConditionCollection[1].JuchuTantoBumonFrom;
            ((TormetoRangeCodeSet)this.RangeCodeSetJuchuTantoBumon).ToCodeText = base.ReportController.ConditionCollection[1].JuchuTantoBumonTo;
            // This uses the same enum-to-index rule as the Uri sort order, here applied to
            // OrderJuchu.
            this.LabeledComboBoxOrderJuc.SelectedIndex = (int)base.ReportController.ConditionCollection[1].OrderJuchu;
            // Unify, the Chokuso slip type, send-Chokusosaki, the input date range and the input
            // user each appear on both the Uri and Juc panels. Both copies are loaded from entry 0
            // only, even though entry 1 also holds these fields.
            this.CheckBoxUnifyUri.Checked = base.ReportController.ConditionCollection[0].IsUnifySameTokuisaki;
            this.CheckBoxUnifyJuc.Checked = base.ReportController.ConditionCollection[0].IsUnifySameTokuisaki;
            // ChokusoDenpyo is turned into a combo index by a plain cast, so both target combos
            // must list their items in enum order.
            this.LabeledComboBoxTargetDenUri.SelectedIndex = (int)base.ReportController.ConditionCollection[0].ChokusoDenpyo;
            this.LabeledComboBoxTargetDenJuc.SelectedIndex = (int)base.ReportController.ConditionCollection[0].ChokusoDenpyo;
            this.CheckBoxSendChokusosakiUri.Checked = base.ReportController.ConditionCollection[0].IsSendChokusosaki;
            this.CheckBoxSendChokusosakiJuc.Checked = base.ReportController.ConditionCollection[0].IsSendChokusosaki;
            this.RangeDateInputDateUri.FromIntDate = base.ReportController.ConditionCollection[0].InputFrom;
            this.RangeDateInputDateUri.ToIntDate = base.ReportController.ConditionCollection[0].InputTo;
            this.RangeDateInputDateJuc.FromIntDate = base.ReportController.ConditionCollection[0].InputFrom;
            this.RangeDateInputDateJuc.ToIntDate = base.ReportController.ConditionCollection[0].InputTo;
            // An InputUser of 0 means no user is chosen, and it maps to the first combo item.
            if (base.ReportController.ConditionCollection[0].InputUser != 0)
            {
                // Combo index 0 is kept for the no-user item, so the user at UserList position k
                // shows at index k + 1. For example, an Id found at position 2 selects index 3. If
                // the Id is not in UserList, FindIndex returns -1 and the sum is 0, so the no-user
                // item is selected.
                int num = base.ReportController.UserList.FindIndex(user => user.Id == base.ReportController.ConditionCollection[0].InputUser) + 1;
                // Both user combos use the same offset, which matches the SelectedIndex - 1 lookup
                // in RetrieveFormItemValues.
                this.LabeledComboBoxUserUri.SelectedIndex = num;
                this.LabeledComboBoxUserJuc.SelectedIndex = num;
            }
            else
            {
                // This is the no-user item on both panels.
                this.LabeledComboBoxUserUri.SelectedIndex = 0;
                this.LabeledComboBoxUserJuc.SelectedIndex = 0;
            }
            // Each of the five search rows is built from the item ID stored in entry 2, after
            // conversion by KomokuIdToKomokuID_Cond. The rows are set up here, before any of their
            // from/to texts are assigned below.
            this.SearchConditionCollection.InitializeSearchCondition(0, GetSearchItemList(KomokuIdToKomokuID_Cond(base.ReportController.ConditionCollection[2].SelectItem1)));
            this.SearchConditionCollection.InitializeSearchCondition(1, GetSearchItemList(KomokuIdToKomokuID_Cond(base.ReportController.ConditionCollection[2].SelectItem2)));
            this.SearchConditionCollection.InitializeSearchCondition(2, GetSearchItemList(KomokuIdToKomokuID_Cond(base.ReportController.ConditionCollection[2].SelectItem3)));
            this.SearchConditionCollection.InitializeSearchCondition(3, GetSearchItemList(KomokuIdToKomokuID_Cond(base.ReportController.ConditionCollection[2].SelectItem4)));
            this.SearchConditionCollection.InitializeSearchCondition(4, GetSearchItemList(KomokuIdToKomokuID_Cond(base.ReportController.ConditionCollection[2].SelectItem5)));
            // Rows 0 to 4 of SearchConditionCollection take SelectFrom1 to SelectFrom5 in that
            // order. The index is one lower than the field number.
            this.SearchConditionCollection[0].RangeCodeFromCodeText = base.ReportController.ConditionCollection[2].SelectFrom1;
            this.SearchConditionCollection[1].RangeCodeFromCodeText = base.ReportController.ConditionCollection[2].SelectFrom2;
            this.SearchConditionCollection[2].RangeCodeFromCodeText = base.ReportController.ConditionCollection[2].SelectFrom3;
            this.SearchConditionCollection[3].RangeCodeFromCodeText = base.ReportController.ConditionCollection[2].SelectFrom4;
            this.SearchConditionCollection[4].RangeCodeFromCodeText = base.ReportController.ConditionCollection[2].SelectFrom5;
            // The To texts follow the same mapping: row index 0 to 4 takes SelectTo1 to SelectTo5.
            this.SearchConditionCollection[0].RangeCodeToCodeText = base.ReportController.ConditionCollection[2].SelectTo1;
            this.SearchConditionCollection[1].RangeCodeToCodeText = base.ReportController.ConditionCollection[2].SelectTo2;
            this.SearchConditionCollection[2].RangeCodeToCodeText = base.ReportController.ConditionCollection[2].SelectTo3;
            this.SearchConditionCollection[3].RangeCodeToCodeText = base.ReportController.ConditionCollection[2].SelectTo4;
            this.SearchConditionCollection[4].RangeCodeToCodeText = base.ReportController.ConditionCollection[2].SelectTo5;
            // The lock is cleared first and then set to the stored SelectItemLock. As a result,
            // the final state equals the stored value whatever the control held before.
            this.SearchConditionCollection.Checked = false;
            this.SearchConditionCollection.Checked = base.ReportController.ConditionCollection[2].SelectItemLock;
            // Update runs once, after all five rows and the lock state have been set.
            this.SearchConditionCollection.Update();
            // The twelve Tokuisaki code boxes are filled from entry 2, box n from TokuisakiKobetsu
            // n.
            this.CodeSetKobetsu1.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu1;
            this.CodeSetKobetsu2.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu2;
            this.CodeSetKobetsu3.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu3;
            this.CodeSetKobetsu4.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu4;
            this.CodeSetKobetsu5.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu5;
            this.CodeSetKobetsu6.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu6;
            this.CodeSetKobetsu7.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu7;
            this.CodeSetKobetsu8.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu8;
            this.CodeSetKobetsu9.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu9;
            this.CodeSetKobetsu10.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu10;
            this.CodeSetKobetsu11.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu11;
            this.CodeSetKobetsu12.CodeText = base.ReportController.ConditionCollection[2].TokuisakiKobetsu12;
            // The twelve Chokusosaki code boxes are filled from entry 3, box n from
            // ChokusosakiKobetsu n.
            this.CodeSetChokusoKobetsu1.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu1;
            this.CodeSetChokusoKobetsu2.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu2;
            this.CodeSetChokusoKobetsu3.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu3;
            this.CodeSetChokusoKobetsu4.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu4;
            this.CodeSetChokusoKobetsu5.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu5;
            this.CodeSetChokusoKobetsu6.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu6;
            this.CodeSetChokusoKobetsu7.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu7;
            this.CodeSetChokusoKobetsu8.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu8;
            this.CodeSetChokusoKobetsu9.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu9;
            this.CodeSetChokusoKobetsu10.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu10;
            this.CodeSetChokusoKobetsu11.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu11;
            this.CodeSetChokusoKobetsu12.CodeText = base.ReportController.ConditionCollection[3].ChokusosakiKobetsu12;
            // The print count and the start row and column are read from CurrentCondition, not
            // from an indexed entry. RetrieveFormItemValues writes these three values into every
            // entry of the collection.
            this.NumberBoxCirculation.Text = base.ReportController.CurrentCondition.BasePrintCount.ToString();
            this.NumberBoxRow.Text = base.ReportController.CurrentCondition.PrintStartRow.ToString();
            this.NumberBoxColumn.Text = base.ReportController.CurrentCondition.PrintStartColumn.ToString();
            // The print type enum is cast straight to the radio index, so the radio buttons must
            // follow the BEH4500.PrintType order. The value is read from entry 0, but every entry
            // receives the same value on retrieval.
            this.MultiRadioButtonSealType.SelectedIndex = (int)base.ReportController.ConditionCollection[0].PrintType;
            // Only option 0 of MultiCheckBoxTan is used here. It carries IsSenpoTantosya from
            // entry 0.
            this.MultiCheckBoxTan.SetSelected(0, base.ReportController.ConditionCollection[0].IsSenpoTantosya);
            // TitleNo picks the single panel that is visible and enabled, while the other three
            // are hidden and disabled. Values 0, 1 and 2 select the Uriage, Juchu and Tokuisaki
            // panels, and any other value falls through to the Chokusosaki panel. For example,
            // TitleNo 5 shows FlowLayoutPanelChokusosaki.
            if (base.ReportController.TitleNo == 0)
            {
                // TitleNo 0 leaves only the Uriage panel active.
                this.FlowLayoutPanelUriage.Enabled = true;
                this.FlowLayoutPanelUriage.Visible = true;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;
            }
            else if (base.ReportController.TitleNo == 1)
            {
                // TitleNo 1 leaves only the Juchu panel active.
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = true;
                this.FlowLayoutPanelJuchu.Enabled = true;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;
            }
            else if (base.ReportController.TitleNo == 2)
            {
                // TitleNo 2 leaves only the Tokuisaki panel active.
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = true;
                this.FlowLayoutPanelTokuisaki.Enabled = true;
                this.FlowLayoutPanelChokusosaki.Visible = false;
                this.FlowLayoutPanelChokusosaki.Enabled = false;
            }
            else
            {
                // Every other TitleNo leaves only the Chokusosaki panel active.
                this.FlowLayoutPanelUriage.Enabled = false;
                this.FlowLayoutPanelUriage.Visible = false;
                this.FlowLayoutPanelJuchu.Visible = false;
                this.FlowLayoutPanelJuchu.Enabled = false;
                this.FlowLayoutPanelTokuisaki.Visible = false;
                this.FlowLayoutPanelTokuisaki.Enabled = false;
                this.FlowLayoutPanelChokusosaki.Visible = true;
                this.FlowLayoutPanelChokusosaki.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the controls back into the condition collection. The ProgramKey branch decides
        /// which entry receives the panel-specific fields, and the other entries keep whatever they
        /// held. The ForEach at the end then applies the shared print and output settings to every
        /// entry.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // CompleteValue is called on the column and row boxes before their Text is parsed by
            // short.Parse in the ForEach below.
            this.NumberBoxColumn.CompleteValue();
            this.NumberBoxRow.CompleteValue();
            // "H450001" writes only entry 0 and "H450002" writes entry 1 together with the shared
            // fields of entry 0. "H450003" writes only entry 2, and any other key writes only
            // entry 3.
            if (base.ReportController.CurrentCondition.ProgramKey == "H450001")
            {
                base.ReportController.ConditionCollection[0].UriagebiFrom = this.RangeDateUri.FromIntDate;
                base.ReportController.ConditionCollection[0].UriagebiTo = this.RangeDateUri.ToIntDate;
                // An empty box is stored as 0. Any other text goes through int.Parse, which throws
                // if the text is not an integer in int range. For example, "" stores 0 and "125"
                // stores 125.
                base.ReportController.ConditionCollection[0].UriageNoFrom = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxDenNo.TextFrom) ? 0 : int.Parse(this.RangeNumberBoxDenNo.TextFrom);
                base.ReportController.ConditionCollection[0].UriageNoTo = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxDenNo.TextTo) ? 0 : int.Parse(this.RangeNumberBoxDenNo.TextTo);
                base.ReportController.ConditionCollection[0].UriageTantoBumonFrom = ((TormetoRangeCodeSet)this.RangeCodeSetUriageTantoBumon).FromCodeText;
                base.ReportController.ConditionCollection[0].UriageTantoBumonTo = ((TormetoRangeCodeSet)this.RangeCodeSetUriageTantoBumon).ToCodeText;
                // This reverses the cast in InitializeFormItemValues: the selected index is stored
                // as the enum value.
                base.ReportController.ConditionCollection[0].OrderUriage = (BEH4500.OrderType)this.LabeledComboBoxOrderUri.SelectedIndex;
                // In this branch the shared fields are written to entry 0 only, and entry 1 keeps
                // its earlier values.
                base.ReportController.ConditionCollection[0].IsUnifySameTokuisaki = this.CheckBoxUnifyUri.Checked;
                base.ReportController.ConditionCollection[0].ChokusoDenpyo = (BEH4500.ChokusoDenpyoType)this.LabeledComboBoxTargetDenUri.SelectedIndex;
                base.ReportController.ConditionCollection[0].IsSendChokusosaki = this.CheckBoxSendChokusosakiUri.Checked;
                base.ReportController.ConditionCollection[0].InputFrom = this.RangeDateInputDateUri.FromIntDate;
                base.ReportController.ConditionCollection[0].InputTo = this.RangeDateInputDateUri.ToIntDate;
                // Index 0 is the no-user item and stores 0. Any other index k maps back to
                // UserList[k - 1]; for example, index 3 stores UserList[2].Id. The Id is narrowed
                // to short before it is stored.
                if (this.LabeledComboBoxUserUri.SelectedIndex != 0)
                {
                    base.ReportController.ConditionCollection[0].InputUser = (short)base.ReportController.UserList[this.LabeledComboBoxUserUri.SelectedIndex - 1].Id;
                }
                else
                {
                    base.ReportController.ConditionCollection[0].InputUser = 0;
                }
            }
            else if (base.ReportController.CurrentCondition.ProgramKey == "H450002")
            {
                // Entry 1 receives the Juc date range, number range, department range and sort
                // order.
                base.ReportController.ConditionCollection[1].JuchubiFrom = this.RangeDateJuc.FromIntDate;
                base.ReportController.ConditionCollection[1].JuchubiTo = this.RangeDateJuc.ToIntDate;
                // This follows the same empty-to-zero rule as the Uri number range.
                base.ReportController.ConditionCollection[1].JuchuNoFrom = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxJucNo.TextFrom) ? 0 : int.Parse(this.RangeNumberBoxJucNo.TextFrom);
                base.ReportController.ConditionCollection[1].JuchuNoTo = PelrinixStringTool.IsNullOrEmpty(this.RangeNumberBoxJucNo.TextTo) ? 0 : int.Parse(this.RangeNumberBoxJucNo.TextTo);
                base.ReportController.ConditionCollection[1].JuchuTantoBumonFrom = ((TormetoRangeCodeSet)this.RangeCodeSetJuchuTantoBumon).FromCodeText;
                base.ReportController.ConditionCollection[1].JuchuTantoBumonTo = ((TormetoRangeCodeSet)this.RangeCodeSetJuchuTantoBumon).ToCodeText;
                base.ReportController.ConditionCollection[1].OrderJuchu = (BEH4500.OrderType)this.LabeledComboBoxOrderJuc.SelectedIndex;
                // Each shared field is written to entries 0 and 1 alike. Entry 0 has to be updated
                // because InitializeFormItemValues loads both panels' copies from entry 0. Without
                // this, reopening would show values last saved from the Uri panel.
                base.ReportController.ConditionCollection[0].IsUnifySameTokuisaki = this.CheckBoxUnifyJuc.Checked;
                base.ReportController.ConditionCollection[1].IsUnifySameTokuisaki = this.CheckBoxUnifyJuc.Checked;
                base.ReportController.ConditionCollection[0].ChokusoDenpyo = (BEH4500.ChokusoDenpyoType)this.LabeledComboBoxTargetDenJuc.SelectedIndex;
                base.ReportController.ConditionCollection[1].ChokusoDenpyo = (BEH4500.ChokusoDenpyoType)this.LabeledComboBoxTargetDenJuc.SelectedIndex;
                base.ReportController.ConditionCollection[0].IsSendChokusosaki = this.CheckBoxSendChokusosakiJuc.Checked;
                base.ReportController.ConditionCollection[1].IsSendChokusosaki = this.CheckBoxSendChokusosakiJuc.Checked;
                base.ReportController.ConditionCollection[0].InputFrom = this.RangeDateInputDateJuc.FromIntDate;
                base.ReportController.ConditionCollection[1].InputFrom = this.RangeDateInputDateJuc.FromIntDate;
                base.ReportController.ConditionCollection[0].InputTo = this.RangeDateInputDateJuc.ToIntDate;
                base.ReportController.ConditionCollection[1].InputTo = this.RangeDateInputDateJuc.ToIntDate;
                // The same index offset applies, and entries 0 and 1 both receive the same Id, or
                // both receive 0 for the no-user item.
                if (this.LabeledComboBoxUserJuc.SelectedIndex != 0)
                {
                    base.ReportController.ConditionCollection[0].InputUser = (short)base.ReportController.UserList[this.LabeledComboBoxUserJuc.SelectedIndex - 1].Id;
                    base.ReportController.ConditionCollection[1].InputUser = (short)base.ReportController.UserList[this.LabeledComboBoxUserJuc.SelectedIndex - 1].Id;
                }
                else
                {
                    base.ReportController.ConditionCollection[0].InputUser = 0;
                    base.ReportController.ConditionCollection[1].InputUser = 0;
                }
            }
            else if (base.ReportController.CurrentCondition.ProgramKey == "H450003")
            {
                // The lock state is stored first. Then each row's selected item is cast to
                // SearchConditionItem and converted with SearchConditionItemToKomokuID.
                base.ReportController.ConditionCollection[2].SelectItemLock = this.SearchConditionCollection.Checked;
                base.ReportController.ConditionCollection[2].SelectItem1 = SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[0].LabeledComboSelectedItem);
                base.ReportController.ConditionCollection[2].SelectItem2 = SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[1].LabeledComboSelectedItem);
                base.ReportController.ConditionCollection[2].SelectItem3 = SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[2].LabeledComboSelectedItem);
                base.ReportController.ConditionCollection[2].SelectItem4 = SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[3].LabeledComboSelectedItem);
                base.ReportController.ConditionCollection[2].SelectItem5 = SearchConditionItemToKomokuID((SearchConditionItem)this.SearchConditionCollection[4].LabeledComboSelectedItem);
                // A row whose item is KomokuID.None stores empty from/to texts, so text left in an
                // unused row is not saved. For example, a row set to None with "100" to "200"
                // still typed stores "" and "". Rows 2 to 5 below follow the same rule.
                if (base.ReportController.ConditionCollection[2].SelectItem1 == KomokuID.None)
                {
                    base.ReportController.ConditionCollection[2].SelectFrom1 = string.Empty;
                    base.ReportController.ConditionCollection[2].SelectTo1 = string.Empty;
                }
                else
                {
                    base.ReportController.ConditionCollection[2].SelectFrom1 = this.SearchConditionCollection[0].RangeCodeFromCodeText;
                    base.ReportController.ConditionCollection[2].SelectTo1 = this.SearchConditionCollection[0].RangeCodeToCodeText;
                }
                if (base.ReportController.ConditionCollection[2].SelectItem2 == KomokuID.None)
                {
                    base.ReportController.ConditionCollection[2].SelectFrom2 = string.Empty;
                    base.ReportController.ConditionCollection[2].SelectTo2 = string.Empty;
                }
                else
                {
                    base.ReportController.ConditionCollection[2].SelectFrom2 = this.SearchConditionCollection[1].RangeCodeFromCodeText;
                    base.ReportController.ConditionCollection[2].SelectTo2 = this.SearchConditionCollection[1].RangeCodeToCodeText;
                }
                if (base.ReportController.ConditionCollection[2].SelectItem3 == KomokuID.None)
                {
                    base.ReportController.ConditionCollection[2].SelectFrom3 = string.Empty;
                    base.ReportController.ConditionCollection[2].SelectTo3 = string.Empty;
                }
                else
                {
                    base.ReportController.ConditionCollection[2].SelectFrom3 = this.SearchConditionCollection[2].RangeCodeFromCodeText;
                    base.ReportController.ConditionCollection[2].SelectTo3 = this.SearchConditionCollection[2].RangeCodeToCodeText;
                }
                if (base.ReportController.ConditionCollection[2].SelectItem4 == KomokuID.None)
                {
                    base.ReportController.ConditionCollection[2].SelectFrom4 = string.Empty;
                    base.ReportController.ConditionCollection[2].SelectTo4 = string.Empty;
                }
                else
                {
                    base.ReportController.ConditionCollection[2].SelectFrom4 = this.SearchConditionCollection[3].RangeCodeFromCodeText;
                    base.ReportController.ConditionCollection[2].SelectTo4 = this.SearchConditionCollection[3].RangeCodeToCodeText;
                }
                if (base.ReportController.ConditionCollection[2].SelectItem5 == KomokuID.None)
                {
                    base.ReportController.ConditionCollection[2].SelectFrom5 = string.Empty;
                    base.ReportController.ConditionCollection[2].SelectTo5 = string.Empty;
                }
                else
                {
                    base.ReportController.ConditionCollection[2].SelectFrom5 = this.SearchConditionCollection[4].RangeCodeFromCodeText;
                    base.ReportController.ConditionCollection[2].SelectTo5 = this.SearchConditionCollection[4].RangeCodeToCodeText;
                }
                // TrimEnd with an empty char array removes trailing white space only. For example,
                // "A01  " is stored as "A01", while leading spaces stay.
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu1 = this.CodeSetKobetsu1.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu2 = this.CodeSetKobetsu2.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu3 = this.CodeSetKobetsu3.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu4 = this.CodeSetKobetsu4.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu5 = this.CodeSetKobetsu5.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu6 = this.CodeSetKobetsu6.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu7 = this.CodeSetKobetsu7.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu8 = this.CodeSetKobetsu8.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu9 = this.CodeSetKobetsu9.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu10 = this.CodeSetKobetsu10.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu11 = this.CodeSetKobetsu11.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[2].TokuisakiKobetsu12 = this.CodeSetKobetsu12.CodeText.TrimEnd(new char[0]);
            }
            else
            {
                // Any ProgramKey other than the three above writes the twelve Chokusosaki codes of
                // entry 3, trimmed at the end in the same way.
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu1 = this.CodeSetChokusoKobetsu1.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu2 = this.CodeSetChokusoKobetsu2.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu3 = this.CodeSetChokusoKobetsu3.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu4 = this.CodeSetChokusoKobetsu4.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu5 = this.CodeSetChokusoKobetsu5.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu6 = this.CodeSetChokusoKobetsu6.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu7 = this.CodeSetChokusoKobetsu7.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu8 = this.CodeSetChokusoKobetsu8.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu9 = this.CodeSetChokusoKobetsu9.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu10 = this.CodeSetChokusoKobetsu10.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu11 = this.CodeSetChokusoKobetsu11.CodeText.TrimEnd(new char[0]);
                base.ReportController.ConditionCollection[3].ChokusosakiKobetsu12 = this.CodeSetChokusoKobetsu12.CodeText.TrimEnd(new char[0]);
            }
            // This runs for every entry whichever branch ran above. All entries end up with the
            // same output category, print type, Senpo flag, print count, start row, start column
            // and output condition index.
            base.ReportController.ConditionCollection.ForEach(delegate (BEH4500Condition condition) {
                // The radio index is cast straight to the enum, so the RadioOutputType items must
                // follow the OutputCategoryType order.
                condition.OutputCategoryType = (TORMETO.BaseFramework.OutputCategoryType)this.RadioOutputType.SelectedIndex;
                condition.PrintType = (BEH4500.PrintType)this.MultiRadioButtonSealType.SelectedIndex;
                condition.IsSenpoTantosya = this.MultiCheckBoxTan.GetSelected(0);
                // short.Parse throws if the text is empty, not numeric, or outside -32768 to
                // 32767. Only the row and column boxes have had CompleteValue called before this
                // point.
                condition.BasePrintCount = short.Parse(this.NumberBoxCirculation.Text);
                condition.PrintStartColumn = short.Parse(this.NumberBoxColumn.Text);
                condition.PrintStartRow = short.Parse(this.NumberBoxRow.Text);
                ((BEPelrinixConditionBase)condition).SelectedIndex = this.LabeledListBoxOutputCondition.SelectedIndex;
            });
        }

        /// <summary>
        /// Selects the item of the given title list box that matches TitleNo, the same value
        /// InitializeFormItemValues uses to choose the visible panel.
        /// </summary>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // TitleNo is cast to int and used as the list index, so the list must hold its items
            // in TitleNo order. For example, TitleNo 1 selects the second item.
            labeledfListBoxTitles.SelectedIndex = (int)base.ReportController.TitleNo;
        }
    }
}
