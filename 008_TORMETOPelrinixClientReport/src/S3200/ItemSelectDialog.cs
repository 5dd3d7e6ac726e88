/*
 * Lets the user pick which columns the order list prints, plus two options: the tax-rate breakdown
 * and the grand total. On each load the dialog fills its list once, then sets every check from the
 * controller's current condition. On OK it writes every check back into that same condition object
 * before closing, while Cancel writes nothing. The list keys tie the three steps together:
 * CreateOutputItemCollection, UpdateItemCollection and SetOutputItemValue must use the same 23
 * keys, each paired with the same condition property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 発注一覧表の出力項目の選択画面です。選んでいる印刷条件の出力項目を表示し、OK で印刷条件に戻します。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Supplies SysInfo for the item labels and CurrentCondition, which this dialog both reads
        /// and edits in place.
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>項目をリストに入れたら true（入れるのは一度だけです）</summary>
        private bool m_ItemCreated;

        /// <summary>「税率別内訳を出力する」と「総合計を出力する」（一覧の下、OK の上）</summary>
        private readonly TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake = new TormetoCheckBox() { Text = "税率別内訳を出力する(&B)", Location = new Point(12, 196), Size = new Size(180, 20) };
        /// <summary>
        /// The two checkboxes sit at y 196 and y 216, each 20 high, which leaves 6 pixels above the
        /// button row at y 242.
        /// </summary>
        private readonly TormetoCheckBox CheckBoxGokei = new TormetoCheckBox() { Text = "総合計を出力する(&C)", Location = new Point(12, 216), Size = new Size(180, 20) };

        /// <summary>
        /// 出力項目の選択画面を作ります。
        /// </summary>
        /// <param name="controller">発注一覧表コントローラー</param>
        public ItemSelectDialog(ReportController controller)
        {
            m_Controller = controller;
            this.Text = "出力項目の設定";
            this.Controls.Add(this.CheckBoxZeiRitsuBetsuUchiwake);
            this.Controls.Add(this.CheckBoxGokei);
            // The buttons are moved to x 12, 90 and 168 (a 78-pixel step) on one row below the
            // added checkboxes, inside a 252 by 276 client area.
            this.ClientSize = new Size(252, 276);
            this.ButtonOK.Location = new Point(12, 242);
            this.ButtonCancel.Location = new Point(90, 242);
            this.ButtonHelp.Location = new Point(168, 242);
        }

        /// <summary>
        /// Read through the controller on each access, so labels take whatever SysInfo holds when
        /// the list is first built.
        /// </summary>
        private BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }

        /// <summary>
        /// 表示する前に、項目と印刷条件のチェックを入れます。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The guard stops a reused dialog instance from adding the items again, so labels
            // taken from SysInfo stay as they were at first show.
            if (!m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
                m_ItemCreated = true;
            }
            // Checks are reset from the condition on every load, so the checks a user changed
            // before a Cancel do not carry into the next showing.
            this.UpdateItemCollection(m_Controller.CurrentCondition);
            base.OnLoad(e);
        }

        /// <summary>
        /// OK：チェックを印刷条件に入れて閉じます。
        /// </summary>
        protected override void ClickOkButton()
        {
            // The condition is written before base.ClickOkButton closes the dialog.
            this.SetOutputItemValue(m_Controller.CurrentCondition);
            base.ClickOkButton();
        }

        /// <summary>
        /// 出力項目の一覧です。キーは UpdateItemCollection・SetOutputItemValue と同じです。
        /// </summary>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Several labels come from SysInfo rather than fixed text; for example, IriHako joins
            // the case-quantity name and the box-count name with "・".
            return new List<PelrinixListBoxItem>()
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("BmnTan", "部門・担当者"),
                new PelrinixListBoxItem("Soko", "倉庫"),
                new PelrinixListBoxItem("TaniKubun", "単位区分"),
                new PelrinixListBoxItem("IriHako", SysInfo.IrisuMei + "・" + SysInfo.HakosuMei),
                new PelrinixListBoxItem("Tani", SysInfo.TaniMei),
                new PelrinixListBoxItem("HachuKingaku", "発注金額"),
                new PelrinixListBoxItem("ZeiRitsu", "税率"),
                new PelrinixListBoxItem("Syohizei", "消費税"),
                new PelrinixListBoxItem("NyukaMark", "入荷マーク"),
                new PelrinixListBoxItem("HachuZansu", "発注残数"),
                new PelrinixListBoxItem("HachuZandaka", "発注残高"),
                new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei),
                new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei),
                new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei),
                new PelrinixListBoxItem("ShireKomoku1", SysInfo.ShireKomoku1Mei),
                new PelrinixListBoxItem("ShireKomoku2", SysInfo.ShireKomoku2Mei),
                new PelrinixListBoxItem("ShireKomoku3", SysInfo.ShireKomoku3Mei),
                new PelrinixListBoxItem("Biko", "備考"),
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei),
            };
        }

        /// <summary>
        /// 印刷条件の出力項目をチェックに入れます。商品コードは仕入先別（明細が商品）のときだけ選べます。
        /// </summary>
        private void UpdateItemCollection(BES3200Condition condition)
        {
            // Only the third argument varies: every item passes true except SyohinCode, which
            // passes false when InjiTypeSyohin is set.
            this.UpdateItem("SyohinCode", condition.IsScd, !condition.InjiTypeSyohin);
            this.UpdateItem("BmnTan", condition.IsBmnTan, true);
            this.UpdateItem("Soko", condition.IsSoko, true);
            this.UpdateItem("TaniKubun", condition.IsTaniKubun, true);
            this.UpdateItem("IriHako", condition.IsIriHako, true);
            this.UpdateItem("Tani", condition.IsTani, true);
            this.UpdateItem("HachuKingaku", condition.IsHacKingaku, true);
            this.UpdateItem("ZeiRitsu", condition.IsZeiRitsu, true);
            this.UpdateItem("Syohizei", condition.IsZei, true);
            this.UpdateItem("NyukaMark", condition.IsNyukaMark, true);
            this.UpdateItem("HachuZansu", condition.IsHacZansu, true);
            this.UpdateItem("HachuZandaka", condition.IsHacZandaka, true);
            this.UpdateItem("SyohinKomoku1", condition.IsSKomoku1, true);
            this.UpdateItem("SyohinKomoku2", condition.IsSKomoku2, true);
            this.UpdateItem("SyohinKomoku3", condition.IsSKomoku3, true);
            this.UpdateItem("ShireKomoku1", condition.IsRKomoku1, true);
            this.UpdateItem("ShireKomoku2", condition.IsRKomoku2, true);
            this.UpdateItem("ShireKomoku3", condition.IsRKomoku3, true);
            this.UpdateItem("Biko", condition.IsBiko, true);
            this.UpdateItem("SyohinMei2", condition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", condition.IsKikaku, true);
            this.UpdateItem("Color", condition.IsColor, true);
            this.UpdateItem("Size", condition.IsSize, true);
            // These two options live outside the list, so they are set directly rather than by
            // key.
            this.CheckBoxZeiRitsuBetsuUchiwake.Checked = condition.IsZeiRitsuBetsuUchiwake;
            this.CheckBoxGokei.Checked = condition.IsGokei;
        }

        /// <summary>
        /// チェックを印刷条件に入れます。
        /// </summary>
        private void SetOutputItemValue(BES3200Condition condition)
        {
            // Several property names differ from the list keys (HachuKingaku to IsHacKingaku,
            // Syohizei to IsZei, ShireKomokuN to IsRKomokuN). Each pairing must match
            // UpdateItemCollection, or a check would load from one property and save to another.
            condition.IsScd = this.GetItemChecked("SyohinCode");
            condition.IsBmnTan = this.GetItemChecked("BmnTan");
            condition.IsSoko = this.GetItemChecked("Soko");
            condition.IsTaniKubun = this.GetItemChecked("TaniKubun");
            condition.IsIriHako = this.GetItemChecked("IriHako");
            condition.IsTani = this.GetItemChecked("Tani");
            condition.IsHacKingaku = this.GetItemChecked("HachuKingaku");
            condition.IsZeiRitsu = this.GetItemChecked("ZeiRitsu");
            condition.IsZei = this.GetItemChecked("Syohizei");
            condition.IsNyukaMark = this.GetItemChecked("NyukaMark");
            condition.IsHacZansu = this.GetItemChecked("HachuZansu");
            condition.IsHacZandaka = this.GetItemChecked("HachuZandaka");
            condition.IsSKomoku1 = this.GetItemChecked("SyohinKomoku1");
            condition.IsSKomoku2 = this.GetItemChecked("SyohinKomoku2");
            condition.IsSKomoku3 = this.GetItemChecked("SyohinKomoku3");
            condition.IsRKomoku1 = this.GetItemChecked("ShireKomoku1");
            condition.IsRKomoku2 = this.GetItemChecked("ShireKomoku2");
            condition.IsRKomoku3 = this.GetItemChecked("ShireKomoku3");
            condition.IsBiko = this.GetItemChecked("Biko");
            condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            condition.IsKikaku = this.GetItemChecked("Kikaku");
            condition.IsColor = this.GetItemChecked("Color");
            condition.IsSize = this.GetItemChecked("Size");
            // Both checkboxes are written back unconditionally, so an unchecked box sets its
            // option to false.
            condition.IsZeiRitsuBetsuUchiwake = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
            condition.IsGokei = this.CheckBoxGokei.Checked;
        }
    }
}
