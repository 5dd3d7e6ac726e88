/*
 * Lets the user tick which optional columns go into the report, and copies those ticks to and from
 * the controller's current extraction condition. On load, UpdateItems fills the list box and sets
 * each entry from the condition. On OK, SetOutputItemValue writes the ticks back. The same string
 * keys link CreateOutputItemCollection, UpdateItem and GetItemChecked, so a key renamed in one
 * place must be renamed in all three.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    public partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        // 出力項目Listのアイテムを作成した場合、true
        private bool m_ItemCreated;

        /// <summary>
        /// Supplies CurrentCondition, which is read when the list is filled and written on OK. It
        /// also supplies SysInfo, which gives several entry captions.
        /// </summary>
        private ReportController m_Controller { get; set; }

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();
            this.m_Controller = controller;
        }

        #region フォームイベント

        protected override void OnLoad(System.EventArgs e)
        {
            // Entries are filled before base.OnLoad, so the list is populated before the base
            // class's load handling runs.
            UpdateItems();

            base.OnLoad(e);
        }

        #endregion

        private bool ValidateFormItemValues()
        {
            // 項目間チェック
            // なし

            return true;
        }

        /// <summary>
        /// フォームOKボタンクリック処理.
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // Runs after the base OK handling and writes the ticks into CurrentCondition, which
            // UpdateItemCollection reads again on the next load.
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        #region コントロール項目処理

        /// <summary>
        /// アイテムを更新します。
        /// </summary>
        private void UpdateItems()
        {
            // UI項目を設定
            if (!m_ItemCreated)
            {
                // The flag stops the nine entries from being added twice if OnLoad runs again on
                // the same instance. The ticks below are still refreshed on every load.
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }

            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目リストのアイテムを作成します．
        /// </summary>
        /// <returns>出力項目リストのアイテム</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Setting the flag inside the builder is what lets UpdateItems skip the build on later
            // loads.
            m_ItemCreated = true;

            // Captions for product name 2, spec, colour and size come from SysInfo. The other five
            // captions are fixed text.
            return new List<PelrinixListBoxItem>
            {
                // 得意先マスタの入力順
                new PelrinixListBoxItem("Jyusyo1",       "住所（郵便番号も含む）"), 
                new PelrinixListBoxItem("Tel",           "TEL･FAX"), 
                new PelrinixListBoxItem("SeikyusakiCode","請求先コード"), 
                                  
                // 商品マスタ/業務システムマスタの入力順       
                new PelrinixListBoxItem("SyohinCode",    "商品コード"), 
                new PelrinixListBoxItem("SyohinMei2",    m_Controller.SysInfo.SyohinMei2Mei), 
                new PelrinixListBoxItem("Kikaku",        m_Controller.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color",         m_Controller.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size",          m_Controller.SysInfo.SizeMei),
                new PelrinixListBoxItem("SyuShiresakiCode", "主仕入先コード")
            };
        }

        /// <summary>
        /// 出力項目Listのアイテムを設定する
        /// </summary>
        /// <param name="targetCondition">設定元となる抽出条件</param>
        protected virtual void UpdateItemCollection(BEH4G00Condition targetCondition)
        {
            // Customer and product entries get opposite third arguments. When Key3 is
            // TokuisakiKey, the three customer entries get true and the six product entries get
            // false; for any other Key3 it is the reverse.
            bool isCustomer = targetCondition.Key3 == KomokuID.TokuisakiKey;

            //得意先
            UpdateItem("Jyusyo1", targetCondition.IsJusyo, isCustomer);
            UpdateItem("Tel", targetCondition.IsTel, isCustomer);
            UpdateItem("SeikyusakiCode", targetCondition.IsSeikyusakiCode, isCustomer);

            //商品
            UpdateItem("SyohinCode", targetCondition.IsScd, !isCustomer);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, !isCustomer);
            UpdateItem("Kikaku", targetCondition.IsKikaku, !isCustomer);
            UpdateItem("Color", targetCondition.IsColor, !isCustomer);
            UpdateItem("Size", targetCondition.IsSize, !isCustomer);
            UpdateItem("SyuShiresakiCode", targetCondition.IsSyuShiresakiCode, !isCustomer);
        }

        /// <summary>
        ///  出力項目リストで選択された項目を抽出条件に設定する
        /// </summary>
        /// <param name="itemCondition">設定先となる抽出条件</param>
        protected virtual void SetOutputItemValue(BEH4G00Condition itemCondition)
        {
            // A null condition changes nothing. Otherwise all nine flags are overwritten from the
            // current ticks.
            if (itemCondition == null)
                return;

            //得意先
            itemCondition.IsJusyo = GetItemChecked("Jyusyo1");
            itemCondition.IsTel = GetItemChecked("Tel");
            itemCondition.IsSeikyusakiCode = GetItemChecked("SeikyusakiCode");
            
            //商品
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
            itemCondition.IsSyuShiresakiCode = GetItemChecked("SyuShiresakiCode");
        }
        #endregion // ~コントロール項目処理
    }
}
