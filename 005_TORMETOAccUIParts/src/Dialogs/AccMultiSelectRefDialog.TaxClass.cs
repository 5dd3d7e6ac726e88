/*
 * Builds the tax-class form of the multi-select reference dialog. Three radio choices (all, pick,
 * none) are shown over a list of tax classes sorted by code and then Id, with earlier-chosen keys
 * already selected. A text search prunes that list. On OK the radio choice and the list are turned
 * back into SelectedKeyList. SelectedKeyList is both the input for preselection and the output,
 * and SetSelectedTaxClassKeyList clears it first, so read it only after OK.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccMultiSelectRefDialog
    {
        /// <summary>
        /// 税区分を選ぶとき (TaxClassRefDialog) の、指定済み・選択されたマスタのキーです。
        /// </summary>
        public List<MasterItemKey> SelectedKeyList { get; } = new List<MasterItemKey>();

        /// <summary>税区分の選択方法: 全税区分・税区分選択・指定なし。</summary>
        private void InitMultiRadioButton_TaxClass()
        {
            // Clearing first keeps a repeated init from doubling the choices; the three items
            // differ only by their Tag, which carries the SelectType.
            this.MultiRadioButton.ItemList.Clear();
            TormetoMultiRadioButton.Item item = new TormetoMultiRadioButton.Item(0, "全税区分");
            item.Tag = SelectType.All;
            this.MultiRadioButton.ItemList.Add(item);
            item = new TormetoMultiRadioButton.Item(0, "税区分選択");
            item.Tag = SelectType.Manual;
            this.MultiRadioButton.ItemList.Add(item);
            item = new TormetoMultiRadioButton.Item(0, "指定なし");
            item.Tag = SelectType.None;
            this.MultiRadioButton.ItemList.Add(item);
        }

        /// <summary>税区分の一覧をコード順に作り、指定済みの税区分を選択状態にします。</summary>
        private void InitListViewItems_TaxClass()
        {
            // The list's sorter places each added row, so it needs the tax-class comparer (code, then Id).
            this.m_ListViewSorter.Comparer = new TaxClassComparer();
            // Sorting a copy leaves ConditionData's list untouched; codes compare under
            // m_Collation and equal codes fall back to Id.
            List<BETaxClass> taxClassList = this.ConditionData.TaxClassList.ToList();
            taxClassList.Sort((x, y) => TaxClassComparer.CompareByCode(x, y, m_Collation));
            // Only keys of the TaxClass master type count, and duplicate keys collapse into one
            // entry of the set.
            HashSet<int> selectedIds = new HashSet<int>(this.SelectedKeyList
                .Where(key => key.MasterType == OutputMasterType.TaxClass).Select(key => key.Id));
            foreach (BETaxClass taxClass in taxClassList)
            {
                ListViewItem item = new ListViewItem(new string[] { taxClass.Code, taxClass.Name });
                // The entity rides in Tag so the search and OK can cast each row back to its tax
                // class.
                item.Tag = taxClass;
                item.Selected = selectedIds.Contains(taxClass.Id);
                this.ListView.Items.Add(item);
            }
        }

        /// <summary>税区分選択: コードか名称に検索文字列を含む税区分だけを表示します。</summary>
        private void FindText_TaxClass(string text)
        {
            this.InitListViewItems_TaxClass();
            // A null or empty search text keeps every row.
            if (!string.IsNullOrEmpty(text))
            {
                // The rows are copied to a list first, so removing them from ListView.Items inside
                // the loop does not disturb the enumeration.
                foreach (ListViewItem item in this.ListView.Items.Cast<ListViewItem>().ToList())
                {
                    BETaxClass taxClass = (BETaxClass)item.Tag;
                    // A row stays if either its code or its name passes LogicalContains under
                    // m_Collation, called with the whole search length.
                    if (!StringTool.LogicalContains(taxClass.Code, text, text.Length, m_Collation)
                        && !StringTool.LogicalContains(taxClass.Name, text, text.Length, m_Collation))
                    {
                        this.ListView.Items.Remove(item);
                    }
                }
            }
        }

        /// <summary>OK: 選択方法に従って SelectedType と SelectedKeyList を決めます。</summary>
        private void SetSelectedTaxClassKeyList()
        {
            this.SelectedKeyList.Clear();
            // The chosen radio value decides which rows become keys.
            this.SelectedType = (SelectType)this.MultiRadioButton.SelectedValue;
            IEnumerable<BETaxClass> selected;
            if (this.SelectedType == SelectType.All)
            {
                // "All" means every row now in the list, so rows removed by a search are left out
                // of "all" too.
                selected = this.ListView.Items.Cast<ListViewItem>().Select(item => (BETaxClass)item.Tag);
            }
            else if (this.SelectedType == SelectType.Manual)
            {
                selected = this.ListView.SelectedItems.Cast<ListViewItem>().Select(item => (BETaxClass)item.Tag);
            }
            else
            {
                selected = Enumerable.Empty<BETaxClass>();
            }
            // Each tax class becomes a TaxClass-typed key; the lazy Select runs here, while the
            // rows are still present.
            this.SelectedKeyList.AddRange(selected.Select(taxClass => new MasterItemKey(taxClass.Id, OutputMasterType.TaxClass)));
        }

        /// <summary>税区分の並び: コード、次に Id。</summary>
        private class TaxClassComparer : EntityComparer<BETaxClass>
        {
            internal static int CompareByCode(BETaxClass x, BETaxClass y, DatabaseCollationType type)
            {
                int result = StringTool.Compare(x.Code, y.Code, type);
                // Example: codes equal, Ids 3 and 5 give 3 - 5 = -2, so Id 3 comes first.
                return result != 0 ? result : x.Id - y.Id;
            }

            public override int Compare(SortColumnType sortType, BETaxClass x, BETaxClass y, DatabaseCollationType type)
            {
                // The sort column is ignored, so every column sort falls back to code order.
                return CompareByCode(x, y, type);
            }
        }
    }
}
