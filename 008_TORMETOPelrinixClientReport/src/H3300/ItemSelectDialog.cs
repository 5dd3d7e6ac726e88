/*
 * Lets the user choose which output items appear on the by-product order summary and whether
 * amounts are shown tax-exclusive or tax-inclusive, reading from and writing back to the
 * controller's current condition. On load, the list items are built once, the radio button is set
 * from InKomiFlg, and each item's checked and enabled state is derived from the condition and the
 * system settings. On OK, CheckErr must find at least one countable item that is both enabled and
 * checked. If it finds none, a warning is shown and a flag makes the FormClosing handler cancel
 * that one close. Otherwise the base OK handling runs, and then the tax flag and the checked state
 * of every item are copied back into the condition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// 商品別受注集計表出力指定画面の出力項目選択画面です
    /// </summary>
    internal partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// 出力帳票コントローラー
        /// </summary>
        public ReportController m_Controller { get; set; }
        /// <summary>
        /// Set by CreateOutputItemCollection, so UpdateItems adds the list items only on the first
        /// load; a later load reuses them and only refreshes their state.
        /// </summary>
        private bool m_ItemCreated = false;
        /// <summary>
        /// Normally true. ClickOkButton sets it to false when validation fails, so that
        /// ItemSelectDialog_FormClosing cancels the close; that handler then resets it to true so
        /// the next close goes through.
        /// </summary>
        private bool m_CheckValue = true;

        /// <summary>
        /// Reads through m_Controller on every access, so the controller must already be set. Item
        /// labels, enablement and validation all depend on these settings.
        /// </summary>
        private BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">出力帳票コントローラー</param>
        public ItemSelectDialog(ReportController controller)
            : base()
        {
            // InitializeComponent shown here does not read m_Controller; the controller is first
            // used in OnLoad and ClickOkButton.
            this.InitializeComponent();

            this.m_Controller = controller;

        }
        /// <summary>
        /// OKボタンの処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // CheckErr returns false when no countable item is both checked and enabled.
            if (!this.CheckErr())
            {
                MessageBox.Show(this, "出力項目の指定が正しくありません。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Leaves the dialog open: FormClosing sees this flag and cancels the close.
                m_CheckValue = false;
                return;
            }

            base.ClickOkButton();
            // The radio index is cast straight to InKomiFlg, so the enum values must follow the
            // designer's item order: index 0 is tax-exclusive and index 1 is tax-inclusive.
            m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)this.MultiRadioButton.SelectedIndex;

            // The condition is written only after validation has passed, so a rejected selection
            // never reaches it.
            this.SetOutputItemValue(m_Controller.CurrentCondition);
        }
        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Items are filled in before base.OnLoad runs, so the base handling sees the populated
            // list.
            UpdateItems();

            base.OnLoad(e);
        }

        private void UpdateItems()
        {
            if (!m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            // This is the reverse of the cast in ClickOkButton.
            this.MultiRadioButton.SelectedIndex = (Int32)m_Controller.CurrentCondition.InKomiFlg;

            // Refreshes the items added above, which are matched by the same key strings used in
            // CreateOutputItemCollection.
            this.UpdateItemCollection(m_Controller.CurrentCondition);

        }

        /// <summary>
        /// 出力項目のリスト項目を作成します
        /// </summary>
        /// <returns>出力項目のリスト項目</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            // The key strings must match those used in UpdateItemCollection, SetOutputItemValue
            // and CheckErr. Labels for items 10 to 19 come from the system settings.
            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),           //0
                new PelrinixListBoxItem("Juchusu", "受注数"),                  //1
                new PelrinixListBoxItem("JuchuKingaku", "受注金額"),           //2
                new PelrinixListBoxItem("Syohizei", "消費税"),                 //3
                new PelrinixListBoxItem("Genka", "原価"),                      //4
                new PelrinixListBoxItem("Ararieki", "粗利益"),                 //5
                new PelrinixListBoxItem("Riekiritsu", "利益率"),               //6
                new PelrinixListBoxItem("Syukasu", "出荷数"),                  //7
                new PelrinixListBoxItem("JuchuZansu", "受注残数"),             //8
                new PelrinixListBoxItem("JuchuZandaka", "受注残高"),           //9
                new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei), //10
                new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei), //11
                new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei), //12
                new PelrinixListBoxItem("UriageKomoku1", SysInfo.UriageKomoku1Mei), //13
                new PelrinixListBoxItem("UriageKomoku2", SysInfo.UriageKomoku2Mei), //14
                new PelrinixListBoxItem("UriageKomoku3", SysInfo.UriageKomoku3Mei), //15
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei) ,  //16
                new PelrinixListBoxItem("Kikaku",SysInfo.KikakuMei) ,          //17
                new PelrinixListBoxItem("Color", SysInfo.ColorMei) ,           //18
                new PelrinixListBoxItem("Size",SysInfo.SizeMei) ,              //19
            };
        }

        /// <summary>
        /// アイテムコレクションを更新します
        /// </summary>
        /// <param name="targetCondition">選択条件</param>
        protected virtual void UpdateItemCollection(BEH3300Condition targetCondition)
        {
            //印字区分-商品別は商品コードを選択不可にできない
            bool enabledJuchusu =
                targetCondition.InjiTypeSyohin;

            //抽出タイプが通常品のときのみ取得可
            bool enabledJuchusuKingaku =
                enabledJuchusu &&
                targetCondition.Key3 == KomokuID.SyohinScdAdmin;

            //粗利益ユーザー
            bool enabledArariekiUser = SysInfo.IsArariekiUser;

            //商品科目区分に'3.合計'が設定されているかどうかの判定
            bool enabledSKomoku1 = (SysInfo.SyohinKomoku1Gokei == OnOffType.Yes);
            bool enabledSKomoku2 = (SysInfo.SyohinKomoku2Gokei == OnOffType.Yes);
            // Each subject item is enabled only when its Gokei setting is Yes.
            bool enabledSKomoku3 = (SysInfo.SyohinKomoku3Gokei == OnOffType.Yes);

            //売上科目区分に'3.合計'が設定されているかどうかの判定
            bool enabledUKomoku1 = (SysInfo.UriageKomoku1Gokei == OnOffType.Yes);
            bool enabledUKomoku2 = (SysInfo.UriageKomoku2Gokei == OnOffType.Yes);
            bool enabledUKomoku3 = (SysInfo.UriageKomoku3Gokei == OnOffType.Yes);

            //抽出タイプが通常品のときのみ取得可
            bool enabledNormal = targetCondition.Key3 == KomokuID.SyohinScdAdmin;

            // SyohinCode needs both conditions. For example, with InjiTypeSyohin true but Key3 set
            // to Tekiyo, it is disabled.
            this.UpdateItem("SyohinCode", targetCondition.IsScd, enabledJuchusuKingaku);
            // Juchusu, Syukasu and JuchuZansu depend only on InjiTypeSyohin.
            this.UpdateItem("Juchusu", targetCondition.IsJucSu, enabledJuchusu);
            // JuchuKingaku, Syohizei and JuchuZandaka are always enabled.
            this.UpdateItem("JuchuKingaku", targetCondition.IsJucKingaku,true);
            this.UpdateItem("Syohizei", targetCondition.IsZei, true);
            // Genka, Ararieki and Riekiritsu are enabled only for users with IsArariekiUser.
            this.UpdateItem("Genka", targetCondition.IsGenka, enabledArariekiUser);
            this.UpdateItem("Ararieki", targetCondition.IsArari, enabledArariekiUser);
            this.UpdateItem("Riekiritsu", targetCondition.IsRitu, enabledArariekiUser);            
            this.UpdateItem("Syukasu", targetCondition.IsSyukkaSu, enabledJuchusu);
            this.UpdateItem("JuchuZansu", targetCondition.IsJucZansu, enabledJuchusu);
            this.UpdateItem("JuchuZandaka", targetCondition.IsJucZandaka,true);
            this.UpdateItem("SyohinKomoku1", targetCondition.IsSKomoku1, enabledSKomoku1);//商品科目
            this.UpdateItem("SyohinKomoku2", targetCondition.IsSKomoku2, enabledSKomoku2);//商品科目
            this.UpdateItem("SyohinKomoku3", targetCondition.IsSKomoku3, enabledSKomoku3);//商品科目
            this.UpdateItem("UriageKomoku1", targetCondition.IsUKomoku1, enabledUKomoku1);//売上科目
            this.UpdateItem("UriageKomoku2", targetCondition.IsUKomoku2, enabledUKomoku2);//売上科目
            this.UpdateItem("UriageKomoku3", targetCondition.IsUKomoku3, enabledUKomoku3);//売上科目
            // The product-attribute items depend only on Key3 being SyohinScdAdmin, not on the
            // print type.
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, enabledNormal);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, enabledNormal);
            this.UpdateItem("Color", targetCondition.IsColor, enabledNormal);
            this.UpdateItem("Size", targetCondition.IsSize, enabledNormal);
        }

        /// <summary>
        /// 出力項目をセットします。
        /// </summary>
        /// <param name="itemCondition"></param>
        protected virtual void SetOutputItemValue(BEH3300Condition itemCondition)
        {
            // With a null condition nothing is written.
            if (itemCondition == null)
            {
                return;
            }
            // Each key maps back to the same condition property it was loaded from in
            // UpdateItemCollection.
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsJucSu = this.GetItemChecked("Juchusu");
            itemCondition.IsJucKingaku = this.GetItemChecked("JuchuKingaku");
            itemCondition.IsZei= this.GetItemChecked("Syohizei");
            itemCondition.IsGenka = this.GetItemChecked("Genka");
            itemCondition.IsArari = this.GetItemChecked("Ararieki");
            itemCondition.IsRitu = this.GetItemChecked("Riekiritsu");
            itemCondition.IsSyukkaSu = this.GetItemChecked("Syukasu");
            itemCondition.IsJucZansu = this.GetItemChecked("JuchuZansu");
            itemCondition.IsJucZandaka = this.GetItemChecked("JuchuZandaka");
            itemCondition.IsSKomoku1 = this.GetItemChecked("SyohinKomoku1"); // 商品科目1
            itemCondition.IsSKomoku2 = this.GetItemChecked("SyohinKomoku2"); // 商品科目2
            itemCondition.IsSKomoku3 = this.GetItemChecked("SyohinKomoku3"); // 商品科目3
            itemCondition.IsUKomoku1 = this.GetItemChecked("UriageKomoku1"); // 売上科目1
            itemCondition.IsUKomoku2 = this.GetItemChecked("UriageKomoku2"); // 売上科目2
            itemCondition.IsUKomoku3 = this.GetItemChecked("UriageKomoku3"); // 売上科目3
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        private Boolean CheckErr()
        {
            // Returns true at the first item that is checked and enabled under the same rules as
            // UpdateItemCollection. SyohinCode, SyohinMei2, Kikaku, Color and Size are not
            // counted, so checking only SyohinCode and Color still fails.
            Boolean isArariUser = SysInfo.IsArariekiUser;
            Boolean isSyohin = m_Controller.CurrentCondition.InjiTypeSyohin;
            if (isSyohin && this.GetItemChecked("Juchusu")) { return true; }
            if (this.GetItemChecked("JuchuKingaku")) { return true; }
            if (this.GetItemChecked("Syohizei")) { return true; }
            if (isArariUser && this.GetItemChecked("Genka")) { return true; }
            if (isArariUser && this.GetItemChecked("Ararieki")) { return true; }
            if (isArariUser && this.GetItemChecked("Riekiritsu")) { return true; }
            if (isSyohin && this.GetItemChecked("Syukasu")) { return true; }
            if (isSyohin && this.GetItemChecked("JuchuZansu")) { return true; }
            if (this.GetItemChecked("JuchuZandaka")) { return true; }
            if (SysInfo.SyohinKomoku1Gokei == OnOffType.Yes && this.GetItemChecked("SyohinKomoku1")) { return true; } // 商品科目1
            if (SysInfo.SyohinKomoku2Gokei == OnOffType.Yes && this.GetItemChecked("SyohinKomoku2")) { return true; } // 商品科目2
            if (SysInfo.SyohinKomoku3Gokei == OnOffType.Yes && this.GetItemChecked("SyohinKomoku3")) { return true; } // 商品科目3
            if (SysInfo.UriageKomoku1Gokei == OnOffType.Yes && this.GetItemChecked("UriageKomoku1")) { return true; } // 売上科目1
            if (SysInfo.UriageKomoku2Gokei == OnOffType.Yes && this.GetItemChecked("UriageKomoku2")) { return true; } // 売上科目2
            if (SysInfo.UriageKomoku3Gokei == OnOffType.Yes && this.GetItemChecked("UriageKomoku3")) { return true; } // 売上科目3

            // None of the listed items is both checked and enabled.
            return false;
        }

        private void ItemSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels exactly one close after a failed OK, then clears the flag.
            if (!m_CheckValue)
            {
                e.Cancel = true;
                m_CheckValue = true;
            }
        }
    }
}
