/*
 * Shows a dialog in which the user merges adjacent report columns (months, quarters or half-years)
 * into ranges and splits them again, returning the result in AssembleInfoList as 1-based From/To
 * column pairs. Each constructor copies the caller's ranges and stores either current or past
 * month ranges. OnCreateControl then builds m_IntervalMonthRangeDict, which groups the months that
 * fall in the interval span into 0-based columns. In trim mode it also pads the list with single
 * columns, and it fills the two combo boxes and the list box through AssembleItem. The Assemble
 * and Release commands edit AssembleInfoList and rebuild all three controls, whose item indexes
 * match list indexes after each rebuild. In the trim mode of the four-argument constructor, OK
 * drops single-column entries so only merged ranges remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>集約設定ページを表すクラスです。</summary>
    public class AccAssembleSettingDialog : TormetoDialog
    {
        #region インスタンス変数設定

        /// <summary>フィールドの初期化を行います。</summary>
        ///
        /// <param name="pastMonthRangeList">過去期間の月別期間情報リスト</param>
        /// <param name="intervalList">期間情報リスト</param>
        /// <param name="infoList">集約情報リスト</param>
        /// <param name="intervalType">印刷間隔タイプ</param>
        /// <param name="monthlyType">月次表示タイプ</param>
        public AccAssembleSettingDialog(List<BEPastMonthRange> pastMonthRangeList, List<PeriodDate> intervalList, List<AssembleInfo> infoList, IntervalType intervalType, CalcPeriodMonthlyType monthlyType) {
            InitializeComponent();
            AssembleInfoList = new List<AssembleInfo>();
            // Only the past-month list is set here, so m_MonthRangeList stays null and
            // InitializeDictionary takes its past-month branch.
            m_PastMonthRangeList = pastMonthRangeList;
            m_IntervalList = intervalList;
            m_IntervalType = intervalType;
            m_PeriodMonthlyType = monthlyType;
            // Each entry is copied into a new AssembleInfo carrying only From and To, so Assemble
            // and Release edit this dialog's own list and never change the caller's list or its
            // objects; infoList must not be null.
            infoList.ForEach(
                delegate(AssembleInfo target)
                {
                    AssembleInfo info = new AssembleInfo() { From = target.From, To = target.To };
                    AssembleInfoList.Add(info);
                });
        }

        /// <summary>フィールドの初期化を行います。</summary>
        ///
        /// <param name="monthRangeList">決算年月期間情報リスト</param>
        /// <param name="intervalList">期間情報リスト</param>
        /// <param name="infoList">集約情報リスト</param>
        /// <param name="intervalType">印刷間隔タイプ</param>
        /// <param name="monthlyType">月次表示タイプ</param>
        public AccAssembleSettingDialog(List<BEMonthRange> monthRangeList, List<PeriodDate> intervalList, List<AssembleInfo> infoList, IntervalType intervalType, CalcPeriodMonthlyType monthlyType) {
            InitializeComponent();
            // Shares its setup with the four-argument constructor through InitializeData;
            // m_PastMonthRangeList stays null here.
            InitializeData(monthRangeList, intervalList, infoList, intervalType, monthlyType);
        }

        /// <summary>フィールドの共通初期化処理を行います。</summary>
        ///
        /// <param name="monthRangeList">決算年月期間情報リスト</param>
        /// <param name="intervalList">期間情報リスト</param>
        /// <param name="infoList">集約情報リスト</param>
        /// <param name="intervalType">印刷間隔タイプ</param>
        /// <param name="monthlyType">月次表示タイプ</param>
        private void InitializeData(List<BEMonthRange> monthRangeList, List<PeriodDate> intervalList, List<AssembleInfo> infoList, IntervalType intervalType, CalcPeriodMonthlyType monthlyType) {
            // Sets the current month-range source and copies the caller's ranges the same way as
            // the past-month constructor, so this path also starts with an independent
            // AssembleInfoList.
            AssembleInfoList = new List<AssembleInfo>();
            m_MonthRangeList = monthRangeList;
            m_IntervalList = intervalList;
            m_IntervalType = intervalType;
            m_PeriodMonthlyType = monthlyType;
            infoList.ForEach(
                delegate(AssembleInfo target)
                {
                    AssembleInfo info = new AssembleInfo() { From = target.From, To = target.To };
                    AssembleInfoList.Add(info);
                });
        }

        /// <summary>フィールドの初期化を行います。</summary>
        ///
        /// <param name="monthRangeList">決算年月期間情報リスト</param>
        /// <param name="intervalList">期間情報リスト</param>
        /// <param name="infoList">集約情報リスト</param>
        /// <param name="intervalType">印刷間隔タイプ</param>
        public AccAssembleSettingDialog(List<BEMonthRange> monthRangeList, List<PeriodDate> intervalList, List<AssembleInfo> infoList, IntervalType intervalType) {
            InitializeComponent();
            // Passes CalcPeriodMonthlyType.All, so AssembleItem labels columns by quarter or
            // half-year unless the interval type itself is Monthly.
            InitializeData(monthRangeList, intervalList, infoList, intervalType, CalcPeriodMonthlyType.All);

            // トリム可能へ変更
            m_IsTrim = true;
        }
        #endregion

        #region 主処理（コンボボックス、ダイアログ初期化イベントハンドラ）

        /// <summary>コントロールを作成する時の初期化処理を行います。</summary>
        protected override void OnCreateControl() {
            // Without a column dictionary the combo boxes stay empty and nothing else is set up;
            // this happens when m_IntervalList is empty or no month range overlaps its span.
            if (!InitializeDictionary()) {
                base.OnCreateControl();
                return;
            }

            // 余分な集約情報を整理
            if (m_IsTrim) {
                // Must come after InitializeDictionary, since the padding walks every column
                // counted in m_IntervalMonthRangeDict.
                InitializeAssembleInfoList();
            }

            // グリッド行のアイテムを登録
            AssembleItem();
            if (this.ComboBoxStart.Items.Count > 0 && this.ComboBoxEnd.Items.Count > 0) {
                // 起点、終点初期化
                this.ComboBoxStart.SelectedIndex = 0;
                // Start at the first entry and end at the last, so Assemble is enabled whenever
                // there are at least two entries and a first merge can span everything.
                this.ComboBoxEnd.SelectedIndex = this.ComboBoxEnd.Items.Count - 1;
            }

            base.OnCreateControl();
        }

        /// <summary>余分な集約情報を整理します。</summary>
        private void InitializeAssembleInfoList() {
            // Rebuilds the list so the columns 1..Count are covered in order: a column no range
            // starts at becomes a single entry, a range found at its From column is kept whole,
            // and the columns up to the next column some range ends at are skipped. Example with 6
            // columns and one range {3,5}: columns 1 and 2 become {1,1} and {2,2}, column 3 keeps
            // {3,5}, columns 4 and 5 are skipped (5 matches its To), and column 6 becomes {6,6}.
            var newAssembleInfoList = new List<AssembleInfo>();
            // True while looking for the next entry to add, false while inside a kept range.
            var isMonth = true;
            for (var columnNumber = 1; columnNumber <= m_IntervalMonthRangeDict.Count; columnNumber++) {
                if (isMonth) {
                    // Find returns the first range starting at this column, so only that one is
                    // kept when several share a From.
                    var findInfo = AssembleInfoList.Find(item => item.From == columnNumber);
                    if (findInfo == null) {
                        newAssembleInfoList.Add(new AssembleInfo() { From = columnNumber, To = columnNumber });
                    } else {
                        isMonth = false;
                        newAssembleInfoList.Add(findInfo);
                    }
                } else {
                    // isMonth turns true on a column that some range ends at, so scanning resumes
                    // with the following column.
                    if (AssembleInfoList.Exists(item => item.To == columnNumber)) {
                        isMonth = true;
                    }
                }
            }

            // The original list is replaced only when the scan produced entries.
            if (newAssembleInfoList.Count > 0) {
                AssembleInfoList.Clear();
                AssembleInfoList.AddRange(newAssembleInfoList);
            }
        }
        #endregion

        #region 主処理（集約ページ レイアウト初期化 / 集約情報リスト初期化イベントハンドラ）

        /// <summary>グリッドの行アイテムを登録します。</summary>
        private void AssembleItem() {
            // An empty list leaves the controls as they were.
            if (AssembleInfoList.Count <= 0) {
                return;
            }

            // All three controls are refilled from AssembleInfoList in the same order, so item i
            // in each stands for AssembleInfoList[i]; Assemble, Release and the command UI update
            // rely on that.
            this.ComboBoxStart.Items.Clear();
            this.ComboBoxEnd.Items.Clear();
            this.ListBoxAssembleList.Items.Clear();

            AssembleInfoList.ForEach(
                delegate(AssembleInfo info) {
                    string text = string.Empty;
                    // Month labels are used for Monthly intervals and also whenever the monthly
                    // display type is Monthly, so a quarter column then shows the month numbers of
                    // its first and last month. From and To are 1-based columns, hence the minus
                    // one for the 0-based dictionary keys. Example: {1,3} over monthly columns
                    // whose months carry 4, 5 and 6 shows "4月度 ～ 6月度".
                    if (m_IntervalType == IntervalType.Monthly || m_PeriodMonthlyType == CalcPeriodMonthlyType.Monthly) {
                        var startIndex = m_IntervalMonthRangeDict[info.From - 1].FromSimpleMonthRange.Month;
                        var endIndex = m_IntervalMonthRangeDict[info.To - 1].ToSimpleMonthRange.Month;
                        if (startIndex != endIndex) {
                            text = string.Format("{0}月度 ～ {1}月度", startIndex, endIndex);
                        } else {
                            text = string.Format("{0}月度", startIndex);
                        }
                    } else if (m_IntervalType == IntervalType.Qtr) {
                        // Quarter labels compare the QuarterMode of the first and last column and
                        // show one value, formatted by ToStringEx, when they match.
                        var startIndex = m_IntervalMonthRangeDict[info.From - 1].FromSimpleMonthRange.QuarterMode;
                        var endIndex = m_IntervalMonthRangeDict[info.To - 1].ToSimpleMonthRange.QuarterMode;
                        if (startIndex != endIndex) {
                            text = string.Format("{0} ～ {1}", startIndex.ToStringEx(), endIndex.ToStringEx());
                        } else {
                            text = string.Format("{0}", startIndex.ToStringEx());
                        }
                    } else if (m_IntervalType == IntervalType.HalfYear) {
                        // Half-year labels follow the same rule using HalfMode.
                        var startIndex = m_IntervalMonthRangeDict[info.From - 1].FromSimpleMonthRange.HalfMode;
                        var endIndex = m_IntervalMonthRangeDict[info.To - 1].ToSimpleMonthRange.HalfMode;
                        if (startIndex != endIndex) {
                            text = string.Format("{0} ～ {1}", startIndex.ToStringEx(), endIndex.ToStringEx());
                        } else {
                            text = string.Format("{0}", startIndex.ToStringEx());
                        }
                    }
                    
                    // When no branch applies the text stays empty but is still added, which keeps
                    // the index alignment with AssembleInfoList.
                    this.ComboBoxStart.Items.Add(text);
                    this.ComboBoxEnd.Items.Add(text);
                    this.ListBoxAssembleList.Items.Add(text);
                }
            );
        }

        /// <summary>会計年月の期間情報リストから、月別区分の対応表を作成します。</summary>
        ///
        /// <returns>対応表の初期化が成功した場合はtrue、それ以外はfalseを返します</returns>
        private Boolean InitializeDictionary() {
            // With no intervals there is no span to match months against, so the dictionary stays
            // empty and setup stops.
            if (m_IntervalList.Count <= 0) {
                return false;
            }

            // The span runs from the first interval's DateFrom to the last interval's DateTo.
            var termDate = new PeriodDate() {
                DateFrom = m_IntervalList[0].DateFrom,
                DateTo = m_IntervalList[m_IntervalList.Count - 1].DateTo,
            };

            // lastIndex marks the month range whose ToDate equals the span's end; the quarter and
            // half-year branches use it to store the group still open when that month is reached.
            // keyIndex is the next 0-based column key, and intervalMonth holds the group being
            // built.
            var lastIndex = 0;
            var keyIndex = 0;
            IntervalMonthRange intervalMonth = null;
            // Only one of the two month lists is set by the constructors; the current list is
            // checked first.
            if (m_MonthRangeList != null) {
                lastIndex = m_MonthRangeList.FindIndex(target => target.ToDate == termDate.DateTo);
                m_MonthRangeList.ForEach(
                    month =>
                    {
                        // A month counts when its start or its end falls inside the span, both
                        // bounds inclusive.
                        if ((termDate.DateFrom <= month.FromDate && month.FromDate <= termDate.DateTo)
                            || (termDate.DateFrom <= month.ToDate && month.ToDate <= termDate.DateTo)) {
                            // Monthly: each counted month becomes its own column with identical
                            // From and To.
                            if (m_IntervalType == IntervalType.Monthly) {
                                intervalMonth = new IntervalMonthRange() {
                                    FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                };
                                m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                keyIndex++;
                            } else if (m_IntervalType == IntervalType.Qtr) {
                                // The first counted month opens a group; the return acts as
                                // continue inside ForEach, so this month skips the end check
                                // below.
                                if (intervalMonth == null) {
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                    return;
                                }

                                // Consecutive months with the same QuarterMode extend the group's
                                // To; a different value stores the group under the current key and
                                // opens a new one. Example: six months, the first three sharing
                                // one value and the last three another, give key 0 for months 1 to
                                // 3 and key 1 for months 4 to 6, the second stored by the end
                                // check.
                                if (month.QuarterMode == intervalMonth.ToSimpleMonthRange.QuarterMode) {
                                    intervalMonth.ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month);
                                } else {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                    keyIndex++;
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                }

                                // Reaching the span's last month stores the open group, which
                                // would otherwise never be added because no later month closes it.
                                if (m_MonthRangeList[lastIndex].Equals(month)) {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                }
                            } else if (m_IntervalType == IntervalType.HalfYear) {
                                // Same grouping as for quarters, keyed on HalfMode instead.
                                if (intervalMonth == null) {
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                    return;
                                }

                                if (month.HalfMode == intervalMonth.ToSimpleMonthRange.HalfMode) {
                                    intervalMonth.ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month);
                                } else {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                    keyIndex++;
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                }

                                if (m_MonthRangeList[lastIndex].Equals(month)) {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                }
                            }
                        }
                    }
                );
            } else if (m_PastMonthRangeList != null) {
                // Mirrors the branch above for past month ranges; only the source type differs,
                // and ConvertToSimpleMonthRange has an overload for each.
                lastIndex = m_PastMonthRangeList.FindIndex(target => target.ToDate == termDate.DateTo);
                m_PastMonthRangeList.ForEach(
                    month =>
                    {
                        if ((termDate.DateFrom <= month.FromDate && month.FromDate <= termDate.DateTo)
                            || (termDate.DateFrom <= month.ToDate && month.ToDate <= termDate.DateTo)) {
                            if (m_IntervalType == IntervalType.Monthly) {
                                intervalMonth = new IntervalMonthRange() {
                                    FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                };
                                m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                keyIndex++;
                            } else if (m_IntervalType == IntervalType.Qtr) {
                                if (intervalMonth == null) {
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                    return;
                                }

                                if (month.QuarterMode == intervalMonth.ToSimpleMonthRange.QuarterMode) {
                                    intervalMonth.ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month);
                                } else {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                    keyIndex++;
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                }

                                if (m_PastMonthRangeList[lastIndex].Equals(month)) {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                }
                            } else if (m_IntervalType == IntervalType.HalfYear) {
                                if (intervalMonth == null) {
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                    return;
                                }

                                if (month.HalfMode == intervalMonth.ToSimpleMonthRange.HalfMode) {
                                    intervalMonth.ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month);
                                } else {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                    keyIndex++;
                                    intervalMonth = new IntervalMonthRange() {
                                        FromSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                        ToSimpleMonthRange = IntervalMonthRange.ConvertToSimpleMonthRange(month),
                                    };
                                }

                                if (m_PastMonthRangeList[lastIndex].Equals(month)) {
                                    m_IntervalMonthRangeDict.Add(keyIndex, intervalMonth);
                                }
                            }
                        }
                    }
                );
            }
            // Success means at least one column was built; interval types other than the three
            // handled add nothing and so return false.
            return m_IntervalMonthRangeDict.Count > 0;
        }

        /// <summary>起点、終点の選択行から、その範囲を集約します。</summary>
        private void Assemble() {
            int startIndex = 0, endIndex = 0;
            // Merging an entry with itself changes nothing, so equal selections return at once;
            // the command UI update also disables Assemble in that case.
            if (this.ComboBoxStart.SelectedIndex == this.ComboBoxEnd.SelectedIndex) {
                return;
            }
            // The two selections may be in either order; they are swapped so startIndex is the
            // lower.
            if (this.ComboBoxStart.SelectedIndex < this.ComboBoxEnd.SelectedIndex) {
                startIndex = this.ComboBoxStart.SelectedIndex;
                endIndex = this.ComboBoxEnd.SelectedIndex;
            } else {
                startIndex = this.ComboBoxEnd.SelectedIndex;
                endIndex = this.ComboBoxStart.SelectedIndex;
            }

            // toValue is the offset from the first column to the end entry's last column, so the
            // new entry runs from the start entry's From to the end entry's To. Example:
            // [{1,1},{2,2},{3,3},{4,4}] with start 3 and end 1 gives startIndex 1, endIndex 3,
            // fromValue 2 and toValue 2; three entries are removed and {2,4} inserted, leaving
            // [{1,1},{2,4}].
            int fromValue = this.AssembleInfoList[startIndex].From;
            int toValue = this.AssembleInfoList[endIndex].To - fromValue;
            AssembleInfoList.RemoveRange(startIndex, endIndex - startIndex + 1);
            AssembleInfoList.Insert(startIndex, new AssembleInfo() { From = fromValue, To = fromValue + toValue });

            // Rebuilding the controls clears their items and selections, so the selections are set
            // again afterwards.
            AssembleItem();
            if (this.ComboBoxStart.Items.Count > 0 && this.ComboBoxEnd.Items.Count > 0) {
                // 起点、終点初期化
                this.ComboBoxStart.SelectedIndex = startIndex;
                // Start points at the merged entry and end at the next one, or at the same entry
                // when it is last; in the example both become 1, which disables Assemble until the
                // user picks again.
                this.ComboBoxEnd.SelectedIndex = startIndex + 1 < this.ComboBoxStart.Items.Count ? startIndex + 1 : startIndex;
            }
            if (this.ListBoxAssembleList.Items.Count > 0) {
                // Selecting the merged entry in the list box lets Release undo it directly.
                this.ListBoxAssembleList.SelectedIndex = startIndex;
            }
        }

        /// <summary>集約範囲リストで選択している項目の集約を解除します。</summary>
        private void Release() {
            // Nothing can be released without entries or a selected list item.
            if (AssembleInfoList.Count <= 0) {
                return;
            }
            int index = this.ListBoxAssembleList.SelectedIndex;
            if (index < 0) {
                return;
            }

            // A single-column entry is already released.
            if (AssembleInfoList[index].From == AssembleInfoList[index].To) {
                return;
            }
            // The merged entry is replaced by one single entry per column from its From to its To.
            // Example: {2,4} at index 1 becomes {2,2}, {3,3} and {4,4} at indexes 1 to 3.
            int fromValue = AssembleInfoList[index].From;
            int toValue = AssembleInfoList[index].To - AssembleInfoList[index].From;
            AssembleInfoList.RemoveAt(index);
            for (int i = 0 ; i <= toValue; i++) {
                AssembleInfoList.Insert(index + i, new AssembleInfo() { From = fromValue + i, To = fromValue + i });
            }

            AssembleItem();

            // The combos select the first and last of the restored columns, so pressing Assemble
            // at once would merge the same range again.
            if (this.ComboBoxStart.Items.Count > 0 && this.ComboBoxEnd.Items.Count > 0) {
                // 起点、終点初期化
                this.ComboBoxStart.SelectedIndex = index;
                this.ComboBoxEnd.SelectedIndex = index + toValue;
            }
        }

        /// <summary>OKボタン押下時の処理を行います。</summary>
        protected override void ClickOkButton() {
            if (m_IsTrim) {
                // In trim mode the padded single columns are removed before closing, so the caller
                // receives only merged ranges. Example: [{1,1},{2,4},{5,5}] leaves [{2,4}].
                AssembleInfoList.RemoveAll(item => (item.From == item.To));
            }

             base.ClickOkButton();
        }
        #endregion

        #region 主処理（コマンドマネージャ イベントハンドラ）

        /// <summary>コマンド実行イベントを処理します。</summary>
        ///
        /// <param name="sender">イベントの送信者オブジェクト</param>
        /// <param name="e">イベントのデータを格納している <see cref="CommandItemEventArgs"/> グラフ</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e) {
            // Routes the two command items bound to ButtonAssemble and ButtonRelease in
            // InitializeComponent.
            if (e.CommandItem == this.CommandAssembleMonthly) {
                this.Assemble();
            } else if (e.CommandItem == this.CommandRelease) {
                Release();
            }
        }

        /// <summary>画面更新イベントを処理します。</summary>
        ///
        /// <param name="sender">イベントの送信者オブジェクト</param>
        /// <param name="e">イベントのデータを格納している <see cref="CommandItemEventArgs"/> グラフ</param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e) {
            if (e.CommandItem == this.CommandAssembleMonthly) {
                // Assemble is available only when start and end name different entries.
                e.CommandItem.Enabled = this.ComboBoxStart.SelectedIndex != this.ComboBoxEnd.SelectedIndex;
            } else if (e.CommandItem == this.CommandRelease) {
                if (AssembleInfoList.Count <= 0) {
                    e.CommandItem.Enabled = false;
                    return;
                }
                int index = this.ListBoxAssembleList.SelectedIndex;
                // A list box index beyond the list leaves Enabled as it was.
                if (AssembleInfoList.Count <= index) {
                    return;
                }
                if (index < 0) {
                    e.CommandItem.Enabled = false;
                    return;
                }
                // Release is enabled only for a selected entry that spans more than one column.
                if (AssembleInfoList[index].From == AssembleInfoList[index].To) {
                    e.CommandItem.Enabled = false;
                    return;
                }
                e.CommandItem.Enabled = true;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Its items, like those of the two combo boxes, are rebuilt by AssembleItem so each index
        /// matches AssembleInfoList.
        /// </summary>
        private TORMETO.Controls.TormetoListBox ListBoxAssembleList;
        private TORMETO.Controls.TormetoComboBox ComboBoxEnd;
        private TORMETO.Controls.TormetoLabel LabelFrom;
        private TORMETO.Controls.TormetoComboBox ComboBoxStart;
        private TORMETO.Controls.TormetoLabel LabelEnd;
        private TORMETO.Controls.TormetoLabel LabelStart;
        private TORMETO.Controls.TormetoButton ButtonRelease;
        private TORMETO.Controls.TormetoButton ButtonAssemble;
        private TORMETO.Controls.TormetoGroupBox GroupBoxAssemble;
        private TORMETO.Controls.TormetoGroupBox GroupBoxRelease;
        /// <summary>
        /// Raises Command and UpdateCommandUI for its items, which CommandManager_Command and
        /// CommandManager_UpdateCommandUI handle.
        /// </summary>
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandRelease;
        private TORMETO.Controls.TormetoCommandItem CommandAssembleMonthly;

        /// <summary>スタートアップ画面フォームの Dispose 処理を行います。</summary>
        ///
        /// <param name="disposing">マネージリソースおよびアンマネージリソースの両方を Dispose する場合は true。
        /// アンマネージリソースのみを Dispose する場合は false。</param>
        protected override void Dispose(bool disposing) {
            // The designer container owns CommandManager, so disposing it here releases that too
            // before the base class disposes.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ListBoxAssembleList = new TORMETO.Controls.TormetoListBox();
            this.ComboBoxEnd = new TORMETO.Controls.TormetoComboBox();
            this.LabelFrom = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxStart = new TORMETO.Controls.TormetoComboBox();
            this.LabelEnd = new TORMETO.Controls.TormetoLabel();
            this.LabelStart = new TORMETO.Controls.TormetoLabel();
            this.ButtonRelease = new TORMETO.Controls.TormetoButton();
            this.ButtonAssemble = new TORMETO.Controls.TormetoButton();
            this.GroupBoxAssemble = new TORMETO.Controls.TormetoGroupBox();
            this.GroupBoxRelease = new TORMETO.Controls.TormetoGroupBox();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandRelease = new TORMETO.Controls.TormetoCommandItem();
            this.CommandAssembleMonthly = new TORMETO.Controls.TormetoCommandItem();
            this.GroupBoxAssemble.SuspendLayout();
            this.GroupBoxRelease.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.CommandManager.SetCommandItem(this.ButtonOK, null);
            this.ButtonOK.Location = new System.Drawing.Point(345, 268);
            // 
            // ButtonCancel
            // 
            this.CommandManager.SetCommandItem(this.ButtonCancel, null);
            this.ButtonCancel.Location = new System.Drawing.Point(423, 268);
            // 
            // ButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ButtonHelp, null);
            this.ButtonHelp.Location = new System.Drawing.Point(423, 268);
            // 
            // ListBoxAssembleList
            // 
            this.ListBoxAssembleList.FormattingEnabled = true;
            this.ListBoxAssembleList.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ListBoxAssembleList.ItemHeight = 12;
            this.ListBoxAssembleList.Location = new System.Drawing.Point(12, 23);
            this.ListBoxAssembleList.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ListBoxAssembleList.Name = "ListBoxAssembleList";
            this.ListBoxAssembleList.Size = new System.Drawing.Size(390, 148);
            this.ListBoxAssembleList.TabIndex = 0;
            // 
            // ComboBoxEnd
            // 
            this.ComboBoxEnd.DropDownWidth = 180;
            this.ComboBoxEnd.FormattingEnabled = true;
            this.ComboBoxEnd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxEnd.Location = new System.Drawing.Point(222, 41);
            this.ComboBoxEnd.MaxTextLength = 30;
            this.ComboBoxEnd.Name = "ComboBoxEnd";
            this.ComboBoxEnd.Size = new System.Drawing.Size(180, 20);
            this.ComboBoxEnd.TabIndex = 4;
            // 
            // LabelFrom
            // 
            this.LabelFrom.Location = new System.Drawing.Point(192, 41);
            this.LabelFrom.MaxTextLength = 5;
            this.LabelFrom.Name = "LabelFrom";
            this.LabelFrom.Size = new System.Drawing.Size(30, 20);
            this.LabelFrom.TabIndex = 2;
            this.LabelFrom.Text = "～";
            this.LabelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboBoxStart
            // 
            this.ComboBoxStart.DropDownWidth = 180;
            this.ComboBoxStart.FormattingEnabled = true;
            this.ComboBoxStart.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxStart.Location = new System.Drawing.Point(12, 41);
            this.ComboBoxStart.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxStart.MaxTextLength = 30;
            this.ComboBoxStart.Name = "ComboBoxStart";
            this.ComboBoxStart.Size = new System.Drawing.Size(180, 20);
            this.ComboBoxStart.TabIndex = 1;
            // 
            // LabelEnd
            // 
            this.LabelEnd.Location = new System.Drawing.Point(222, 20);
            this.LabelEnd.Name = "LabelEnd";
            this.LabelEnd.Size = new System.Drawing.Size(120, 20);
            this.LabelEnd.TabIndex = 3;
            this.LabelEnd.Text = "終点(&E):";
            // 
            // LabelStart
            // 
            this.LabelStart.Location = new System.Drawing.Point(12, 20);
            this.LabelStart.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelStart.Name = "LabelStart";
            this.LabelStart.Size = new System.Drawing.Size(120, 20);
            this.LabelStart.TabIndex = 0;
            this.LabelStart.Text = "基点(&B):";
            // 
            // ButtonRelease
            // 
            this.CommandManager.SetCommandItem(this.ButtonRelease, this.CommandRelease);
            this.ButtonRelease.Enabled = false;
            this.ButtonRelease.Location = new System.Drawing.Point(414, 23);
            this.ButtonRelease.Name = "ButtonRelease";
            this.ButtonRelease.Size = new System.Drawing.Size(72, 22);
            this.ButtonRelease.TabIndex = 1;
            this.ButtonRelease.Text = "解除(&R)";
            this.ButtonRelease.UseVisualStyleBackColor = true;
            // 
            // ButtonAssemble
            // 
            this.CommandManager.SetCommandItem(this.ButtonAssemble, this.CommandAssembleMonthly);
            this.ButtonAssemble.Location = new System.Drawing.Point(414, 40);
            this.ButtonAssemble.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonAssemble.Name = "ButtonAssemble";
            this.ButtonAssemble.Size = new System.Drawing.Size(72, 22);
            this.ButtonAssemble.TabIndex = 5;
            this.ButtonAssemble.Text = "集約(&A)";
            this.ButtonAssemble.UseVisualStyleBackColor = true;
            // 
            // GroupBoxAssemble
            // 
            this.GroupBoxAssemble.AutoSize = true;
            this.GroupBoxAssemble.Controls.Add(this.LabelStart);
            this.GroupBoxAssemble.Controls.Add(this.ButtonAssemble);
            this.GroupBoxAssemble.Controls.Add(this.LabelEnd);
            this.GroupBoxAssemble.Controls.Add(this.ComboBoxEnd);
            this.GroupBoxAssemble.Controls.Add(this.ComboBoxStart);
            this.GroupBoxAssemble.Controls.Add(this.LabelFrom);
            this.GroupBoxAssemble.LabeledLineVisible = true;
            this.GroupBoxAssemble.Location = new System.Drawing.Point(9, 9);
            this.GroupBoxAssemble.Name = "GroupBoxAssemble";
            this.GroupBoxAssemble.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxAssemble.Size = new System.Drawing.Size(489, 74);
            this.GroupBoxAssemble.TabIndex = 0;
            this.GroupBoxAssemble.TabStop = false;
            this.GroupBoxAssemble.Text = "集約の設定(&S)";
            // 
            // GroupBoxRelease
            // 
            this.GroupBoxRelease.AutoSize = true;
            this.GroupBoxRelease.Controls.Add(this.ButtonRelease);
            this.GroupBoxRelease.Controls.Add(this.ListBoxAssembleList);
            this.GroupBoxRelease.LabeledLineVisible = true;
            this.GroupBoxRelease.Location = new System.Drawing.Point(9, 83);
            this.GroupBoxRelease.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxRelease.Name = "GroupBoxRelease";
            this.GroupBoxRelease.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.GroupBoxRelease.Size = new System.Drawing.Size(489, 183);
            this.GroupBoxRelease.TabIndex = 1;
            this.GroupBoxRelease.TabStop = false;
            this.GroupBoxRelease.Text = "集約の解除(&D)";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandRelease,
            this.CommandAssembleMonthly});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // AccAssembleSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 302);
            this.Controls.Add(this.GroupBoxRelease);
            this.Controls.Add(this.GroupBoxAssemble);
            this.HelpVisible = false;
            this.Name = "AccAssembleSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "集約設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.GroupBoxAssemble, 0);
            this.Controls.SetChildIndex(this.GroupBoxRelease, 0);
            this.GroupBoxAssemble.ResumeLayout(false);
            this.GroupBoxRelease.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region インスタンスメンバ

        /// <summary>
        /// 集約の設定リスト
        /// </summary>
        public System.Collections.Generic.List<AssembleInfo> AssembleInfoList { get; private set; }

        /// <summary>
        /// 過去期間月別リスト
        /// </summary>
        private List<BEPastMonthRange> m_PastMonthRangeList;

        /// <summary>
        /// 決算年月リスト
        /// </summary>
        private List<BEMonthRange> m_MonthRangeList;

        /// <summary>
        /// 期間情報リスト
        /// </summary>
        private List<PeriodDate> m_IntervalList;

        /// <summary>
        /// 期間区分ごとにまとめた月別情報の辞書
        /// </summary>
        private Dictionary<int, IntervalMonthRange> m_IntervalMonthRangeDict = new Dictionary<int, IntervalMonthRange>();
        /// <summary>
        /// One display column: FromSimpleMonthRange and ToSimpleMonthRange describe its first and
        /// last month and are equal for a monthly column. The two static overloads copy Month,
        /// QuarterMode and HalfMode from either month-range type, so InitializeDictionary and
        /// AssembleItem treat current and past ranges alike.
        /// </summary>
        private class IntervalMonthRange {
            public SimpleMonthRange FromSimpleMonthRange { get; set; }
            public SimpleMonthRange ToSimpleMonthRange { get; set; }
            public static SimpleMonthRange ConvertToSimpleMonthRange(BEMonthRange monthRange) {
                return new SimpleMonthRange() {
                    Month = monthRange.Month,
                    QuarterMode = monthRange.QuarterMode,
                    HalfMode = monthRange.HalfMode,
                };
            }

            public static SimpleMonthRange ConvertToSimpleMonthRange(BEPastMonthRange monthRange) {
                return new SimpleMonthRange() {
                    Month = monthRange.Month,
                    QuarterMode = monthRange.QuarterMode,
                    HalfMode = monthRange.HalfMode,
                };
            }
        }
        /// <summary>
        /// Holds only the three values that AssembleItem reads to label a column and
        /// InitializeDictionary compares to group months.
        /// </summary>
        private class SimpleMonthRange {
            public int Month { get; set; }
            public QuarterMode QuarterMode { get; set; }
            public HalfMode HalfMode { get; set; }
        }

        /// <summary>
        /// 印刷間隔タイプ
        /// </summary>
        private IntervalType m_IntervalType { get; set; }

        /// <summary>
        /// 期間別月次表示区分
        /// </summary>
        private CalcPeriodMonthlyType m_PeriodMonthlyType { get; set; }

        /// <summary>
        /// 末尾を無効な集約情報を削除するかどうか
        /// </summary>
        private bool m_IsTrim;
        #endregion
    }
}
