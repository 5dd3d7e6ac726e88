/*
 * Drives sorting and incremental search in the multi-select reference dialog, and puts selected
 * IDs back into master-list order. The sort drop-down goes through the SortColumn setter, which
 * sets m_ListViewSorter and the header mark, switches the search box IME mode, reorders columns,
 * reloads items unless m_Bootup is set, and updates the overlay hint. Column header clicks change
 * only m_ListViewSorter and the mark. Search text changes call FindText, but the ImeComposed
 * handler stores an expected length in m_SearchTextCount so that intermediate changes during an
 * IME commit are skipped. SortMasterCord returns the selected IDs in the order of the matching
 * ConditionData list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 部門、科目、補助科目それぞれに対応した雛形を持つ共通ダイアログ
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        /// <summary>
        /// 一覧のソート表示を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripDropDownButtonSortOrder_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each drop-down item's Tag holds the ColumnHeader it sorts by, and the `as` cast
            // passes that header to the SortColumn setter.
            ColumnHeader sortColumn = e.ClickedItem.Tag as ColumnHeader;
            this.SortColumn = sortColumn;
            // Focus goes to the tool strip and then to the text box it hosts, so the caret returns
            // to the search field after a sort option is chosen.
            this.ToolStrip.Focus();
            this.FindToolStripTextBox.TextBox.Focus();
            // An existing search is re-run with the trimmed text so matching follows the new sort
            // column; an empty box skips the search.
            if (!string.IsNullOrEmpty(this.FindToolStripTextBox.Text))
            {
                this.FindText(this.FindToolStripTextBox.Text.Trim());
            }
        }

        /// <summary>
        /// ソート中のカラム
        /// </summary>
        private ColumnHeader SortColumn
        {
            get 
            {
                return this.m_SortColumn;
            }
            set
            {
                // 一覧が有効な場合はソートマークとソート条件を設定する。
                if (this.ListView.Enabled)
                {
                    // The sorter and header mark are reset to ascending on the chosen column
                    // before the equality check below, so reassigning the same column still resets
                    // the order to ascending.
                    foreach (ColumnHeader item in this.ListView.Columns)
                    {
                        if (item == value)
                        {
                            this.ListView.SetMarking(item.Index, SortOrder.Ascending);
                            m_ListViewSorter.Order = SortOrder.Ascending;
                            m_ListViewSorter.ColumnIndex = item.Index;
                            // GetSortColumnType maps the column to a Code, Kana or Name comparison
                            // for the sorter.
                            m_ListViewSorter.SortType = this.GetSortColumnType(item.Index);
                            break;
                        }
                    }
                }
                // Everything past this point runs only when the column actually changes;
                // reassigning the current column refreshes the sorter but leaves the menu, IME
                // mode and list untouched.
                if (this.m_SortColumn == value)
                {
                    return;
                }
                this.m_SortColumn = value;
                ToolStripMenuItem menuItem;
                // The menu item whose Tag is the new column is selected, checked and copied into
                // the button text, and every other item is unchecked.
                foreach (ToolStripItem item in this.ToolStripDropDownButtonSortOrder.DropDownItems)
                {
                    menuItem = item as ToolStripMenuItem;
                    if (menuItem.Tag == value)
                    {
                        menuItem.Select();
                        this.ToolStripDropDownButtonSortOrder.Text = menuItem.Text;
                        menuItem.Checked = true;
                        // The IME mode follows the column: off for the code column, half-width
                        // katakana for the kana column, and hiragana for any other column, so
                        // typed input matches that column's characters.
                        if (value == this.ColumnHeaderCode)
                        {
                            this.FindToolStripTextBox.TextBox.ImeMode = ImeMode.Off;
                        }
                        else if (value == this.ColumnHeaderKana)
                        {
                            this.FindToolStripTextBox.TextBox.ImeMode = ImeMode.KatakanaHalf;
                        }
                        else
                        {
                            this.FindToolStripTextBox.TextBox.ImeMode = ImeMode.Hiragana;
                        }
                        // SetColumnDisplayIndexies receives the new sort column so it can
                        // rearrange the column display order.
                        this.SetColumnDisplayIndexies(value);
                        // During start-up (m_Bootup) the rows are not rebuilt here; after start-up
                        // InitListViewItems reloads them for the new column.
                        if (!this.m_Bootup)
                        {
                            this.InitListViewItems();
                        }
                        // The hint text depends on both the dialog's SelectedType and the header
                        // text of the new column.
                        this.SetFindTextBoxOverlayText(this.SelectedType, value.Text);
                    }
                    else
                    {
                        menuItem.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 検索文字列変更時に起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            string findText = this.FindToolStripTextBox.Text;
            // A nonzero m_SearchTextCount is the text length expected once an IME commit finishes,
            // and shorter texts are intermediate states that are skipped. Example: with "ab" in
            // the box and the two-character result "かな", the count is 4, so a change at length 3
            // returns and the change at length 4 searches.
            if (m_SearchTextCount > 0)
            {
                if (this.m_SearchTextCount > findText.Length)
                {
                    return;
                }
                else
                {
                    // Once the text reaches the expected length, the counter is cleared so that
                    // later ordinary edits search immediately.
                    this.m_SearchTextCount = 0;
                }
            }
            // Leading and trailing spaces are trimmed before the search, so whitespace-only input
            // searches with an empty string.
            FindText(findText.Trim());
        }

        /// <summary>
        /// 処理中の文字数を記録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindToolStripTextBox_ImeComposed(object sender, ImeComposedEventArgs e)
        {
            // Selected text is replaced by the composition result, so its length is subtracted
            // from the expected total.
            int currentSelectedTextLength = this.FindToolStripTextBox.TextBox.SelectedText.Length;

            // Example: with the text "abcd", "bc" selected and the result "x", the expected length
            // is 1 + 4 - 2 = 3.
            m_SearchTextCount = e.ResultText.Length + this.FindToolStripTextBox.Text.Length - currentSelectedTextLength;
        }

        /// <summary>
        /// 編集エリア外へのフォーカス移動判定
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns>true：フォーカス移動有／false：フォーカス移動なし</returns>
        private bool IsMoveFocusCursor(Keys keyData)
        {
            // Up and Down never count as leaving the edit area. Plain presses return here, and
            // with modifiers they fall through the switch below to false.
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                return false;
            }

            // Shift, Control and Alt are masked off so that, for example, Shift+Left is judged the
            // same as Left.
            Keys keyCode = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
            switch (keyCode)
            {
                // Left leaves the box only when nothing is selected and the caret is at position
                // 0.
                case Keys.Left:
                    if (this.FindToolStripTextBox.TextBox.SelectedText.Length == 0
                        && this.FindToolStripTextBox.TextBox.SelectionStart == 0)
                    {
                        return true;
                    }
                    break;
                // Right leaves the box only when nothing is selected and the caret is after the
                // last character.
                case Keys.Right:
                    if (this.FindToolStripTextBox.TextBox.SelectedText.Length == 0
                        && this.FindToolStripTextBox.TextBox.SelectionStart == this.FindToolStripTextBox.TextBox.Text.Length)
                    {
                        return true;
                    }
                    break;
            }

            // Any other key keeps focus in the edit area.
            return false;
        }
        
        /// <summary>
        /// ソート処理
        /// </summary>
        /// <param name="type"></param>
        /// <param name="selectIDList"></param>
        /// <returns></returns>
        private List<int> SortMasterCord(OutputSpecifyDialogTypeEnum type, List<int> selectIDList)
        {
            // Each case walks the master list for the dialog type and adds every item whose Id is
            // in selectIDList, so the result follows master order. Example: master IDs [5, 2, 9]
            // with the selection [9, 5] gives [5, 9].
            List<int> idList = new List<int>();
            switch (type)
            {
                    // 部署出力指定の場合
                case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                    {
                        this.ConditionData.BuList.ForEach(bu =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == bu.Id;
                            }))
                            {
                                idList.Add(bu.Id);
                            }
                        });
                        break;
                    }
                // 部署グループ出力指定の場合
                case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                    {
                        this.ConditionData.BuGroupList.ForEach(buGroup =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == buGroup.Id;
                            }))
                            {
                                idList.Add(buGroup.Id);
                            }
                        });
                        break;
                    }
                // 科目出力指定の場合    
                case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                    {
                        this.ConditionData.KmkList.ForEach(kmk =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == kmk.Id;
                            }))
                            {
                                idList.Add(kmk.Id);
                            }
                        });
                        break;
                    }
                // 補助科目出力指定の場合   
                case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                    {
                        // For auxiliary accounts, a non-empty HojoSimpleList picks a simple list:
                        // CommonHojoSimpleList keyed by HojoUnionId in common mode, otherwise
                        // HojoSimpleList by Id. An empty or null HojoSimpleList falls back to
                        // HojoList.
                        if (this.ConditionData.HojoSimpleList != null && this.ConditionData.HojoSimpleList.Count > 0)
                        {
                            if (this.IsCommonHojoMode)
                            {
                                this.ConditionData.CommonHojoSimpleList.ForEach(hojo =>
                                {
                                    if (selectIDList.Exists(target =>
                                    {
                                        return target == hojo.HojoUnionId;
                                    }))
                                    {
                                        idList.Add(hojo.HojoUnionId);
                                    }
                                });
                            }
                            else
                            {
                                this.ConditionData.HojoSimpleList.ForEach(hojo =>
                                {
                                    if (selectIDList.Exists(target =>
                                    {
                                        return target == hojo.Id;
                                    }))
                                    {
                                        idList.Add(hojo.Id);
                                    }
                                });
                            }
                        }
                        else
                        {
                            this.ConditionData.HojoList.ForEach(hojo =>
                            {
                                if (selectIDList.Exists(target =>
                                {
                                    return target == hojo.Id;
                                }))
                                {
                                    idList.Add(hojo.Id);
                                }
                            });
                        }
                        break;
                        
                    }
                // 振込元金融機関指定の場合    
                case OutputSpecifyDialogTypeEnum.TransferSpecify:
                    {
                        this.ConditionData.TransferList.ForEach(transfer =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == transfer.Id;
                            }))
                            {
                                idList.Add(transfer.Id);
                            }
                        });
                        break;
                    }
                // 摘要出力指定の場合   
                case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                    {
                        this.ConditionData.RemList.ForEach(rem =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == rem.Id;
                            }))
                            {
                                idList.Add(rem.Id);
                            }
                        });
                        break;
                    }
                // 取消データ出力指定の場合
                case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                    {
                        this.ConditionData.AutoList.ForEach(auto =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == auto.Id;
                            }))
                            {
                                idList.Add(auto.Id);
                            }
                        });
                        break;
                    }
                // 予算データ出力指定の場合  
                case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                    {
                        this.ConditionData.ReserveList.ForEach(reserve =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == reserve.Id;
                            }))
                            {
                                idList.Add(reserve.Id);
                            }
                        });
                        break;
                    }
                // 配賦パターン出力指定の場合
                case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                    {
                        this.ConditionData.AllocationPatternList.ForEach(allocation =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == allocation.Id;
                            }))
                            {
                                idList.Add(allocation.Id);
                            }
                        });
                        break;
                    }
                // 自動仕訳エラー指定出力指定
                case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                    {
                        this.ConditionData.JournalErrorMessageList.ForEach(journalErrorMessage =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == journalErrorMessage.Id;
                            }))
                            {
                                idList.Add(journalErrorMessage.Id);
                            }
                        });
                        break;
                    }
                // 外貨管理指定出力指定 
                case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                    {
                        this.ConditionData.ForeignCurrencyList.ForEach(foreignCurrency =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == foreignCurrency.Id;
                            }))
                            {
                                idList.Add(foreignCurrency.Id);
                            }
                        });
                        break;
                    }
                // 資金繰り表科目指定出力指定 
                case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                    {
                        // The LINQ filter has the same effect as the ForEach and Exists pattern
                        // used in the other cases: master order, kept only when the Id is
                        // selected.
                        idList.AddRange(this.ConditionData.CashFlowItemList
                            .Where(item => selectIDList.Contains(item.Id))
                            .Select(item => item.Id));
                        break;
                    }
                // 資金繰り表科目指定出力指定 
                case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                    {
                        idList.AddRange(this.ConditionData.FinancingItemList
                            .Where(item => selectIDList.Contains(item.Id))
                            .Select(item => item.Id));
                        break;
                    }
                // 按分科目マスタ指定出力指定 
                case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                    {
                        this.ConditionData.AllocationCalculatedItemList.ForEach(allocationCalculatedItem =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == allocationCalculatedItem.Id;
                            }))
                            {
                                idList.Add(allocationCalculatedItem.Id);
                            }
                        });
                        break;
                    }
                // 按分基準マスタ指定出力指定 
                case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                    {
                        this.ConditionData.AllocationBasisList.ForEach(allocationBasis =>
                        {
                            if (selectIDList.Exists(target =>
                            {
                                return target == allocationBasis.Id;
                            }))
                            {
                                idList.Add(allocationBasis.Id);
                            }
                        });
                        break;
                    }
                default:
                    {
                        // Types without a master list return the caller's own list object
                        // unchanged.
                        idList = selectIDList;
                        break;
                    }
            }

            // 全件取得の場合はデータ件数が一致しない
            if (idList.Count != selectIDList.Count)
            {
                // When the counts differ, for example because a selected ID is missing from the
                // master list, the reordering is discarded. Example: selection [9, 5, 7] against
                // master [5, 2, 9] gives [5, 9]; 2 ≠ 3, so [9, 5, 7] is returned as passed in.
                idList = selectIDList;
            }

            return idList;
        }

        /// <summary>
        /// 含むチェック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxContainPartly_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the contains option re-runs the search with the current trimmed text,
            // except during start-up while m_Bootup is set.
            if (!this.m_Bootup)
            {
                this.FindText(this.FindToolStripTextBox.Text.Trim());
            }
        }

        /// <summary>
        /// 指定列ヘッダクリック時起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The list takes focus and the first selected item becomes focused, so keyboard
            // navigation continues from the selection after a header click.
            this.ListView.Focus();
            if (this.ListView.SelectedItems.Count > 0)
            {
                this.ListView.SelectedItems[0].Focused = true;
            }
            // Clicking the current sort column flips the order: Ascending becomes Descending, and
            // Descending or None becomes Ascending. Clicking a different column always starts at
            // Ascending.
            if (this.m_ListViewSorter.ColumnIndex == e.Column)
            {
                this.m_ListViewSorter.Order = (this.m_ListViewSorter.Order != SortOrder.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
            }
            else
            {
                this.m_ListViewSorter.Order = SortOrder.Ascending;
            }
            m_ListViewSorter.ColumnIndex = e.Column;
            m_ListViewSorter.SortType = this.GetSortColumnType(e.Column);
            // The sort runs before the mark is set, so the header arrow shows the order just
            // applied. m_SortColumn, the drop-down check and the IME mode are not changed by
            // header clicks.
            this.ListView.Sort();
            this.ListView.SetMarking(e.Column, m_ListViewSorter.Order);
        }

        /// <summary>
        /// ソート対象項目の区分を取得する
        /// </summary>
        /// <param name="sortIndex">ソート対象のIndex</param>
        /// <returns></returns>
        private SortColumnType GetSortColumnType(int sortIndex)
        {
            // コードソートの場合
            if (this.ListView.Columns[sortIndex] == this.ColumnHeaderCode)
            {
                // Columns are compared by header object identity, not by text or index.
                return SortColumnType.Code;
            }
            // カナソートの場合
            if (this.ListView.Columns[sortIndex] == this.ColumnHeaderKana)
            {
                // Any column that is neither the code nor the kana header falls through to a name
                // comparison.
                return SortColumnType.Kana;
            }
            // 名称ソートはこちら
            return SortColumnType.Name;
        }

        /// <summary>
        /// 予算科目・科目名　変更送信（即時更新値の反映）後に起動します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledComboBoxReserveKmkHojoName_SelectionChangeCommitted2(object sender, EventArgs e)
        {
            // 科目名表示されている状態のUI調整
            this.AdjastSelectTypeUI();
        }

        /// <summary>
        /// フォームで使用されているすべてのリソースを掃除する。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, while base.Dispose runs
            // in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
