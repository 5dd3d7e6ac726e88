/*
 * Filters the reference list by the text typed in the find box and keeps the selection-mode radio
 * buttons, find box, list and OK button consistent with each other. Each FindText_ method filters
 * one list in ConditionData by comparing the typed text from index 0 over the text's length. It
 * builds one ListViewItem per match, stores the source entity in Tag, and appends the rows to
 * ListView; empty text or no match falls back to that kind's InitListViewItems_ method. Radio
 * changes run AdjastSelectTypeUI, which sets SelectedType, can rebuild and refilter the list, and
 * sets the enabled state of the list, OK button and reserve combo. A list selection can move the
 * radio away from index 0, with m_IsNecessaryInit cleared so that move skips the rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Entity.Out;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 複数件参照ダイアログコントロール
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        #region フィールド
        /// <summary>ダイアログのオーナーのフォーム</summary>
        private Form GetBaseOwner()
        {
            // Walks up the Owner chain to the topmost form: if this dialog is owned by form B and
            // B is owned by form A, the loop stops at A because A.Owner is null. With no owner at
            // all, null is returned.
            Form baseOwner = this.Owner;
            if (baseOwner != null)
            {
                while (baseOwner.Owner != null)
                {
                    baseOwner = baseOwner.Owner;
                }
            }
            return baseOwner;
        }

        /// <summary>
        /// 科目名で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_Hojo(int columnIndex, string text)
        {
            // Stays empty unless IsShowGroup fills it below. An empty list makes every row's group
            // lookup find nothing, so the rows are added without a group.
            List<BEKmk> kmkList = new List<BEKmk>();

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            // Simple mode filters BEHojoSimple rows. The other branch filters BEHojo rows. Both
            // branches build the same three columns and return when done.
            if (IsHojoSimpleMode)
            {
                //補助科目でのサーチ
                List<BEHojoSimple> filteredItems1 = new List<BEHojoSimple>();
                // Empty or null text skips filtering, which leaves filteredItems1 empty and sends
                // control to the InitListViewItems_Hojo fallback.
                if (!string.IsNullOrEmpty(text))
                {
                    int targetLength = text.Length;
                    List<BEHojoSimple> targetList = new List<BEHojoSimple>();
                    // IsCommonHojoMode decides which source list is searched. The two lists are
                    // never merged.
                    if (this.IsCommonHojoMode)
                    {
                        targetList.AddRange(this.ConditionData.CommonHojoSimpleList);
                    }
                    else
                    {
                        targetList.AddRange(this.ConditionData.HojoSimpleList);
                    }
                    filteredItems1.AddRange(targetList.FindAll(delegate(BEHojoSimple target)
                    {
                        // Simple rows are matched on the Name of their parent BEKmk, looked up by
                        // KmkId, and not on their own fields. A row whose KmkId has no BEKmk is
                        // compared as an empty string. For text "ab", targetLength is 2 and both
                        // strings are compared from index 0 over 2 characters. A match is a result
                        // of 0.
                        return StringTool.Compare(this.ConditionData.KmkList.Find(k => k.Id == target.KmkId)?.Name ?? string.Empty, 0, text, 0, targetLength, m_Collation) == 0;
                    }));
                }
                if (filteredItems1.Count > 0)
                {
                    // Grouping uses only the BEKmk entries that own at least one matched row, so
                    // no empty group is created.
                    if (this.IsShowGroup)
                    {
                        kmkList = this.ConditionData.KmkList.FindAll(target => filteredItems1.Exists(filtered=>filtered.KmkId == target.Id));
                        // Groups are ordered by Code, then Kana, then Name under m_Collation, and
                        // finally by Id. Two entries with equal Code "01" are ordered by Kana, and
                        // the order falls back to Id only when all three strings compare equal.
                        kmkList.Sort(delegate(BEKmk x, BEKmk y)
                        {
                            int ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                            if (ret == 0) { ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation); }
                            if (ret == 0) { ret = StringTool.Compare(x.Name, y.Name, this.m_Collation); }
                            if (ret == 0) { ret = x.Id - y.Id; }
                            return ret;
                        });
                        // One ListViewGroup is added per BEKmk, in sorted order. The row loop
                        // below uses the position i in kmkList as the index into ListView.Groups,
                        // so that mapping holds only while Groups contains just these groups,
                        // starting at index 0.
                        kmkList.ForEach(delegate(BEKmk kmk)
                        {
                            ListViewGroup newGroup = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(newGroup);
                        });
                    }

                    bool selectAll = SelectedType == SelectType.All;
                    // The array is sized to the match count, and the captured row counter fills
                    // each slot once in filteredItems1 order before the single AddRange.
                    ListViewItem[] items = new ListViewItem[filteredItems1.Count];
                    int row = 0;
                    filteredItems1.ForEach(delegate(BEHojoSimple target)
                    {
                        items[row] = new ListViewItem();
                        items[row].SubItems[0].Text = target.Code;
                        items[row].SubItems.Add(target.Kana);
                        items[row].SubItems.Add(target.Name);

                        // Finds the row's BEKmk by KmkId, then finds its position by reference
                        // equality. Position i is the index of the matching group. If there is no
                        // match, the index stays -1.
                        int groupIndex = -1;
                        BEKmk kmk = kmkList.Find(k => k.Id == target.KmkId);
                        for (int i = 0; i < kmkList.Count; ++i)
                        {
                            if (kmkList[i] == kmk)
                            {
                                groupIndex = i;
                                break;
                            }
                        }
                        if (groupIndex >= 0)
                        {
                            // Assigning an existing group places the row under that BEKmk's
                            // header. Rows with groupIndex -1 stay ungrouped.
                            items[row].Group = this.ListView.Groups[groupIndex];
                        }

                        // Tag keeps the source BEHojoSimple on the row, so the entity is available
                        // from the list item without a second lookup.
                        items[row].Tag = target;
                        ++row;
                    });

                    // AddRange appends. Nothing in this method clears ListView.Items or
                    // ListView.Groups first.
                    this.ListView.Items.AddRange(items);
                }
                else
                {
                    // Reached for empty text and for text that matched nothing. The same fallback
                    // is used in both modes.
                    this.InitListViewItems_Hojo();
                }
                return;
            }
            else
            {
                //補助科目でのサーチ
                List<BEHojo> filteredItems2 = new List<BEHojo>();
                if (!string.IsNullOrEmpty(text))
                {
                    int targetLength = text.Length;
                    // The full mode matches the typed text against each BEHojo's own Name, using
                    // the same index-0, text-length comparison as the simple mode.
                    filteredItems2.AddRange(this.ConditionData.HojoList.FindAll(delegate(BEHojo target)
                    {
                        return StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0;
                    }));
                }
                if (filteredItems2.Count > 0)
                {
                    if (this.IsShowGroup)
                    {
                        // Same grouping as in the simple mode: only the owning BEKmk entries are
                        // kept, sorted by Code, Kana, Name and Id, with one group each, added in
                        // order.
                        kmkList = this.ConditionData.KmkList.FindAll(target => filteredItems2.Exists(filtered => filtered.KmkId == target.Id));
                        kmkList.Sort(delegate(BEKmk x, BEKmk y)
                        {
                            int ret = StringTool.Compare(x.Code, y.Code, this.m_Collation);
                            if (ret == 0) { ret = StringTool.Compare(x.Kana, y.Kana, this.m_Collation); }
                            if (ret == 0) { ret = StringTool.Compare(x.Name, y.Name, this.m_Collation); }
                            if (ret == 0) { ret = x.Id - y.Id; }
                            return ret;
                        });
                        kmkList.ForEach(delegate(BEKmk kmk)
                        {
                            ListViewGroup newGroup = new ListViewGroup(kmk.Name);
                            this.ListView.Groups.Add(newGroup);
                        });
                    }

                    bool selectAll = SelectedType == SelectType.All;
                    ListViewItem[] items = new ListViewItem[filteredItems2.Count];
                    int row = 0;
                    filteredItems2.ForEach(delegate(BEHojo target)
                    {

                        items[row] = new ListViewItem();
                        items[row].SubItems[0].Text = target.Code;
                        items[row].SubItems.Add(target.Kana);
                        items[row].SubItems.Add(target.Name);

                        int groupIndex = -1;
                        // The kmkList position doubles as the ListView.Groups index, as in the
                        // simple mode. When grouping is off, kmkList is empty and the row is left
                        // ungrouped.
                        BEKmk kmk = kmkList.Find(k => k.Id == target.KmkId);
                        for (int i = 0; i < kmkList.Count; ++i)
                        {
                            if (kmkList[i] == kmk)
                            {
                                groupIndex = i;
                                break;
                            }
                        }
                        if (groupIndex >= 0)
                        {
                            items[row].Group = this.ListView.Groups[groupIndex];
                        }

                        // The BEHojo entity is kept in Tag, so the row carries the full record
                        // rather than only its displayed text.
                        items[row].Tag = target;
                        ++row;
                    });
                    
                    this.ListView.Items.AddRange(items);
                }
                else
                {
                    // No text, or no BEHojo whose Name matched, hands the list to
                    // InitListViewItems_Hojo.
                    this.InitListViewItems_Hojo();
                }
                return;
            }
        }

        /// <summary>
        /// 振込先の絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_Transfer(int columnIndex, string text)
        {
            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEBankTransfer> filteredItems = new List<BEBankTransfer>();
            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = text.Length;
                // Transfers are matched on HojoCode, not on a name. Typing "10" matches the
                // entries whose HojoCode compares equal over its first two characters.
                filteredItems.AddRange(this.ConditionData.TransferList.FindAll(delegate(BEBankTransfer target)
                {
                    return StringTool.Compare(target.HojoCode, 0, text, 0, targetLength, m_Collation) == 0;
                }));
            }
            if (filteredItems.Count > 0)
            {
                bool selectAll = SelectedType == SelectType.All;
                ListViewItem[] items = new ListViewItem[filteredItems.Count];
                int row = 0;
                filteredItems.ForEach(delegate(BEBankTransfer target)
                {

                    items[row] = new ListViewItem();
                    // Columns are HojoCode, Kana and the Name passed through ChangeNameOutLine.
                    // The same helper is used for the Rem rows.
                    items[row].SubItems[0].Text = target.HojoCode;
                    items[row].SubItems.Add(target.Kana);
                    items[row].SubItems.Add(this.ChangeNameOutLine(target.Name));
                    items[row].Tag = target;
                    ++row;
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                // The fallback covers both empty text and an empty match result, because
                // filteredItems stays empty in both cases.
                this.InitListViewItems_Transfer();
            } 
        }

        /// <summary>
        /// 備考で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_Rem(int columnIndex, string text)
        {
            // From here on, empty text returns before any filtering, and no match returns after
            // it. Both paths use InitListViewItems_Rem, so the rest of the method always has at
            // least one match.
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_Rem();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BERem> filteredItems = new List<BERem>();
            int targetLength = text.Length;
            // Remarks are matched on Code rather than Name. The matching rows are copied into a
            // List so that ForEach and Count can be used below.
            filteredItems.AddRange(this.ConditionData.RemList.Where(target => (StringTool.Compare(target.Code, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_Rem();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            // Three columns, Code, Kana and the ChangeNameOutLine form of Name, with the BERem
            // kept in Tag.
            filteredItems.ForEach(delegate(BERem target) {
                items[row] = new ListViewItem();
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Kana);
                items[row].SubItems.Add(this.ChangeNameOutLine(target.Name));
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// リズミカル名で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_Auto(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_Auto();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEAuto> filteredItems = new List<BEAuto>();
            int targetLength = text.Length;
            // Entries are matched on Name. No match leads to the same InitListViewItems_Auto call
            // as empty text.
            filteredItems.AddRange(this.ConditionData.AutoList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_Auto();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEAuto target) {
                items[row] = new ListViewItem();
                // Only two columns are built here, Code and Name, with no Kana column.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// 固定費名で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_Reserve(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_Reserve();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEReserve> filteredItems = new List<BEReserve>();
            int targetLength = text.Length;
            // Reserve entries are matched on Name. AdjastSelectTypeUI does not call FindText for
            // the Reserve type when the trimmed text is empty.
            filteredItems.AddRange(this.ConditionData.ReserveList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_Reserve();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEReserve target) {
                items[row] = new ListViewItem();
                // Two columns, Code and Name, with the BEReserve kept in Tag for later retrieval.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// 配賦パターン名で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_AllocationPattern(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_AllocationPattern();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEAllocationPattern> filteredItems = new List<BEAllocationPattern>();
            int targetLength = text.Length;
            // Allocation patterns are matched on Name, from index 0 over the typed text's length.
            filteredItems.AddRange(this.ConditionData.AllocationPatternList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_AllocationPattern();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEAllocationPattern target) {
                items[row] = new ListViewItem();
                // Rows show Code and Name only. The AllocationPattern entity rides along in Tag.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// 入力エラーメッセージで絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_JournalErrorMessage(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_JournalErrorMessage();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEJournalErrorMessage> filteredItems = new List<BEJournalErrorMessage>();
            int targetLength = text.Length;
            // Error messages are matched on Name. Empty text and no match both go to
            // InitListViewItems_JournalErrorMessage.
            filteredItems.AddRange(this.ConditionData.JournalErrorMessageList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_JournalErrorMessage();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEJournalErrorMessage target) {
                items[row] = new ListViewItem();
                // Two columns, Code and Name. The message entity is kept in Tag.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// 外貨の絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_ForeignCurrency(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_ForeignCurrency();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEForeignCurrency> filteredItems = new List<BEForeignCurrency>();
            int targetLength = text.Length;
            // Currencies are matched on Name. The early return for empty text means the typed text
            // always has a length of at least 1 here.
            filteredItems.AddRange(this.ConditionData.ForeignCurrencyList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_ForeignCurrency();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEForeignCurrency target) {
                items[row] = new ListViewItem();
                // Three columns: Code, Name, and DecimalPlaces converted to text. A currency with
                // 2 decimal places shows "2" in the third column.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);

                //小数点以下の有効桁数
                items[row].SubItems.Add(target.DecimalPlaces.ToString());
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// キャッシュフロー項目で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_CashFlowItem(int columnIndex, string text)
        {
            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }

            List<BECashFlowItem> filteredItems = new List<BECashFlowItem>();
            // Empty text leaves filteredItems empty, so control reaches the
            // InitListViewItems_CashFlowItem fallback without filtering.
            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = text.Length;
                filteredItems.AddRange(this.ConditionData.CashFlowItemList.FindAll(delegate(BECashFlowItem target)
                {
                    // Cash-flow items are matched on Name, from index 0 over the typed text's
                    // length.
                    return StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0;
                }));
            }
            if (filteredItems.Count > 0)
            {
                bool selectAll = SelectedType == SelectType.All;
                ListViewItem[] items = new ListViewItem[filteredItems.Count];
                int row = 0;
                filteredItems.ForEach(delegate(BECashFlowItem target)
                {

                    items[row] = new ListViewItem();
                    items[row].SubItems[0].Text = target.Code;
                    items[row].SubItems.Add(target.Name);
                    // AttributeType 0 shows "営業活動". Any other value, for example 1 or 2, shows
                    // "財務活動".
                    items[row].SubItems.Add(target.AttributeType == 0 ? "営業活動" : "財務活動");
                    items[row].Tag = target;
                    ++row;
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                this.InitListViewItems_CashFlowItem();
            }
        }

        /// <summary>
        /// 資金調達先で絞り込み
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_FinancingItem(int columnIndex, string text)
        {
            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }

            List<BEFinancingItem> filteredItems = new List<BEFinancingItem>();
            if (!string.IsNullOrEmpty(text))
            {
                int targetLength = text.Length;
                filteredItems.AddRange(this.ConditionData.FinancingItemList.FindAll(delegate(BEFinancingItem target)
                {
                    // Financing items are matched on Name. No text or no match falls back to
                    // InitListViewItems_FinancingItem.
                    return StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0;
                }));
            }
            if (filteredItems.Count > 0)
            {
                bool selectAll = SelectedType == SelectType.All;
                ListViewItem[] items = new ListViewItem[filteredItems.Count];
                int row = 0;
                filteredItems.ForEach(delegate(BEFinancingItem target)
                {
                    items[row] = new ListViewItem();
                    // Code is converted with ToString before it is placed in the first column. The
                    // Name goes in the second.
                    items[row].SubItems[0].Text = target.Code.ToString();
                    items[row].SubItems.Add(target.Name);
                    items[row].Tag = target;
                    ++row;
                });

                this.ListView.Items.AddRange(items);
            }
            else
            {
                this.InitListViewItems_FinancingItem();
            }
        }

        /// <summary>
        /// 配賦計算項目で絞り込む
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_AllocationCalculatedItem(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_AllocationCalculatedItem();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEAllocationCalculatedItem> filteredItems = new List<BEAllocationCalculatedItem>();
            int targetLength = text.Length;
            // Calculated items are matched on Name. Empty text and an empty result both end in
            // InitListViewItems_AllocationCalculatedItem.
            filteredItems.AddRange(this.ConditionData.AllocationCalculatedItemList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_AllocationCalculatedItem();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEAllocationCalculatedItem target) {
                
                items[row] = new ListViewItem();
                // Two columns, Code and Name. The BEAllocationCalculatedItem is kept in Tag.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }

        /// <summary>
        /// 配賦基準で絞り込む
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="text"></param>
        private void FindText_AllocationBasis(int columnIndex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.InitListViewItems_AllocationBasis();
                return;
            }

            DatabaseCollationType collation = this.m_Collation;
            if (this.SortColumn == this.ColumnHeaderCode)
            {
                collation = DatabaseCollationType.Code;
            }
            else if (this.SortColumn == this.ColumnHeaderKana)
            {
                collation = DatabaseCollationType.Kana;
            }

            List<BEAllocationBasis> filteredItems = new List<BEAllocationBasis>();
            int targetLength = text.Length;
            // Allocation bases are matched on Name, from index 0 over the typed text's length.
            filteredItems.AddRange(this.ConditionData.AllocationBasisList.Where(target => (StringTool.Compare(target.Name, 0, text, 0, targetLength, m_Collation) == 0)));
            if (filteredItems.Count == 0)
            {
                this.InitListViewItems_AllocationBasis();
                return;
            }

            ListViewItem[] items = new ListViewItem[filteredItems.Count];
            int row = 0;
            filteredItems.ForEach(delegate(BEAllocationBasis target)
            {

                items[row] = new ListViewItem();
                // Two columns, Code and Name, with the BEAllocationBasis in Tag.
                items[row].SubItems[0].Text = target.Code;
                items[row].SubItems.Add(target.Name);
                items[row].Tag = target;
                ++row;
            });

            this.ListView.Items.AddRange(items);
        }  
        #endregion

        #region メソッド
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While m_IsInitializing is set, selection changes only update the OK button and never
            // move the radio.
            if (!this.m_IsInitializing)
            {
                //指定タイプの場合、全選択かどうか判断
                if (this.MultiRadioButton.SelectedIndex == 0 && this.ListView.SelectedIndices.Count != this.ListView.Items.Count)
                {
                    // With radio index 0 active, selecting fewer rows than exist, for example 9 of
                    // 10, switches the radio to index 2 when grouped or index 1 otherwise.
                    // m_IsNecessaryInit is cleared so that AdjastSelectTypeUI skips
                    // InitListViewItems and FindText during the switch.
                    m_IsNecessaryInit = false;
                    if (IsShowGroup)
                    {
                        this.MultiRadioButton.SelectedIndex = 2;
                    }
                    else
                    {
                        this.MultiRadioButton.SelectedIndex = 1;
                    }
                    // Restored right after the switch, so later radio changes rebuild and refilter
                    // the list again.
                    m_IsNecessaryInit = true;
                }
            }

            // OK is enabled whenever any row is selected.
            if (this.ListView.SelectedItems.Count > 0)
            {
                this.ButtonOK.Enabled = true;
            }
            else
            {
                //未指定の場合は"OK"ボタンを押せるようにしておく
                if (SelectedType != SelectType.None)
                {
                    // With no row selected, OK is disabled for every type except None. For None,
                    // the button keeps the enabled state that AdjastSelectTypeUI gives it.
                    this.ButtonOK.Enabled = false;
                }
            }
        }

        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click acts. It runs the OK button's click as if the button had
            // been pressed.
            if (e.Button == MouseButtons.Left)
            {
                this.ButtonOK.PerformClick();
            }
        }

        

        private void MultiRadioButton_EnterItem(object sender, MultiRadioItemEventArgs e)
        {
            // While m_Bootup is set, entering a radio item leaves the overlay hint unchanged.
            if (m_Bootup)
            {
                return;
            }
            // The hint follows the radio item being entered, read from that item's Tag, not the
            // item currently selected. It is worded with the current sort column's header text.
            SetFindTextBoxOverlayText((SelectType)this.MultiRadioButton.ItemList[e.ItemIndex].Tag, this.SortColumn.Text);
        }

        private void SetFindTextBoxOverlayText(SelectType selectType, string sortItem)
        {
            // All and None take no filter text, so their hint is cleared. This matches the find
            // box being disabled for them in AdjastSelectTypeUI.
            if (selectType == SelectType.All || selectType == SelectType.None)
            {
                this.FindToolStripTextBox.TextBox.OverlayText = string.Empty;
            }
            else
            {
                // For example, with a sortItem of "コード" the hint becomes "絞り込むコードを入力してください。".
                this.FindToolStripTextBox.TextBox.OverlayText = string.Format("絞り込む{0}を入力してください。", sortItem);
            }
        }

        private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            // While m_Bootup is set, a value change neither adjusts the UI nor changes the hint.
            if (m_Bootup)
            {
                return;
            }
            // AdjastSelectTypeUI sets SelectedType first, so the hint below uses the newly chosen
            // type.
            AdjastSelectTypeUI();
            SetFindTextBoxOverlayText(SelectedType, this.SortColumn.Text);
        }

        private void AdjastSelectTypeUI()
        {
            // SelectedType comes from the Tag of the selected radio item. Everything below depends
            // on this value.
            SelectedType = (SelectType)this.MultiRadioButton.SelectedItem.Tag;

            // 指定選択グループ
            bool enabled = SelectedType != SelectType.All
                && SelectedType != SelectType.None;

            // The find box is enabled only for types other than All and None.
            this.FindToolStripTextBox.Enabled = enabled;

            // m_IsNecessaryInit is false only during the radio switch made in
            // ListView_SelectedIndexChanged. That keeps the user's current rows and selection
            // intact.
            if (this.m_IsNecessaryInit)
            {
                //一覧の初期化
                InitListViewItems();

                //固定費(補助)が選択された場合は、絞り込みを行わない
                string currentText = this.FindToolStripTextBox.Text.Trim();
                // The list is refiltered after the reset, with trimmed text, unless the type is
                // Reserve and the trimmed text is empty. For Reserve with "  ", the trimmed text
                // is empty, so FindText is not called.
                if (this.SelectedType != SelectType.Reserve || 
                    !string.IsNullOrEmpty(currentText))
                {
                    FindText(currentText);
                }
            }

            if (SelectedType == SelectType.None)
            {
                // None disables and greys the list and clears the selection, yet enables OK so the
                // dialog can be confirmed with nothing chosen. The early return leaves the reserve
                // combo's state unchanged.
                this.ListView.Enabled = false;
                this.ListView.ForeColor = SystemColors.ControlDark;
                this.ListView.SelectedIndices.Clear();
                this.ButtonOK.Enabled = true;
                return;
            }
            else
            {
                // For any other type, the list is active again and OK is enabled only when a row
                // is already selected.
                this.ListView.Enabled = true;
                this.ListView.ForeColor = SystemColors.WindowText;
                if (this.ListView.SelectedIndices.Count > 0)
                {
                    this.ButtonOK.Enabled = true;
                }
                else
                {
                    this.ButtonOK.Enabled = false;
                }
            }

            //固定費(補助)
            if ((SelectType)this.MultiRadioButton.SelectedValue == SelectType.Reserve)
            {
                // The reserve combo is enabled only for the Reserve type and only when it has a
                // DataSource. For every other type it is disabled.
                this.LabeledComboBoxReserveKmkHojoName.Enabled = (this.LabeledComboBoxReserveKmkHojoName.DataSource != null);
            }
            else
            {
                this.LabeledComboBoxReserveKmkHojoName.Enabled = false;
            }
        }

        #endregion
    }
}
