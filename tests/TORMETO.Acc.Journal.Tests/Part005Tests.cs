/*
 * Tests the condition parts, dialogs, labels and tree table of the UI library one control at a
 * time. A typical test puts the control in a Form or shows the dialog so its handles exist, and
 * gives it a plain condition object as BindingEntity. It binds EntityToControl, changes child
 * controls that AllControls finds by walking the control tree, then binds ControlToEntity or
 * clicks ButtonOK and checks the object. Dialogs that need a client get a ClientProcessInfo whose
 * CallReceiver is a DefaultCallReceiver proxy answering every call with a default value. Two tests
 * create a real data area and erase it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.ToolStrip;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using Xunit;

// The WinForms tests of all parts share one application (its open forms), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Most tests build their controls inside using blocks, and each builds its own condition
    /// object, so no test reads another's state.
    /// </summary>
    public class Part005Tests
    {
        /// <summary>条件設定部品がリフレクションでバインドする条件（集計条件の該当項目だけ）</summary>
        public class Condition
        {
            /// <summary>
            /// Property names and types follow the members the condition parts bind by reflection;
            /// each test sets only the properties its part reads and checks only the ones it
            /// writes.
            /// </summary>
            public int JournalNumFrom { get; set; }
            public int JournalNumTo { get; set; }
            /// <summary>
            /// KoyomiModeSetting and DisplayGannen are read and written together by the koyomi
            /// radio part.
            /// </summary>
            public KoyomiMode KoyomiModeSetting { get; set; }
            public bool DisplayGannen { get; set; }
            /// <summary>
            /// ItemizedStateType and ItemizedStateValue form a pair: the value holds the manual
            /// count and is written as 0 for All.
            /// </summary>
            public TORMETO.Acc.BusinessEntity.ItemizedStateType ItemizedStateType { get; set; }
            public int ItemizedStateValue { get; set; }
            /// <summary>
            /// CloseDay and PaymentDay keep -1 for no day through a bind round trip.
            /// </summary>
            public int CloseDay { get; set; }
            public int PaymentDay { get; set; }
            public TORMETO.Acc.BusinessEntity.ReconcileType ReconcileType { get; set; }
            /// <summary>
            /// MoneyFrom and MoneyTo are the money range's ends; an upper end of 1000000000000
            /// shows as an empty box.
            /// </summary>
            public decimal MoneyFrom { get; set; }
            public decimal MoneyTo { get; set; }
            /// <summary>
            /// BalanceAmountEffective, BalanceAmountValue and BalanceAmountRangeType are bound
            /// together by the balance amount part.
            /// </summary>
            public bool BalanceAmountEffective { get; set; }
            public TORMETO.Acc.BusinessEntity.DisplayOrderType DisplayOrderType { get; set; }
            public string Number1 { get; set; }
            public TORMETO.Acc.BusinessEntity.IntervalType IntervalType { get; set; }
            /// <summary>
            /// SortOrderType is a flags value holding one date kind and one direction.
            /// </summary>
            public TORMETO.Acc.BusinessEntity.SortOrderTypeFlags SortOrderType { get; set; }
            public TORMETO.Acc.BusinessEntity.StampMode Stamp { get; set; }
            public string Number2 { get; set; }
            public decimal BalanceAmountValue { get; set; }
            public TORMETO.Acc.BusinessEntity.RangeType BalanceAmountRangeType { get; set; }
        }

        [Fact]
        public void CalculateInfoClampsRowCountAndTakesHeightFromFont()
        {
            using (var form = new Form())
            {
                var info = new AccCalculateInfo();
                form.Controls.Add(info);
                form.Show();

                // Asking for 9 rows is clamped to 4, and text for row index 4 falls outside rows 0
                // to 3, so SetText ignores it.
                info.DataRowCount = 9;
                info.SetText(3, "合計 1,000");
                info.SetText(4, "範囲外の行は無視される");

                // The expected sizes derive from the font. Each row is Font.Height + 1, the
                // control holds 4 rows plus 3 pixels, and the last row is 2 pixels taller than a
                // plain row. With Font.Height 12, a row is 13, the height 55 and the last row 15.
                int rowHeight = info.Font.Height + 1;
                Assert.Equal(4, info.DataRowCount);
                Assert.Equal(rowHeight * 4 + 3, info.Height);
                Assert.Equal(rowHeight + 2, info.LastRowHeight);
            }
        }

        [Fact]
        public void JournalNumberRangeReadsTheEntityAndWritesTypedNumbersBack()
        {
            using (var form = new Form())
            {
                var setting = new AccRangeJournalNumberSetting();
                form.Controls.Add(setting);
                form.Show();

                // JournalNumTo 0 stands for an open upper end.
                var condition = new Condition { JournalNumFrom = 120, JournalNumTo = 0 };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);

                // The two number boxes come in walk order: from first, to second.
                var boxes = AllControls(setting).OfType<TormetoNumberBox>().ToList();
                Assert.Equal("120", boxes[0].Text);
                // JournalNumTo 0 shows as an empty box, not as "0".
                Assert.Equal("", boxes[1].Text);

                boxes[1].Text = "250";
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Writing back leaves the untouched from box at 120 and turns the typed "250" into
                // 250.
                Assert.Equal(120, condition.JournalNumFrom);
                Assert.Equal(250, condition.JournalNumTo);
            }
        }

        [Fact]
        public void KoyomiSelectionReportsIndexAndEnablesGannenOnlyForWareki()
        {
            using (var form = new Form())
            {
                var koyomi = new AccKoyomiSelectRadioButton();
                form.Controls.Add(koyomi);
                form.Show();
                int index = -1;
                // index keeps the last SelectedIndex the part reported; -1 means no selection.
                koyomi.SelectedIndexChanged += (s, e) => index = e.SelectedIndex;

                var condition = new Condition { KoyomiModeSetting = KoyomiMode.Wareki, DisplayGannen = true };
                koyomi.BindingEntity = condition;
                koyomi.BindData(DataBindingDirection.EntityToControl);
                // Wareki is the button at index 1.
                Assert.Equal(1, index);

                var written = new Condition { KoyomiModeSetting = KoyomiMode.Seireki };
                koyomi.BindingEntity = written;
                // Binding into a second object whose mode is Seireki overwrites both properties
                // from the controls, giving Wareki and DisplayGannen true as bound from the first
                // object.
                koyomi.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(KoyomiMode.Wareki, written.KoyomiModeSetting);
                Assert.True(written.DisplayGannen);

                // A mode with no button empties the selection, which leaves 元年 disabled.
                var gannen = AllControls(koyomi).OfType<TormetoCheckBox>().Single();
                // With Wareki selected, the 元年 check box is enabled.
                Assert.True(gannen.Enabled);
                koyomi.BindingEntity = new Condition { KoyomiModeSetting = KoyomiMode.B1B2 };
                koyomi.BindData(DataBindingDirection.EntityToControl);
                Assert.Equal(-1, index);
                // B1B2 has no button, so the selection becomes -1.
                Assert.False(gannen.Enabled);
            }
        }

        [Fact]
        public void PageSpecifyDialogReturnsTheChosenPageOnOk()
        {
            using (var dialog = new AccPageSpecifyDialog())
            {
                dialog.Show();
                // The limits and page are set after Show; 7 lies within 1 to 12 and is kept as
                // set.
                dialog.MinimumPage = 1;
                dialog.MaximumPage = 12;
                dialog.Page = 7;

                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                // OK sets DialogResult to OK and leaves the page and the maximum as set.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(7, dialog.Page);
                Assert.Equal(12, dialog.MaximumPage);
            }
        }

        [Fact]
        public void LabelDialogReturnsTheComboLabelOnOkAndKeepsTheCallersOnDelete()
        {
            var red = new TORMETO.Acc.BusinessEntity.BELabel { Id = 1, Name = "赤" };
            var blue = new TORMETO.Acc.BusinessEntity.BELabel { Id = 2, Name = "青" };

            using (var dialog = new AccLabelDialog())
            {
                // The list, text and selection are given before Show, which puts blue into the
                // combo.
                dialog.LabelList.AddRange(new[] { red, blue });
                dialog.LabelText = "確認済";
                dialog.SelectedLabel = blue;
                dialog.Show();

                var combo = AllControls(dialog).OfType<TORMETO.Acc.UIParts.ComboBox.AccLabelComboBox>().Single();
                Assert.Same(blue, combo.SelectedLabel);
                // Picking red in the combo and pressing OK returns Update with red as the selected
                // label; LabelText passes through unchanged.
                combo.SelectedLabel = red;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(LabelDialogResult.Update, dialog.LabelDialogResult);
                Assert.Same(red, dialog.SelectedLabel);
                Assert.Equal("確認済", dialog.LabelText);
            }

            using (var dialog = new AccLabelDialog())
            {
                dialog.LabelList.AddRange(new[] { red, blue });
                dialog.SelectedLabel = blue;
                dialog.Show();
                // Before any button is pressed, the result is Cansel.
                Assert.Equal(LabelDialogResult.Cansel, dialog.LabelDialogResult);

                ((Button)AllControls(dialog).First(c => c.Name == "ButtonDelete")).PerformClick();

                Assert.Equal(LabelDialogResult.Delete, dialog.LabelDialogResult);
                // Delete reports its result but keeps the label the caller set, blue, as
                // SelectedLabel.
                Assert.Same(blue, dialog.SelectedLabel);
            }
        }

        /// <summary>既定値だけを返す呼び出し受け手（ズーム先ダイアログは照合順序とメニューを読むだけ）</summary>
        private class DefaultCallReceiver : System.Runtime.Remoting.Proxies.RealProxy
        {
            /// <summary>
            /// The proxy stands for IClientCallReceiver; GetTransparentProxy turns it into an
            /// object that casts to that interface and routes each call to Invoke.
            /// </summary>
            public DefaultCallReceiver() : base(typeof(IClientCallReceiver)) { }

            /// <summary>
            /// Answers every interface call with the default of its return type, no out arguments
            /// and the caller's logical call context.
            /// </summary>
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                // Type.IsValueType is true for void, and Activator.CreateInstance cannot build
                // void, so void is excluded. A bool method gets false, an int method 0, and a
                // method returning a class or string gets null.
                object value = type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
                // ReturnMessage(value, null, 0, ...) carries the return value, with an empty
                // out-argument list, back through the transparent proxy.
                return new System.Runtime.Remoting.Messaging.ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ZoomTargetDialogPreselectsTheCallersRemAndReturnsThePickedOne()
        {
            // The dialog takes its client from a ClientProcessInfo whose receiver is the default
            // proxy.
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            using (var dialog = new AccZoomTargetSelectDialog(client))
            {
                dialog.SelectType = ZoomTargetType.Rem;
                dialog.RemItemList.AddRange(new[] { "売上計上", "仕入計上", "振替" });
                // SelectedItem is matched against RemItemList, so 仕入計上 becomes the list's item 1
                // on Show.
                dialog.SelectedItem = "仕入計上";
                dialog.Show();

                var list = AllControls(dialog).OfType<ListView>().Single();
                Assert.Equal(3, list.Items.Count);
                // Exactly index 1 is selected after Show.
                Assert.Equal(new[] { 1 }, list.SelectedIndices.Cast<int>());

                list.Items[2].Selected = true;
                // Item 2 is selected before item 1 is cleared, so 振替 ends as the only selected
                // item.
                list.Items[1].Selected = false;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // OK returns the selected text.
                Assert.Equal("振替", dialog.SelectedItem);
            }
        }

        [Fact]
        public void TrialBalancePatternDialogAsksToCopyTheChosenPatternUnderTheNewName()
        {
            using (var dialog = new AccTbKsCreateDialog(true))
            {
                dialog.TrialBalanceHeaderList.Add(new TORMETO.Acc.BusinessEntity.BETrialBalanceHeader { Id = 7, Name = "b月次", Pattern = 2 });
                // Headers are added b then a. The combo lists them by name, then one entry per
                // data pattern, shown as <初期データ:ImplementationDate>.
                dialog.TrialBalanceHeaderList.Add(new TORMETO.Acc.BusinessEntity.BETrialBalanceHeader { Id = 5, Name = "a年次", Pattern = 1 });
                dialog.DataPatternList.Add(new TORMETO.Acc.BusinessEntity.DataPattern { Pattern = 9, ImplementationDate = "2026/04" });
                RequestTbKsPatternDBUpdateEventArgs<TORMETO.Acc.BusinessEntity.BETrialBalanceHeader> request = null;
                dialog.RequestDBUpdateTBPattern += (sender, e) => request = e;
                dialog.Show();

                var combo = AllControls(dialog).OfType<TormetoLabeledComboBox>().Single();
                Assert.Equal(new[] { "a年次", "b月次", "<初期データ:2026/04>" }, combo.Items.Cast<object>().Select(item => item.ToString()));

                // Index 1 is b月次, the header with Id 7 and Pattern 2.
                combo.SelectedIndex = 1;
                AllControls(dialog).OfType<TormetoLabeledTextBox>().Single().Text = "部門別";
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // OK raises RequestDBUpdateTBPattern, asking to insert a copy of header 7, pattern
                // 2, under the typed name 部門別.
                Assert.Equal("部門別", request.PatternName);
                Assert.Equal(7, request.HeaderId);
                Assert.Equal(2, request.PatternId);
                Assert.Equal(TORMETO.Acc.BusinessEntity.DuplicationType.Copy, request.DuplicationType);
                Assert.Equal(RequestDBUpdateTypeEnum.RequestInsert, request.RequestDBUpdateType);
            }
        }

        [Fact]
        public void ListEditDeleteDialogOffersLeftShiftFirstAndReturnsTheChosenMove()
        {
            using (var dialog = new AccListEditMoveSelectDialog(ListEditActionType.Delete))
            {
                dialog.Show();

                // A Delete dialog is titled 削除 and offers left shift first and whole row second,
                // with left shift selected.
                var radio = AllControls(dialog).OfType<TormetoMultiRadioButton>().Single();
                Assert.Equal("削除", dialog.Text);
                Assert.Equal(new[] { "左方向にシフト", "行全体" }, radio.ItemList.Select(item => item.Text));
                Assert.Equal(0, radio.SelectedIndex);

                radio.SelectedIndex = 1;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // Index 1, 行全体, comes back as ListEditMoveType.Row.
                Assert.Equal(ListEditMoveType.Row, dialog.MoveType);
            }
        }

        [Fact]
        public void JournalClassDialogShowsThePeriodAndPullsFromBackWhenToIsEarlier()
        {
            using (var dialog = new AccJournalClassSettingDialog_Single())
            {
                dialog.IntDateFrom = new IntDate(2026, 4, 1);
                dialog.IntDateTo = new IntDate(2027, 3, 31);
                // From Close1 and to Close3 are set before Show, along with the period ends.
                dialog.JournalClassTypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Close1;
                dialog.JournalClassTypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                dialog.Show();

                // The start date shows as year, then month padded to two places with a space, then
                // day: 2026年 4月 1日.
                Assert.Equal("2026年 4月 1日", AllControls(dialog).First(c => c.Name == "LabeledTextBoxDateFrom").Text);
                var from = (TormetoLabeledComboBox)AllControls(dialog).First(c => c.Name == "LabeledComboBoxFrom");
                var to = (TormetoLabeledComboBox)AllControls(dialog).First(c => c.Name == "LabeledComboBoxTo");
                // Close1 sits at index 2 of the from combo.
                Assert.Equal(2, from.SelectedIndex);

                // Picking index 1 in the to combo, which is earlier than from, pulls from back to
                // match. Both come out as Normal, and from's combo moves to index 1.
                to.SelectedIndex = 1;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(TORMETO.Acc.BusinessEntity.JournalClass.Normal, dialog.JournalClassTypeTo);
                Assert.Equal(TORMETO.Acc.BusinessEntity.JournalClass.Normal, dialog.JournalClassTypeFrom);
                Assert.Equal(1, from.SelectedIndex);
            }
        }

        [Fact]
        public void ListEditOrderDialogStartsOnCodeAndReturnsThePickedOrder()
        {
            using (var dialog = new AccListEditOrderSelectDialog(false))
            {
                dialog.Show();

                var radio = AllControls(dialog).OfType<TormetoMultiRadioButton>().Single();
                // The order dialog starts on Code.
                Assert.Equal(ListEditOrder.Code, radio.SelectedValue);

                radio.SelectedIndex = 1;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // Index 1 is Kana.
                Assert.Equal(ListEditOrder.Kana, dialog.SelectedOrder);
            }
        }

        [Fact]
        public void CodeSearchDropDownListsTheResultsAndReportsTheClickedEntity()
        {
            using (var form = new Form())
            {
                // The search box holds typed text before the drop-down is attached to it.
                var box = new TormetoSearchBox { Text = "10" };
                form.Controls.Add(box);
                form.Show();
                var cash = new TORMETO.Acc.BusinessEntity.BELabel { Id = 1, Name = "現金" };
                var dropDown = new TORMETO.Acc.UIParts.ToolStrip.AccCodeSearchBoxDropDown(box);
                object clicked = null;
                dropDown.ClickItem += (sender, e) => clicked = e.TragetEntity;

                // One item's Tag is an entity, the other's is a string.
                dropDown.ShowSearchResults(new System.Collections.Generic.List<TORMETO.Acc.UIParts.ToolStrip.CodeSearchBoxDropDownItem>
                {
                    new TORMETO.Acc.UIParts.ToolStrip.CodeSearchBoxDropDownItem { Text = "101 現金", Tag = cash },
                    new TORMETO.Acc.UIParts.ToolStrip.CodeSearchBoxDropDownItem { Text = "(該当なし)", Tag = "none" },
                });
                // m_DropDown is a private field, read by reflection to reach the menu items.
                var menu = (ToolStripDropDownMenu)typeof(TORMETO.Acc.UIParts.ToolStrip.AccCodeSearchBoxDropDown)
                    .GetField("m_DropDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dropDown);
                Assert.Equal(new[] { "101 現金", "(該当なし)" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
                // The box is disabled while the result list is open.
                Assert.False(box.Enabled);

                menu.Items[1].PerformClick();
                // Clicking the item whose Tag is the string "none" leaves clicked null, while
                // clicking the entity item reports that same instance.
                Assert.Null(clicked);
                menu.Items[0].PerformClick();
                Assert.Same(cash, clicked);

                menu.Close();
                // Closing the menu enables the box again.
                Assert.True(box.Enabled);
            }
        }

        [Fact]
        public void StateLabelShowsTheStateCaptionAndIgnoresDirectText()
        {
            using (var form = new Form())
            {
                var label = new AccStateLabel();
                form.Controls.Add(label);
                form.Show();
                // The width before any state is set is the baseline for the wider caption checked
                // at the end.
                int shortWidth = label.Width;

                label.State = TORMETO.Acc.UIParts.Label.LabelStateType.Modify;
                Assert.Equal("修正", label.Text);
                // Modify shows 修正 in blue.
                Assert.Equal(System.Drawing.Color.Blue, label.ForeColor);

                label.Text = "手入力";
                // Text set directly is ignored; the caption follows State only.
                Assert.Equal("修正", label.Text);

                label.State = TORMETO.Acc.UIParts.Label.LabelStateType.ReverseDisplay;
                Assert.Equal("逆仕訳表示", label.Text);
                // The longer 逆仕訳表示 caption makes the label wider than its starting width.
                Assert.True(label.Width > shortWidth);
            }
        }

        [Fact]
        public void JournalClassPeriodDialogShowsTheDaysBetweenTheEnds()
        {
            using (var dialog = new AccJournalClassSettingDialog_Period())
            {
                dialog.IntDateFrom = new IntDate(2026, 4, 1);
                dialog.IntDateTo = new IntDate(2026, 4, 30);
                dialog.JournalClassTypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
                dialog.Show();

                // With ends 20260401 and 20260430, the boxes show the days strictly between them,
                // 2日 to 29日; a two-digit day takes no pad space.
                Assert.Equal("2026年 4月 2日", AllControls(dialog).First(c => c.Name == "TextBoxRangeDateFrom").Text);
                Assert.Equal("2026年 4月29日", AllControls(dialog).First(c => c.Name == "TextBoxRangeDateTo").Text);
                // Normal sits at index 1 of the from combo.
                Assert.Equal(1, ((TormetoLabeledComboBox)AllControls(dialog).First(c => c.Name == "LabeledComboBoxFrom")).SelectedIndex);

                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(TORMETO.Acc.BusinessEntity.JournalClass.Normal, dialog.JournalClassTypeFrom);
                // The to class was never set and comes back as Close3.
                Assert.Equal(TORMETO.Acc.BusinessEntity.JournalClass.Close3, dialog.JournalClassTypeTo);
            }
        }

        [Fact]
        public void SuppressMessageDialogReturnsTheCheckBoxState()
        {
            using (var dialog = new AccSuppressOtherModulesMessageDialog())
            {
                dialog.Show();
                // The property, set after Show, ticks the dialog's single check box.
                dialog.SuppressionOtherModulesMessage = true;
                Assert.True(AllControls(dialog).OfType<CheckBox>().Single().Checked);

                AllControls(dialog).OfType<CheckBox>().Single().Checked = false;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // Unticking the box and pressing OK returns false.
                Assert.False(dialog.SuppressionOtherModulesMessage);
            }
        }

        [Fact]
        public void ItemizedStateShowsTheManualCountAndStoresZeroForAll()
        {
            using (var form = new Form())
            {
                var setting = new AccItemizedStateSetting();
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { ItemizedStateType = TORMETO.Acc.BusinessEntity.ItemizedStateType.Manual, ItemizedStateValue = 30 };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                var count = AllControls(setting).OfType<TormetoNumberBox>().Single();
                // A manual state shows its count of 30 in an enabled number box.
                Assert.Equal("30", count.Text);
                Assert.True(count.Enabled);

                // The first radio button is All. Selecting it and writing back stores All with a
                // value of 0, and the count box becomes disabled.
                AllControls(setting).OfType<RadioButton>().First().Checked = true;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.ItemizedStateType.All, condition.ItemizedStateType);
                Assert.Equal(0, condition.ItemizedStateValue);
                Assert.False(count.Enabled);
            }
        }

        [Fact]
        public void BalanceAmountShowsTheEntityAndWritesTheRangeBackOnlyWhenEffective()
        {
            using (var form = new Form())
            {
                var setting = new AccBalanceAmountSetting();
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition
                {
                    BalanceAmountEffective = true,
                    BalanceAmountValue = 5000m,
                    BalanceAmountRangeType = TORMETO.Acc.BusinessEntity.RangeType.Under,
                };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                Assert.Equal(5000m, AllControls(setting).OfType<TormetoLabeledMoneyBox>().Single().Money);
                // RangeType Under is index 1 of the combo.
                Assert.Equal(1, AllControls(setting).OfType<TormetoComboBox>().Single().SelectedIndex);

                // The condition is written only while the program has the control enabled.
                setting.SetControlEnabled(true);
                // Index 0 writes Over, and the value stays 5000.
                AllControls(setting).OfType<TormetoComboBox>().Single().SelectedIndex = 0;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.RangeType.Over, condition.BalanceAmountRangeType);
                Assert.Equal(5000m, condition.BalanceAmountValue);

                AllControls(setting).OfType<TormetoCheckBox>().Single().Checked = false;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.False(condition.BalanceAmountEffective);
                // Unticking the effective check writes false and replaces the value with the
                // part's MinLimitMoneyBox.
                Assert.Equal(setting.MinLimitMoneyBox, condition.BalanceAmountValue);
            }
        }

        [Fact]
        public void DisplayOrderSelectsTheEntitysOrderAndStoresThePickedOne()
        {
            using (var form = new Form())
            {
                var setting = new AccDisplayOrderSetting();
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { DisplayOrderType = TORMETO.Acc.BusinessEntity.DisplayOrderType.Code };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                var radio = AllControls(setting).OfType<TormetoMultiRadioButton>().Single();
                // DisplayOrderType.Code is index 1, and index 0 writes Zan.
                Assert.Equal(1, radio.SelectedIndex);

                radio.SelectedIndex = 0;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.DisplayOrderType.Zan, condition.DisplayOrderType);
            }
        }

        [Fact]
        public void NumberSettingShowsBothNumbersAndWritesTheTypedTextBack()
        {
            using (var form = new Form())
            {
                var setting = new AccNumberSetting();
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { Number1 = "120", Number2 = "4500" };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                // Sorting by Name makes the order of the two boxes independent of the walk: the
                // first shows Number1, the second Number2.
                var boxes = AllControls(setting).OfType<TormetoLabeledTextBox>().OrderBy(box => box.Name).ToList();
                Assert.Equal(new[] { "120", "4500" }, boxes.Select(box => box.Text));

                boxes[1].Text = "99";
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Only the edited second box changes its property; Number1 keeps 120.
                Assert.Equal("120", condition.Number1);
                Assert.Equal("99", condition.Number2);
            }
        }

        [Fact]
        public void StampSettingPutsNoStampLastAndStoresThePickedStamp()
        {
            using (var form = new Form())
            {
                var setting = new AccStampSetting();
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { Stamp = TORMETO.Acc.BusinessEntity.StampMode.Stamp2 };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                var combo = AllControls(setting).OfType<TORMETO.Acc.UIParts.ComboBox.AccStampComboBox>().Single();
                // The stamp combo inside the part shows Stamp2 from the entity.
                Assert.Equal(TORMETO.Acc.BusinessEntity.StampMode.Stamp2, combo.SelectStamp);

                var list = AllControls(combo).OfType<TormetoLabeledComboBox>().Single();
                // The last entry of the inner list writes StampMode.None, and the first writes
                // Stamp1.
                list.SelectedIndex = list.Items.Count - 1;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.StampMode.None, condition.Stamp);

                list.SelectedIndex = 0;
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.StampMode.Stamp1, condition.Stamp);
            }
        }

        [Fact]
        public void SortOrderSettingReadsTheFlagsAndWritesOneDateAndOneDirection()
        {
            using (var form = new Form())
            {
                // OrderConditionItemType.Sort makes the part bind SortOrderType.
                var setting = new AccOrdertSetting { OrderConditionItemType = OrderConditionItemType.Sort };
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { SortOrderType = TORMETO.Acc.BusinessEntity.SortOrderTypeFlags.InpDate | TORMETO.Acc.BusinessEntity.SortOrderTypeFlags.Desc };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                var date = (TormetoMultiRadioButton)AllControls(setting).First(c => c.Name == "MultiRadioButtonOrder1");
                var direction = (TormetoMultiRadioButton)AllControls(setting).First(c => c.Name == "MultiRadioButtonOrder2");
                // InpDate | Desc selects index 1 in both the date group and the direction group.
                Assert.Equal(1, date.SelectedIndex);
                Assert.Equal(1, direction.SelectedIndex);

                date.SelectedIndex = 0;
                direction.SelectedIndex = 0;
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Index 0 in each group writes JournalDate | Asc, one date flag and one direction
                // flag combined.
                Assert.Equal(TORMETO.Acc.BusinessEntity.SortOrderTypeFlags.JournalDate | TORMETO.Acc.BusinessEntity.SortOrderTypeFlags.Asc, condition.SortOrderType);
            }
        }

        [Fact]
        public void TransitionIntervalShowsAHalfYearAsMonthlyWhenHalfYearIsOff()
        {
            using (var form = new Form())
            {
                // HalfYearEnabled is turned off before Show.
                var setting = new AccTransitionIntervalSetting { HalfYearEnabled = false };
                form.Controls.Add(setting);
                form.Show();

                var condition = new Condition { IntervalType = TORMETO.Acc.BusinessEntity.IntervalType.HalfYear };
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                var radio = AllControls(setting).OfType<TormetoMultiRadioButton>().Single();
                // A stored HalfYear shows as index 0 when half-year is off.
                Assert.Equal(0, radio.SelectedIndex);

                radio.SelectedIndex = 1;
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Index 1 writes Qtr.
                Assert.Equal(TORMETO.Acc.BusinessEntity.IntervalType.Qtr, condition.IntervalType);
            }
        }

        [Fact]
        public void LabeledLabelShowsCaptionAndNameAndWidensWithTheNameLength()
        {
            using (var form = new Form())
            {
                var label = new AccLabeledLabel { LabelText = "予約", NameText = "毎月予約 25日" };
                form.Controls.Add(label);
                form.Show();
                // The width with the starting name length is the baseline.
                int width = label.Width;

                label.NameTextLength = 40;

                Assert.Equal("予約", label.LabelText);
                Assert.Equal("毎月予約 25日", label.NameText);
                // NameTextLength 40 widens the label while both texts stay as set, and the label
                // takes no tab stop.
                Assert.True(label.Width > width);
                Assert.False(label.TabStop);
            }
        }

        [Fact]
        public void CloseAndPaymentDayKeepNoDayAsMinusOne()
        {
            using (var form = new Form())
            {
                var setting = new AccCloseAndPaymentDaySetting();
                form.Controls.Add(setting);
                form.Show();

                setting.BindingEntity = new Condition { CloseDay = 20, PaymentDay = -1 };
                // Reads 20 and -1 from one object into the controls.
                setting.BindData(DataBindingDirection.EntityToControl);

                var written = new Condition { CloseDay = 5, PaymentDay = 10 };
                setting.BindingEntity = written;
                // Writing into a second object whose days are 5 and 10 overwrites both with 20 and
                // -1, so -1 survives as no day.
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(20, written.CloseDay);
                Assert.Equal(-1, written.PaymentDay);
            }
        }

        [Fact]
        public void StampButtonReportsThePickedStamp()
        {
            using (var form = new Form())
            {
                var strip = new System.Windows.Forms.ToolStrip();
                var button = new AccStampToolStripButton();
                strip.Items.Add(button);
                form.Controls.Add(strip);
                form.Show();
                var picked = TORMETO.Acc.BusinessEntity.StampMode.None;
                // picked starts at None and takes the StampMode of each ClickStampItem. The
                // drop-down holds one item fewer than StampMode has values.
                button.ClickStampItem += (s, e) => picked = e.StampMode;

                // One drop-down item a stamp; the first bitmap is the default image, not an item.
                Assert.Equal(System.Enum.GetValues(typeof(TORMETO.Acc.BusinessEntity.StampMode)).Length - 1, button.DropDownItems.Count);
                // What the tool strip does when an item is clicked with the mouse.
                typeof(ToolStripDropDown).GetMethod("OnItemClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(button.DropDown, new object[] { new ToolStripItemClickedEventArgs(button.DropDownItems[2]) });

                // OnItemClicked is the protected method the drop-down runs for a clicked item;
                // invoked through reflection with item 2, it makes the button report Stamp3.
                Assert.Equal(TORMETO.Acc.BusinessEntity.StampMode.Stamp3, picked);
            }
        }

        [Fact]
        public void MultiRadioButtonSelectsAndStoresTheReconcileType()
        {
            using (var form = new Form())
            {
                var radio = new AccMultiRadioButton();
                form.Controls.Add(radio);
                form.Show();
                // The item type is set after Show and before binding, and selects the reconcile
                // choices.
                radio.MultiRadioButtonConditionItemType = MultiRadioButtonConditionItemType.ReconcileType;

                var condition = new Condition { ReconcileType = TORMETO.Acc.BusinessEntity.ReconcileType.Department };
                radio.BindingEntity = condition;
                radio.BindData(DataBindingDirection.EntityToControl);
                // Department is index 2, and index 3 writes DepSubAccount.
                Assert.Equal(2, radio.SelectedIndex);

                radio.SelectedIndex = 3;
                radio.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(TORMETO.Acc.BusinessEntity.ReconcileType.DepSubAccount, condition.ReconcileType);
            }
        }

        [Fact]
        public void MoneyRangeLeavesAnOpenEndEmptyAndStoresItsLimit()
        {
            using (var form = new Form())
            {
                var range = new AccRangeMoney();
                form.Controls.Add(range);
                form.Show();

                var condition = new Condition { MoneyFrom = 1000m, MoneyTo = 1000000000000m };
                range.BindingEntity = condition;
                range.BindData(DataBindingDirection.EntityToControl);
                var boxes = AllControls(range).OfType<TormetoMoneyBox>().ToList();
                // The upper end 1000000000000 shows as an empty second box.
                Assert.Equal("", boxes[1].Text);

                var written = new Condition();
                range.BindingEntity = written;
                // Binding into a fresh condition writes 1000 and 1000000000000, so the empty upper
                // box stores the limit back rather than 0.
                range.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(1000m, written.MoneyFrom);
                Assert.Equal(1000000000000m, written.MoneyTo);
            }
        }

        [Fact]
        public void HeaderLabelHidesItsStateAndRefusesANegativeErrorWidth()
        {
            using (var form = new Form())
            {
                var header = new AccHeaderLabel();
                form.Controls.Add(header);
                form.Show();

                header.StateVisible = false;
                // StateVisible false hides the header's inner state label.
                Assert.False(AllControls(header).OfType<AccStateLabel>().Single().Visible);

                // A negative ErrorDisplayTextLength throws TormetoArgumentException.
                Assert.Throws<TORMETO.BaseFramework.TormetoArgumentException>(() => header.ErrorDisplayTextLength = -1);
            }
        }

        /// <summary>日付範囲部品がバインドする集計条件（会計データと集計期間）</summary>
        public class RangeDateCondition
        {
            /// <summary>
            /// ConditionData holds the month ranges the range part measures the dates against.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public IntDate CalcDateFrom { get; set; }
            public IntDate CalcDateTo { get; set; }
        }

        [Fact]
        public void RangeDateInPeriodDisplayReturnsTheShownMonthsPeriodBounds()
        {
            using (var form = new Form())
            {
                // 20日締めの月度：4月度は3/21～4/20
                var data = new ConditionData();
                var start = new System.DateTime(2026, 3, 21);
                for (int i = 0; i < 12; i++)
                {
                    // Each month runs from the 21st to the 20th of the next month and is named
                    // after that next month. i = 0 gives 20260321 to 20260420 as month 4; i = 11
                    // gives 20270221 to 20270320 as month 3.
                    var from = start.AddMonths(i);
                    data.MonthRangeList.Add(new TORMETO.Acc.BusinessEntity.BEMonthRange
                    {
                        Month = from.AddMonths(1).Month, State = true, FromDate = new IntDate(from), ToDate = new IntDate(from.AddMonths(1).AddDays(-1))
                    });
                }
                // The dates 20260410 and 20260605 lie inside the April and June months.
                var condition = new RangeDateCondition { ConditionData = data, CalcDateFrom = new IntDate(2026, 4, 10), CalcDateTo = new IntDate(2026, 6, 5) };
                // BindingEntity is given before the control is added and shown.
                var range = new TORMETO.Acc.UIParts.Date.AccRangeDate { BindingEntity = condition, AutoAdjastByCompTerm = false };
                form.Controls.Add(range);
                form.Show();

                range.DisplayStyle = DateDisplayStyle.YearMonthDayEx;
                range.BindData(DataBindingDirection.EntityToControl);
                // With YearMonthDayEx, a round trip through the controls widens each date to the
                // bound of the month that holds it. 20260410 lies in 20260321 to 20260420 and
                // becomes 20260321; 20260605 lies in 20260521 to 20260620 and becomes 20260620.
                range.BindData(DataBindingDirection.ControlToEntity);

                Assert.Equal(20260321, (int)condition.CalcDateFrom);
                Assert.Equal(20260620, (int)condition.CalcDateTo);
            }
        }

        [Fact]
        public void TreeTableOpensAChildRowAndTakesItsTypedAmount()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(480, 240) })
            {
                var table = new TORMETO.Acc.UIParts.TreeTable.AccTreeTable { Dock = DockStyle.Fill };
                form.Controls.Add(table);
                // Body columns carry the cells; the head columns repeat the two names and widths.
                var nameColumn = new TormetoColumn("ColumnName", 20f);
                nameColumn.Cells.Add(new TormetoCell("CellName", CellType.Label));
                var moneyColumn = new TormetoColumn("ColumnMoney", 14f);
                // The money cell is editable, holds a decimal and formats with commas.
                moneyColumn.Cells.Add(new TormetoCell("CellMoney", CellType.Money) { TableType = typeof(decimal), EditMode = true, FormatComma = true });
                table.HeadColumns.Add(new TormetoColumn("ColumnName", 20f));
                table.HeadColumns.Add(new TormetoColumn("ColumnMoney", 14f));
                table.BodyColumns.Add(nameColumn);
                table.BodyColumns.Add(moneyColumn);
                // UpdateTable runs after the columns are in place and before any data is added.
                table.UpdateTable();

                var parent = new TORMETO.Acc.UIParts.TreeTable.AccTreeData();
                parent.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellName", "売上高"));
                parent.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellMoney", 1000m));
                var child = new TORMETO.Acc.UIParts.TreeTable.AccTreeData();
                child.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellName", "商品売上"));
                child.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellMoney", 400m));
                // The parent holds one child; until it is opened, only the parent row counts.
                parent.TreeItems.Add(child);
                table.TreeItems.Add(parent);
                form.Show();
                // DoEvents processes the messages queued by Show before the table is read.
                Application.DoEvents();

                Assert.Equal(1, table.DataRowCount);
                table.InputFrameMode = true;
                table.InputFrame = new System.Drawing.Point(0, 0);
                // With the input frame on row 0, OpenSelectedTreeItem opens the parent, and the
                // child becomes row 1.
                table.OpenSelectedTreeItem();
                Assert.Equal(2, table.DataRowCount);
                Assert.Same(child, table.GetOpenTreeData(1));
                // FormatComma turns 1000 into 1,000.
                Assert.Equal("1,000", table.GetFormatCellString(0, "CellMoney"));

                // 子の行の金額に入り、打った値を確定すると子のデータに入る
                table.Focus();
                table.SetCellFocus(1, "CellMoney");
                Assert.True(table.IsInputEnabled);
                var editor = AllControls(table).OfType<TextBox>().First(t => t.Visible);
                editor.Text = "450";
                // The visible TextBox is the cell editor; validating 450 stores 450m in the
                // child's own CellData.
                Assert.True(table.ValidateInputCellValue());
                Assert.Equal(450m, child.CellDatas["CellMoney"].Value);
                using (var bitmap = new System.Drawing.Bitmap(table.Width, table.Height))
                {
                    // Drawing into a bitmap runs the table's painting with an open child and an
                    // active editor; the bitmap is disposed right away.
                    table.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, table.Width, table.Height));
                }

                table.AllClose();
                // AllClose folds the child back, leaving one row.
                Assert.Equal(1, table.DataRowCount);
            }
        }

        [Fact]
        public void RefDialogListsTheShownAccountsInCodeOrderAndReturnsThePickedOne()
        {
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            var cash = new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "111", Name = "現金", Kana = "ｹﾞﾝｷﾝ" };
            // DisplayMode false keeps 小口現金 out of the list.
            var hidden = new TORMETO.Acc.BusinessEntity.BEKmk { Id = 2, Code = "112", Name = "小口現金", Kana = "ｺｸﾞﾁ", DisplayMode = false };
            var deposit = new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "121", Name = "当座預金", Kana = "ﾄｳｻﾞ" };
            using (var dialog = new AccRefDialog<TORMETO.Acc.BusinessEntity.BEKmk>(client))
            {
                dialog.SortColumnType = RefColumnType.Code;
                dialog.Items.AddRange(new[] { deposit, hidden, cash });
                dialog.SelectedItem = cash;
                dialog.Show();

                var list = AllControls(dialog).OfType<ListView>().Single();
                // Sorted by code, the list shows 111 and 121, although the items were added in
                // another order.
                Assert.Equal(new[] { "111", "121" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                // OK returns the same instance as the chosen row.
                Assert.Same(deposit, dialog.SelectedItem);
            }
        }

        [Fact]
        public void TransitionIntervalDialogShowsEachGivenPeriodOnceAndReturnsThem()
        {
            using (var dialog = new AccTransitionIntervalSettingDialog())
            {
                var start = new System.DateTime(2026, 4, 1);
                for (int i = 0; i < 12; i++)
                {
                    var from = start.AddMonths(i);
                    // Twelve calendar months from April, each from its first to its last day.
                    dialog.MonthRangeList.Add(new TORMETO.Acc.BusinessEntity.BEMonthRange
                    {
                        Month = from.Month, State = true, FromDate = new IntDate(from), ToDate = new IntDate(from.AddMonths(1).AddDays(-1))
                    });
                }
                // 4～6月、7～9月、10月～3月の三つの期間
                dialog.PeriodDateList.Add(new TORMETO.Acc.BusinessEntity.PeriodDate { DateFrom = new IntDate(2026, 4, 1), DateTo = new IntDate(2026, 6, 30) });
                dialog.PeriodDateList.Add(new TORMETO.Acc.BusinessEntity.PeriodDate { DateFrom = new IntDate(2026, 7, 1), DateTo = new IntDate(2026, 9, 30) });
                dialog.PeriodDateList.Add(new TORMETO.Acc.BusinessEntity.PeriodDate { DateFrom = new IntDate(2026, 10, 1), DateTo = new IntDate(2027, 3, 31) });
                dialog.Show();

                // Only labels that are both visible and enabled count as shown; each period
                // appears once, with full-width digits.
                var shown = AllControls(dialog).OfType<FlowLayoutPanel>().Single(p => p.Name == "FlowLayoutPanelLabels").Controls.Cast<Control>().Where(c => c.Visible && c.Enabled).ToList();
                Assert.Equal(new[] { "４月～６月", "７月～９月", "１０月～３月" }, shown.Select(c => c.Text));
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(new[] { 20260401, 20260701, 20261001 }, dialog.PeriodDateList.Select(p => (int)p.DateFrom));
                // OK leaves the three periods' ends as given.
                Assert.Equal(new[] { 20260630, 20260930, 20270331 }, dialog.PeriodDateList.Select(p => (int)p.DateTo));
            }
        }

        /// <summary>その他の設定・出力の詳細設定がバインドする条件</summary>
        public class OutputCondition
        {
            /// <summary>
            /// OtherCondition and OtherOutputCondition are the objects the other-settings part and
            /// the output-detail part bind.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public TORMETO.Acc.BusinessEntity.OtherCondition OtherCondition { get; set; }
            public TORMETO.Acc.BusinessEntity.OtherOutputCondition OtherOutputCondition { get; set; }
        }

        [Fact]
        public void OtherSettingReadsAndWritesOnlyItsShownChecks()
        {
            using (var form = new Form())
            {
                var setting = new AccOtherSetting { IsContrastVisible = true, IsWarrantVisible = true };
                form.Controls.Add(setting);
                form.Show();
                var condition = new OutputCondition { OtherCondition = new TORMETO.Acc.BusinessEntity.OtherCondition { IsContrast = true, Is5Periods = true } };
                setting.BindingEntity = condition;

                setting.BindData(DataBindingDirection.EntityToControl);
                // Check boxes are keyed by Name; ToDictionary throws if two share one.
                var checks = AllControls(setting).OfType<CheckBox>().ToDictionary(c => c.Name);
                Assert.True(checks["OtherCheckBoxContrast"].Checked);
                // IsWarrant is unset on the entity, so its box starts unticked.
                Assert.False(checks["OtherCheckBoxWarrant"].Checked);

                checks["OtherCheckBoxWarrant"].Checked = true;
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Ticking the warrant box writes true, and the contrast flag read earlier is kept.
                Assert.True(condition.OtherCondition.IsWarrant);
                Assert.True(condition.OtherCondition.IsContrast);
                // 表示していない「５期で出力する」は外して書き戻す
                Assert.False(condition.OtherCondition.Is5Periods);
            }
        }

        [Fact]
        public void OtherSettingBoundBeforeItsDialogIsShownShowsTheStoredChecks()
        {
            using (var form = new Form())
            {
                var setting = new AccOtherSetting { IsContrastVisible = true, IsWarrantVisible = true };
                form.Controls.Add(setting);
                var condition = new OutputCondition { OtherCondition = new TORMETO.Acc.BusinessEntity.OtherCondition { IsContrast = true } };
                setting.BindingEntity = condition;

                // 条件画面は表示前（Load）にバインドする
                setting.BindData(DataBindingDirection.EntityToControl);
                // Show comes after the entity-to-control bind, and the ticks bound before Show
                // have to be there afterwards.
                form.Show();
                var checks = AllControls(setting).OfType<CheckBox>().ToDictionary(c => c.Name);
                Assert.True(checks["OtherCheckBoxContrast"].Checked);

                setting.BindData(DataBindingDirection.ControlToEntity);
                // Writing back keeps IsContrast true.
                Assert.True(condition.OtherCondition.IsContrast);
            }
        }

        [Fact]
        public void OutputDetailSettingWritesTheTotalAndOneFileChecks()
        {
            using (var form = new Form())
            {
                // The total and collected-page boxes are shown, the error box is not.
                var setting = new AccOutputDetailSetting { IsTotalVisible = true, IsCollectedPageVisible = true, IsErrorVisible = false };
                form.Controls.Add(setting);
                form.Show();
                var condition = new OutputCondition
                {
                    ConditionData = new ConditionData(),
                    OtherOutputCondition = new TORMETO.Acc.BusinessEntity.OtherOutputCondition { IsTotal = true, IsError = true },
                };
                setting.BindingEntity = condition;

                setting.BindData(DataBindingDirection.EntityToControl);
                var checks = AllControls(setting).OfType<CheckBox>().ToDictionary(c => c.Name);
                Assert.True(checks["CheckBoxTotal"].Checked);
                checks["CheckBoxCollectedPage"].Checked = true;
                setting.BindData(DataBindingDirection.ControlToEntity);

                Assert.True(condition.OtherOutputCondition.IsTotal);
                Assert.True(condition.OtherOutputCondition.IsCollectedPage);
                // IsError is true on the entity but its box is hidden, and it is written back as
                // false, while the shown boxes write their ticks.
                Assert.False(condition.OtherOutputCondition.IsError);
            }
        }

        [Fact]
        public void KmkGroupEditDialogMovesAnAccountIntoTheGroupAndTakesTheLockOnTheFirstEdit()
        {
            using (var dialog = new AccKmkGroupEditDialog())
            {
                dialog.KmkList.AddRange(new[]
                {
                    new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "811", Name = "給料手当" },
                    new TORMETO.Acc.BusinessEntity.BEKmk { Id = 2, Code = "812", Name = "賞与" },
                    new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "813", Name = "法定福利費" },
                });
                // The group starts with account Id 1 in its KmkIdList, so 811 is in the target
                // list and the other two accounts are in the base list.
                dialog.KmkGroup = new TORMETO.Acc.BusinessEntity.BEKmkGroup { Name = "人件費" };
                dialog.KmkGroup.KmkIdList.Add(1);
                dialog.State = TORMETO.Controls.LabelStateType.NonLock;
                dialog.Show();

                var lists = AllControls(dialog).OfType<ListView>().ToDictionary(l => l.Name);
                Assert.Equal(new[] { "811" }, lists["ListViewTarget"].Items.Cast<ListViewItem>().Select(i => i.Text));
                // Item 1 of the base list is 813, since 811 is not listed there.
                lists["ListViewBase"].Items[1].Selected = true;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonAdd")).PerformClick();

                Assert.Equal(new[] { "811", "813" }, lists["ListViewTarget"].Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "812" }, lists["ListViewBase"].Items.Cast<ListViewItem>().Select(i => i.Text));
                // The first edit moves the dialog's State from NonLock to Updateable.
                Assert.Equal(TORMETO.Controls.LabelStateType.Updateable, dialog.State);
            }
        }

        /// <summary>科目グループ条件設定がバインドする条件（科目グループの ID）</summary>
        public class KmkGroupCondition
        {
            /// <summary>
            /// ConditionData holds the group list, and KmkGroup holds the chosen group's Id.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public int KmkGroup { get; set; }
        }

        [Fact]
        public void KmkGroupSettingShowsTheGroupPickedWithOkAndKeepsItOnCancel()
        {
            var data = new ConditionData();
            data.KmkGroupList.Add(new TORMETO.Acc.BusinessEntity.BEKmkGroup { Id = 1, Name = "人件費" });
            data.KmkGroupList.Add(new TORMETO.Acc.BusinessEntity.BEKmkGroup { Id = 2, Name = "販売費" });
            var condition = new KmkGroupCondition { ConditionData = data, KmkGroup = 1 };
            using (var form = new Form())
            {
                var setting = new AccKmkGroupSetting();
                form.Controls.Add(setting);
                form.Show();
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                // LabelKmk shows the chosen group's name.
                var label = AllControls(setting).Single(c => c.Name == "LabelKmk");

                // Clicks the group button, then picks the combo entry in the modal dialog and closes it with the button.
                System.Action<int, string> pick = (index, close) =>
                {
                    // The group button opens its dialog modally, so PerformClick does not return
                    // until the dialog closes. A 100 ms timer, ticking on the same thread inside
                    // that dialog's message loop, finds the dialog and closes it.
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            // Takes the first visible group dialog among the open forms; ticks
                            // that come before it shows return and try again later.
                            var dialog = Application.OpenForms.OfType<AccKmkGroupSettingDialog>().FirstOrDefault(d => d.Visible);
                            if (dialog == null) return;
                            // Stops before acting, so one pick handles exactly one dialog.
                            timer.Stop();
                            AllControls(dialog).OfType<TormetoLabeledComboBox>().Single().SelectedIndex = index;
                            ((Button)AllControls(dialog).First(c => c.Name == close)).PerformClick();
                        };
                        timer.Start();
                        ((Button)AllControls(setting).Single(c => c.Name == "ButtonKmk")).PerformClick();
                    }
                };

                pick(1, "ButtonOK");
                // OK with index 1 shows 販売費.
                Assert.Equal("販売費", label.Text);
                pick(0, "ButtonCancel");
                // Cancel after picking index 0 leaves the label at 販売費.
                Assert.Equal("販売費", label.Text);
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Writing back stores the Id of the group picked with OK, 2.
                Assert.Equal(2, condition.KmkGroup);
            }
        }

        /// <summary>コードセットがバインドする条件（科目の ID）</summary>
        public class KmkCondition
        {
            /// <summary>
            /// ConditionData holds the account list, and Kmk holds the bound account's Id.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public int Kmk { get; set; }
        }

        [Fact]
        public void AccountCodeSetShowsTheBoundAccountAndTakesATypedCode()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "111", Name = "現金" });
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "121", Name = "当座預金" });
                var condition = new KmkCondition { ConditionData = data, Kmk = 1 };
                // The code set is of account type and gets its entity before it is shown.
                var codeSet = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet { CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk, BindingEntity = condition };
                form.Controls.Add(codeSet);
                form.Show();

                codeSet.BindData(DataBindingDirection.EntityToControl);
                // Account Id 1 shows as code 111 with its name.
                Assert.Equal("111", codeSet.CodeText);
                Assert.Equal("現金", codeSet.NameText);

                AllControls(codeSet).OfType<TextBox>().First().Text = "121";
                // ValidateChildren runs the validation that looks up the typed code 121 before the
                // write back.
                form.ValidateChildren();
                codeSet.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal("当座預金", codeSet.NameText);
                // The looked-up account's Id, 3, is written back.
                Assert.Equal(3, condition.Kmk);
            }
        }

        /// <summary>科目・補助のコード設定がバインドする条件</summary>
        public class KmkHojoCondition
        {
            /// <summary>
            /// Hojo is the bound sub-account's Id, alongside the account.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public int Kmk { get; set; }
            public int Hojo { get; set; }
        }

        [Fact]
        public void CodeSettingOffersSubAccountsOnlyForAnAccountThatHasThem()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "111", Name = "現金" });
                // Only account 121 has HojoCount set, and both sub-accounts belong to its KmkId 3.
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "121", Name = "当座預金", HojoCount = 2 });
                data.HojoList.Add(new TORMETO.Acc.BusinessEntity.BEHojo { Id = 31, KmkId = 3, Code = "1", Name = "みずほ" });
                data.HojoList.Add(new TORMETO.Acc.BusinessEntity.BEHojo { Id = 32, KmkId = 3, Code = "2", Name = "りそな" });
                var condition = new KmkHojoCondition { ConditionData = data, Kmk = 3 };
                var setting = new AccCodeSetting { CodeSetFlag = CodeSetFlags.Kmk | CodeSetFlags.Hojo, BindingEntity = condition };
                form.Controls.Add(setting);
                form.Show();

                setting.BindData(DataBindingDirection.EntityToControl);
                var codeSets = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().ToDictionary(c => c.Name);
                // With account 3 bound, the sub-account code set is enabled.
                Assert.True(codeSets["CodeSetHojo"].Enabled);
                AllControls(codeSets["CodeSetHojo"]).OfType<TextBox>().First().Text = "2";
                form.ValidateChildren();
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Code 2 among account 3's sub-accounts is Id 32.
                Assert.Equal(32, condition.Hojo);

                // 補助のない科目に替えると補助は選べなくなる
                AllControls(codeSets["CodeSetKmk"]).OfType<TextBox>().First().Text = "111";
                form.ValidateChildren();
                // Account 111 has no sub-accounts, so the sub-account code set becomes disabled.
                Assert.False(codeSets["CodeSetHojo"].Enabled);
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Writing back stores the new account, 1.
                Assert.Equal(1, condition.Kmk);
            }
        }

        /// <summary>予約科目を選べるコード設定がバインドする条件</summary>
        public class ReserveKmkCondition
        {
            public ConditionData ConditionData { get; set; }
            public int Kmk { get; set; }
            public bool IsReserveKmkHojo { get; set; }
            /// <summary>
            /// Starts at 1, the OrderNumber of the one reserve entry these tests create.
            /// </summary>
            public short ReserveKmkNameOrderNumber { get; set; } = 1;
        }

        [Fact]
        public void CodeSettingsSharingTheConditionDataEachOfferTheReservedAccountsOfTheirOwnSide()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "111", Name = "現金" });
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "511", Name = "売上高" });
                var reserve = new TORMETO.Acc.BusinessEntity.BEReserveKmkHojo { OrderNumber = 1, Name = "売上系" };
                // The reserve entry lists accounts 1 and 3; each setting's PredicateKmk allows
                // only one of them.
                reserve.ReserveIdList.AddRange(new[] { 1, 3 });
                data.ReserveKmkHojoList.Add(reserve);
                // 借方は現金だけ、貸方は売上高だけを選べる条件画面
                var dr = new AccCodeSetting { CodeSetFlag = CodeSetFlags.Kmk | CodeSetFlags.ReserveKmkName, PredicateKmk = kmk => kmk.Id == 1, BindingEntity = new ReserveKmkCondition { ConditionData = data } };
                // Both settings share one ConditionData but bind separate condition objects; only
                // the credit side's object is checked.
                var crCondition = new ReserveKmkCondition { ConditionData = data };
                var cr = new AccCodeSetting { CodeSetFlag = CodeSetFlags.Kmk | CodeSetFlags.ReserveKmkName, PredicateKmk = kmk => kmk.Id == 3, BindingEntity = crCondition };
                form.Controls.Add(dr);
                form.Controls.Add(cr);
                form.Show();

                dr.BindData(DataBindingDirection.EntityToControl);
                // Both sides bind from the shared data, debit first.
                cr.BindData(DataBindingDirection.EntityToControl);
                var reserveRadio = AllControls(cr).OfType<RadioButton>().Single(r => r.Text == "予約科目");
                // The credit side's 予約科目 radio is enabled.
                Assert.True(reserveRadio.Enabled);

                reserveRadio.PerformClick();
                cr.BindData(DataBindingDirection.ControlToEntity);
                Assert.True(crCondition.IsReserveKmkHojo);
                // Choosing it writes IsReserveKmkHojo true and account 3, the reserve entry's
                // account that the credit predicate allows.
                Assert.Equal(3, crCondition.Kmk);
            }
        }

        [Fact]
        public void RefAndInputSettingDialogWritesTheChosenWindowsAndDefaultDepartmentOnOk()
        {
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            // The dialog edits this setting object, which is checked after OK and Close.
            var setting = new RefAndInputSetting { IsKmkRefDialogShowAuto = true, DefaultBuId = 0 };
            var buList = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEBu>
            {
                new TORMETO.Acc.BusinessEntity.BEBu { Id = 5, Code = "001", Name = "本社" },
            };
            // BuCodeLength 3 matches the three-digit department code typed below.
            var comp = new TORMETO.Acc.BusinessEntity.BEComp { BuCodeLength = 3 };
            using (var dialog = new AccRefAndInpSettingDialog("A1D0", setting, buList, comp, client))
            {
                dialog.Show();
                var radios = AllControls(dialog).OfType<TormetoMultiRadioButton>().ToDictionary(r => r.Name);
                // IsKmkRefDialogShowAuto true shows as index 0; index 1 writes false.
                Assert.Equal(0, radios["MultiRadioButtonKmk"].SelectedIndex);
                radios["MultiRadioButtonKmk"].SelectedIndex = 1;
                var buCode = AllControls(dialog).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single(c => c.Name == "CodeSetDefBu");
                AllControls(buCode).OfType<TextBox>().First().Text = "001";
                dialog.ValidateChildren();
                // Typing 001 and validating looks up 本社, Id 5.
                Assert.Equal("本社", buCode.NameText);
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                dialog.Close();

                Assert.False(setting.IsKmkRefDialogShowAuto);
                // OK has written the account choice and department Id 5 into the setting.
                Assert.Equal(5, setting.DefaultBuId);
            }
        }

        /// <summary>摘要の設定がバインドする条件</summary>
        public class RemCondition
        {
            /// <summary>
            /// RemType is the search type, and RemString1 and RemString2 are the two remark texts.
            /// </summary>
            public ConditionData ConditionData { get; set; }
            public TORMETO.Acc.BusinessEntity.RemType RemType { get; set; }
            public string RemString1 { get; set; }
            public string RemString2 { get; set; }
        }

        [Fact]
        public void RemSettingShowsBothRemarksAndStoresTheOrSearch()
        {
            using (var form = new Form())
            {
                var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
                var data = new ConditionData();
                data.RemList.Add(new TORMETO.Acc.BusinessEntity.BERem { Id = 1, Code = "10", Name = "家賃支払" });
                // RemString2 starts empty; the second box gets its text below.
                var condition = new RemCondition { ConditionData = data, RemType = TORMETO.Acc.BusinessEntity.RemType.And, RemString1 = "家賃", RemString2 = string.Empty };
                var setting = new AccRemSetting { ClientProcess = client, BindingEntity = condition };
                form.Controls.Add(setting);
                form.Show();

                setting.BindData(DataBindingDirection.EntityToControl);
                var remSets = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet>().ToDictionary(r => r.Name);
                // The first remark box shows 家賃 from the entity.
                Assert.Equal("家賃", remSets["EditCodeSetRem1"].EditText);
                remSets["EditCodeSetRem2"].EditText = "4月分";
                AllControls(setting).OfType<TormetoMultiRadioButton>().Single().SelectedIndex = 1;
                setting.BindData(DataBindingDirection.ControlToEntity);

                // Index 1 of the search type radio writes Or, and both texts are written back.
                Assert.Equal(TORMETO.Acc.BusinessEntity.RemType.Or, condition.RemType);
                Assert.Equal("家賃", condition.RemString1);
                Assert.Equal("4月分", condition.RemString2);
            }
        }

        /// <summary>伝票番号の範囲だけを持つ条件ダイアログ（プログラムの条件ダイアログと同じく基底から派生する）</summary>
        private class JournalNumberConditionDialog : AccConditionDialogBase
        {
            /// <summary>
            /// Adds one journal number range part to the base dialog, which binds it on Show.
            /// </summary>
            public JournalNumberConditionDialog()
            {
                Controls.Add(new AccRangeJournalNumberSetting { Name = "RangeJournalNumber" });
            }
        }

        [Fact]
        public void ConditionDialogBindsItsSettingsAndReportsTheChangedConditionOnOk()
        {
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            // ConditionEx carries the journal number range the dialog's part binds.
            var condition = new ConditionEx { ConditionData = new ConditionData(), JournalNumFrom = 1, JournalNumTo = 99999 };
            using (var dialog = new JournalNumberConditionDialog { ClientProcess = client, BindingEntity = condition })
            {
                dialog.Show();
                var boxes = AllControls(dialog).OfType<TormetoNumberBox>().ToList();
                // Show binds the entity into the boxes, so from shows 1.
                Assert.Equal("1", boxes[0].Text);

                boxes[0].Text = "120";
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(120, condition.JournalNumFrom);
                // OK writes 120 back and reports the condition as changed.
                Assert.True(dialog.IsConditionChanged);
            }
        }

        [Fact]
        public void TreeTableEnterMovesToTheNextAmountAndPlusOpensTheFramedRow()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(520, 240) })
            {
                // InputDirection.Right makes Enter move along a row before going to the next one.
                var table = new TORMETO.Acc.UIParts.TreeTable.AccTreeTable { Dock = DockStyle.Fill, InputDirection = InputDirection.Right };
                form.Controls.Add(table);
                foreach (var name in new[] { "Name", "Budget", "Result" })
                {
                    var column = new TormetoColumn("Column" + name, 14f);
                    // Name is a label cell; Budget and Result are editable decimal money cells.
                    column.Cells.Add(name == "Name" ? new TormetoCell("CellName", CellType.Label) : new TormetoCell("Cell" + name, CellType.Money) { TableType = typeof(decimal), EditMode = true });
                    table.BodyColumns.Add(column);
                }
                table.UpdateTable();
                var sales = new TORMETO.Acc.UIParts.TreeTable.AccTreeData();
                sales.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellName", "売上高"));
                // An empty child makes 売上高 openable.
                sales.TreeItems.Add(new TORMETO.Acc.UIParts.TreeTable.AccTreeData());
                var costs = new TORMETO.Acc.UIParts.TreeTable.AccTreeData();
                costs.CellDatas.Add(new TORMETO.Acc.UIParts.TreeTable.AccCellData("CellName", "売上原価"));
                table.TreeItems.AddRange(new[] { sales, costs });
                form.Show();
                Application.DoEvents();
                // ProcessDialogKey is protected; it is invoked through reflection and returns
                // whether the table handled the key.
                var processDialogKey = typeof(TORMETO.Acc.UIParts.TreeTable.AccTreeTable).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                table.Focus();
                table.SetCellFocus(0, "CellBudget");
                Assert.True((bool)processDialogKey.Invoke(table, new object[] { Keys.Enter }));
                // Enter on Budget of row 0 moves to Result of row 0.
                Assert.Equal(new System.Tuple<int, string>(0, "CellResult"), System.Tuple.Create(table.InputRow, table.InputName));
                Assert.True((bool)processDialogKey.Invoke(table, new object[] { Keys.Enter }));
                // Enter on the last editable cell wraps to Budget of row 1, 売上原価, since 売上高 is
                // still closed.
                Assert.Equal(new System.Tuple<int, string>(1, "CellBudget"), System.Tuple.Create(table.InputRow, table.InputName));

                // 入力していない入力枠の行は「+」で開く
                table.InputFrameMode = true;
                table.InputFrame = new System.Drawing.Point(0, 0);
                // The frame on row 0 is not an input, so IsInputEnabled is false.
                Assert.False(table.IsInputEnabled);
                Assert.True((bool)processDialogKey.Invoke(table, new object[] { Keys.Add }));
                Assert.True(sales.IsOpen);
                // The Add key opens 売上高, giving three rows: the parent, its empty child and 売上原価.
                Assert.Equal(3, table.DataRowCount);
            }
        }

        [Fact]
        public void LabeledCodeSettingSwitchesToMiddleAccountsAndOffersTheirSmallAccounts()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 1, Code = "111", Name = "現金" });
                // Account 3 is a middle-account kind with one middle sub-account, 31, which holds
                // the two small accounts 41 and 42.
                data.KmkList.Add(new TORMETO.Acc.BusinessEntity.BEKmk { Id = 3, Code = "521", Name = "旅費交通費", CombineType = TORMETO.Acc.BusinessEntity.KmkCombineMode.Cyu, CyuCount = 1 });
                data.HojoList.Add(new TORMETO.Acc.BusinessEntity.BEHojo { Id = 31, KmkId = 3, Code = "1", Name = "国内", HojoType = TORMETO.Acc.BusinessEntity.HojoType.Cyu, ShoCount = 2 });
                data.HojoList.Add(new TORMETO.Acc.BusinessEntity.BEHojo { Id = 41, KmkId = 3, CyuId = 31, Code = "1", Name = "電車", HojoType = TORMETO.Acc.BusinessEntity.HojoType.Sho });
                data.HojoList.Add(new TORMETO.Acc.BusinessEntity.BEHojo { Id = 42, KmkId = 3, CyuId = 31, Code = "2", Name = "タクシー", HojoType = TORMETO.Acc.BusinessEntity.HojoType.Sho });
                var condition = new ConditionEx { ConditionData = data, Kmk = 1 };
                // AutoSelectChild makes the part pick a lone middle account by itself.
                var setting = new AccLabeledCodeSetting { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, CodeSetPattern = CodeSetPattern.KmkHojo, EnableKmkFilter = true, AutoSelectChild = true, LabelText = "借方科目(&L)" };
                int kmkChanged = 0;
                // kmkChanged counts SelectedKmkChanged events.
                setting.SelectedKmkChanged += (s, e) => kmkChanged++;
                form.Controls.Add(setting);
                form.Show();
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                Assert.Equal(1, setting.SelectedKmk.Id);
                // Account 1 has no sub-accounts, so the sub-account code set is disabled.
                Assert.False(setting.GetCodeSetEnabled(TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Hojo));
                // 見出しの右に科目・補助・小科目の 3 行が並ぶ
                var rows = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Where(c => c.Visible).ToList();
                Assert.Equal(3, rows.Select(c => c.Top).Distinct().Count());
                // With GrowAndShrink, the part stays shorter than four code set rows.
                Assert.True(setting.Height < rows[0].Height * 4, setting.Height.ToString());

                // 中科目を持つ科目を打つと、ひとつだけの中科目が選ばれ、その小科目が選べる
                var codeSets = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().ToList();
                // The third code set in walk order takes the account code here.
                AllControls(codeSets[2]).OfType<TextBox>().First().Text = "521";
                form.ValidateChildren();
                Assert.Equal(3, setting.SelectedKmk.Id);
                Assert.Equal(31, setting.SelectedHojo.Id);
                // Typing 521 selects account 3 and its only middle account 31, and enables the
                // small-account code set.
                Assert.True(setting.GetCodeSetEnabled(TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Sho));
                setting.SetSelectedData(TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Sho, 42);
                Assert.Equal("タクシー", setting.SelectedSho.Name);
                // The count is checked as at least 1, not as an exact number.
                Assert.True(kmkChanged >= 1);

                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(3, condition.Kmk);
                Assert.Equal(31, condition.Hojo);
                // Writing back stores the account, the middle account as Hojo and the small
                // account as Sho.
                Assert.Equal(42, condition.Sho);
            }
        }

        [Fact]
        public void LabeledCodeSettingOffersTheManagersDepartmentsAndRequiresOneWhenAsked()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.MgrList.Add(new TORMETO.Acc.BusinessEntity.BEMgr { Id = 1, Code = "1", Name = "一般会計" });
                data.MgrList.Add(new TORMETO.Acc.BusinessEntity.BEMgr { Id = 2, Code = "2", Name = "特別会計" });
                data.BuList.Add(new TORMETO.Acc.BusinessEntity.BEBu { Id = 11, MgrId = 1, Code = "01", Name = "本部" });
                data.BuList.Add(new TORMETO.Acc.BusinessEntity.BEBu { Id = 21, MgrId = 2, Code = "01", Name = "施設" });
                var condition = new ConditionEx { ConditionData = data };
                // The bound manager is 2, and no department is given.
                condition.MgrCondition.MgrId = 2;
                // AllowBuNoSpecify false requires a department; AutoSelectBu picks a manager's
                // department when there is only one.
                var setting = new AccLabeledCodeSetting { CodeSetPattern = CodeSetPattern.MgrBu, AllowBuNoSpecify = false, AutoSelectBu = true, LabelText = "会計区分／事業(&M)" };
                form.Controls.Add(setting);
                form.Show();
                setting.BindingEntity = condition;
                setting.BindData(DataBindingDirection.EntityToControl);
                Assert.Equal("特別会計", setting.SelectedMgr.Name);
                Assert.Null(setting.SelectedBu);
                // With no department chosen, CheckItem(false) fails.
                Assert.False(setting.CheckItem(false));

                // 同じコード「01」でも、選んだ会計区分の事業が引き当たる
                var codeSets = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().ToList();
                AllControls(codeSets[1]).OfType<TextBox>().First().Text = "01";
                form.ValidateChildren();
                // Code 01 exists under both managers; with manager 2 chosen, it resolves to
                // department 21.
                Assert.Equal(21, setting.SelectedBu.Id);
                Assert.True(setting.CheckItem(false));

                // 会計区分を替えると、ひとつだけの事業が選ばれる
                setting.SetSelectedData(TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr, 1);
                // Switching to manager 1, whose one department is 11, selects that department
                // automatically.
                Assert.Equal(11, setting.SelectedBu.Id);
                setting.BindData(DataBindingDirection.ControlToEntity);
                Assert.Equal(1, condition.MgrCondition.MgrId);
                // Writing back stores manager 1 and department 11 in their separate conditions.
                Assert.Equal(11, condition.BuCondition.BuId);
            }
        }

        [Fact]
        public void MultiLineTextBoxRaisesReferOnlyWhenReferableAndNotLocked()
        {
            using (var form = new Form())
            {
                // Two lines of at most 36 characters; UseRefer allows the refer event.
                var box = new TORMETO.Acc.UIParts.TextBox.AccMultiLineTextBox { MaxTextLine = 2, MaxTextLength = 36, UseRefer = true };
                int refers = 0;
                string changed = null;
                box.ClickRefButton += (s, e) => refers++;
                // The part's TextChanged relays its inner text.
                box.TextChanged += (s, e) => changed = box.Text;
                form.Controls.Add(box);
                form.Show();

                AllControls(box).OfType<TextBox>().First().Text = "出張旅費";
                Assert.Equal("出張旅費", changed);
                box.PerformRefer();
                // PerformRefer raises ClickRefButton once while the part is not locked.
                Assert.Equal(1, refers);
                box.Locked = true;
                box.PerformRefer();
                Assert.Equal(1, refers);
                // Once locked, PerformRefer raises nothing, and the inner box is read-only.
                Assert.True(AllControls(box).OfType<TextBox>().First().ReadOnly);
            }
        }

        [Fact]
        public void CodeSettingWithManagerPatternOffDropsTheDepartmentCodeSet()
        {
            using (var form = new Form())
            {
                // Account, sub-account and department flags are set, and the department code set
                // is present.
                var setting = new AccCodeSetting { CodeSetFlag = CodeSetFlags.Kmk | CodeSetFlags.Hojo | CodeSetFlags.Bu };
                form.Controls.Add(setting);
                form.Show();
                var shown = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Select(c => c.Name).ToList();
                Assert.Contains("CodeSetBu", shown);

                setting.MgrCodeSetPattern = MgrCodeSetPattern.Off;
                setting.KmkCodeSetPattern = KmkCodeSetPattern.Kamoku;
                shown = AllControls(setting).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Select(c => c.Name).ToList();
                // AllControls walks every AccCodeSet, hidden or not. After setting the manager
                // pattern to Off and the account pattern to Kamoku, only the account code set is
                // still in the tree.
                Assert.Equal(new[] { "CodeSetKmk" }, shown);
            }
        }

        [Fact]
        public void PaperIndexSelectsTheSectionOfARowAndReportsTheDecidedOne()
        {
            using (var form = new Form { Width = 600, Height = 400 })
            {
                // SplitterDistance 150 puts the related control at or right of x = 150.
                var panel = new TORMETO.Acc.UIParts.TreePanel.AccPaperIndexPanel { Dock = DockStyle.Fill, SplitterDistance = 150 };
                var paper = new TextBox { Dock = DockStyle.Fill };
                panel.Controls.Add(paper);
                panel.RelatedControl = paper;
                form.Controls.Add(panel);
                form.Show();
                Assert.True(paper.Left >= 150);

                // A root node 収入 for page 0 with row -1, then two entries starting at rows 0 and
                // 4.
                panel.AddNode(0, -1, TORMETO.Acc.BusinessEntity.IndentCount.None, "収入");
                panel.AddRangeNode(new System.Collections.Generic.List<TORMETO.Acc.UIParts.TreePanel.AccPaperIndexInformation>
                {
                    new TORMETO.Acc.UIParts.TreePanel.AccPaperIndexInformation { PaperIndex = 0, RowIndex = 0, TextWithoutIndent = "会費収入" },
                    new TORMETO.Acc.UIParts.TreePanel.AccPaperIndexInformation { PaperIndex = 0, RowIndex = 4, TextWithoutIndent = "寄付金収入" },
                });
                TORMETO.Acc.UIParts.TreePanel.AccPaperIndexInformation decided = null;
                panel.PaperIndexDecided += (s, e) => decided = e.PaperIndexInformation;

                // 6 行目は 4 行目から始まる「寄付金収入」の中にある（選んでも決定にはならない）
                panel.UpdatePaperSelected(0, 6);
                var tree = AllControls(panel).OfType<TreeView>().Single();
                // Row 6 lies after 寄付金収入's start row 4, so that node is selected; selecting it
                // does not raise PaperIndexDecided.
                Assert.Equal("寄付金収入", tree.SelectedNode.Text);
                Assert.Null(decided);

                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new KeyEventArgs(Keys.Enter) });
                // Enter, sent through the protected OnKeyDown, decides the selected entry: its
                // RowIndex 4 is reported, and focus moves to the related control.
                Assert.Equal(4, decided.RowIndex);
                Assert.True(paper.Focused);
            }
        }

        [Fact]
        public void RefAndInputSettingDialogReadsTheDepartmentsOfTheDataArea()
        {
            // The caller id carries ProgramId A1G0, the program the dialog is built for.
            string callerId = Part006Tests.LogOn() + ";ProgramId=A1G0";
            // A unique name per run for the data area.
            string name = "p005" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            var created = Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "p005会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = System.Environment.MachineName,
            }));
            // Checked before try, so a failed creation ends the test without Erase.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().CompleteCreation(name));
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOnDataArea(name));
                // Inserts department 002 under manager 1 straight through the data access class.
                var inserted = Part006Tests.Call(callerId, () => new TORMETO.Acc.DataAccess.DABu().Insert(new TORMETO.Acc.BusinessEntity.BEBu { MgrId = 1, Code = "002", Name = "支店" }));
                // SyncCache runs for this caller before the dialog, which is built without a
                // department list and has to list the new department.
                TORMETO.Acc.ClientProxy.CPBuFactory.Create().SyncCache(callerId);

                // The client carries the real caller id, and the dialog's department list below
                // includes this area's new row; the proxy receiver still answers callbacks with
                // defaults.
                var client = new ClientProcessInfo { CallerId = callerId, CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
                var setting = new RefAndInputSetting { DefaultBuId = 0 };
                var comp = new TORMETO.Acc.BusinessEntity.BEComp { BuCodeLength = 3 };
                using (var dialog = new AccRefAndInpSettingDialog("A1G0", setting, comp, client))
                {
                    dialog.Show();
                    // The dialog's BuList holds the inserted department.
                    Assert.Contains(inserted.Id, dialog.BuList.Select(bu => bu.Id));
                    var buCode = AllControls(dialog).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single(c => c.Name == "CodeSetDefBu");
                    AllControls(buCode).OfType<TextBox>().First().Text = "002";
                    dialog.ValidateChildren();
                    Assert.Equal("支店", buCode.NameText);
                    ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();
                    dialog.Close();
                    // OK has written the new department's Id into the setting.
                    Assert.Equal(inserted.Id, setting.DefaultBuId);
                }
            }
            finally
            {
                // Erase runs before LogOffSystem even when an assertion fails.
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        [Fact]
        public void ManagerRefDialogListsTheManagersByCodeAndReturnsThePickedOne()
        {
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            // BEMgrEx wraps the manager in Target, and the dialog lists the wrapper like any other
            // item.
            var general = new BEMgrEx { Target = new TORMETO.Acc.BusinessEntity.BEMgr { Id = 1, Code = "1", Name = "一般会計" } };
            var special = new BEMgrEx { Target = new TORMETO.Acc.BusinessEntity.BEMgr { Id = 2, Code = "2", Name = "特別会計" } };
            using (var dialog = new AccRefDialog<BEMgrEx>(client))
            {
                dialog.SortColumnType = RefColumnType.Code;
                dialog.Items.AddRange(new[] { special, general });
                dialog.SelectedItem = general;
                dialog.Show();

                var list = AllControls(dialog).OfType<ListView>().Single();
                // Sorted by code: 1, then 2.
                Assert.Equal(new[] { "1", "2" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();
                // OK returns the wrapper of 特別会計.
                Assert.Equal("特別会計", ((TORMETO.Acc.BusinessEntity.BEMgr)dialog.SelectedItem.Target).Name);
            }
        }

        [Fact]
        public void InTranDialogOffersDepartmentKindsOnlyWhenManagedAndReturnsThePickedOne()
        {
            var names = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEInTranName>
            {
                new TORMETO.Acc.BusinessEntity.BEInTranName { InTranType = TORMETO.Acc.BusinessEntity.InTranType.Mgr, Name = "会計間振替" },
            };
            // Without department management there are two choices, the second named from the Mgr
            // entry's name.
            using (var dialog = new AccInTranSettingsDialog(names, TORMETO.Acc.BusinessEntity.InTranType.None, TORMETO.Acc.BusinessEntity.BuManageMode.NotManage))
            {
                dialog.Show();
                var radio = AllControls(dialog).OfType<TormetoMultiRadioButton>().Single();
                Assert.Equal(2, radio.ItemList.Count);
                Assert.Equal("会計間振替", radio.ItemList[1].Text);
            }
            using (var dialog = new AccInTranSettingsDialog(names, TORMETO.Acc.BusinessEntity.InTranType.Mgr, TORMETO.Acc.BusinessEntity.BuManageMode.AllKmk) { VisibleCheckBox = true })
            {
                dialog.Show();
                var radio = AllControls(dialog).OfType<TormetoMultiRadioButton>().Single();
                // Managing departments for all accounts offers four choices, with the given Mgr
                // type preselected.
                Assert.Equal(4, radio.ItemList.Count);
                Assert.Equal(TORMETO.Acc.BusinessEntity.InTranType.Mgr, radio.SelectedValue);
                radio.SelectedValue = TORMETO.Acc.BusinessEntity.InTranType.Bu;
                // VisibleCheckBox shows the reflect-all box, which is ticked here.
                AllControls(dialog).OfType<CheckBox>().Single(c => c.Name == "CheckBoxReflectAll").Checked = true;
                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(TORMETO.Acc.BusinessEntity.InTranType.Bu, dialog.SelectedInTranType);
                // OK returns the Bu type and the tick.
                Assert.True(dialog.ReflectAll);
            }
        }

        [Fact]
        public void InitialDepartmentDialogOffersOnlyTheManagersDepartmentsAndReturnsTheChange()
        {
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            var buList = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEBu>
            {
                new TORMETO.Acc.BusinessEntity.BEBu { Id = 11, MgrId = 1, Code = "005", Name = "本部" },
                new TORMETO.Acc.BusinessEntity.BEBu { Id = 21, MgrId = 2, Code = "001", Name = "施設" },
                new TORMETO.Acc.BusinessEntity.BEBu { Id = 22, MgrId = 2, Code = "002", Name = "分室" },
            };
            var mgr = new TORMETO.Acc.BusinessEntity.BEMgr { Id = 2, Code = "2", Name = "特別会計" };
            // User 9's initial department is 21, under manager 2.
            var initial = new TORMETO.Acc.BusinessEntity.BEInitialBu { AreaUserId = 9, MgrId = 2, BuId = 21 };
            var comp = new TORMETO.Acc.BusinessEntity.BEComp { BuCodeLength = 3 };
            using (var dialog = new AccInitInputBuSettingDialog(9, comp, mgr, initial, buList, client))
            {
                dialog.Show();
                var codeSet = AllControls(dialog).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single();
                // The code set shows department 21's name.
                Assert.Equal("施設", codeSet.NameText);
                var code = AllControls(codeSet).OfType<TextBox>().First();
                var ok = (Button)AllControls(dialog).First(c => c.Name == "ButtonOK");

                // 他の会計区分の事業は選べない
                code.Text = "005";
                dialog.ValidateChildren();
                // Code 005 belongs to manager 1, so it is not accepted.
                Assert.False(codeSet.CheckItem(false));

                code.Text = "002";
                dialog.ValidateChildren();
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(22, dialog.ModifyInitialBu.BuId);
                // Code 002 resolves to department 22, and OK returns it with manager 2.
                Assert.Equal(2, dialog.ModifyInitialBu.MgrId);
            }
        }

        [Fact]
        public void LabeledCodeSettingReadsAndWritesTheManagerDepartmentConditionAsNH30Does()
        {
            using (var form = new Form())
            {
                var data = new ConditionData();
                data.MgrList.Add(new TORMETO.Acc.BusinessEntity.BEMgr { Id = 2, Code = "2", Name = "特別会計" });
                data.BuList.Add(new TORMETO.Acc.BusinessEntity.BEBu { Id = 21, MgrId = 2, Code = "01", Name = "施設" });
                data.BuList.Add(new TORMETO.Acc.BusinessEntity.BEBu { Id = 22, MgrId = 2, Code = "02", Name = "分室" });
                var condition = new ConditionEx { ConditionData = data };
                // The condition is a combined manager and department condition of type Bu,
                // pointing at department 21.
                condition.MgrBu = new TORMETO.Acc.BusinessEntity.MgrBuCondition { Type = TORMETO.Acc.BusinessEntity.MgrBuConditionType.Bu, Id = 21 };
                var setting = new AccLabeledCodeSetting { CodeSetPattern = CodeSetPattern.Mgr_Bu, UseMgrBuCondition = true };
                form.Controls.Add(setting);
                form.Show();
                setting.BindingEntity = condition;
                // TargetIsSource reads the combined condition into the part: department 21 and its
                // manager 2.
                setting.BindData(DataBindingDirection.TargetIsSource);
                Assert.Equal(2, setting.SelectedMgr.Id);
                Assert.Equal(21, setting.SelectedBu.Id);

                setting.SetSelectedData(TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu, 22);
                setting.BindData(DataBindingDirection.SourceIsTarget);
                Assert.Equal(TORMETO.Acc.BusinessEntity.MgrBuConditionType.Bu, condition.MgrBu.Type);
                // SourceIsTarget writes it back as type Bu with the newly chosen department 22.
                Assert.Equal(22, condition.MgrBu.Id);

                // 会計区分だけの組み合わせでは会計区分を書く
                setting.CodeSetPattern = CodeSetPattern.Mgr;
                // With the manager-only pattern, the same write gives type Mgr and the manager's
                // Id 2.
                setting.BindData(DataBindingDirection.SourceIsTarget);
                Assert.Equal(TORMETO.Acc.BusinessEntity.MgrBuConditionType.Mgr, condition.MgrBu.Type);
                Assert.Equal(2, condition.MgrBu.Id);
            }
        }

        [Fact]
        public void CheckedComboShowsTheCheckedItemsAndRefusesADisabledOne()
        {
            using (var form = new Form())
            {
                var combo = new TORMETO.Acc.UIParts.ComboBox.AccLabeledCheckedComboBox();
                form.Controls.Add(combo);
                form.Show();
                combo.Items.Add(new TORMETO.Acc.UIParts.ComboBox.CheckedComboBoxItem("現金", 1));
                combo.Items.Add(new TORMETO.Acc.UIParts.ComboBox.CheckedComboBoxItem("預金", 2));
                combo.Items.Add(new TORMETO.Acc.UIParts.ComboBox.CheckedComboBoxItem("売掛金", 3));
                combo.UpdateItemsLayout();
                int changes = 0;
                combo.CheckChanged += (s, e) => changes++;

                // Item 1 is disabled before the checks.
                combo.SetItemEnabled(1, false);
                combo.SetItemChecked(0, true);
                combo.SetItemChecked(1, true);
                combo.SetItemChecked(2, true);

                Assert.Equal(new object[] { 1, 3 }, combo.CheckedItems.Select(item => item.Value).ToArray());
                // Only items 1 and 3 end up checked; the refused check raises no CheckChanged,
                // which leaves 2 events, and ValueChanged is set.
                Assert.Equal(2, changes);
                Assert.True(combo.ValueChanged);
                // The inner combo's text joins the checked names with a comma and a space.
                Assert.Equal("現金, 売掛金", AllControls(combo).OfType<TORMETO.Acc.UIParts.ComboBox.AccCheckedComboBox>().Single().Text);
            }
        }

        [Fact]
        public void AccComboBoxSetting_InputProgramClass_BindsEntityAndControl()
        {
            // Fuhu shows as 配賦入力.
            var condition = new ConditionEx { ConditionData = new ConditionData(), InputProgramClass = TORMETO.Acc.BusinessEntity.InputProgramClass.Fuhu };
            // The setting is bound without a Form or Show.
            using (var setting = new AccComboBoxSetting { ComboBoxConditionItemType = ComboBoxConditionItemType.InputProgramClass, BindingEntity = condition })
            {
                setting.BindData(DataBindingDirection.EntityToControl);
                Assert.Equal("配賦入力", setting.SelectedItem.ToString());

                setting.SelectedIndex = 5;
                setting.BindData(DataBindingDirection.ControlToEntity);
                // Index 5 writes InputProgramClass.Account.
                Assert.Equal(TORMETO.Acc.BusinessEntity.InputProgramClass.Account, condition.InputProgramClass);
            }
        }

        [Fact]
        public void AccOutputConditionDialogBase_OkStoresTheChosenPdfOutput()
        {
            var condition = new OutputConditionEx { ConditionData = new ConditionData() };
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p005_output.pdf");
            // The PDF method's file path is set before the dialog reads the condition.
            condition.GetOutputMethodCondition(OutputMethodType.PdfFile).FilePath = path;
            using (var dialog = new AccOutputConditionDialogBase { BindingEntity = condition, ProgramName = "p005" })
            {
                dialog.Show();
                // The method is chosen after Show.
                dialog.SelectedOutputMethodType = OutputMethodType.PdfFile;

                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(OutputType.Pdf, dialog.DocumentHeader.OutputType);
                Assert.Equal(path, dialog.DocumentHeader.FilePath);
                // OK fills the document header with the PDF output type and the path, and stores
                // the chosen method in the condition.
                Assert.Equal(OutputMethodType.PdfFile, condition.OutputMethodType);
            }
        }

        [Fact]
        public void AccOutputConditionDialogBase_ExcelOkDeletesOnlyTheProgramsOldFilesWhenTheUserAgrees()
        {
            // A unique folder per run, deleted with its contents in finally.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p005-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // Excel のない環境では形式は xls になる
            string old = System.IO.Path.Combine(folder, "p005_2026.xls");
            // The old file's name starts with the program name p005; memo.txt does not.
            string other = System.IO.Path.Combine(folder, "memo.txt");
            System.IO.File.WriteAllText(old, "old");
            System.IO.File.WriteAllText(other, "keep");
            try
            {
                var condition = new OutputConditionEx { ConditionData = new ConditionData() };
                condition.GetOutputMethodCondition(OutputMethodType.ExcelFile).FilePath = folder;
                using (var dialog = new AccOutputConditionDialogBase { BindingEntity = condition, ProgramName = "p005" })
                {
                    dialog.Show();
                    dialog.SelectedOutputMethodType = OutputMethodType.ExcelFile;

                    var asked = Part004AllocTests.AnswerYes(() => ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick());

                    // OK asks one question, answered yes through Part004AllocTests.AnswerYes.
                    Assert.Single(asked);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.False(System.IO.File.Exists(old));
                    // Only the program's old file is deleted; memo.txt stays.
                    Assert.True(System.IO.File.Exists(other));
                }
            }
            finally
            {
                // The recursive delete removes the folder whatever is left in it.
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AccMultiCheckBox_OutputSheetType1_TicksStoredSheetsAndWritesThemBack()
        {
            // The company's BuManageMode AllKmk is given in the data the sheet-type part reads.
            var data = new ConditionData { Comp = new TORMETO.Acc.BusinessEntity.BEComp { BuManageMode = TORMETO.Acc.BusinessEntity.BuManageMode.AllKmk } };
            var condition = new OutputConditionEx { ConditionData = data, OutputSheetType = TORMETO.Acc.BusinessEntity.OutputSheetTypeFlags.BS | TORMETO.Acc.BusinessEntity.OutputSheetTypeFlags.CR };
            using (var box = new AccMultiCheckBox { MultiCheckBoxConditionItemType = MultiCheckBoxConditionItemType.OutputSheetType1, BindingEntity = condition })
            {
                box.BindData(DataBindingDirection.EntityToControl);
                // BS | CR ticks indices 0 and 2.
                Assert.Equal(new[] { 0, 2 }, box.SelectedIndices);

                condition.OutputSheetType = TORMETO.Acc.BusinessEntity.OutputSheetTypeFlags.PL;
                box.BindData(DataBindingDirection.ControlToEntity);
                // The entity is changed to PL behind the control; writing back restores BS | CR
                // from the ticks, so the controls decide what is written.
                Assert.Equal(TORMETO.Acc.BusinessEntity.OutputSheetTypeFlags.BS | TORMETO.Acc.BusinessEntity.OutputSheetTypeFlags.CR, condition.OutputSheetType);
            }
        }

        [Fact]
        public void AccListEditDialog_BuPattern_ShowsTheEntrysDepartmentAndSavesItsId()
        {
            // A four-column pattern whose page 1, column 1 entry points at department 7.
            var condition = new TORMETO.Acc.BusinessEntity.BEListCondition { Name = "p005bu", Count = 4, Type = TORMETO.Acc.BusinessEntity.ListConditionType.TrialBalanceMgrBuList };
            condition.ListConditionEntryList.Add(new TORMETO.Acc.BusinessEntity.BEListConditionEntry { PageNumber = 1, ColumnNumber = 1, EntryBuId = 7 });
            TORMETO.Acc.BusinessEntity.BEListCondition saved = null;
            var client = new ClientProcessInfo { CallReceiver = (IClientCallReceiver)new DefaultCallReceiver().GetTransparentProxy() };
            using (var dialog = new AccListEditDialog(TORMETO.Acc.BusinessEntity.ListConditionType.TrialBalanceMgrBuList, false, client) { ListCondition = condition })
            {
                dialog.BuList.Add(new TORMETO.Acc.BusinessEntity.BEBu { Id = 7, Code = "001", Name = "営業部" });
                dialog.RequestDBUpdate += (sender, e) => saved = e.Entity;
                dialog.Show();
                var table = (TormetoView)AllControls(dialog).First(c => c.Name == "Table");
                // The table's コード１ cell shows department 7's code, 001, from the dialog's BuList.
                Assert.Equal("001", table.GetCellValue(0, "コード１"));

                ((Button)AllControls(dialog).First(c => c.Name == "ButtonOK")).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // OK raises RequestDBUpdate with an entity whose entry still holds department 7.
                Assert.Equal(7, saved.GetInputCondition(1, 1).EntryBuId);
            }
        }

        [Fact]
        public void AccBusinessTypeSettingDialog_ByDepartment_HeaderClickGivesEveryDepartmentThatType()
        {
            // The department starts with Category3.
            var bu = new TORMETO.Acc.BusinessEntity.BEBu { Id = 1, Code = "01", Name = "営業部", TaxCategory = TORMETO.Acc.BusinessEntity.TaxCategory.Category3 };
            using (var dialog = new AccBusinessTypeSettingDialog { Comp = new TORMETO.Acc.BusinessEntity.BEComp(), RegistEnabled = true })
            {
                dialog.BuList.Add(bu);
                dialog.SelectType = TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Bu;
                dialog.Show();
                var list = (ListView)AllControls(dialog).First(c => c.Name == "ListView");
                // The Bu type makes the first column 部門名.
                Assert.Equal("部門名", list.Columns[0].Text);

                typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { new ColumnClickEventArgs(5) });

                // Clicking column 5's header, through the protected OnColumnClick, sets the
                // department's TaxCategory to Category5.
                Assert.Equal(TORMETO.Acc.BusinessEntity.TaxCategory.Category5, bu.TaxCategory);
            }
        }

        [Fact]
        public void ListConditionEntryKeepsItsDepartmentIdInTheDataArea()
        {
            string callerId = Part006Tests.LogOn();
            string name = "p005le" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            var created = Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "p005会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = System.Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().CompleteCreation(name));
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOnDataArea(name));
                // A pattern with a department entry in column 1 and a department group entry in
                // column 2, inserted and read back through the data access class.
                var pattern = new TORMETO.Acc.BusinessEntity.BEListCondition { Name = "p005", Count = 4, Type = TORMETO.Acc.BusinessEntity.ListConditionType.TrialBalanceMgrBuList };
                pattern.ListConditionEntryList.Add(new TORMETO.Acc.BusinessEntity.BEListConditionEntry { PageNumber = 1, ColumnNumber = 1, EntryBuId = 7 });
                pattern.ListConditionEntryList.Add(new TORMETO.Acc.BusinessEntity.BEListConditionEntry { PageNumber = 1, ColumnNumber = 2, EntryBuGroupId = 3 });
                var inserted = Part006Tests.Call(callerId, () => new TORMETO.Acc.DataAccess.DAListCondition().InsertWrapper(pattern));

                var read = Part006Tests.Call(callerId, () => new TORMETO.Acc.DataAccess.DAListCondition().SelectWrapper(new TORMETO.Acc.BusinessEntity.BEListConditionCondition { Id = inserted.Id })).Single();
                Assert.Equal(7, read.GetInputCondition(1, 1).EntryBuId);
                Assert.Equal(3, read.GetInputCondition(1, 2).EntryBuGroupId);
                // Read back, each entry keeps only its own kind: column 1 has department 7, column
                // 2 has group 3 and department 0.
                Assert.Equal(0, read.GetInputCondition(1, 2).EntryBuId);
            }
            finally
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each child before its own descendants, in
        /// each Controls collection's order. Tests index into this order, so boxes[0] or the first
        /// TextBox depends on it. The walk is lazy and reads Controls again each time it is
        /// enumerated.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
