/*
 * Lets the user pick which optional columns the report prints, and whether to add a per-tax-rate
 * breakdown and a grand total, then writes those choices into the condition object it was given.
 * On load it adds eight keyed list items and sets each one's state from the condition; on OK it
 * reads them back into that same instance. The string keys tie together the list-building,
 * state-loading, saving and check-handling steps, so a key changed in one place must be changed in
 * all. The tax breakdown checkbox is enabled only while the tax-rate item is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S7600
{

   internal partial class OutputItemSelectDialog : PelrinixItemSelectDialog
    {
        #region 変数
        /// <summary>
        /// The condition passed in is changed in place by RetrieveFormCondition, so the caller sees
        /// the choices through its own reference.
        /// </summary>
        private BES7600Condition m_Condition;
        private BESysInfo m_SysInfo;
        #endregion

        #region コンストラクタ

        public OutputItemSelectDialog( BES7600Condition condition, BESysInfo sysInfo)
        {
            InitializeComponent();
            m_Condition = condition;
            m_SysInfo = sysInfo;
        }

        #endregion

        #region 初期化処理

        protected override void OnLoad(EventArgs e)
        {
            // Returning before base.OnLoad means the designer runs none of the load logic,
            // including the base class's.
            if( DesignMode )
            {
                return;
            }

            base.OnLoad(e);
            // Controls must be created first because UpdateItem finds items by key, and the items
            // exist only after InitializeControls adds them.
            this.InitializeControls();
            this.InitializeFormValue();
        }

        private void InitializeControls()
        {
            // For example, IrisuMei "A" and HakosuMei "B" give the label "A・B".
            string macroIrisuHakosu = string.Format("{0}・{1}",
                                m_SysInfo.IrisuMei,
                                m_SysInfo.HakosuMei);


            var list = new List<PelrinixListBoxItem>();
            list.Add( new PelrinixListBoxItem( "ShiresakiCode", "仕入先コード" ));
            list.Add( new PelrinixListBoxItem( "SyohinCode", "商品コード"));
            list.Add( new PelrinixListBoxItem( "Irisu_Hakosu", macroIrisuHakosu));
            list.Add( new PelrinixListBoxItem( "ZeiRitsu", "税率"));
            list.Add( new PelrinixListBoxItem( "SyohinMei2", m_SysInfo.SyohinMei2Mei));
            list.Add( new PelrinixListBoxItem( "Kikaku", m_SysInfo.KikakuMei));
            list.Add( new PelrinixListBoxItem( "Color", m_SysInfo.ColorMei));
            list.Add( new PelrinixListBoxItem( "Size", m_SysInfo.SizeMei));

            AddRangeListBoxItems(list.ToArray());
        }

        private void InitializeFormValue()
        {
            // The third argument depends on DetailType: the supplier code item uses Normal and the
            // product items use Shohin, while the tax rate item always gets true.
            UpdateItem("ShiresakiCode", m_Condition.IsShiresakiCode, m_Condition.DetailType == DetailType.Normal);
            UpdateItem("SyohinCode", m_Condition.IsScd, m_Condition.DetailType == DetailType.Shohin);
            UpdateItem("Irisu_Hakosu", m_Condition.IsIriHako, m_Condition.DetailType == DetailType.Shohin);
            UpdateItem("ZeiRitsu", m_Condition.IsZeiRitsu, true);
            UpdateItem("SyohinMei2", m_Condition.IsSyohinMei2, m_Condition.DetailType == DetailType.Shohin);
            UpdateItem("Kikaku", m_Condition.IsKikaku, m_Condition.DetailType == DetailType.Shohin);
            UpdateItem("Color", m_Condition.IsColor, m_Condition.DetailType == DetailType.Shohin);
            UpdateItem("Size", m_Condition.IsSize, m_Condition.DetailType == DetailType.Shohin);

            // This is read after UpdateItem, so the enabled state follows the checked state just
            // loaded for the tax rate item.
            ZeiUchiwakeCheckBox.Enabled = GetItemChecked("ZeiRitsu");
            ZeiUchiwakeCheckBox.Checked = m_Condition.IsZeiRitsuBetsuUchiwake;
            GokeiCheckBox.Checked = m_Condition.IsGokei;
        }

        #endregion

        protected override void ClickOkButton()
        {
            // The base call runs first, and the condition is then overwritten with the current
            // form state.
            base.ClickOkButton();

            RetrieveFormCondition();
        }

        // フォームから値を取得する
        private void RetrieveFormCondition()
        {
            m_Condition.IsShiresakiCode = GetItemChecked("ShiresakiCode");
            m_Condition.IsScd = GetItemChecked("SyohinCode");
            m_Condition.IsIriHako = GetItemChecked("Irisu_Hakosu");
            m_Condition.IsZeiRitsu = GetItemChecked("ZeiRitsu");
            m_Condition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            m_Condition.IsKikaku = GetItemChecked("Kikaku");
            m_Condition.IsColor = GetItemChecked("Color");
            m_Condition.IsSize = GetItemChecked("Size");
            m_Condition.IsZeiRitsuBetsuUchiwake = ZeiUchiwakeCheckBox.Checked;
            m_Condition.IsGokei = GokeiCheckBox.Checked;
        }

        #region イベント処理

        #region チェックボックス

        public override void OnCheckedChanged(PelrinixListBoxItem item)
        {
            base.OnCheckedChanged(item);
           // Only the tax rate item affects another control.
           if (item.Key == "ZeiRitsu")
           {
                // 税率にチェックが入っている時に、税率別内訳を操作できる
                ZeiUchiwakeCheckBox.Enabled = item.Checked;
           }
        }

        #endregion

        #endregion
    }
}
