/*
 * Lets the user choose which output columns a stock receipt and payment report includes, and keeps
 * that choice in the controller's current condition object. On load the list box is filled with
 * seven keyed items, but only the first time for this instance. Every load then sets each item's
 * state from the condition's flags. When OK is clicked, after the base handling, each item's check
 * state is written back into the same condition object. The string keys tie item creation, state
 * update and read-back together, so each key must match across the three methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// 在庫受払明細表(Ｂ３)出力ダイアログクラス
    /// </summary>
    /// <remarks>[在庫受払明細表] 出力項目の選択用の、ItemSelectDialogクラスです</remarks>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// 出力項目生成フラグ
        /// </summary>
        private bool m_ItemCreated = false;

        /// <summary>
        /// 必要なデザイナ変数です
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コントローラクラスプロパティ
        /// </summary>
        private ReportController m_Controller { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラクラス</param>
        public ItemSelectDialog(ReportController controller)
        {
            // This runs before the controller is assigned. The designer code sets MaxItemCount to
            // 7, the same count as the items that CreateOutputItemCollection builds.
            this.InitializeComponent();
            this.m_Controller = controller;
        }

        /// <summary>
        /// OKボタン クリック時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // Base handling runs first, and the check states are copied into the condition only
            // after it.
            base.ClickOkButton();

            //Item選択状態を反映させる
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //Item情報を構築する
            this.UpdateItems();

            // Items are built and their states set before the base load handling runs.
            base.OnLoad(e);
        }

        /// <summary>
        /// 出力項目情報を構築します
        /// </summary>
        private void UpdateItems()
        {
            // This flag stops the list from gaining a duplicate set of items if OnLoad runs again
            // on the same instance. The states below are still refreshed on every load.
            if (!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());

                this.m_ItemCreated = true;
            }

            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目を生成します
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The first argument of each item is the key that UpdateItem and GetItemChecked look
            // up. Four of the captions are read from the system info, so their text can vary by
            // setup.
            return new List<PelrinixListBoxItem>() {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("RuikeiKingaku", "累計金額"),
                new PelrinixListBoxItem("LocationNo", "ﾛｹｰｼｮﾝNo"),
                new PelrinixListBoxItem("SyohinMei2", this.m_Controller.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", this.m_Controller.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", this.m_Controller.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", this.m_Controller.SysInfo.SizeMei),
                };
        }

        /// <summary>
        /// 出力項目情報を返却条件に従って更新します
        /// </summary>
        /// <param name="targetCondition">返却条件情報格納先</param>
        protected virtual void UpdateItemCollection(BESA500Condition targetCondition)
        {
            this.UpdateItem("RuikeiKingaku", targetCondition.IsRuikeiKingaku, true);
            // Unlike every other item, this item's third argument is not fixed at true. For
            // example, with ZaikoKanri OFF and IsSokoGoto false it is false; with either condition
            // true it is true.
            this.UpdateItem("LocationNo", targetCondition.IsLocationNo, (targetCondition.SysInfo.ZaikoKanri == RevOnOffType.ON || targetCondition.IsSokoGoto));

            this.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
        }

        /// <summary>
        /// 出力項目情報を出力条件に格納します
        /// </summary>
        /// <param name="itemCondition">Item選択状態の格納先</param>
        protected virtual void SetOutputItemValue(BESA500Condition itemCondition)
        {
            // A null condition writes nothing, while UpdateItemCollection dereferences its
            // argument without a check.
            if (itemCondition == null)
            {
                return;
            }

            // The key SyohinCode maps to the IsScd flag; every other key matches the name of its
            // property.
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsRuikeiKingaku = this.GetItemChecked("RuikeiKingaku");
            itemCondition.IsLocationNo = this.GetItemChecked("LocationNo");

            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        #region 作成したCを破棄します

        /// <summary>
        /// 作成したコンポーネントが使用しているリソースを破棄します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not when called from
            // a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 146);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // Button_OK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 170);
            // 
            // Button_Cancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 170);
            // 
            // Button_Help
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 170);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 204);
            this.MaxItemCount = 7;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
