/*
 * Lets the user group consecutive months into intervals by dragging across a row of month labels,
 * split a group again by double-clicking it, and read the resulting intervals from PeriodDateList
 * after OK. Each label in FlowLayoutPanelLabels carries a List<BEMonthRange> in its Tag. A group
 * is one label widened to the base width times its month count, while the labels it absorbed are
 * hidden and disabled but keep their Tag so they can be restored. Mouse down starts a selection
 * dictionary keyed by control index, mouse move grows or shrinks it and recolours the labels, and
 * mouse up merges it. Callers fill MonthRangeList, and optionally PeriodDateList, before the
 * dialog loads, because all setup runs from OnLoad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 推移間隔設定ダイアログクラス
    /// </summary>
    public partial class AccTransitionIntervalSettingDialog : TormetoDialog
    {
        /// <summary>
        /// マウスのドラッグ移動で移動対象となるラベルコントロール
        /// </summary>
        private TormetoLabel m_MouseDownLabel = null;
        /// <summary>
        /// マウスのドラッグ移動で通過したラベルコントロール
        /// </summary>
        private TormetoLabel m_SelectedLabel = null;
        /// <summary>
        /// ラベルコントロールの基準サイズ
        /// </summary>
        private Size m_LabelBaseSize;
        /// <summary>
        /// ドラッグ移動で通過したラベルコントロール辞書
        /// </summary>
        private Dictionary<int, TormetoLabel> m_SelectedLabelDic = new Dictionary<int, TormetoLabel>();

        /// <summary>
        /// 選択された推移月期間
        /// </summary>
        public List<PeriodDate> PeriodDateList { get; private set; }
        /// <summary>
        /// 会社の税務月リストを取得または設定
        /// </summary>
        public List<BEMonthRange> MonthRangeList { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccTransitionIntervalSettingDialog()
        {
            InitializeComponent();
            // Both lists are created empty here; the setters are private, so callers add items to
            // these instances rather than replacing them.
            this.MonthRangeList = new List<BEMonthRange>();
            this.PeriodDateList = new List<PeriodDate>();
        }

        /// <summary>
        /// 本ダイアログの読み込み時に発生するイベント
        /// </summary>
        /// <param name="e">イベントハンドラ引数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The base size must be captured before InitializeDialog, because that method changes
            // label widths and every later width is computed as a multiple of this value.
            this.m_LabelBaseSize = this.Label4th.Size;
            this.InitializeDialog();
        }

        /// <summary>
        /// このダイアログを初期化します。
        /// </summary>
        private void InitializeDialog()
        {
            // With no month ranges the labels keep their designer state (fixed month texts with
            // string tags), and nothing else is set up.
            if (this.MonthRangeList.Count == 0)
            {
                return;
            }
            // An empty PeriodDateList means no previous grouping, so each month range becomes its
            // own one-month period.
            if (this.PeriodDateList.Count == 0)
            {
                this.MonthRangeList.ForEach(monthRange =>
                {
                    PeriodDate monthPeriod = new PeriodDate();
                    monthPeriod.DateFrom = monthRange.FromDate;
                    monthPeriod.DateTo = monthRange.ToDate;
                    this.PeriodDateList.Add(monthPeriod);
                });
            }
            // Every label starts hidden and disabled; only labels that a period or a spare month
            // claims below are shown again.
            foreach (var control in this.FlowLayoutPanelLabels.Controls)
            {
                var tormetoLabel = control as TormetoLabel;
                tormetoLabel.Enabled = false;
                tormetoLabel.Visible = false;
            }

            // index walks the panel's controls in order and runs ahead of the period loop whenever
            // a period covers several months.
            int index = 0;
            this.PeriodDateList.ForEach(period =>
            {
                var tormetoLabel = this.FlowLayoutPanelLabels.Controls[index] as TormetoLabel;
                // Finds the month ranges that fall inside this period; its first and last entries
                // supply the label text.
                List<BEMonthRange> containRanges =
                    MonthRangeTool.GetContainMonthRangeList(this.MonthRangeList, period);
                // The month number is converted to full-width digits, e.g. a period covering
                // months 4 to 6 produces the text "４月～６月" once the next step appends the last
                // month.
                tormetoLabel.Text = Strings.StrConv(containRanges[0].Month.ToString(), VbStrConv.Wide) + "月";
                if (containRanges.Count > 1)
                {
                    tormetoLabel.Text += "～"
                    + Strings.StrConv(containRanges[containRanges.Count - 1].Month.ToString(), VbStrConv.Wide) + "月";
                }
                if (containRanges != null)
                {
                    tormetoLabel.Tag = containRanges;
                    // A group label spans the space of all its months; with a 54-pixel base and
                    // three months it becomes 162 wide.
                    tormetoLabel.Width = this.m_LabelBaseSize.Width * containRanges.Count;
                    tormetoLabel.Enabled = true;
                    tormetoLabel.Visible = true;
                }
                if (containRanges.Count > 1)
                {
                    // The months after the first in a group each get the next label, with a
                    // one-range Tag, as hidden and disabled labels. DevelopIntervals later finds
                    // these by the ranges they hold and shows them again.
                    for (int i = 1; i < containRanges.Count; i++)
                    {
                        index++;
                        if (index > this.FlowLayoutPanelLabels.Controls.Count)
                        {
                            break;
                        }
                        var containRange = new List<BEMonthRange>();
                        containRange.Add(containRanges[i]);
                        this.FlowLayoutPanelLabels.Controls[index].Tag = containRange;
                        this.FlowLayoutPanelLabels.Controls[index].Text = Strings.StrConv(containRanges[i].Month.ToString(), VbStrConv.Wide) + "月";
                        this.FlowLayoutPanelLabels.Controls[index].Width = this.m_LabelBaseSize.Width;
                        this.FlowLayoutPanelLabels.Controls[index].Enabled = false;
                        this.FlowLayoutPanelLabels.Controls[index].Visible = false;
                    }
                }
                
                // Moves past the label used by this period's first month.
                index++;
            });
            // DateTime.MaxValue.Month is 12, so this branch runs when fewer than twelve month
            // ranges exist and the remaining labels are filled with the months that follow.
            if (this.MonthRangeList.Count < DateTime.MaxValue.Month)
            {
                // Counting continues from the last range's month and wraps from 12 to 1
                // (DateTime.MinValue.Month). For example, ten ranges ending at month 1 give the
                // last two labels the texts "２月" and "３月".
                int baseMonth = this.MonthRangeList[this.MonthRangeList.Count - 1].Month;
                for (int i = this.MonthRangeList.Count; i < DateTime.MaxValue.Month; i++)
                {
                    baseMonth++;
                    if (baseMonth > DateTime.MaxValue.Month)
                    {
                        baseMonth = DateTime.MinValue.Month;
                    }
                    // These spare labels sit at positions from MonthRangeList.Count onward.
                    var tormetoLabel = this.FlowLayoutPanelLabels.Controls[i] as TormetoLabel;
                    tormetoLabel.Text = Strings.StrConv(baseMonth.ToString(), VbStrConv.Wide) + "月";
                    tormetoLabel.Width = this.m_LabelBaseSize.Width;
                    // The spare labels are shown but stay disabled from the earlier loop, so mouse
                    // selection, merging and the OK result all skip them. They also keep their
                    // designer string tags.
                    tormetoLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// ２つのラベル間で方向を取得します。
        /// </summary>
        /// <param name="baseLabel">判定基準ラベル</param>
        /// <param name="targetLabel">判定結果ラベル</param>
        /// <returns>
        /// ０：baseLabelとtargetLabelは同じ
        /// -１：baseLabelはtargetLabelより後ろ
        /// １：baseLabelはtargetLabelより前
        /// </returns>
        private int GetDirection(TormetoLabel baseLabel, TormetoLabel targetLabel)
        {
            // The result compares control positions in the panel, not screen positions: 1 means
            // baseLabel comes first, -1 means it comes later, and 0 means they are the same label
            // or either one is null.
            int num = 0;
            if (baseLabel == null || targetLabel == null)
            {
                return num;
            }
            var baseIndex = this.FlowLayoutPanelLabels.Controls.IndexOf(baseLabel);
            var targetIndex = this.FlowLayoutPanelLabels.Controls.IndexOf(targetLabel);
            if (baseIndex - targetIndex < 0)
            {
                num = 1;
            }
            else if (baseIndex - targetIndex > 0)
            {
                num = -1;
            }
            return num;
        }

        /// <summary>
        /// ラベルの描画実行します。
        /// </summary>
        private void DrawLabel()
        { 
            // Enabled labels first go back to the normal colours, so labels dropped from the
            // selection during a drag lose their highlight. Disabled labels keep the grey set by
            // Labels_EnabledChanged.
            foreach (var control in this.FlowLayoutPanelLabels.Controls)
            {
                var tormetoLabel = control as TormetoLabel;
                if (tormetoLabel.Enabled)
                {
                    tormetoLabel.BackColor = Color.BurlyWood;
                    tormetoLabel.ForeColor = SystemColors.ControlText;
                }
            }
            // Every enabled label currently in the drag selection is then highlighted.
            foreach (var keyValue in this.m_SelectedLabelDic)
            {
                if (keyValue.Value.Enabled)
                {
                    keyValue.Value.BackColor = Color.DarkOrange;
                    keyValue.Value.ForeColor = Color.DarkRed;
                }
            }
        }

        /// <summary>
        /// 推移期間を展開します。
        /// </summary>
        /// <param name="targetLabel">ダブルクリックされた対象ラベル</param>
        private void DevelopIntervals(TormetoLabel targetLabel)
        {
            if (targetLabel == null)
            {
                return;
            }
            // Only a label whose Tag holds at least two ranges is a group that can be split;
            // single months and spare labels with string tags return here.
            var targetRanges = targetLabel.Tag as List<BEMonthRange>;
            if (targetRanges == null || targetRanges.Count < 2)
            {
                return;
            }
            var deleteRanges = new List<BEMonthRange>();
            // Every range after the first is given back to the label that originally held it,
            // while the first range stays with the target.
            foreach (var baseRange in targetRanges)
            {
                if (targetRanges.IndexOf(baseRange) == 0)
                {
                    continue;
                }
                foreach (Control control in this.FlowLayoutPanelLabels.Controls)
                {
                    if (control.Equals(targetLabel))
                    {
                        continue;
                    }
                    // Only labels after the target are searched, since a group's absorbed labels
                    // always follow the label that kept them.
                    if (this.FlowLayoutPanelLabels.Controls.IndexOf(targetLabel) >
                        this.FlowLayoutPanelLabels.Controls.IndexOf(control))
                    {
                        continue;
                    }
                    var tormetoLabel = control as TormetoLabel;
                    if (tormetoLabel == null)
                    {
                        // The search for this range stops at the first control that is not a
                        // TormetoLabel or has no range list in its Tag.
                        break;
                    }
                    var labelRanges = tormetoLabel.Tag as List<BEMonthRange>;
                    if (labelRanges == null)
                    {
                        break;
                    }
                    // Contains uses the ranges' equality. The same BEMonthRange objects are shared
                    // between labels by InitializeDialog and CompressIntervals, so the label that
                    // originally owned the range is found.
                    if (labelRanges.Contains(baseRange))
                    {
                        if (labelRanges.Count >= 2)
                        {
                            // A hidden label can itself still hold a merged group from an earlier
                            // compress; it is split first so that each of its months gets its own
                            // label back.
                            this.DevelopIntervals(tormetoLabel);
                        }
                        // Removal is deferred to after the loop because targetRanges is being
                        // enumerated and cannot be changed inside the foreach.
                        deleteRanges.Add(baseRange);
                        tormetoLabel.Enabled = true;
                        tormetoLabel.Visible = true;
                        break;
                    }
                }
            }
            deleteRanges.ForEach(deleteRange =>
                {
                    targetRanges.Remove(deleteRange);
                });
            // The target shrinks to the months left in its list, and its text names only the first
            // month.
            targetLabel.Width = this.m_LabelBaseSize.Width * targetRanges.Count;
            targetLabel.Text = Strings.StrConv(targetRanges[0].Month.ToString(), VbStrConv.Wide) + "月";
        }

        /// <summary>
        /// 推移期間を圧縮します。
        /// </summary>
        private void CompressIntervals()
        {
            // A plain click, including each click of a double-click, leaves one entry in the
            // selection, so nothing is merged.
            if (this.m_SelectedLabelDic.Count < 2 || this.m_MouseDownLabel == null)
            {
                return;
            }
            // 100 is a starting value above any control index in the twelve-label panel; the loop
            // finds the leftmost selected label.
            int minIndex = 100;
            foreach (int key in this.m_SelectedLabelDic.Keys)
            {
                if (minIndex > key)
                {
                    minIndex = key;
                }
            }
            // The leftmost selected label, not the label where the drag started, becomes the one
            // that absorbs the others. Dragging right to left therefore still yields months in
            // panel order.
            this.m_MouseDownLabel = this.m_SelectedLabelDic[minIndex];
            if (!(this.m_MouseDownLabel.Tag is List<BEMonthRange> baseRanges))
            {
                return;
            }
            // Ranges are appended in ascending index order. For example, selecting the labels for
            // months 7, 8 and 9 gives a list of three ranges and the text "７月 ～ ９月".
            foreach (var keyValue in this.m_SelectedLabelDic.OrderBy(pair => pair.Key))
            {
                if (minIndex == keyValue.Key)
                {
                    continue;
                }
                // The direct cast relies on every selected label holding a range list. Only
                // enabled labels can be selected, and the spare labels with string tags are
                // disabled.
                var compressRanges = (List<BEMonthRange>)keyValue.Value.Tag;
                baseRanges.AddRange(compressRanges);
                // Merged labels are hidden and disabled but keep their Tag, which DevelopIntervals
                // uses to restore them.
                keyValue.Value.Visible = false;
                keyValue.Value.Enabled = false;
            }
            this.m_MouseDownLabel.Width = this.m_LabelBaseSize.Width * baseRanges.Count;
            this.m_MouseDownLabel.Text = Strings.StrConv(baseRanges[0].Month.ToString(), VbStrConv.Wide) + "月 ～ "
                + Strings.StrConv(baseRanges[baseRanges.Count - 1].Month.ToString(), VbStrConv.Wide) + "月";
        }

        /// <summary>
        /// ダイアログの「OKボタン」のクリックイベント(外部への送出のみ)
        /// </summary>
        protected override void ClickOkButton()
        {
            // The result is rebuilt from what is on screen, so a PeriodDateList passed in is
            // replaced.
            this.PeriodDateList.Clear();
            foreach (var control in this.FlowLayoutPanelLabels.Controls)
            {
                var tormetoLabel = control as TormetoLabel;
                // Hidden or disabled labels are either merged into a group or spare months, and
                // are not part of the result.
                if (!tormetoLabel.Enabled || !tormetoLabel.Visible)
                {
                    continue;
                }
                var ranges = tormetoLabel.Tag as List<BEMonthRange>;
                if (ranges != null && ranges.Count > 0)
                {
                    var period = new PeriodDate();
                    // A period runs from the first month's FromDate to the last month's ToDate,
                    // which covers the whole group.
                    period.DateFrom = ranges[0].FromDate;
                    period.DateTo = ranges[ranges.Count - 1].ToDate;
                    this.PeriodDateList.Add(period);
                }
            }
            base.ClickOkButton();
        }

        /// <summary>
        /// ラベルのマウス移動に関するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void Labels_MouseMove(object sender, MouseEventArgs e)
        {
            // The panel is also wired to this handler, but its events return here because the
            // sender is not a label.
            var selectedLabel = sender as TormetoLabel;
            if (selectedLabel == null || !selectedLabel.Enabled)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // While the button is held, move events keep going to the pressed label with
            // coordinates relative to it. Adding its Left converts X to panel coordinates; Y needs
            // no offset because every label sits at the top of the panel.
            Point point = new Point();
            foreach (var control in this.FlowLayoutPanelLabels.Controls)
            {
                var tormetoLabel = control as TormetoLabel;
                if (tormetoLabel != null && sender.Equals(tormetoLabel))
                {
                    point = new Point(e.X + tormetoLabel.Left, e.Y);
                    break;
                }
            }

            // iterator counts every control, including skipped ones, so it equals the control's
            // index and matches the dictionary keys used in Labels_MouseDown.
            int iterator = 0;
            foreach (var control in this.FlowLayoutPanelLabels.Controls)
            {
                var tormetoLabel = control as TormetoLabel;
                if (tormetoLabel == null || !tormetoLabel.Enabled)
                {
                    iterator++;
                    continue;
                }
                if (tormetoLabel.Bounds.Contains(point))
                {
                    // The pointer has entered a label that is not yet selected, so the selection
                    // grows towards it.
                    if (!this.m_SelectedLabelDic.ContainsKey(iterator)
                        && !this.m_SelectedLabelDic.ContainsValue(tormetoLabel))
                    {
                        this.m_SelectedLabelDic.Add(iterator, tormetoLabel);
                        // Moving left of the last label passed: labels between the new one and the
                        // pressed label are filled in, so a fast drag that skips labels leaves no
                        // gaps. Any selected labels to the right of the pressed label are then
                        // dropped.
                        if (this.GetDirection(this.m_SelectedLabel, tormetoLabel) < 0)
                        {
                            for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(tormetoLabel);
                                i < this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel); i++)
                            {
                                var tgtTormetoLabel =
                                    this.FlowLayoutPanelLabels.Controls[i] as TormetoLabel;
                                if (!this.m_SelectedLabelDic.ContainsKey(i)
                                    && tgtTormetoLabel.Visible && tgtTormetoLabel.Enabled)
                                {
                                    this.m_SelectedLabelDic.Add(i, tgtTormetoLabel);
                                }
                            }
                            for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel) + 1;
                                i < this.FlowLayoutPanelLabels.Controls.Count; i++)
                            {
                                if (this.m_SelectedLabelDic.ContainsKey(i))
                                {
                                    this.m_SelectedLabelDic.Remove(i);
                                }
                            }
                        }
                        else if (this.GetDirection(this.m_SelectedLabel, tormetoLabel) > 0)
                        {
                            // This is the mirror case for moving right. It fills back towards the
                            // pressed label and drops any selection on its left.
                            for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(tormetoLabel);
                                i > this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel); i--)
                            {
                                var tgtTormetoLabel =
                                    this.FlowLayoutPanelLabels.Controls[i] as TormetoLabel;
                                if (!this.m_SelectedLabelDic.ContainsKey(i)
                                    && tgtTormetoLabel.Visible && tgtTormetoLabel.Enabled)
                                {
                                    this.m_SelectedLabelDic.Add(i, tgtTormetoLabel);
                                }
                            }
                            for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel) - 1;
                                i >= 0; i--)
                            {
                                if (this.m_SelectedLabelDic.ContainsKey(i))
                                {
                                    this.m_SelectedLabelDic.Remove(i);
                                }
                            }
                        }
                    }
                    else if (this.GetDirection(this.m_MouseDownLabel, this.m_SelectedLabel) < 0
                        && this.GetDirection(this.m_SelectedLabel, tormetoLabel) > 0)
                    {
                        // The pointer is on a label that is already selected while moving back
                        // towards the pressed label from its left side. For example, pressed at 5,
                        // dragged to 2 so that 2, 3, 4 and 5 are selected, then moved back to 3:
                        // key 2 is removed.
                        for (int i = 0; i < iterator; i++)
                        {
                            if (this.m_SelectedLabelDic.ContainsKey(i))
                            {
                                this.m_SelectedLabelDic.Remove(i);
                            }
                        }
                        for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(tormetoLabel);
                            i < this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel); i++)
                        {
                            var tgtTormetoLabel =
                                this.FlowLayoutPanelLabels.Controls[i] as TormetoLabel;
                            if (!this.m_SelectedLabelDic.ContainsKey(i)
                                && tgtTormetoLabel.Visible && tgtTormetoLabel.Enabled)
                            {
                                this.m_SelectedLabelDic.Add(i, tgtTormetoLabel);
                            }
                        }
                    }
                    else if (this.GetDirection(this.m_MouseDownLabel, this.m_SelectedLabel) > 0
                        && this.GetDirection(this.m_SelectedLabel, tormetoLabel) < 0)
                    {
                        // This is the same shrink for a selection that extends to the right of the
                        // pressed label; entries beyond the current label are removed.
                        for (int i = iterator + 1; i < this.FlowLayoutPanelLabels.Controls.Count; i++)
                        {
                            if (this.m_SelectedLabelDic.ContainsKey(i))
                            {
                                this.m_SelectedLabelDic.Remove(i);
                            }
                        }
                        for (int i = this.FlowLayoutPanelLabels.Controls.IndexOf(tormetoLabel);
                            i < this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel); i++)
                        {
                            var tgtTormetoLabel =
                                this.FlowLayoutPanelLabels.Controls[i] as TormetoLabel;
                            if (!this.m_SelectedLabelDic.ContainsKey(i)
                                && tgtTormetoLabel.Visible && tgtTormetoLabel.Enabled)
                            {
                                this.m_SelectedLabelDic.Add(i, tgtTormetoLabel);
                            }
                        }
                    }
                    // The last label passed is kept between events, because the direction checks
                    // compare the next label against it.
                    this.m_SelectedLabel = tormetoLabel;
                    break;
                }
                iterator++;
            }
            // Colours are refreshed on every move so the highlight follows the selection.
            this.DrawLabel();
        }

        /// <summary>
        /// ラベルのマウス上げに関するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void Labels_MouseUp(object sender, MouseEventArgs e)
        {
            var selectedLabel = sender as TormetoLabel;
            if (selectedLabel == null)
            {
                return;
            }
            // Merging happens before the state is reset, because CompressIntervals reads both the
            // pressed label and the selection dictionary.
            this.CompressIntervals();
            this.m_MouseDownLabel = null;
            this.m_SelectedLabelDic.Clear();
            // After the selection is cleared, this redraw removes all highlights.
            this.DrawLabel();
        }

        /// <summary>
        /// ラベルのマウス押下に関するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void Labels_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a selection, matching the left-button check in
            // Labels_MouseMove.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            var selectedLabel = sender as TormetoLabel;
            if (selectedLabel == null || !selectedLabel.Enabled)
            {
                return;
            }
            this.m_MouseDownLabel = selectedLabel;
            this.m_SelectedLabelDic.Clear();
            var index = this.FlowLayoutPanelLabels.Controls.IndexOf(selectedLabel);
            // The pressed label is keyed by its control index, which starts a selection that
            // CompressIntervals ignores until at least one more label is added.
            this.m_SelectedLabelDic.Add(index, selectedLabel);
        }

        /// <summary>
        /// ラベルのダブルクリックに関するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void Labels_DoubleClick(object sender, EventArgs e)
        {
            var selectedLabel = sender as TormetoLabel;
            // Hidden or disabled labels are ignored, so only a visible group label can be split.
            if (!selectedLabel.Enabled || !selectedLabel.Visible)
            {
                return;
            }
            this.DevelopIntervals(selectedLabel);
        }

        /// <summary>
        /// ラベルの有効化に関するイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void Labels_EnabledChanged(object sender, EventArgs e)
        {
            // Every change of Enabled recolours the label, giving disabled spare or merged labels
            // a grey look that DrawLabel does not overwrite.
            var tormetoLabel = sender as Control;
            if (tormetoLabel != null)
            {
                if (tormetoLabel.Enabled)
                {
                    tormetoLabel.BackColor = Color.BurlyWood;
                    tormetoLabel.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    tormetoLabel.BackColor = SystemColors.Control;
                    tormetoLabel.ForeColor = SystemColors.ControlDark;
                }
            }
        }
    }
}
