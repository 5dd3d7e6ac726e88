/*
 * A dialog where the user picks which items the report prints (product code, quantity, sales,
 * gross profit, profit rate and four product attributes) and whether amounts include tax. On load
 * it creates the list items once, then sets each item's state from the controller's current
 * condition. On OK it first checks that at least one figure item is selected. If none is, it warns
 * and keeps the dialog open; otherwise it writes the selections and the tax choice back into that
 * same condition object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.UITools;
using System;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 出力項目選択ダイアログ
    /// </summary>
    internal partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Set by CreateOutputItemCollection, so UpdateItems adds the list items only on the first
        /// load. Later loads only refresh the item states.
        /// </summary>
        bool m_ItemCreated;

        readonly ReportController m_Controller;

        /// <summary>
        /// Supplies the product attribute labels and the gross-profit user flag, both taken from
        /// the shared controller.
        /// </summary>
        BESysInfo    SysInfo { get { return m_Controller.SysInfo; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();

            m_Controller = controller;
        }
    
        /// <summary>
        /// [OK]ボタン クリック処理
        /// </summary>
        protected override void ClickOkButton()
        {
            if (!CheckErr())
            {
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", m_Controller.Caption);
                // Setting the result back to None stops the form from closing, so the user can
                // correct the selection.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The condition is written only after validation passes, so a rejected selection
            // leaves CurrentCondition unchanged.
            base.ClickOkButton();

            //参照コレクションへの反映
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 数量・売上高・粗利益・利益率のすべてにチェックされていないかの判定
        /// </summary>
        bool CheckErr()
        {
            // Sales always counts as a valid selection. Gross profit and profit rate count only
            // for gross-profit users, and quantity counts only while its item is enabled. For
            // example, a non-gross-profit user with only Ararieki checked gets false.
            bool ret = GetItemChecked("Uriagedaka");
            if (m_Controller.SysInfo.IsArariekiUser)
            {
                ret = ret || GetItemChecked("Ararieki");
                ret = ret || GetItemChecked("Riekiritsu");
            }
            if (GetItemEnabled("Suryo")) ret = ret || GetItemChecked("Suryo");
            return ret;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Items are filled in before base.OnLoad so that Load handlers see a populated list.
            UpdateItems();
            base.OnLoad(e);
        }

        void UpdateItems()
        {
            // 未作成なら作成する
            if (!m_ItemCreated) AddRangeListBoxItems(CreateOutputItemCollection().ToArray());

            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目の作成。
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;

            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("Suryo",      "数量"),
                new PelrinixListBoxItem("Uriagedaka", "売上高"),
                new PelrinixListBoxItem("Ararieki",   "粗利益"),
                new PelrinixListBoxItem("Riekiritsu", "利益率"),
                new PelrinixListBoxItem("SyohinMei2",   SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku",       SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color",        SysInfo.ColorMei),
                new PelrinixListBoxItem("Size",         SysInfo.SizeMei),
            };
        }

        /// <summary>
        /// 項目リストの更新。
        /// </summary>
        /// <param name="targetCondition">帳票の条件指示</param>
        protected virtual void UpdateItemCollection(BEH4D00Condition targetCondition)
        {
            if (targetCondition == null)
            {
                throw new BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");
            }

            bool arariekiUser = targetCondition.SysInfo.IsArariekiUser;
            // Quantity applies only when the second or third key is a product.
            bool suryo = targetCondition.CheckSyohin(targetCondition.Key2) || targetCondition.CheckSyohin(targetCondition.Key3);

            // The stored flag from the condition is passed together with an applicability value.
            // The product-key items depend on Key2 being KomokuID.Syohin, sales is always true,
            // and the profit items depend on IsArariekiUser.
            UpdateItem("SyohinCode", targetCondition.IsScd,      targetCondition.Key2 == KomokuID.Syohin);
            UpdateItem("Suryo",      targetCondition.IsSuryo,    suryo);
            UpdateItem("Uriagedaka", targetCondition.IsUriage,   true);
            UpdateItem("Ararieki",   targetCondition.IsArarieki, arariekiUser);
            UpdateItem("Riekiritsu", targetCondition.IsRiekiRitsu, arariekiUser);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, targetCondition.Key2 == KomokuID.Syohin);
            UpdateItem("Kikaku", targetCondition.IsKikaku, targetCondition.Key2 == KomokuID.Syohin);
            UpdateItem("Color",  targetCondition.IsColor,  targetCondition.Key2 == KomokuID.Syohin);
            UpdateItem("Size",   targetCondition.IsSize,   targetCondition.Key2 == KomokuID.Syohin);
            
            // KomiNashi maps to index 0 (tax excluded) and any other value maps to index 1.
            // SetOutputItemValue maps index 1 back to KomiAri.
            MultiRadioButtonZei.SelectedIndex = targetCondition.InKomiFlg == InKomiFlg.KomiNashi ? 0 : 1;
        }

        /// <summary>
        /// 出力項目の値をコレクションへ設定
        /// </summary>
        /// <param name="condition">設定先の条件指示</param>
        protected virtual void SetOutputItemValue(BEH4D00Condition condition)
        {
            // A null condition is ignored here, whereas UpdateItemCollection throws on null.
            if (condition == null)
            {
                return;
            }

            condition.IsScd       = GetItemChecked("SyohinCode");
            condition.IsSuryo     = GetItemChecked("Suryo");
            condition.IsUriage    = GetItemChecked("Uriagedaka");
            condition.IsArarieki  = GetItemChecked("Ararieki");
            condition.IsRiekiRitsu = GetItemChecked("Riekiritsu");
            condition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            condition.IsKikaku    = GetItemChecked("Kikaku");
            condition.IsColor     = GetItemChecked("Color");
            condition.IsSize      = GetItemChecked("Size");
            condition.InKomiFlg   = MultiRadioButtonZei.SelectedIndex == 0 ? InKomiFlg.KomiNashi : InKomiFlg.KomiAri;
        }
    }
}
