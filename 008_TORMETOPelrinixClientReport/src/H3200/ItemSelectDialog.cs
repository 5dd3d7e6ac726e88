/*
 * Builds the output-item selection dialog for this report: a checked list of report columns whose
 * rows, labels and checks come from the controller's current BEH3200Condition and its system
 * information. On load, the rows are created once, then each row's check and a per-row flag are
 * copied from the condition; on OK, the row checks and two extra checkboxes are written back into
 * that same condition object. Row keys are plain strings shared by the methods that create, load
 * and save rows, so a key must match in all three places. A check-change handler keeps three
 * dependent settings in step while the dialog is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H3200 {
    // 覚書:H3200 移植漏れ
    /// <summary>
    /// H3200出力項目選択ダイアログのクラスです。<br />
    /// (PCAコンポーネント用)
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog {
        /// <summary>
        /// マスタ名「得意先」
        /// </summary>
        private const string TMS_NAME = "得意先";

        /// <summary>
        /// 出力項目値を更新するのに使用するフィールドです。
        /// </summary>
        private bool m_ItemCreated = false;

        /// <summary>
        /// 出力時に使用した条件コントローラのオブジェクトです。
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>
        /// システム情報
        /// </summary>
        private BESysInfo SysInfo { get { return m_Controller.SysInfo; } }

        /// <summary>
        /// Takes the report controller whose CurrentCondition is both read on load and written on
        /// OK.
        /// </summary>
        public ItemSelectDialog(ReportController controller) : base() {
            // This call is required by the designer.
            InitializeComponent();
            // SysInfo and CurrentCondition are read through this field, first in OnLoad, so it is
            // set here right after the designer controls are built.
            m_Controller = controller;
        }


        #region OK時の処理

        // 覚書:H3200 移植漏れ
        /// <summary>
        /// Okボタンがクリックされた時の処理です。
        /// </summary>
        protected override void ClickOkButton() {
            // The base OK handling runs first; the checks are then copied into the controller's
            // current condition, the same object UpdateItems loaded from, so the choices stay with
            // the controller after the dialog closes.
            base.ClickOkButton();

            // 値セット
            this.SetOutputItemValue(m_Controller.CurrentCondition);
        }

        #endregion

        #region フォーム初期化時の処理

        /// <summary>
        /// フォームがロードされた後の処理です。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            // Rows are filled and checked before the base load runs.
            this.UpdateItems();
            base.OnLoad(e);
        }
        #endregion

        /// <summary>
        /// 条件に対応した出力項目コレクションで出力項目のオブジェクトを更新します。
        /// </summary>
        private void UpdateItems() {
            // m_ItemCreated is set inside CreateOutputItemCollection, so rows are added to the
            // list box only the first time; a later call only refreshes checks and flags on the
            // existing rows.
            if (!m_ItemCreated) {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }
            // Runs on every call, including the first, so the checks always reflect the condition
            // as it is at load time.
            this.UpdateItemCollection(m_Controller.CurrentCondition);
        }

        #region 出力項目コレクションの生成

        // 覚書:H3200 移植漏れ
        /// <summary>
        /// 出力項目を生成して返します。
        /// </summary>
        /// <returns>出力項目コレクション</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection() {
            // Set before building so UpdateItems will not add a second copy of the rows.
            m_ItemCreated = true;

            // 出力項目コレクション
            var outputItemCollection = new List<PelrinixListBoxItem>();

            // The 入数/箱数 row label joins the two configured names with "・"; for example names "A"
            // and "B" give the label "A・B".
            m_IriHakoText = SysInfo.IrisuMei + "・" + SysInfo.HakosuMei;

            // 見積の場合は「得意先」→「直送先」に変更
            if (m_Controller.CurrentCondition.Key2 == KomokuID.TMS_C_MITUMORI) {
                // For the quotation report (Key2 equal to TMS_C_MITUMORI) the customer row is
                // labelled 直送先; for any other Key2 it uses TMS_NAME. UpdateItemCollection repeats
                // this choice and relabels the row on each load.
                m_TmsYmsName = "直送先";
            } else {
                m_TmsYmsName = TMS_NAME; ;
            }

            // Rows appear in the order they are added here, and each key string is looked up again
            // by UpdateItemCollection and SetOutputItemValue.
            outputItemCollection.Add(new PelrinixListBoxItem("MitsumoriNo", "見積No"));
            outputItemCollection.Add(new PelrinixListBoxItem("Bumon_Tantousya", "部門・担当"));
            outputItemCollection.Add(new PelrinixListBoxItem("SokoCode", "倉庫"));
            outputItemCollection.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));
            outputItemCollection.Add(new PelrinixListBoxItem("TaniKubun", "単位区分"));
            // Lot rows exist only when the lot option is on; the load and save methods test the
            // same flag, so they never address these keys when the rows are absent.
            if (SysInfo.LotOption == OnOffType.On) {
                outputItemCollection.Add(new PelrinixListBoxItem("LotNo", "ロットNo"));
                outputItemCollection.Add(new PelrinixListBoxItem("LotYukoKigen", "ロット期限"));
            }
            // Many labels below come from names held in system information rather than fixed text.
            outputItemCollection.Add(new PelrinixListBoxItem("Irisu_Hakosu", m_IriHakoText));
            outputItemCollection.Add(new PelrinixListBoxItem("Tani", SysInfo.TaniMei));
            outputItemCollection.Add(new PelrinixListBoxItem("TaniKubun1Suryo_Tani", SysInfo.TaniKubun1Mei + "受注数・" + SysInfo.TaniMei));
            outputItemCollection.Add(new PelrinixListBoxItem("JuchuKingaku", "受注金額"));
            outputItemCollection.Add(new PelrinixListBoxItem("ZeikomiKingakuMark", "税込金額に「*」印"));
            outputItemCollection.Add(new PelrinixListBoxItem("ZeiRitsu", "税率"));
            outputItemCollection.Add(new PelrinixListBoxItem("Syohizei", "消費税"));
            outputItemCollection.Add(new PelrinixListBoxItem("HyojunKakaku", "標準価格"));
            outputItemCollection.Add(new PelrinixListBoxItem("Genka", "原価"));
            outputItemCollection.Add(new PelrinixListBoxItem("ZeikomiGenkaMark", "税込原価に「*」印"));
            outputItemCollection.Add(new PelrinixListBoxItem("GenkaZeiRitsu", "原価税率"));
            outputItemCollection.Add(new PelrinixListBoxItem("Ararieki", "粗利益"));
            outputItemCollection.Add(new PelrinixListBoxItem("Riekiritsu", "利益率"));
            outputItemCollection.Add(new PelrinixListBoxItem("SyukaMark", "出荷マーク"));
            outputItemCollection.Add(new PelrinixListBoxItem("JuchuZansu", "受注残数"));
            outputItemCollection.Add(new PelrinixListBoxItem("TaniKubun1JuchuHachuZansu", SysInfo.TaniKubun1Mei + "受注残数"));
            outputItemCollection.Add(new PelrinixListBoxItem("JuchuZandaka", "受注残高"));
            outputItemCollection.Add(new PelrinixListBoxItem("BaiTanka", "売単価"));
            outputItemCollection.Add(new PelrinixListBoxItem("BaikaKingaku", "売価金額"));
            outputItemCollection.Add(new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("UriageKomoku1", SysInfo.UriageKomoku1Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("UriageKomoku2", SysInfo.UriageKomoku2Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("UriageKomoku3", SysInfo.UriageKomoku3Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("Biko", "備考"));
            outputItemCollection.Add(new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei));
            outputItemCollection.Add(new PelrinixListBoxItem("Color", SysInfo.ColorMei));
            outputItemCollection.Add(new PelrinixListBoxItem("Size", SysInfo.SizeMei));
            outputItemCollection.Add(new PelrinixListBoxItem("Tekiyocode", "摘要"));
            // The key stays TokuisakiCode while its label switches between 得意先 and 直送先.
            outputItemCollection.Add(new PelrinixListBoxItem("TokuisakiCode", m_TmsYmsName));
            outputItemCollection.Add(new PelrinixListBoxItem("JuchuNo2", SysInfo.JuchuNo2Mei));
            outputItemCollection.Add(new PelrinixListBoxItem("ProjectCode", SysInfo.ProjectMei));
            outputItemCollection.Add(new PelrinixListBoxItem("HachuMark", "発注マーク"));

            // The caller turns the list into an array and adds it to the list box in one call.
            return outputItemCollection;
        }
        #endregion

        #region 出力項目値の更新

        // 覚書:H3200 移植漏れ
        /// <summary>
        /// 出力項目コレクションの「checked」の値を更新します。
        /// </summary>
        /// <param name="targetCondition">対象条件コントローラ</param>
        protected virtual void UpdateItemCollection(BEH3200Condition targetCondition) {
            // Unlike SetOutputItemValue, which returns quietly on null, loading requires a
            // condition and throws.
            if (targetCondition == null) {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            //見積の場合は「得意先」→「直送先」に変更
            if (targetCondition.Key2== KomokuID.TMS_C_MITUMORI)
            {
                // Same label rule as in CreateOutputItemCollection, applied again so the label
                // follows the current condition's Key2.
                m_TmsYmsName = "直送先";
            }
            else
            {
                m_TmsYmsName = TMS_NAME;
            }

            // This overload sets only the row text; the same key gets its check and flag further
            // down.
            this.UpdateItem("TokuisakiCode", m_TmsYmsName);

            // 備考
            bool tekiyoFlag = targetCondition.InjiTypeSyohin == false;

            // 利益管理を行うフラグ
            bool arariAlFlg = SysInfo.IsArariekiUser;

            // 在庫管理
            var zaikoKaniFlg = SysInfo.ZaikoKanri == RevOnOffType.Off;

            // 製品コードの使用フラグ
            var useShohin = targetCondition.Key2 == KomokuID.TMS_C_JUCUHACYU_YOTEIHYO || targetCondition.Key2 == KomokuID.TMS_C_MITUMORI;

            // Each call passes the key, the check from the condition, and a flag that is true for
            // most rows and computed for the rest from the values above.
            this.UpdateItem("MitsumoriNo", targetCondition.IsMno, true);
            this.UpdateItem("Bumon_Tantousya", targetCondition.IsBmnTan, true);
            // The warehouse row's flag is true only when ZaikoKanri is RevOnOffType.Off.
            this.UpdateItem("SokoCode", targetCondition.IsSoko, zaikoKaniFlg);
            // The product code row's flag is true only for the Key2 values
            // TMS_C_JUCUHACYU_YOTEIHYO and TMS_C_MITUMORI.
            this.UpdateItem("SyohinCode", targetCondition.IsScd, useShohin);
            this.UpdateItem("TaniKubun", targetCondition.IsTaniKubun, true);
            // Same lot-option test as when the rows were created.
            if (SysInfo.LotOption == OnOffType.On) {
                base.UpdateItem("LotNo", targetCondition.IsLotNo, true);
                base.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen, true);
            }
            this.UpdateItem("Irisu_Hakosu", targetCondition.IsIriHako, true);
            this.UpdateItem("Tani", targetCondition.IsTani, true);
            this.UpdateItem("TaniKubun1Suryo_Tani", targetCondition.IsTaniKubun1JuchusuTani, true);
            this.UpdateItem("JuchuKingaku", targetCondition.IsJucKingaku, true);
            // The tax-included mark row's flag follows whether 受注金額 is checked in the condition;
            // the handler below keeps this in step when that row is toggled.
            this.UpdateItem("ZeikomiKingakuMark", targetCondition.IsZeikomiKingakuMark, targetCondition.IsJucKingaku);
            this.UpdateItem("ZeiRitsu", targetCondition.IsZeiRitsu, true);
            this.UpdateItem("Syohizei", targetCondition.IsZei, true);
            this.UpdateItem("HyojunKakaku", targetCondition.IsHyo, true);
            // Every cost and profit row gets IsArariekiUser as its flag; for example, when it is
            // false, 原価, 原価税率, 粗利益, 利益率 and the cost tax mark all receive false.
            this.UpdateItem("Genka", targetCondition.IsGenka, arariAlFlg);
            // This mark needs both conditions; for example, IsArariekiUser true with IsGenka false
            // gives false.
            this.UpdateItem("ZeikomiGenkaMark", targetCondition.IsZeikomiGenkaMark, arariAlFlg && targetCondition.IsGenka);
            this.UpdateItem("GenkaZeiRitsu", targetCondition.IsGenkaZeiRitsu, arariAlFlg);
            this.UpdateItem("Ararieki", targetCondition.IsArari, arariAlFlg);
            this.UpdateItem("Riekiritsu", targetCondition.IsRitu, arariAlFlg);
            this.UpdateItem("SyukaMark", targetCondition.IsNMark, true);
            this.UpdateItem("JuchuZansu", targetCondition.IsJucZansu, true);
            this.UpdateItem("TaniKubun1JuchuHachuZansu", targetCondition.IsTaniKubun1JucZansu, true);
            this.UpdateItem("JuchuZandaka", targetCondition.IsJucZandaka, true);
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
            // tekiyoFlag, true only when InjiTypeSyohin is false, is the flag for 摘要, the customer
            // row and the project row.
            this.UpdateItem("Tekiyocode", targetCondition.IsTekiyo, tekiyoFlag);
            this.UpdateItem("TokuisakiCode", targetCondition.IsYms, tekiyoFlag);
            this.UpdateItem("JuchuNo2", targetCondition.IsJucNo2, true);
            this.UpdateItem("ProjectCode", targetCondition.IsProject, tekiyoFlag);
            this.UpdateItem("HachuMark", targetCondition.IsHachuMark, true);
            // The per-tax-rate checkbox's enabled state follows 税率 from load onward, the same
            // rule applied when that row's check changes.
            this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = targetCondition.IsZeiRitsu;
            // These two settings live in separate checkboxes outside the list and are read back
            // directly on OK.
            this.CheckBoxZeiRitsuBetsuUchiwake.Checked = targetCondition.IsZeiRitsuBetsuUchiwake;
            this.CheckBoxGokei.Checked = targetCondition.IsGokei;
        }
        #endregion

        #region 出力時に指定した条件の更新

        // 覚書:H3200 移植漏れ
        /// <summary>
        /// 条件コントローラに出力項目を更新します。
        /// </summary>
        /// <param name="itemCondition">出力条件指示</param>
        protected virtual void SetOutputItemValue(BEH3200Condition itemCondition) {
            // A null condition leaves nothing to write and is skipped without an error.
            if (itemCondition == null) {
                return;
            }

            // Each row's check is copied into the matching condition property; key strings must
            // match those used in CreateOutputItemCollection.
            itemCondition.IsMno = this.GetItemChecked("MitsumoriNo");
            itemCondition.IsBmnTan = this.GetItemChecked("Bumon_Tantousya");
            itemCondition.IsSoko = this.GetItemChecked("SokoCode");
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsTaniKubun = this.GetItemChecked("TaniKubun");
            // With the lot option off, IsLotNo and IsLotYukoKigen are left as they were, since
            // those rows do not exist.
            if (SysInfo.LotOption == OnOffType.On) {
                itemCondition.IsLotNo = this.GetItemChecked("LotNo");
                itemCondition.IsLotYukoKigen = this.GetItemChecked("LotYukoKigen");
            }
            itemCondition.IsIriHako = this.GetItemChecked("Irisu_Hakosu");
            itemCondition.IsTani = this.GetItemChecked("Tani");
            itemCondition.IsTaniKubun1JuchusuTani = this.GetItemChecked("TaniKubun1Suryo_Tani");
            itemCondition.IsJucKingaku = this.GetItemChecked("JuchuKingaku");
            itemCondition.IsZeikomiKingakuMark = this.GetItemChecked("ZeikomiKingakuMark");
            itemCondition.IsZeiRitsu = this.GetItemChecked("ZeiRitsu");
            itemCondition.IsZei = this.GetItemChecked("Syohizei");
            itemCondition.IsHyo = this.GetItemChecked("HyojunKakaku");
            itemCondition.IsGenka = this.GetItemChecked("Genka");
            itemCondition.IsZeikomiGenkaMark = this.GetItemChecked("ZeikomiGenkaMark");
            itemCondition.IsGenkaZeiRitsu = this.GetItemChecked("GenkaZeiRitsu");
            itemCondition.IsArari = this.GetItemChecked("Ararieki");
            itemCondition.IsRitu = this.GetItemChecked("Riekiritsu");
            itemCondition.IsNMark = this.GetItemChecked("SyukaMark");
            itemCondition.IsJucZansu = this.GetItemChecked("JuchuZansu");
            itemCondition.IsTaniKubun1JucZansu = this.GetItemChecked("TaniKubun1JuchuHachuZansu");
            itemCondition.IsJucZandaka = this.GetItemChecked("JuchuZandaka");
            itemCondition.IsBaitan = this.GetItemChecked("BaiTanka");
            itemCondition.IsBaika = this.GetItemChecked("BaikaKingaku");
            itemCondition.IsSKomoku1 = this.GetItemChecked("SyohinKomoku1");
            itemCondition.IsSKomoku2 = this.GetItemChecked("SyohinKomoku2");
            itemCondition.IsSKomoku3 = this.GetItemChecked("SyohinKomoku3");
            itemCondition.IsUKomoku1 = this.GetItemChecked("UriageKomoku1");
            itemCondition.IsUKomoku2 = this.GetItemChecked("UriageKomoku2");
            itemCondition.IsUKomoku3 = this.GetItemChecked("UriageKomoku3");
            itemCondition.IsBiko = this.GetItemChecked("Biko");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
            itemCondition.IsTekiyo = this.GetItemChecked("Tekiyocode");
            itemCondition.IsYms = this.GetItemChecked("TokuisakiCode");
            itemCondition.IsJucNo2 = this.GetItemChecked("JuchuNo2");
            itemCondition.IsProject = this.GetItemChecked("ProjectCode");
            itemCondition.IsHachuMark = this.GetItemChecked("HachuMark");
            // Stored as shown, including when the box is disabled because 税率 is unchecked.
            itemCondition.IsZeiRitsuBetsuUchiwake = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
            itemCondition.IsGokei = this.CheckBoxGokei.Checked;


        }
        #endregion

        #region コントロールイベント
        /// <summary>
        /// Fires for single row check changes and updates rows and controls that depend on the
        /// changed one; each key is tested separately.
        /// </summary>
        private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e) {
            if (e.ChangedItem.Key == "JuchuKingaku") {
                // Passes the current 受注金額 check as the mark row's value, the same value given as
                // its last argument in UpdateItemCollection.
                this.UpdateItem("ZeikomiKingakuMark", this.GetItemChecked("JuchuKingaku"));
            }
            if (e.ChangedItem.Key == "Genka") {
                // Recomputes the same combination of IsArariekiUser and the 原価 check that
                // UpdateItemCollection passes for this row.
                this.UpdateItem("ZeikomiGenkaMark", m_Controller.SysInfo.IsArariekiUser && this.GetItemChecked("Genka"));
            }
            if (e.ChangedItem.Key == "ZeiRitsu") {
                // The breakdown checkbox is usable only while 税率 is checked.
                this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = this.GetItemChecked("ZeiRitsu");
            }
        }
        #endregion
        #region Windows フォーム デザイナにより生成されたコード

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer component container, if one was created, before the base
            // cleanup.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.CheckBoxZeiRitsuBetsuUchiwake = new TormetoCheckBox();
            this.CheckBoxGokei = new TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // tormetoGroupBox
            //
            this.tormetoGroupBox.Size = new System.Drawing.Size(252, 368);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            //
            // listBox
            //
            this.pelrinixCheckedListBox1.MaxItemCount = 20;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(228, 324);
            this.pelrinixCheckedListBox1.CheckedChanged += new EventHandler<PelrinixCheckedEvent>(pelrinixCheckedListBox1_CheckedChanged);
            //
            // button1
            //
            this.ButtonOK.Location = new System.Drawing.Point(36, 432);
            this.ButtonOK.TabIndex = 3;
            //
            // button2
            //
            this.ButtonCancel.Location = new System.Drawing.Point(114, 432);
            this.ButtonCancel.TabIndex = 4;
            //
            // button3
            //
            this.ButtonHelp.Location = new System.Drawing.Point(192, 432);
            this.ButtonHelp.TabIndex = 5;
            //
            // CheckBoxZeiRitsuBetsuUchiwake
            //
            this.CheckBoxZeiRitsuBetsuUchiwake.Location = new System.Drawing.Point(12, 386);
            this.CheckBoxZeiRitsuBetsuUchiwake.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CheckBoxZeiRitsuBetsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiRitsuBetsuUchiwake.Name = "CheckBoxZeiRitsuBetsuUchiwake";
            this.CheckBoxZeiRitsuBetsuUchiwake.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxZeiRitsuBetsuUchiwake.TabIndex = 1;
            this.CheckBoxZeiRitsuBetsuUchiwake.Text = "税率別内訳を出力する(&B)";
            this.CheckBoxZeiRitsuBetsuUchiwake.UseVisualStyleBackColor = true;
            //
            // CheckBoxGokei
            //
            this.CheckBoxGokei.Location = new System.Drawing.Point(12, 406);
            this.CheckBoxGokei.MaxTextLength = 30;
            this.CheckBoxGokei.Name = "CheckBoxGokei";
            this.CheckBoxGokei.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxGokei.TabIndex = 2;
            this.CheckBoxGokei.Text = "総合計を出力する(&C)";
            this.CheckBoxGokei.UseVisualStyleBackColor = true;
            //
            // ItemSelectDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 466);
            this.Controls.Add(this.CheckBoxGokei);
            this.Controls.Add(this.CheckBoxZeiRitsuBetsuUchiwake);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.CheckBoxZeiRitsuBetsuUchiwake, 0);
            this.Controls.SetChildIndex(this.CheckBoxGokei, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent and placed below the item group box, outside the checked
        /// list.
        /// </summary>
        private TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake;
        private TormetoCheckBox CheckBoxGokei;
        /// <summary>
        /// Label for the Irisu_Hakosu row, built in CreateOutputItemCollection.
        /// </summary>
        string m_IriHakoText = string.Empty;
        /// <summary>
        /// Current label of the TokuisakiCode row, either 得意先 or 直送先, reset on each load from the
        /// condition's Key2.
        /// </summary>
        string m_TmsYmsName = string.Empty;
    }
}
