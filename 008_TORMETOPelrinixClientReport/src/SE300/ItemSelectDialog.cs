/*
 * Lets the user choose which product columns the report outputs: product code, name 2, spec, color
 * and size. It reads and writes the Is* flags on the controller's current condition. On load, the
 * five list box items are added once, guarded by m_ItemCreated. Their state is then refreshed from
 * the condition through the base UpdateItem. When OK is clicked, the base handling runs first and
 * then the checked states are copied back into that same condition object. The item keys are
 * string literals repeated in three methods and must stay identical in all of them.
 */
#region using

using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;

#endregion

namespace TORMETO.Pelrinix.Client.Report.SE300
{

    /// <summary>
    /// 明細受払表帳票BLの入力ダイアログを表すクラスです。
    /// </summary>
    internal class ItemSelectDialog :
        PelrinixItemSelectDialog
    {
        /// <summary>
        /// Set once in the constructor and never replaced. It supplies SysInfo for the captions,
        /// CurrentCondition for reading and writing the flags, and Torihikisaki for the comparison
        /// in UpdateItemCollection.
        /// </summary>
        private ReportController m_Controller;
        /// <summary>
        /// Set to true by CreateOutputItemCollection, so a repeated UpdateItems call refreshes the
        /// existing items instead of adding the five items a second time.
        /// </summary>
        private bool m_ItemCreated;
        private System.ComponentModel.IContainer components;

        #region プロパティ

        /// <summary>
        /// Four of the five item captions come from here, so m_Controller must be non-null before
        /// the items are built in OnLoad.
        /// </summary>
        private BESysInfo SysInfo {
            get { return m_Controller.SysInfo; }
        }

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// <see cref="ItemSelectDialog"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="controller">
        /// ダイアログを所有するコントローラです。
        /// </param>
        public ItemSelectDialog(ReportController controller) {
            // InitializeComponent runs before the controller is stored, which works because it
            // only touches layout and text and never reads m_Controller.
            InitializeComponent();
            this.m_Controller = controller;
        }

        #endregion

        #region OnLoad

        /// <summary>
        /// システムが <see cref="ItemSelectDialog"/> を読み込んだ際の処理をする
        /// OnLoadイベントを発生させます。
        /// </summary>
        /// <param name="e">
        /// イベント データを格納している
        /// <see cref="EventArgs"/>。
        /// </param>
        protected override void OnLoad(EventArgs e) {
            
            // The items are created and refreshed before base.OnLoad, so they already exist when
            // the base load handling and any Load handlers run.
            UpdateItems();

            base.OnLoad(e);
        }

        #endregion

        private void UpdateItems() {
            if (!this.m_ItemCreated) {
                // The flag is flipped inside CreateOutputItemCollection rather than here, so
                // building the list and marking it created always happen together.
                AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }
            // Runs on every call, even when the items already existed, so reopening the dialog
            // shows the flags currently stored in the condition.
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
        private List<PelrinixListBoxItem> CreateOutputItemCollection() {

            // Set before the list is returned, so even a failure while adding the items would not
            // cause them to be built again on a later call.
            this.m_ItemCreated = true;

            // The first argument of each item is the key later passed to UpdateItem and
            // GetItemChecked. Renaming one here without renaming it in UpdateItemCollection and
            // SetOutputItemValue would break the lookup.
            return new List<PelrinixListBoxItem> {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei)
            };
        }

        /// <summary>
        /// このインスタンスが保持する出力項目一覧を更新します。
        /// </summary>
        /// <param name="targetCondition">
        /// 出力項目名を更新するのに必要となる情報が格納されている <see cref="BESE300Condition"/>。
        /// </param>
        private void UpdateItemCollection(BESE300Condition targetCondition) {
            // True only when the condition's Key2 equals the controller's Torihikisaki value. The
            // same result is passed as the second flag for all five items, so they change
            // together.
            bool kyokyuSakiGidHasValue
                = targetCondition.Key2 == this.m_Controller.Torihikisaki;
            base.UpdateItem("SyohinCode",
                targetCondition.IsScd, kyokyuSakiGidHasValue);
            base.UpdateItem("SyohinMei2",
                targetCondition.IsSyohinMei2, kyokyuSakiGidHasValue);
            base.UpdateItem("Kikaku",
                targetCondition.IsKikaku, kyokyuSakiGidHasValue);
            base.UpdateItem("Color",
                targetCondition.IsColor, kyokyuSakiGidHasValue);
            base.UpdateItem("Size",
                targetCondition.IsSize, kyokyuSakiGidHasValue);
        }
        /// <summary>
        /// The base OK handling runs before the selections are written, and they are written to the
        /// same CurrentCondition object that UpdateItems reads. Because of this, the saved choices
        /// reappear the next time the dialog loads.
        /// </summary>
        protected override void ClickOkButton() {
            base.ClickOkButton();
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// <see cref="PelrinixListBox"/> で選択された項目を
        /// 出力対象項目に反映させます。
        /// </summary>
        private void SetOutputItemValue(BESE300Condition itemCondition) {
            // With no current condition, the checked states are dropped without error and nothing
            // is written.
            if (itemCondition == null) {
                return;
            }
            itemCondition.IsScd =
                base.GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 =
                base.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku =
                base.GetItemChecked("Kikaku");
            itemCondition.IsColor =
                base.GetItemChecked("Color");
            itemCondition.IsSize =
                base.GetItemChecked("Size");
        }

        #region Dispose & 生成COMされたコード

        /// <summary>
        /// 使用中のリソースに、アンマネージ リソースの破棄を実行します．
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合はtrue、破棄されない場合は
        /// falseです。
        /// </param>
        protected override void Dispose(bool disposing) {
            // components is only disposed when non-null; the InitializeComponent shown here never
            // assigns it.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            //  基底クラス内のラベル名を変更
            // 
            this.tormetoGroupBox.Text = "出力項目(&A)";
            //
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode =  
                System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
