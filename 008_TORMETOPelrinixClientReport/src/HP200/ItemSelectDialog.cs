/*
 * A dialog for choosing which product details (code, name 2, kikaku, color, size) appear on the
 * ABC rank report. On load it fills the list once, using captions from the controller's SysInfo.
 * It then sets every item from the controller's current condition, passing whether TempABCType is
 * BunsekiKubunMei. Pressing OK runs the base OK handling and then writes the checked states back
 * to that same condition. The m_ItemCreated flag stops repeated loads from adding the items a
 * second time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// ABCランク一覧表オプション設定：出力項目設定ダイアログのクラスです。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region フィールド

        /// <summary>
        /// 出力項目が生成されたかどうか
        /// </summary>
        private bool m_ItemCreated;
        /// <summary>
        /// 帳票のコントローラー
        /// </summary>
        private readonly ReportController m_Controller;

        /// <summary>
        /// 画面コンポーネント
        /// </summary>
        private IContainer components = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// Captions come from the controller's SysInfo, so the list can only be built after the
        /// constructor has stored the controller.
        /// </summary>
        private BESysInfo SysInfo
        {
            get { return this.m_Controller.SysInfo; }
        }

        /// <summary>
        /// 仮の分析コード区分
        /// </summary>
        public ABCType TempABCType { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// ABCランク一覧表出力項目選択ダイアログのコンストラクタです
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            // InitializeComponent only sets sizes and texts, so it can run before the controller
            // is stored.
            InitializeComponent();
            this.m_Controller = controller;
        }

        #endregion

        #region パブリッグ メソッド

        /// <summary>
        /// OKボタンをクリックした時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // The checked states are copied only after the base handling; if the current condition
            // is null, nothing is copied.
            base.ClickOkButton();

            //反映ボタンをクリックした場合
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }
        #endregion

        #region プロテクテッド メソッド

        /// <summary>
        /// データ表示前処理
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            // The items are built and synced before base.OnLoad is called, so the list already
            // shows the condition's choices by then.
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// 項目リストを更新します
        /// </summary>
        private void UpdateItems()
        {
            // 出力項目リストの作成
            if (!this.m_ItemCreated)
            {
                // This runs only on the first load. Later loads reuse the existing items and only
                // re-sync their state.
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            // 出力項目リストの更新
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }
        /// <summary>
        /// 項目リストを作成します
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set as the list is built, so UpdateItems skips creation on every later
            // load.
            this.m_ItemCreated = true;

            // These keys are the names UpdateItemCollection and SetOutputItemValue look items up
            // by. The product code caption is fixed, while the other four come from SysInfo.
            return new List<PelrinixListBoxItem>()
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", this.SysInfo.SizeMei)
            };
        }
        /// <summary>
        /// 出力項目リストの表示を更新する
        /// </summary>
        protected virtual void UpdateItemCollection(BEHP200Condition targetCondition)
        {
            // A null condition is an error here, while SetOutputItemValue returns silently on
            // null.
            if (targetCondition == null)
            {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // The flag comes from TempABCType, not from targetCondition.ABCType. The dialog
            // therefore follows the type held on the dialog, which can differ from the condition's
            // type.
            bool isABCType = false;
            {
                if (TempABCType == ABCType.BunsekiKubunMei)
                {
                    isABCType = true;
                }
            }

            // 出力項目の設定リストを更新
            this.UpdateItem("SyohinCode", targetCondition.IsScd, isABCType);
            // Each item's state is taken from the matching Is flag of the condition, in the same
            // key order used when the list was built.
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isABCType);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, isABCType);
            this.UpdateItem("Color", targetCondition.IsColor, isABCType);
            this.UpdateItem("Size", targetCondition.IsSize, isABCType);
        }

        /// <summary>
        /// 出力項目の表示内容を帳票の指示内容へ反映する
        /// </summary>
        protected virtual void SetOutputItemValue(BEHP200Condition itemCondition)
        {
            // With no condition there is nowhere to store the result, so the checked states are
            // dropped.
            if (itemCondition == null)
            {
                return;
            }

            // Every flag is overwritten, including ones for items the user left unchanged.
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        /// <summary>
        /// 必要な後始末を行います。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合||true||、破棄されない場合|false|。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call and only if it
            // exists. The base form is disposed in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region ウィンドウ フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            ((System.Windows.Forms.Control)tormetoGroupBox).Size = new System.Drawing.Size(228, 114);
            ((System.Windows.Forms.Control)tormetoGroupBox).Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            ((System.Windows.Forms.Control)ButtonOK).Location = new System.Drawing.Point(12, 138);
            // 
            // ButtonCancel
            // 
            ((System.Windows.Forms.Control)ButtonCancel).Location = new System.Drawing.Point(90, 138);
            // 
            // ButtonHelp
            // 
            ((System.Windows.Forms.Control)ButtonHelp).Location = new System.Drawing.Point(168, 138);
            // 
            // ItemSelectDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(252, 172);
            Name = "ItemSelectDialog";
            Text = "出力項目の選択";
            ResumeLayout(false);
        }

        #endregion
    }
}
