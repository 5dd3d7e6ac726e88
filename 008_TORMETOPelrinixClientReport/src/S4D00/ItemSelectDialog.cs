/*
 * Lets the user pick which report items to output (product code, quantity, amount, and four
 * product attributes whose labels come from system info) and choose whether amounts are shown with
 * or without tax. On load, the list items are built once, and then their checked and enabled
 * states are refreshed from the controller's current condition. On OK, the choice is checked:
 * amount must be selected, or quantity must be both enabled and selected. The checks and the radio
 * choice are then written back into that same condition object. The controller supplies the system
 * info, the message caption and the condition.
 */
namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    partial class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        /// <summary>
        /// Set by CreateOutputItemCollection, so the list items are added only on the first load; a
        /// later load refreshes them instead of adding a duplicate set.
        /// </summary>
        private bool m_ItemCreated;
        private readonly ReportController m_Controller;


        /// <summary>
        /// Read through the controller on each access, so the labels reflect the controller's
        /// current system info.
        /// </summary>
        private TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }


        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();

            m_Controller = controller;
        }


        protected override void ClickOkButton()
        {
            if (!this.CheckErr())
            {
                // If validation fails, setting DialogResult to None keeps the dialog open. The
                // early return skips both base handling and SetOutputItemValue, so the condition
                // is left unchanged.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。",
                    m_Controller.Caption);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            base.ClickOkButton();

            // Runs after base.ClickOkButton, and only when CheckErr passed.
            this.SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// Returns true when the choice is valid. Example: Kingaku off with Suryo enabled and
        /// checked gives true; Kingaku off with Suryo disabled but checked gives false, because a
        /// disabled Suryo's check is ignored.
        /// </summary>
        private bool CheckErr()
        {
            bool flag = this.GetItemChecked("Kingaku");
            if (this.GetItemEnabled("Suryo"))
            {
                flag |= this.GetItemChecked("Suryo");
            }
            return flag;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Items are created and synced before base.OnLoad runs.
            this.UpdateItems();

            base.OnLoad(e);
        }

        private void UpdateItems()
        {
            // リストボックスはまだ一回も作成されていなければ作成
            // 作成済みならリストボックスの初期化
            if (!m_ItemCreated)
            {
                base.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }


            // Runs on every load, so the checks always mirror CurrentCondition even when the items
            // already exist.
            this.UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// リストボックス作成データ作成
        /// </summary>
        /// <returns>リストボックスに設定するオブジェクト</returns>
        /// <remarks>
        /// 
        /// 出力項目は、リストボックスのデータに記述されている文言を返却する。
        /// ここでは、リストボックスを更新する時は システム情報から取得したデータ
        /// が必要になる。
        /// </remarks>
        protected virtual System.Collections.Generic.List<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>
            CreateOutputItemCollection()
        {
            // Raising the flag here ties the once-only rule to this method, so an override that
            // does not call it will be invoked again on the next load.
            m_ItemCreated = true;

            // The first argument of each item is the key used by GetItemChecked and UpdateItem.
            // The last four labels are taken from SysInfo at creation time.
            return new System.Collections.Generic.
                List<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>
            {
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("SyohinCode", "商品コード"),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("Suryo", "数量"),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("Kingaku", "金額"),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("SyohinMei2", this.SysInfo.SyohinMei2Mei),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("Kikaku", this.SysInfo.KikakuMei),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("Color", this.SysInfo.ColorMei),

                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem
                    ("Size", this.SysInfo.SizeMei),
            };
        }

        /// <summary>
        /// 項目更新
        /// </summary>
        /// <param name="targetCondition">帳票の条件指示</param>
        /// <remarks><list type="">
        /// 出力項目選択ダイアログのリストボックスを条件指示の値で更新する。
        /// </list></remarks>
        protected virtual void UpdateItemCollection
            (TORMETO.Pelrinix.BusinessEntity.BES4D00Condition targetCondition)
        {
            // Unlike SetOutputItemValue, which ignores a null condition, this method throws.
            if (targetCondition == null) { throw new TORMETO.BaseFramework.TormetoArgumentException
                ("帳票の条件指示がnullです。"); }

            // sshn is true when CheckSyohin accepts either Key2 or Key3. It becomes Suryo's third
            // UpdateItem argument, which in turn governs whether CheckErr counts Suryo.
            bool sshn = ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).CheckSyohin(((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2)
                        || ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).CheckSyohin(((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key3);
            // SyohinCode and the four attribute items get Key2 == SYOHIN as their third argument,
            // so they depend only on the extraction key being product.
            this.UpdateItem("SyohinCode", targetCondition.IsScd,
                ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.SYOHIN);
            this.UpdateItem("Suryo", targetCondition.IsSuryo, sshn);
            // Kingaku always gets true, so it is the one item whose check CheckErr reads
            // unconditionally.
            this.UpdateItem("Kingaku", targetCondition.IsShire, true);
            this.UpdateItem("SyohinMei2",
                 targetCondition.IsSyohinMei2,
             ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.SYOHIN);
            this.UpdateItem("Kikaku",
                targetCondition.IsKikaku, 
                ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.SYOHIN);
            this.UpdateItem("Color",
                  targetCondition.IsColor,
                  ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.SYOHIN);
            this.UpdateItem("Size",
                targetCondition.IsSize,
                 ((TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase)targetCondition).Key2 == TORMETO.Pelrinix.BusinessEntity.KomokuID.SYOHIN);

            // Index 0 is the first radio item (tax excluded) and is used only for INKOMI_NOT; any
            // other flag value selects index 1.
            this.MultiRadioButtonZei.SelectedIndex = (targetCondition.InKomiFlg == TORMETO.Pelrinix.BusinessEntity.InKomiFlg.INKOMI_NOT) ? 0 : 1;
        }

        /// <summary>
        /// リストボックスの値取得
        /// </summary>
        /// <param name="condition">帳票の条件指示</param>
        /// <remarks><list type="">
        /// ダイアログのチェック値をセットする。
        /// </list></remarks>
        protected virtual void SetOutputItemValue
            (TORMETO.Pelrinix.BusinessEntity.BES4D00Condition condition)
        {
            // A null condition is skipped silently rather than rejected.
            if (condition == null) { return; }

            // Checks are copied whatever the enabled state of each item.
            condition.IsScd = this.GetItemChecked("SyohinCode");
            condition.IsSuryo = this.GetItemChecked("Suryo");
            condition.IsShire = this.GetItemChecked("Kingaku");

            condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            condition.IsKikaku = this.GetItemChecked("Kikaku");
            condition.IsColor = this.GetItemChecked("Color");
            condition.IsSize = this.GetItemChecked("Size");

            // This is the inverse of the mapping in UpdateItemCollection: a non-INKOMI_NOT value
            // loaded as index 1 comes back as INKOMI.
            condition.InKomiFlg = this.MultiRadioButtonZei.SelectedIndex == 0 ?
                TORMETO.Pelrinix.BusinessEntity.InKomiFlg.INKOMI_NOT : TORMETO.Pelrinix.BusinessEntity.InKomiFlg.INKOMI;
        }
    }
}
