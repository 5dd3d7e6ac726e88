/*
 * Lets the user pick which quantity, amount, profit and attribute columns a report outputs, and
 * whether amounts are shown tax-excluded or tax-included, reading and writing the controller's
 * CurrentCondition. On load the named list items are built once, then each item's checked state
 * and third UpdateItem argument are set from the condition and SysInfo, and the radio button is
 * set from InKomiFlg. On OK, CheckErr requires at least one gated item to be checked. If that
 * fails, a warning is shown and m_CheckValue makes the FormClosing handler cancel the next close
 * once. Otherwise the radio choice and every item's checked state are written back into the same
 * condition object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// 商品別得意先別月別売上帳の出力項目の選択ダイアログ
    /// </summary>
    partial class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        #region メンバ変数
        /// <summary>
        /// Set inside CreateOutputItemCollection, so UpdateItems adds list items only on the first
        /// load; later loads only refresh checks and flags.
        /// </summary>
        private bool m_ItemCreated = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// Source of CurrentCondition, Title and SysInfo; nearly every method below dereferences
        /// it, so it must be non-null before the form loads or OK is clicked.
        /// </summary>
        public ReportController m_Controller { get; set; }

        /// <summary>
        /// システム情報
        /// </summary>
        private BESysInfo SysInfo
        {
            // Read through on each access, so several item captions in CreateOutputItemCollection
            // and all SysInfo gates come from the controller's current SysInfo.
            get { return this.m_Controller.SysInfo; }
        }
        #endregion

        #region コンストラクタ
        public ItemSelectDialog(ReportController controller)
        {
            // The designer code builds the tax radio button and hooks FormClosing before the
            // controller is stored; nothing in InitializeComponent reads m_Controller.
            InitializeComponent();
            this.m_Controller = controller;
        }
        #endregion

        #region ボタンクリックイベント
        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private bool m_CheckValue = true;
        /// <summary>
        /// m_CheckValue above is cleared only here, on a failed check, and read by
        /// ItemSelectDialog_FormClosing, which cancels that one close and then resets it to true.
        /// </summary>
        protected override void ClickOkButton()
        {
            if (!this.CheckErr())
            {
                // Returning before base.ClickOkButton leaves the condition untouched: neither
                // InKomiFlg nor any item flag is written when validation fails.
                MessageBox.Show(this, "出力項目の指定が正しくありません。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_CheckValue = false;
                return;
            }
            
            base.ClickOkButton();
            // Maps radio position straight to the enum: the first item gives 0 and the second 1,
            // so the InKomiFlg values must follow the designer's item order (tax-excluded, then
            // tax-included); UpdateItems makes the reverse cast on load.
            this.m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)this.MultiRadioButtonZei.SelectedIndex;

            //チェックを保存
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }
        #endregion

        #region ロードイベント
        /// <summary>
        /// ロード時（アイテムをロードする）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Items are filled before base.OnLoad, so handlers of the Load event already see the
            // populated, checked list.
            this.UpdateItems();
            base.OnLoad(e);
        }
        private void UpdateItems()
        {
            if (!this.m_ItemCreated)
            {
                // The guard prevents duplicate entries when the same dialog instance is loaded
                // again; CreateOutputItemCollection itself sets the flag.
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
   
            }

            // Inverse of the cast in ClickOkButton: an InKomiFlg whose value is 1 selects the
            // second radio item.
            this.MultiRadioButtonZei.SelectedIndex = (int)this.m_Controller.CurrentCondition.InKomiFlg;

            // Runs on every load, so the checks always reflect the condition as it is when the
            // dialog opens, including changes made since it was last shown.
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }
        #endregion

        #region 項目関連メソッド
        /// <summary>
        /// 出力項目のコレクションを生成する
        /// </summary>
        /// <returns>出力項目のコレクション</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The keys below are the names that UpdateItemCollection, SetOutputItemValue and
            // CheckErr look items up by, so all four places must use identical strings.
            this.m_ItemCreated = true;

            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("Syukasu", "出荷数"),
                new PelrinixListBoxItem("Henpinsu", "返品数"),
                new PelrinixListBoxItem("JunUriagesu", "純売上数"),
                new PelrinixListBoxItem("KariNohinsu", "仮納品数"),
                new PelrinixListBoxItem("Uriagedaka", "売上高"),
                new PelrinixListBoxItem("Henpindaka", "返品高"),
                new PelrinixListBoxItem("Nebikidaka", "値引高"),
                new PelrinixListBoxItem("ZatsuUriagedaka", "雑売上高"),
                new PelrinixListBoxItem("JunUriagedaka", "純売上高"),
                new PelrinixListBoxItem("Syozapi", "諸雑費"),
                new PelrinixListBoxItem("TorihikiGokei", "取引合計"),
                new PelrinixListBoxItem("Syohizei", "消費税"),
                new PelrinixListBoxItem("HeikinBaika", "平均売価"),
                new PelrinixListBoxItem("Genka", "原価"),
                new PelrinixListBoxItem("Ararieki", "粗利益"),
                new PelrinixListBoxItem("Riekiritsu", "利益率"),

                new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei),
                new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei),
                new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei),
                new PelrinixListBoxItem("UriageKomoku1", SysInfo.UriageKomoku1Mei),
                new PelrinixListBoxItem("UriageKomoku2", SysInfo.UriageKomoku2Mei),
                new PelrinixListBoxItem("UriageKomoku3", SysInfo.UriageKomoku3Mei),
                
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei)
            };
        }

        /// <summary>
        /// 出力項目のアイテムを設定する
        /// </summary>
        /// <param name="targetCondition">集計条件</param>
       protected virtual void UpdateItemCollection(BEH4B00Condition targetCondition)
        {
            // InjiTypeSyohin splits items into two exclusive groups: quantity items and
            // HeikinBaika get it as their third UpdateItem argument, while ZatsuUriagedaka,
            // JunUriagedaka and Syozapi get its negation.
            var isCountVisible = targetCondition.InjiTypeSyohin;            // 数量表示フラグ
            var isArariekiVisible = this.SysInfo.IsArariekiUser;    // 粗利益表示フラグ

            var isScdEnabled = false;
            // The product code item needs both conditions; for example, Key3 set to the product
            // code key with InjiTypeSyohin false passes false for SyohinCode, while
            // isSyohinMei2Enabled below is still true.
            if (targetCondition.InjiTypeSyohin
             && targetCondition.Key3 == KomokuID.Key3SyohinScd)
            {
                isScdEnabled = true;
            }

            // Each of the six user-defined product and sales items is gated by its own SysInfo
            // Gokei switch being On.
            var isSyohinKomoku1 = (this.SysInfo.SyohinKomoku1Gokei == OnOffType.On);
            var isSyohinKomoku2 = (this.SysInfo.SyohinKomoku2Gokei == OnOffType.On);
            var isSyohinKomoku3 = (this.SysInfo.SyohinKomoku3Gokei == OnOffType.On);
            var isUriageKomoku1 = (this.SysInfo.UriageKomoku1Gokei == OnOffType.On);
            var isUriageKomoku2 = (this.SysInfo.UriageKomoku2Gokei == OnOffType.On);
            var isUriageKomoku3 = (this.SysInfo.UriageKomoku3Gokei == OnOffType.On);

            var isSyohinMei2Enabled = false;
            if (targetCondition.Key3 == KomokuID.Key3SyohinScd)
            {
                isSyohinMei2Enabled = true;
            }

            // The second argument is the saved flag from the condition and the third is the flag
            // computed above; each key must match one created in CreateOutputItemCollection.
            base.UpdateItem("SyohinCode", targetCondition.IsScd, isScdEnabled);
            base.UpdateItem("Syukasu", targetCondition.IsSyukaSu, isCountVisible);
            base.UpdateItem("Henpinsu", targetCondition.IsHenpinSu, isCountVisible);
            base.UpdateItem("JunUriagesu", targetCondition.IsJunUriageSu, isCountVisible);

            //仮伝・伝区データがある場合は必ずにする！
            if (targetCondition.IsDenkuGoto || targetCondition.IsKariNohin)
            {
                // When IsDenkuGoto or IsKariNohin is set, the item is passed true with false as
                // the third argument, whatever IsKariNohinsu holds; the layout editor hides
                // ColKariNohinsu in the same case.
                base.UpdateItem("KariNohinsu", true, false);
            }
            else
            {
                base.UpdateItem("KariNohinsu", targetCondition.IsKariNohinsu, isCountVisible);
            }

            // Uriagedaka, Henpindaka, Nebikidaka, TorihikiGokei and Syohizei always get true as
            // the third argument, independent of any setting.
            base.UpdateItem("Uriagedaka", targetCondition.IsUriage, true);
            base.UpdateItem("Henpindaka", targetCondition.IsHenpin, true);
            base.UpdateItem("Nebikidaka", targetCondition.IsTeiseiNebiki, true);
            base.UpdateItem("ZatsuUriagedaka", targetCondition.IsZatsuUriage, !isCountVisible);
            base.UpdateItem("JunUriagedaka", targetCondition.IsJunUriage, !isCountVisible);
            base.UpdateItem("Syozapi", targetCondition.IsSyozapi, !isCountVisible);
            base.UpdateItem("TorihikiGokei", targetCondition.IsTorihikiGokei, true);
            base.UpdateItem("Syohizei", targetCondition.IsSyohizei, true);
            base.UpdateItem("HeikinBaika", targetCondition.IsHeikinBaika, isCountVisible);
            // The three profit items depend only on SysInfo.IsArariekiUser, not on anything in the
            // condition.
            base.UpdateItem("Genka", targetCondition.IsGenka, isArariekiVisible);
            base.UpdateItem("Ararieki", targetCondition.IsArarieki, isArariekiVisible);
            base.UpdateItem("Riekiritsu", targetCondition.IsRiekiritsu, isArariekiVisible);

            base.UpdateItem("SyohinKomoku1", targetCondition.IsSyohinKomoku1, isSyohinKomoku1);
            base.UpdateItem("SyohinKomoku2", targetCondition.IsSyohinKomoku2, isSyohinKomoku2);
            base.UpdateItem("SyohinKomoku3", targetCondition.IsSyohinKomoku3, isSyohinKomoku3);
            base.UpdateItem("UriageKomoku1", targetCondition.IsUriageKomoku1, isUriageKomoku1);
            base.UpdateItem("UriageKomoku2", targetCondition.IsUriageKomoku2, isUriageKomoku2);
            base.UpdateItem("UriageKomoku3", targetCondition.IsUriageKomoku3, isUriageKomoku3);

            // SyohinMei2, Kikaku, Color and Size share one flag that is true only when Key3 is the
            // product code key.
            base.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isSyohinMei2Enabled);
            base.UpdateItem("Kikaku", targetCondition.IsKikaku, isSyohinMei2Enabled);
            base.UpdateItem("Color", targetCondition.IsColor, isSyohinMei2Enabled);
            base.UpdateItem("Size", targetCondition.IsSize, isSyohinMei2Enabled);
        }

        /// <summary>
        /// 出力項目の設定を集計条件に渡す
        /// </summary>
        /// <param name="itemCondition">集計条件</param>
        protected virtual void SetOutputItemValue(BEH4B00Condition itemCondition)
        {
            // A null condition leaves every flag unsaved instead of throwing.
            if (itemCondition == null)
            {
                return;
            }

            // Every item is read back, including ones passed false as the third argument in
            // UpdateItemCollection, so their checked state is stored in the condition as well.
            itemCondition.IsScd = base.GetItemChecked("SyohinCode");
            itemCondition.IsSyukaSu = base.GetItemChecked("Syukasu"); 
            itemCondition.IsHenpinSu = base.GetItemChecked("Henpinsu");
            itemCondition.IsJunUriageSu = base.GetItemChecked("JunUriagesu");
            itemCondition.IsKariNohinsu = base.GetItemChecked("KariNohinsu");
            itemCondition.IsUriage = base.GetItemChecked("Uriagedaka");
            itemCondition.IsHenpin = base.GetItemChecked("Henpindaka");
            itemCondition.IsTeiseiNebiki = base.GetItemChecked("Nebikidaka");
            itemCondition.IsZatsuUriage = base.GetItemChecked("ZatsuUriagedaka");
            itemCondition.IsJunUriage = base.GetItemChecked("JunUriagedaka");
            itemCondition.IsSyozapi = base.GetItemChecked("Syozapi");
            itemCondition.IsTorihikiGokei = base.GetItemChecked("TorihikiGokei");
            itemCondition.IsSyohizei = base.GetItemChecked("Syohizei");
            itemCondition.IsHeikinBaika = base.GetItemChecked("HeikinBaika");
            itemCondition.IsGenka = base.GetItemChecked("Genka");
            itemCondition.IsArarieki = base.GetItemChecked("Ararieki");
            itemCondition.IsRiekiritsu = base.GetItemChecked("Riekiritsu");

            itemCondition.IsSyohinKomoku1 = base.GetItemChecked("SyohinKomoku1");
            itemCondition.IsSyohinKomoku2 = base.GetItemChecked("SyohinKomoku2");
            itemCondition.IsSyohinKomoku3 = base.GetItemChecked("SyohinKomoku3");
            itemCondition.IsUriageKomoku1 = base.GetItemChecked("UriageKomoku1");
            itemCondition.IsUriageKomoku2 = base.GetItemChecked("UriageKomoku2");
            itemCondition.IsUriageKomoku3 = base.GetItemChecked("UriageKomoku3");

            itemCondition.IsSyohinMei2 = base.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = base.GetItemChecked("Kikaku");
            itemCondition.IsColor = base.GetItemChecked("Color");
            itemCondition.IsSize = base.GetItemChecked("Size");
        }

        /// <summary>
        /// 出力可能な項目が一つ以上選択されているか判定する
        /// </summary>
        /// <returns>選択されている場合true</returns>
        private bool CheckErr()
        {
            //数量関係
            var isCountVisible = m_Controller.CurrentCondition.InjiTypeSyohin;
            // The same gates as in UpdateItemCollection are recomputed, so an item counts only
            // when it is checked and its gate is open; for example, with InjiTypeSyohin true, a
            // checked JunUriagedaka alone fails.
            var isArariekiVisible = this.SysInfo.IsArariekiUser;

            // SyohinCode and the SyohinMei2, Kikaku, Color and Size items are never tested, so
            // checking only those fails validation.
            if (isCountVisible && GetItemChecked("Syukasu"))
            {
                return true;
            }
            if (isCountVisible && GetItemChecked("Henpinsu"))
            {
                return true;
            }
            if (isCountVisible && GetItemChecked("JunUriagesu"))
            {
                return true;
            }
            // A KariNohinsu check forced by IsDenkuGoto or IsKariNohin counts here only while
            // InjiTypeSyohin is true.
            if (isCountVisible && GetItemChecked("KariNohinsu"))
            {
                return true;
            }

            //売上高関連
            if (GetItemChecked("Uriagedaka"))
            {
                return true;
            }
            if (GetItemChecked("Henpindaka"))
            {
                return true;
            }
            if (GetItemChecked("Nebikidaka"))
            {
                return true;
            }
            if (!isCountVisible && GetItemChecked("ZatsuUriagedaka"))
            {
                return true;
            }
            if (!isCountVisible && GetItemChecked("JunUriagedaka"))
            {
                return true;
            }
            if (!isCountVisible && GetItemChecked("Syozapi"))
            {
                return true;
            }
            if (GetItemChecked("TorihikiGokei"))
            {
                return true;
            }
            if (GetItemChecked("Syohizei"))
            {
                return true;
            }
            if (isCountVisible && GetItemChecked("HeikinBaika"))
            {
                return true;
            }
            if (isArariekiVisible && GetItemChecked("Genka"))
            {
                return true;
            }
            if (isArariekiVisible && GetItemChecked("Ararieki"))
            {
                return true;
            }
            if (isArariekiVisible && GetItemChecked("Riekiritsu"))
            {
                return true;
            }


            //商品項目
            if (this.SysInfo.SyohinKomoku1Gokei == OnOffType.On && GetItemChecked("SyohinKomoku1"))
            {
                return true;
            }
            if (this.SysInfo.SyohinKomoku2Gokei == OnOffType.On && GetItemChecked("SyohinKomoku2"))
            {
                return true;
            }
            if (this.SysInfo.SyohinKomoku3Gokei == OnOffType.On && GetItemChecked("SyohinKomoku3"))
            {
                return true;
            }

            //売上項目
            if (this.SysInfo.UriageKomoku1Gokei == OnOffType.On && GetItemChecked("UriageKomoku1"))
            {
                return true;
            }
            if (this.SysInfo.UriageKomoku2Gokei == OnOffType.On && GetItemChecked("UriageKomoku2"))
            {
                return true;
            }
            if (this.SysInfo.UriageKomoku3Gokei == OnOffType.On && GetItemChecked("UriageKomoku3"))
            {
                return true;
            }

            // Reached only when no checked item with an open gate was found; ClickOkButton then
            // shows the warning and blocks the close.
            return false;

        }
        #endregion

        #region おまじない
        /// <summary>
        /// OKボタンがクリックされたかどうかチェックする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a rejected OK clears the flag, so closes not preceded by a failed check pass
            // through; the reset lets the following close succeed.
            if (!m_CheckValue)
            {
                e.Cancel = true;
                m_CheckValue = true;
            }
        }
        #endregion
    }
}
