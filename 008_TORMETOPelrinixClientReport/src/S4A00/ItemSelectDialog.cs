/*
 * Defines the dialog where the user picks which columns and totals a report outputs, and keeps
 * those choices in the controller's current condition between openings. On load, UpdateItems fills
 * the base list box once, using CreateOutputItemCollection, and then sets every item's check state
 * from the condition through UpdateItemCollection. When OK is clicked, SetOutputItemValue copies
 * the check states and the two extra check boxes back into that same condition object, so the next
 * load shows them again. The supplier label field and the tax-rate breakdown check box's Enabled
 * state both depend on the current condition, so they are recomputed on every load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;

using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 出力項目選択ダイアログ
    /// </summary>
    internal partial class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        #region 定数
        /// <summary>
        /// Label used when the condition's Key2 is ShukkaSakiCd; any other Key2 gives "直送先".
        /// CreateOutputItemCollection and UpdateItemCollection choose between the two in the same
        /// way.
        /// </summary>
        private const string TMS_NAME = "仕入先";
        #endregion

        #region フィールド
        /// <summary>
        /// Set by CreateOutputItemCollection itself. UpdateItems checks it so that a second load of
        /// the same instance does not add the whole item list again.
        /// </summary>
        private bool m_ItemCreated = false;
        /// <summary>
        /// Supplies both SysInfo, which holds the configurable item names and options, and
        /// CurrentCondition, which is read on load and overwritten on OK.
        /// </summary>
        private readonly ReportController m_Controller;
        #endregion

        #region プロパティ
        private BESysInfo SysInfo { get { return m_Controller.SysInfo; } }
        #endregion

        #region フィールド
        /// <summary>
        /// Combined labels built from SysInfo names each time the item collection is created. The
        /// entry-count/box-count label becomes the text of the Irisu_Hakosu item.
        /// </summary>
        private string m_IriHakoText = String.Empty;
        private string m_KikakuColorSizeText = String.Empty;
        /// <summary>
        /// Holds the label chosen last time. UpdateItemCollection passes it to UpdateItem as the
        /// old name before storing the new one.
        /// </summary>
        private string m_ShireName = String.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectDialog(ReportController controller): base()
        {
            // The designer part sets MaxItemCount to 20 on the dialog and the list box, and adds
            // the two total-related check boxes below the list.
            InitializeComponent();
            m_Controller = controller;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// OKボタンのクリック処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first. Only after it are the selections written into the
            // controller's condition.
            base.ClickOkButton();
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// Loadイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The items and check states have to be in place before base.OnLoad raises the Load
            // event and the form is shown.
            UpdateItems();
            base.OnLoad(e);
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 出力項目のリストボックスを更新します。
        /// </summary>
        private void UpdateItems()
        {
            // When the items already exist, only the check states are refreshed from the
            // condition.
            if (!m_ItemCreated)
            {
                // 出力可能な項目を項目リストに追加
                PelrinixListBoxItem[] items = CreateOutputItemCollection().ToArray();
                this.AddRangeListBoxItems(items);
            }

            // 前回指定の出力条件に基づいたビジネスエンティティの出力項目を各リストのチェック状態に反映
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
        #endregion

        #region protected virtual メソッド
        /// <summary>
        /// 出力項目の項目コレクションの作成を行います
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set at the start, so any later call to UpdateItems skips creation even
            // if it is reached through an override of this method.
            m_ItemCreated = true;
            List<PelrinixListBoxItem> itemCollection = new List<PelrinixListBoxItem>();

            // 規格・色・サイズ
            m_KikakuColorSizeText = SysInfo.KikakuMei + "・" + SysInfo.ColorMei + "・" + SysInfo.SizeMei;

            // 入数・箱数
            m_IriHakoText = SysInfo.IrisuMei + "・" + SysInfo.HakosuMei;
            // A Key2 other than ShukkaSakiCd picks "直送先". This mirrors the branch in
            // UpdateItemCollection.
            if (m_Controller.CurrentCondition.Key2 != KomokuID.ShukkaSakiCd)
            {
                m_ShireName = "直送先";
            }
            else
            {
                m_ShireName = TMS_NAME;
            }

            // リストボックスの項目名と備考
            itemCollection.Add(new PelrinixListBoxItem("Denku", "伝区"));
            itemCollection.Add(new PelrinixListBoxItem("Seisanbi", "精算日"));
            itemCollection.Add(new PelrinixListBoxItem("ChumonNo", "注文No"));
            itemCollection.Add(new PelrinixListBoxItem("Bumon_Tantousya", "部門・担当"));
            itemCollection.Add(new PelrinixListBoxItem("SokoCode", "倉庫"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));
            itemCollection.Add(new PelrinixListBoxItem("TaniKubun", "単位区分"));
            // The two lot items exist only when the lot option is on. UpdateItemCollection and
            // SetOutputItemValue check the same option, so they never touch these keys when the
            // option is off.
            if (SysInfo.LotOption == OnOffType.On)
            {
                itemCollection.Add(new PelrinixListBoxItem("LotNo", "ロットNo"));
                itemCollection.Add(new PelrinixListBoxItem("LotYukoKigen", "ロット期限"));
            }
            // Each item pairs a fixed key, which the other methods use for lookup, with a display
            // text. Several texts come from SysInfo, so they follow the names configured in the
            // system.
            itemCollection.Add(new PelrinixListBoxItem("Irisu_Hakosu", m_IriHakoText));
            itemCollection.Add(new PelrinixListBoxItem("Tani", SysInfo.TaniMei));
            // The label is composed. For example, a TaniKubun1Mei of "ケース" and a TaniMei of "単位"
            // give "ケース数量・単位".
            itemCollection.Add(new PelrinixListBoxItem("TaniKubun1Suryo_Tani", SysInfo.TaniKubun1Mei + "数量・" + SysInfo.TaniMei));
            itemCollection.Add(new PelrinixListBoxItem("ZeikomiKingakuMark", "税込金額に「*」印"));
            itemCollection.Add(new PelrinixListBoxItem("ZeiRitsu", "税率"));
            itemCollection.Add(new PelrinixListBoxItem("Syohizei", "消費税"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei));
            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei));
            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei));
            itemCollection.Add(new PelrinixListBoxItem("ShireKomoku1", SysInfo.ShireKomoku1Mei));
            itemCollection.Add(new PelrinixListBoxItem("ShireKomoku2", SysInfo.ShireKomoku2Mei));
            itemCollection.Add(new PelrinixListBoxItem("ShireKomoku3", SysInfo.ShireKomoku3Mei));
            itemCollection.Add(new PelrinixListBoxItem("Biko", "備考"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei));
            itemCollection.Add(new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei));
            itemCollection.Add(new PelrinixListBoxItem("Color", SysInfo.ColorMei));
            itemCollection.Add(new PelrinixListBoxItem("Size", SysInfo.SizeMei));
            itemCollection.Add(new PelrinixListBoxItem("Tekiyomei", "摘要"));
            itemCollection.Add(new PelrinixListBoxItem("ShireNo2", SysInfo.ShireNo2Mei));
            itemCollection.Add(new PelrinixListBoxItem("ProjectCode", SysInfo.ProjectMei));

            return itemCollection;
        }

        /// <summary>
        /// 項目コレクションの更新を行います
        /// </summary>
        /// <param name="targetCondition">更新対象の出力条件</param>
        protected virtual void UpdateItemCollection(BES4A00Condition targetCondition)
        {
            // A null condition throws here, because every line below reads from it.
            // SetOutputItemValue instead returns quietly on null.
            if (targetCondition == null)
            {
                throw new BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // The previous label is kept before m_ShireName is recomputed from Key2. Both are then
            // handed to the two-string UpdateItem overload.
            string oldName = m_ShireName;
            if (targetCondition.Key2 == KomokuID.ShukkaSakiCd)
            {
                m_ShireName = TMS_NAME;
            }
            else
            {
                m_ShireName = "直送先";
            }

            // リストボックスの項目名
            this.UpdateItem(oldName, m_ShireName);
            // 制限フラグ
            bool condMeisaiMeisho = (!targetCondition.InjiTypeSyohin);
            // Restriction flags: the warehouse item depends on inventory management being on, and
            // the product-code item depends on Key2 being Scd. condMeisaiMeisho above is true only
            // when InjiTypeSyohin is false.
            bool condSoko = (SysInfo.ZaikoKanri == RevOnOffType.On);
            bool condSCD = (targetCondition.Key2 == KomokuID.Scd);

            // The third argument is the restriction flag. Items passed true are unrestricted.
            // Seisanbi, Tekiyomei and ProjectCode use condMeisaiMeisho, SokoCode uses condSoko,
            // and SyohinCode uses condSCD.
            this.UpdateItem("Denku", targetCondition.IsDenku, true);
            this.UpdateItem("Seisanbi", targetCondition.IsSeisanbi, condMeisaiMeisho);
            this.UpdateItem("ChumonNo", targetCondition.IsChumonNo, true);
            this.UpdateItem("Bumon_Tantousya", targetCondition.IsBumonTanto, true);
            this.UpdateItem("SokoCode", targetCondition.IsSoko, condSoko);
            this.UpdateItem("SyohinCode", targetCondition.IsScd, condSCD);
            this.UpdateItem("TaniKubun", targetCondition.IsTaniKubun, true);
            // Same lot-option guard as in creation, so the update reaches only the keys that were
            // added.
            if (SysInfo.LotOption == OnOffType.On)
            {
                this.UpdateItem("LotNo", targetCondition.IsLotNo, true);
                this.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen, true);
            }
            this.UpdateItem("Irisu_Hakosu", targetCondition.IsIriHako, true);
            this.UpdateItem("Tani", targetCondition.IsTani, true);
            this.UpdateItem("TaniKubun1Suryo_Tani", targetCondition.IsTaniKubun1SuryoTani, true);
            this.UpdateItem("ZeikomiKingakuMark", targetCondition.IsZeikomiKingakuMark, true);
            this.UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, true);
            this.UpdateItem("Syohizei", targetCondition.IsSyohizei, true);
            this.UpdateItem("SyohinKomoku1", targetCondition.IsSyohinKomoku1, true);
            this.UpdateItem("SyohinKomoku2", targetCondition.IsSyohinKomoku2, true);
            this.UpdateItem("SyohinKomoku3", targetCondition.IsSyohinKomoku3, true);
            this.UpdateItem("ShireKomoku1", targetCondition.IsShireKomoku1, true);
            this.UpdateItem("ShireKomoku2", targetCondition.IsShireKomoku2, true);
            this.UpdateItem("ShireKomoku3", targetCondition.IsShireKomoku3, true);
            this.UpdateItem("Biko", targetCondition.IsBiko, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
            this.UpdateItem("Tekiyomei", targetCondition.IsTekiyo, condMeisaiMeisho);
            this.UpdateItem("ShireNo2", targetCondition.IsShireNo2, true);
            this.UpdateItem("ProjectCode", targetCondition.IsProject, condMeisaiMeisho);
            // Enabled follows the ZeiRitsu item here as well as in the check-change handler.
            CheckBoxZeiRitsuBetsuUchiwake.Enabled = GetItemChecked("ZeiRitsu");
            // The saved check state is restored even when the box has just been disabled because
            // ZeiRitsu is unchecked.
            CheckBoxZeiRitsuBetsuUchiwake.Checked = targetCondition.IsZeiRitsuBetsuUchiwake;
            CheckBoxGokei.Checked = targetCondition.IsGokei;
        }

        /// <summary>
        /// 出力項目をビジネスエンティティにセットする
        /// </summary>
        /// <param name="itemCondition">出力項目のセットを行う出力条件指示</param>
        protected virtual void SetOutputItemValue(BES4A00Condition itemCondition)
        {
            // A null condition leaves nothing to write. The dialog closes normally without an
            // error.
            if (itemCondition == null)
            {
                return;
            }

            itemCondition.IsDenku = GetItemChecked("Denku");
            itemCondition.IsSeisanbi = GetItemChecked("Seisanbi");
            itemCondition.IsChumonNo = GetItemChecked("ChumonNo");
            itemCondition.IsBumonTanto = GetItemChecked("Bumon_Tantousya");
            itemCondition.IsSoko = GetItemChecked("SokoCode");
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsTaniKubun = GetItemChecked("TaniKubun");
            // When the lot option is off, IsLotNo and IsLotYukoKigen keep whatever values the
            // condition already had.
            if (SysInfo.LotOption == OnOffType.On)
            {
                itemCondition.IsLotNo = GetItemChecked("LotNo");
                itemCondition.IsLotYukoKigen = GetItemChecked("LotYukoKigen");
            }
            itemCondition.IsIriHako = GetItemChecked("Irisu_Hakosu");
            itemCondition.IsTani = GetItemChecked("Tani");
            itemCondition.IsTaniKubun1SuryoTani = GetItemChecked("TaniKubun1Suryo_Tani");
            itemCondition.IsZeikomiKingakuMark = GetItemChecked("ZeikomiKingakuMark");
            itemCondition.IsZeiRitsu = GetItemChecked("ZeiRitsu");
            itemCondition.IsSyohizei = GetItemChecked("Syohizei");
            itemCondition.IsSyohinKomoku1 = GetItemChecked("SyohinKomoku1");
            itemCondition.IsSyohinKomoku2 = GetItemChecked("SyohinKomoku2");
            itemCondition.IsSyohinKomoku3 = GetItemChecked("SyohinKomoku3");
            itemCondition.IsShireKomoku1 = GetItemChecked("ShireKomoku1");
            itemCondition.IsShireKomoku2 = GetItemChecked("ShireKomoku2");
            itemCondition.IsShireKomoku3 = GetItemChecked("ShireKomoku3");
            itemCondition.IsBiko = GetItemChecked("Biko");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
            itemCondition.IsTekiyo = GetItemChecked("Tekiyomei");
            itemCondition.IsShireNo2 = GetItemChecked("ShireNo2");
            itemCondition.IsProject = GetItemChecked("ProjectCode");
            // The Checked value is copied as it stands, whether or not the box is currently
            // enabled.
            itemCondition.IsZeiRitsuBetsuUchiwake = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
            itemCondition.IsGokei = this.CheckBoxGokei.Checked;
        }
        #endregion
        #region イベントハンドラ
        /// <summary>
        /// Wired in the designer to the list box's CheckedChanged event. It runs on each item check
        /// change, and changes to items other than ZeiRitsu are ignored.
        /// </summary>
        private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e)
        {
            if (e.ChangedItem.Key == "ZeiRitsu")
            {
                // The tax-rate breakdown can be chosen only while the tax rate column is selected.
                // Its Enabled state is also set when the check states are loaded.
                this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = GetItemChecked("ZeiRitsu");
            }
        }
        #endregion
    }
}
