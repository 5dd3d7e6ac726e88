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
            this.MultiRadioButton.ItemList.Clear();
            TormetoMultiRadioButton.Item item = new TormetoMultiRadioButton.Item(0, "全税区分");
            item.Tag = SelectType.All;
            this.MultiRadioButton.ItemList.Add(item);
            item = new TormetoMultiRadioButton.Item(0, "税区分選択");
            item.Tag = SelectType.Designated;
            this.MultiRadioButton.ItemList.Add(item);
            item = new TormetoMultiRadioButton.Item(0, "指定なし");
            item.Tag = SelectType.None;
            this.MultiRadioButton.ItemList.Add(item);
        }

        /// <summary>税区分の一覧をコード順に作り、指定済みの税区分を選択状態にします。</summary>
        private void InitListViewItems_TaxClass()
        {
            List<BETaxClass> taxClassList = this.ConditionData.TaxClassList.ToList();
            taxClassList.Sort((x, y) =>
            {
                int result = StringTool.Compare(x.Code, y.Code, m_Collation);
                return result != 0 ? result : x.Id - y.Id;
            });
            HashSet<int> selectedIds = new HashSet<int>(this.SelectedKeyList
                .Where(key => key.MasterType == OutputMasterType.TaxClass).Select(key => key.Id));
            foreach (BETaxClass taxClass in taxClassList)
            {
                ListViewItem item = new ListViewItem(new string[] { taxClass.Code, taxClass.Name });
                item.Tag = taxClass;
                item.Selected = selectedIds.Contains(taxClass.Id);
                this.ListView.Items.Add(item);
            }
        }

        /// <summary>OK: 選択方法に従って SelectedType と SelectedKeyList を決めます。</summary>
        private void SetSelectedTaxClassKeyList()
        {
            this.SelectedKeyList.Clear();
            this.SelectedType = (SelectType)this.MultiRadioButton.SelectedValue;
            IEnumerable<BETaxClass> selected;
            if (this.SelectedType == SelectType.All)
            {
                selected = this.ListView.Items.Cast<ListViewItem>().Select(item => (BETaxClass)item.Tag);
            }
            else if (this.SelectedType == SelectType.Designated)
            {
                selected = this.ListView.SelectedItems.Cast<ListViewItem>().Select(item => (BETaxClass)item.Tag);
            }
            else
            {
                selected = Enumerable.Empty<BETaxClass>();
            }
            this.SelectedKeyList.AddRange(selected.Select(taxClass => new MasterItemKey(taxClass.Id, OutputMasterType.TaxClass)));
        }
    }
}
