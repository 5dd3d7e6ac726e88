/*
 * Lets the user pick which output items of the S3B00 report are printed, and stores that choice on
 * the controller's current condition. On load, the list box is rebuilt from the condition's Key2
 * value, giving four items for either the ShizaBetsu or the SeihinBetsu layout. Each item's
 * checked state is then taken from the condition's flags. When OK is clicked, the checked states
 * are copied back into that same condition object, so the dialog and the controller share it. The
 * item keys used by CreateOutputItemCollection, UpdateItemCollection and SetOutputItemValue must
 * stay identical, or the lookups by key will not find the items.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// 項目選択ダイアログクラス
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region フィールド & プロパティ

        /// <summary>
        /// 帳票の出力情報
        /// </summary>
        private BESysInfo SysInfo { get { return m_Controller.SysInfo; } }

        /// <summary>
        /// 帳票コントローラ
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="controller">出力コントローラ引数</param>
        public ItemSelectDialog(ReportController controller)
        {
            // Designer setup runs first and the controller is stored afterwards; nothing in
            // InitializeComponent reads the controller.
            this.InitializeComponent();
            m_Controller = controller;
        }

        #endregion

        #region イベントオーバーライド

        /// <summary>
        /// OKボタンのクリック時に実行される処理です。
        /// </summary>
        protected override void ClickOkButton() {

            // The condition is changed only here, after the base OK handling, by reading each
            // item's checked state back into it.
            base.ClickOkButton();

            // 出力条件の更新
            this.SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// フォームがロードされた時に発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnLoad(System.EventArgs e)
        {
            //出力項目の更新
            this.UpdateItems();       

            // Items are built and checked before base.OnLoad, so the list is already filled when
            // the Load event is raised.
            base.OnLoad(e);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 出力項目を更新します。
        /// </summary>
        private void UpdateItems()
        {
            //出力項目リストの初期化
            base.ClearListBoxItems();
            //出力項目リストの作成と表示
            this.AddRangeListBoxItems(this.CreateOutputItemCollection(m_Controller.CurrentCondition).ToArray());
            //出力項目のチェック更新
            this.UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目情報を作成します。
        /// </summary>
        /// <returns>出力項目情報</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection(BES3B00Condition targetCondition)
        {
            // A null condition is an error here, unlike in SetOutputItemValue, which ignores null.
            if (targetCondition == null) {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // Any Key2 other than ShizaBetsu or SeihinBetsu leaves this list empty, and the update
            // and write-back methods then do nothing either.
            var sisan = new List<PelrinixListBoxItem>();

            // Only the first item differs between the layouts, ShizaCode here and SeihinCode for
            // SeihinBetsu; the other three keys are shared. Each branch adds four items, matching
            // the MaxItemCount of 4 set in InitializeComponent.
            if (targetCondition.Key2 == KomokuID.ShizaBetsu) {
                // 資材別データが入っている場合

                sisan.Add(new PelrinixListBoxItem("ShizaCode", "資材コード"));
                sisan.Add(new PelrinixListBoxItem("Tanka", "単価・金額"));
                sisan.Add(new PelrinixListBoxItem("Nyukasu", "入荷数"));
                sisan.Add(new PelrinixListBoxItem("HachuZansu", "発注残数"));

            } else if(targetCondition.Key2 == KomokuID.SeihinBetsu){
                // 製品別データが入っている場合

                sisan.Add(new PelrinixListBoxItem("SeihinCode", "製品コード"));
                sisan.Add(new PelrinixListBoxItem("Tanka", "単価・金額"));
                sisan.Add(new PelrinixListBoxItem("Nyukasu", "入荷数"));
                sisan.Add(new PelrinixListBoxItem("HachuZansu", "発注残数"));
            }
            return sisan;
        }

        /// <summary>
        /// 出力項目のデータを更新します。
        /// </summary>
        protected virtual void UpdateItemCollection(BES3B00Condition targetCondition) {

            if (targetCondition == null) {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // The ShizaBetsu layout is backed by the flags ending in Seihin, and SeihinBetsu by
            // those ending in Shizai. SetOutputItemValue uses the same pairing, so a load followed
            // by OK writes each flag back to where it was read. Example: with Key2 ShizaBetsu and
            // IsTankaSeihin true, Tanka starts checked; unchecking it and pressing OK sets
            // IsTankaSeihin to false.
            if (targetCondition.Key2 == KomokuID.ShizaBetsu) {
                    // 資材別データが入っている場合

                    // コード
                    base.UpdateItem("ShizaCode", targetCondition.IsScdSeihin, true);

                    // 単価・金額
                    base.UpdateItem("Tanka", targetCondition.IsTankaSeihin, true);

                    // 入荷数 
                    base.UpdateItem("Nyukasu", targetCondition.IsNyukasuSeihin, true);

                    // 発注残数 
                    base.UpdateItem("HachuZansu", targetCondition.IsZansuSeihin, true);

                }
            else if (targetCondition.Key2 == KomokuID.SeihinBetsu) {
                // 製品別データが入っている場合

                // コード
                base.UpdateItem("SeihinCode", targetCondition.IsScdShizai, true);

                // 単価・金額
                base.UpdateItem("Tanka", targetCondition.IsTankaShizai, true);

                // 入荷数 
                base.UpdateItem("Nyukasu", targetCondition.IsNyukasuShizai, true);

                // 発注残数 
                base.UpdateItem("HachuZansu", targetCondition.IsZansuShizai, true);
            }
        }

        /// <summary>
        /// 出力項目のデータを更新します。
        /// </summary>
        protected virtual void SetOutputItemValue(BES3B00Condition condition) {
            // Null is silently ignored here, so pressing OK with no current condition changes
            // nothing.
            if (condition == null) {
                return;
            }

            // Only the four flags of the active layout are written; the other layout's flags keep
            // their values.
            if (condition.Key2 == KomokuID.ShizaBetsu) {
                // 資材別データが入っている場合

                // コード
                condition.IsScdSeihin = base.GetItemChecked("ShizaCode");

                // 単価・金額
                condition.IsTankaSeihin = base.GetItemChecked("Tanka");

                //入荷数 
                condition.IsNyukasuSeihin = base.GetItemChecked("Nyukasu");

                //発注残数 
                condition.IsZansuSeihin = base.GetItemChecked("HachuZansu");
            }
            else if (condition.Key2 == KomokuID.SeihinBetsu) {
                // 製品別データが入っている場合

                // コード
                condition.IsScdShizai= base.GetItemChecked("SeihinCode");

                // 単価・金額
                condition.IsTankaShizai = base.GetItemChecked("Tanka");

                // 入荷数 
                condition.IsNyukasuShizai = base.GetItemChecked("Nyukasu");

                // 発注残数 
                condition.IsZansuShizai = base.GetItemChecked("HachuZansu");
            }
        }

        #endregion

        #region デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not when called from
            // a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base class is always disposed, after this class's own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 98);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 122);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 122);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 122);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 156);
            this.MaxItemCount = 4;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
