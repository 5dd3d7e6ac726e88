/*
 * Lets the user choose which output items the S4C00 report prints and whether amounts are shown
 * with or without tax. On load it fills the list box once from CreateOutputItemCollection, then
 * sets the tax radio button and each item's check from the controller's CurrentCondition. On OK it
 * writes the radio choice and every item's check back into that same condition object. Items are
 * found by string keys, so the create, update and set methods must use the same keys.
 */
using System.Collections.Generic;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    internal partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Read through m_Controller on each access, so the controller must already be set when
        /// CreateOutputItemCollection runs; the constructor sets it before the form can load.
        /// </summary>
        private BESysInfo SysInfo => m_Controller.SysInfo;
        /// <summary>
        /// Set inside CreateOutputItemCollection, so a second load of the dialog does not add the
        /// items to the list box again.
        /// </summary>
        private bool m_ItemCreated = false;
        public ReportController m_Controller { get; set; }

        public ItemSelectDialog(ReportController controller)
            : base()
        {
            InitializeComponent();
            m_Controller = controller;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // The radio index is cast straight to InKomiFlg, so the order of the radio items must
            // match the enum's values: index 0 maps to the enum value 0, index 1 to 1.
            m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)MultiRadioButtonZei.SelectedIndex;
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            UpdateItems();
            base.OnLoad(e);
        }
        
        private bool m_CheckValue = true;

        private void UpdateItems()
        {
            //件数プロパティ・チェックの値に応じてアイテムを編集
            if (!m_ItemCreated)
            {
                // The items must exist before UpdateItemCollection below sets their checks by key.
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }

            // Reverse of the cast in ClickOkButton: the enum's integer value becomes the selected
            // radio index.
            MultiRadioButtonZei.SelectedIndex = (int)m_Controller.CurrentCondition.InKomiFlg;
            
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// コントロールにアイテムを編集
        /// </summary>
        /// <remarks>継承先で柔軟な表示ができるように追加</remarks>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            return new List<PelrinixListBoxItem>{
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem(nameof(BES4C00.Suryo), "数量"),
                new PelrinixListBoxItem(nameof(BES4C00.ShireRuikei), "仕入累計"),
                new PelrinixListBoxItem(nameof(BES4C00Condition.SyohinMei2), SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem(nameof(BES4C00Condition.Kikaku), SysInfo.KikakuMei),
                new PelrinixListBoxItem(nameof(BES4C00Condition.Color), SysInfo.ColorMei),
                new PelrinixListBoxItem(nameof(BES4C00Condition.Size), SysInfo.SizeMei),
            };
        }

        /// <summary>
        /// コントロールにアイテムを編集
        /// </summary>
        /// <remarks>継承先で柔軟な表示ができるように追加</remarks>
        /// <param name="targetCondition">対象の条件情報</param>
        protected virtual void UpdateItemCollection(BES4C00Condition targetCondition)
        {
            bool isInjiTypeSyohin = targetCondition.InjiTypeSyohin;
            bool isSyohinMei2Visible = false;
            // True only when the third key is UQJSyohin; the same test is repeated inline for the
            // four detail items below.
            if (targetCondition.Key3 == KomokuID.UQJSyohin)
            {
                isSyohinMei2Visible = true;
            }

            //条件情報を元にアイテムのチェックをセット
            UpdateItem("SyohinCode", targetCondition.IsScd, isSyohinMei2Visible);
            // The third argument differs per item: Suryo follows InjiTypeSyohin, ShireRuikei
            // always passes true, and the product code and the four detail items depend on Key3
            // being UQJSyohin.
            UpdateItem(nameof(BES4C00.Suryo), targetCondition.IsSuryo, isInjiTypeSyohin);
            UpdateItem(nameof(BES4C00.ShireRuikei), targetCondition.IsShireRuikei, true);
            UpdateItem(nameof(BES4C00Condition.SyohinMei2), targetCondition.IsSyohinMei2, targetCondition.Key3 == KomokuID.UQJSyohin);
            UpdateItem(nameof(BES4C00Condition.Kikaku), targetCondition.IsKikaku, targetCondition.Key3 == KomokuID.UQJSyohin);
            UpdateItem(nameof(BES4C00Condition.Color), targetCondition.IsColor, targetCondition.Key3 == KomokuID.UQJSyohin);
            UpdateItem(nameof(BES4C00Condition.Size), targetCondition.IsSize, targetCondition.Key3 == KomokuID.UQJSyohin);
        }

        /// <summary>
        /// コントロールの値を条件情報にセット
        /// </summary>
        /// <remarks>継承先で柔軟な表示ができるように追加</remarks>
        /// <param name="itemCondition">条件をセットする条件情報</param>
        protected virtual void SetOutputItemValue(BES4C00Condition itemCondition)
        {
            // A null condition returns at once, so the dialog's choices are not stored anywhere.
            if (itemCondition == null)
            {
                return;
            }

            //コントロールの値を条件情報にセット
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            // Each key must equal the one given in CreateOutputItemCollection, or the item's check
            // cannot be read back into the condition.
            itemCondition.IsSuryo = GetItemChecked(nameof(BES4C00.Suryo));
            itemCondition.IsShireRuikei = GetItemChecked(nameof(BES4C00.ShireRuikei));
            itemCondition.IsSyohinMei2 = GetItemChecked(nameof(BES4C00Condition.SyohinMei2));
            itemCondition.IsKikaku = GetItemChecked(nameof(BES4C00Condition.Kikaku));
            itemCondition.IsColor = GetItemChecked(nameof(BES4C00Condition.Color));
            itemCondition.IsSize = GetItemChecked(nameof(BES4C00Condition.Size));
        }

        private void ItemSelectDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_CheckValue == false)
            {
                e.Cancel = true;
                m_CheckValue = true;
            }
        }
    }
}
