/*
 * Lets the user choose which columns the H2500 report prints, and carries those choices to and
 * from the report condition. On load, UpdateItems fills the checked list once with keyed items
 * whose labels partly come from the company's SysInfo. UpdateItemCollection then sets each item's
 * check from the controller's current condition and passes a per-item flag derived from that
 * condition. OK copies every check back into the condition through SetOutputItemValue. The item
 * keys are plain strings repeated in the create, update and save methods, so a renamed key must
 * change in all three. The two extra check boxes are loaded and saved alongside the list.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// 出力項目選択ダイアログ
    /// </summary>
    internal partial class ItemSelectDialog : PelrinixItemSelectDialog
    {
        //--- フィールド ---
        /// <summary>項目を生成済みか</summary>
        private bool m_ItemCreated;

        /// <summary>コントローラ</summary>
        private readonly ReportController m_Controller;

        //--- プロパティ ---
        /// <summary>自社情報</summary>
        private BESysInfo SysInfo => this.m_Controller.SysInfo;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ItemSelectDialog(ReportController controller)
            : base()
        {
            // The designer controls are built before the controller is stored; nothing in
            // InitializeComponent reads m_Controller, and the list itself is filled later in
            // OnLoad.
            this.InitializeComponent();
            this.m_Controller = controller;
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // 項目情報の保持
            base.ClickOkButton();
            // The base handling runs first, then the checks are written into the condition
            // returned by CurrentCondition, the same property UpdateItemCollection reads on load.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 読込時の処理
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Items are filled and checked before base.OnLoad, so handlers of the Load event
            // already see the populated list.
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// 項目の更新
        /// </summary>
        private void UpdateItems()
        {
            // m_ItemCreated is set inside CreateOutputItemCollection, so a second load adds no
            // duplicate items; an override of that method must set the flag too.
            if (this.m_ItemCreated == false)
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            // Runs on every load, so the checks follow CurrentCondition even when the items
            // already exist.
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力対象項目を生成する
        /// </summary>
        /// <returns>出力対象項目リスト</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set before the list is built, so it is already true by the time
            // UpdateItems adds the items.
            this.m_ItemCreated = true;
            var itemCollection = new List<PelrinixListBoxItem>();

            // 入数・箱数
            var irisuHakosu = this.SysInfo.IrisuMei + "・" + this.SysInfo.HakosuMei;

            // Keys are what UpdateItemCollection and SetOutputItemValue look up; labels for
            // configurable fields come from SysInfo, so their text follows the company's own
            // naming.
            itemCollection.Add(new PelrinixListBoxItem("Keteibi", "決定日"));

            itemCollection.Add(new PelrinixListBoxItem("Bumon_Tantousya", "部門・担当"));
            itemCollection.Add(new PelrinixListBoxItem("SokoCode", "倉庫"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));
            itemCollection.Add(new PelrinixListBoxItem("TaniKubun", "単位区分"));

            // The label joins the two configured names with "・", e.g. names A and B give "A・B".
            itemCollection.Add(new PelrinixListBoxItem("Irisu_Hakosu", irisuHakosu));

            itemCollection.Add(new PelrinixListBoxItem("Tani", this.SysInfo.TaniMei));
            itemCollection.Add(new PelrinixListBoxItem("TaniKubun1Suryo_Tani", this.SysInfo.TaniKubun1Mei + "数量・" + this.SysInfo.TaniMei));
            itemCollection.Add(new PelrinixListBoxItem("ZeikomiKingakuMark", "税込金額に「*」印"));
            itemCollection.Add(new PelrinixListBoxItem("ZeiRitsu", "税率"));
            itemCollection.Add(new PelrinixListBoxItem("Syohizei", "消費税"));
            itemCollection.Add(new PelrinixListBoxItem("HyojunKakaku", "標準価格"));

            itemCollection.Add(new PelrinixListBoxItem("Genka", "原価"));
            itemCollection.Add(new PelrinixListBoxItem("ZeikomiGenkaMark", "税込原価に「*」印"));
            itemCollection.Add(new PelrinixListBoxItem("GenkaZeiRitsu", "原価税率"));
            itemCollection.Add(new PelrinixListBoxItem("Ararieki", "粗利益"));
            itemCollection.Add(new PelrinixListBoxItem("Riekiritsu", "利益率"));

            itemCollection.Add(new PelrinixListBoxItem("BaiTanka", "売単価"));
            itemCollection.Add(new PelrinixListBoxItem("BaikaKingaku", "売価金額"));

            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku1", this.SysInfo.SyohinKomoku1Mei));
            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku2", this.SysInfo.SyohinKomoku2Mei));
            itemCollection.Add(new PelrinixListBoxItem("SyohinKomoku3", this.SysInfo.SyohinKomoku3Mei));

            itemCollection.Add(new PelrinixListBoxItem("UriageKomoku1", this.SysInfo.UriageKomoku1Mei));
            itemCollection.Add(new PelrinixListBoxItem("UriageKomoku2", this.SysInfo.UriageKomoku2Mei));
            itemCollection.Add(new PelrinixListBoxItem("UriageKomoku3", this.SysInfo.UriageKomoku3Mei));

            itemCollection.Add(new PelrinixListBoxItem("Biko", "備考"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei));
            itemCollection.Add(new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei));
            itemCollection.Add(new PelrinixListBoxItem("Color", this.SysInfo.ColorMei));
            itemCollection.Add(new PelrinixListBoxItem("Size", this.SysInfo.SizeMei));
            itemCollection.Add(new PelrinixListBoxItem("Yokencode", "要件"));
            //新規項目 2013/07/23
            itemCollection.Add(new PelrinixListBoxItem("MitsumoriNo2", this.SysInfo.MitsumoriNo2Mei));
            //プロジェクト項目 2013/10/22
            itemCollection.Add(new PelrinixListBoxItem("ProjectCode", this.SysInfo.ProjectMei));
            return itemCollection;
        }

        /// <summary>
        /// 表示対象項目情報を更新する
        /// </summary>
        /// <param name="targetCondition">更新対象条件項目</param>
        protected virtual void UpdateItemCollection(BEH2500Condition targetCondition)
        {
            // A missing condition is an error here, whereas SetOutputItemValue quietly ignores
            // null.
            if (targetCondition == null)
                throw new BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");

            // 条件判定
            bool isMinasiBrank = (targetCondition.InjiTypeSyohin == false);
            //利益計算ユーザーの判定
            bool isArariekiUser = targetCondition.SysInfo.IsArariekiUser;
            //自社倉庫か
            bool isJisyaSoko = this.SysInfo.ZaikoKanri == RevOnOffType.On;
            // isMinasiBrank is true when InjiTypeSyohin is false and feeds only Yokencode and
            // ProjectCode. isJisyaSoko reads the controller's SysInfo, while isArariekiUser reads
            // the condition's own SysInfo. isSyohinMode needs Key2 to be the product key, e.g.
            // Key2 set to the trading-partner key passes false for SyohinCode.
            bool isSyohinMode = targetCondition.Key2 == KomokuID.Syohin;

            // 更新処理
            this.UpdateItem("Keteibi", targetCondition.IsKeteibi, true);
            // Each call takes the key, the stored check state and a flag; items given true are
            // unconditional, the others use the flags computed above.
            this.UpdateItem("Bumon_Tantousya", targetCondition.IsBmnTan, true);
            this.UpdateItem("SokoCode", targetCondition.IsSoko, isJisyaSoko);
            this.UpdateItem("SyohinCode", targetCondition.IsScd, isSyohinMode);
            this.UpdateItem("TaniKubun", targetCondition.IsTaniKubun, true);

            this.UpdateItem("Irisu_Hakosu", targetCondition.IsIriHako, true);
            this.UpdateItem("Tani", targetCondition.IsTani,true);
            this.UpdateItem("TaniKubun1Suryo_Tani", targetCondition.IsTaniKubun1SuryoTani, true);
            this.UpdateItem("ZeikomiKingakuMark", targetCondition.IsZeikomiKingakuMark, true);
            this.UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, true);
            this.UpdateItem("Syohizei", targetCondition.IsZei, true);
            this.UpdateItem("HyojunKakaku", targetCondition.IsHyo, true);

            // All five profit items depend on isArariekiUser, matching the columns
            // LayoutEditorH2500Syohin hides for users without that flag.
            this.UpdateItem("Genka", targetCondition.IsGenka, isArariekiUser);
            // The tax-included cost mark also depends on the stored Genka choice; when the user
            // later toggles Genka, the CheckedChanged handler recomputes it from the live check.
            this.UpdateItem("ZeikomiGenkaMark", targetCondition.IsZeikomiGenkaMark, isArariekiUser && targetCondition.IsGenka);
            this.UpdateItem("GenkaZeiRitsu", targetCondition.IsGenkaZeiRitsu, isArariekiUser);
            this.UpdateItem("Ararieki", targetCondition.IsArari, isArariekiUser);
            this.UpdateItem("Riekiritsu", targetCondition.IsRitsu, isArariekiUser);

            this.UpdateItem("BaiTanka", targetCondition.IsBaitan, true);
            this.UpdateItem("BaikaKingaku", targetCondition.IsBaika, true);

            this.UpdateItem("SyohinKomoku1", targetCondition.IsSKomoku1, true);
            this.UpdateItem("SyohinKomoku2", targetCondition.IsSKomoku2, true);
            this.UpdateItem("SyohinKomoku3", targetCondition.IsSKomoku3, true);

            this.UpdateItem("UriageKomoku1", targetCondition.IsUKomoku1, true);
            this.UpdateItem("UriageKomoku2", targetCondition.IsUKomoku2, true);
            this.UpdateItem("UriageKomoku3", targetCondition.IsUKomoku3, true);

            this.UpdateItem("Biko", targetCondition.IsBiko, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
            // Yokencode and ProjectCode take isMinasiBrank as their flag, so both follow
            // InjiTypeSyohin being false.
            this.UpdateItem("Yokencode", targetCondition.IsYoken, isMinasiBrank);

            //新規項目修正 2013/07/23
            this.UpdateItem("MitsumoriNo2", targetCondition.IsMitNo2, true);
            //プロジェクト項目 2013/10/22
            this.UpdateItem("ProjectCode", targetCondition.IsProject, isMinasiBrank);

            // The extra check boxes are set from the condition; the tax-rate breakdown is usable
            // only while tax rate is checked, here as in the tax-rate check change.
            this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = this.GetItemChecked("ZeiRitsu");
            // Enabled is read from the list just updated above, so this must stay after the
            // ZeiRitsu UpdateItem call; Checked comes from the stored condition even when the box
            // ends up disabled.
            this.CheckBoxZeiRitsuBetsuUchiwake.Checked = targetCondition.IsZeiRitsuBetsuUchiwake;
            this.CheckBoxGokei.Checked = targetCondition.IsGokei;
        }

        /// <summary>
        /// 指定の条件項目にチェック項目情報を設定する
        /// </summary>
        /// <param name="condition">条件</param>
        protected virtual void SetOutputItemValue(BEH2500Condition condition)
        {
            // With no condition, OK saves nothing and raises no error.
            if (condition == null)
                return;

            // Every key read here must match one added in CreateOutputItemCollection; states are
            // written as checked, whatever flag UpdateItemCollection passed for the item.
            condition.IsKeteibi = this.GetItemChecked("Keteibi");
            condition.IsBmnTan = this.GetItemChecked("Bumon_Tantousya");
            condition.IsSoko = this.GetItemChecked("SokoCode");
            condition.IsScd = this.GetItemChecked("SyohinCode");
            condition.IsTaniKubun = this.GetItemChecked("TaniKubun");

            condition.IsIriHako = this.GetItemChecked("Irisu_Hakosu");
            condition.IsTani = this.GetItemChecked("Tani");
            condition.IsTaniKubun1SuryoTani = this.GetItemChecked("TaniKubun1Suryo_Tani");
            condition.IsZeikomiKingakuMark = this.GetItemChecked("ZeikomiKingakuMark");
            condition.IsZeiRitsu = this.GetItemChecked("ZeiRitsu");
            condition.IsZei = this.GetItemChecked("Syohizei");
            condition.IsHyo = this.GetItemChecked("HyojunKakaku");

            condition.IsGenka = this.GetItemChecked("Genka");
            condition.IsZeikomiGenkaMark = this.GetItemChecked("ZeikomiGenkaMark");
            condition.IsGenkaZeiRitsu = this.GetItemChecked("GenkaZeiRitsu");
            condition.IsArari = this.GetItemChecked("Ararieki");
            condition.IsRitsu = this.GetItemChecked("Riekiritsu");

            condition.IsBaitan = this.GetItemChecked("BaiTanka");
            condition.IsBaika = this.GetItemChecked("BaikaKingaku");

            condition.IsSKomoku1 = this.GetItemChecked("SyohinKomoku1");
            condition.IsSKomoku2 = this.GetItemChecked("SyohinKomoku2");
            condition.IsSKomoku3 = this.GetItemChecked("SyohinKomoku3");

            condition.IsUKomoku1 = this.GetItemChecked("UriageKomoku1");
            condition.IsUKomoku2 = this.GetItemChecked("UriageKomoku2");
            condition.IsUKomoku3 = this.GetItemChecked("UriageKomoku3");

            condition.IsBiko = this.GetItemChecked("Biko");
            condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            condition.IsKikaku = this.GetItemChecked("Kikaku");
            condition.IsColor = this.GetItemChecked("Color");
            condition.IsSize = this.GetItemChecked("Size");
            condition.IsYoken = this.GetItemChecked("Yokencode");

            //新規項目修正 2013/07/23
            condition.IsMitNo2 = this.GetItemChecked("MitsumoriNo2");

            //プロジェクト項目 2013/10/22
            condition.IsProject = this.GetItemChecked("ProjectCode");

            // The extra boxes are saved by their Checked value even when disabled, e.g. the
            // breakdown stays true if ZeiRitsu was unchecked after the box had been checked.
            condition.IsZeiRitsuBetsuUchiwake = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
            condition.IsGokei = this.CheckBoxGokei.Checked;
        }

        /// <summary>
        /// 項目にチェックがついたときの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e)
        {
            // 原価にチェックがついた場合は原価税込有無の制御を行う。
            if (e.ChangedItem.Key == "Genka")
            {
                // Uses the controller's SysInfo and the current Genka check, so unchecking Genka
                // at once turns the mark item's flag false.
                this.UpdateItem("ZeikomiGenkaMark", 
                    this.m_Controller.SysInfo.IsArariekiUser && this.GetItemChecked("Genka"));
            }
            // 税率にチェックがついた場合は税率別内訳の制御を行う。
            if (e.ChangedItem.Key == "ZeiRitsu")
            {
                // Keeps the breakdown box's enabled state tied to the ZeiRitsu check, the same
                // rule UpdateItemCollection applies at load.
                this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = this.GetItemChecked("ZeiRitsu");
            }
        }
    }
}
