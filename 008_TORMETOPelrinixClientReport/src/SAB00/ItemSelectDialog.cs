/*
 * Shows a check list of the five product-related output items for the SAB00 report and copies the
 * user's choices back into the controller's current condition. On load, the items are added once,
 * then each item's checked state and flag are refreshed from CurrentCondition. Pressing OK runs
 * the base handling first and then writes each item's checked state into the same condition
 * object. The item keys tie the three steps together: the same strings are used to create, update
 * and read each item.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.ListBox;


namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        /// <summary>
        /// Reads through m_Controller, so it only works after the constructor has stored the
        /// controller; the item labels built at load time depend on it.
        /// </summary>
        TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo { get { return this.m_Controller.SysInfo; } }

        #region 初期化


        /// <summary>コンポーネント デザイナで使用されます。</summary>
        private System.ComponentModel.IContainer components = null;

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();

            this.m_Controller = controller;
        }
        private ReportController m_Controller;
        /// <summary>
        /// Set by CreateOutputItemCollection so that repeated calls to UpdateItems refresh the
        /// existing items instead of adding duplicates.
        /// </summary>
        private bool m_ItemCreated;

        #region ロード時イベント
        protected override void OnLoad(EventArgs e)
		{
            // The list is filled before base.OnLoad raises the Load event, so any Load handler
            // already sees the items with their states.
            this.UpdateItems();

            base.OnLoad(e);
		}

        /// <summary>出力項目を更新します。</summary>
        private void UpdateItems()
        {
            if (!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }

            // This runs on every call, even when the items already exist, so the dialog always
            // reflects the condition at load time.
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }
        /// <summary>チェックボックス項目の追加と有効・無効化を行います。</summary>
        /// <returns></returns>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is raised before the list is returned, because the caller adds the items
            // right after this call.
            this.m_ItemCreated = true;

            // These keys must match the ones used by UpdateItem and GetItemChecked; only the first
            // label is fixed, and the other four come from SysInfo.
            return new List<PelrinixListBoxItem>()
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku",     this.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color",      this.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size",       this.SysInfo.SizeMei),
            };
        }
        /// <summary>指定された出力条件の受注区分に応じて出力項目を更新します。</summary>
        /// <param name="targetCondition"></param>
        private void UpdateItemCollection(TORMETO.Pelrinix.BusinessEntity.BESAB00Condition targetCondition)
        {
            // True when ZaikoKanri is ON or Order is SloOnjitu, unless Key3 is Ritate; for
            // example, ZaikoKanri OFF, Order SloOnjitu and Key3 not Ritate gives true.
            bool useBin     = (targetCondition.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.ON
                                  || targetCondition.Order == TORMETO.Pelrinix.BusinessEntity.OrderType.SloOnjitu)
                                    && targetCondition.Key3 != TORMETO.Pelrinix.BusinessEntity.TaxStateType.Ritate;
            // The second half repeats the useBin test, so this flag is true whenever useBin is; it
            // is also true for ZaikoKanri OFF with Order SloJitu, whatever Key3 is.
            bool useKikaku  = (targetCondition.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.OFF
                                   && targetCondition.Order == TORMETO.Pelrinix.BusinessEntity.OrderType.SloJitu)
                                    || ((targetCondition.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.ON
                                              || targetCondition.Order == TORMETO.Pelrinix.BusinessEntity.OrderType.SloOnjitu)
                                                && targetCondition.Key3 != TORMETO.Pelrinix.BusinessEntity.TaxStateType.Ritate);

            // Product code and SyohinMei2 take useBin as their third argument, while Kikaku, Color
            // and Size take useKikaku; the checked state comes from the matching Is flag.
            this.UpdateItem("SyohinCode",  targetCondition.IsScd,                  useBin   );
            this.UpdateItem("SyohinMei2",  targetCondition.IsSyohinMei2,           useBin   );
            this.UpdateItem("Kikaku",      targetCondition.IsKikaku,               useKikaku);
            this.UpdateItem("Color",       targetCondition.IsColor,                useKikaku);
            this.UpdateItem("Size",        targetCondition.IsSize,                 useKikaku);
        }
        #endregion

        #endregion

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // Runs after the base OK handling and writes into the same CurrentCondition the dialog
            // was loaded from.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        #region コントロール値から出力条件へ設定

        /// <summary>出力項目を出力条件へ設定します。</summary>
        private void SetOutputItemValue(TORMETO.Pelrinix.BusinessEntity.BESAB00Condition itemCondition)
        {
            // With no condition, nothing is written and the check states are dropped.
            if (itemCondition == null) { return; }

            itemCondition.IsScd             = this.GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2      = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku          = this.GetItemChecked("Kikaku");
            itemCondition.IsColor           = this.GetItemChecked("Color");
            itemCondition.IsSize            = this.GetItemChecked("Size");
        }

        #endregion


		#region dispose

		/// <summary>使用されているリソースに後処理を実行します。</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows フォーム デザイナ生成コード


		/// <summary>デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。</summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Text = "出力項目(&A)";
            //
            // ItemSelectDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
