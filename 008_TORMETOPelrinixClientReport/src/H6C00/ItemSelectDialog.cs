/*
 * Builds the output-item checklist for the invoice report's conditions and syncs it with the
 * controller's current condition object. On load, the list is filled once per dialog instance with
 * eleven keyed items. Some of their labels come from the system info. Each item's checked state is
 * then refreshed from the condition's output flags. When OK is clicked, the checked state of each
 * key is written back into the same condition. The string keys must match across creation, refresh
 * and write-back for a flag to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

using TORMETO.Pelrinix.UIParts.ListBox;

using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.BaseFramework;


namespace TORMETO.Pelrinix.Client.Report.H6C00
{

    /// <summary>
    /// [請求書]出力条件の[項目リスト]ダイアログ
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {

        #region member

        /// <summary>
        /// Set by CreateOutputItemCollection itself, so later loads of the same instance refresh
        /// check states without adding the items again.
        /// </summary>
        private bool m_ItemCreated;
        /// <summary>
        /// Supplies both SysInfo, used for item labels, and CurrentCondition, read on load and
        /// written on OK.
        /// </summary>
        private readonly ReportController m_Controller ;
        private System.ComponentModel.IContainer components;

        #endregion


        #region Property

        /// <summary>
        /// Reads through the controller, so it is only usable after the constructor has assigned
        /// m_Controller.
        /// </summary>
        private BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }

        #endregion



        #region 構築/消滅

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();
            m_Controller = controller;
        }

        #endregion


        #region event

        protected override void ClickOkButton()
        {
            // The base handling runs first, and only then are the check states copied into the
            // current condition.
            base.ClickOkButton();
            // Writes into the controller's condition object in place; a null condition is skipped
            // rather than rejected.
            SetOutputItemValue( m_Controller.CurrentCondition ) ;
        }

        #endregion




		#region method

        /// <summary>
        /// Items are added and checked before the base load handling runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
		{
			// 項目リストを更新
			UpdateItems();

			base.OnLoad(e);
		}

        
        #region アイテムコレクション生成

        /// <summary>
        /// 項目リストの更新
        /// </summary>
		private void UpdateItems()
		{
			// 項目リストを作る
			if (m_ItemCreated == false)
			{
				// Only runs on the first load, because CreateOutputItemCollection sets the flag to
				// true.
				AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
			}
            // Runs on every load, so reopening the dialog reflects any changes made to
            // CurrentCondition since the last time.
            UpdateItemCollection( m_Controller.CurrentCondition ) ;
		}

        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            List<PelrinixListBoxItem> itemCollection = new List<PelrinixListBoxItem>();

            // The label joins two configured names with "・"; for example, names "A" and "B" give
            // "A・B".
            string irisuHako = SysInfo.IrisuMei + "・" + SysInfo.HakosuMei;

            // 項目リストのアイテム生成
            itemCollection.Add(new PelrinixListBoxItem("Seikyubi", "請求日"));
            itemCollection.Add(new PelrinixListBoxItem("BumonCode", "部門"));
            itemCollection.Add(new PelrinixListBoxItem("TantousyaCode", "担当"));
            itemCollection.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));

            
            // The key stays fixed while the label follows system settings, so checks are always
            // looked up by key, never by text.
            itemCollection.Add(new PelrinixListBoxItem("Irisu_Hakosu", irisuHako));
            itemCollection.Add(new PelrinixListBoxItem("Tani"        , SysInfo.TaniMei));
            itemCollection.Add(new PelrinixListBoxItem("Biko"        , "備考" ));

            itemCollection.Add(new PelrinixListBoxItem("SyohinMei2"  , SysInfo.SyohinMei2Mei   )) ;
            itemCollection.Add(new PelrinixListBoxItem("Kikaku"      , SysInfo.KikakuMei       )) ;
            itemCollection.Add(new PelrinixListBoxItem("Color"       , SysInfo.ColorMei        )) ;
            itemCollection.Add(new PelrinixListBoxItem("Size"        , SysInfo.SizeMei         )) ;

            return itemCollection;
        }

        /// <summary>
        /// アイテムコレクションの更新
        /// </summary>
        protected virtual void UpdateItemCollection(BEH6C00Condition targetCondition)
        {
            // Unlike SetOutputItemValue, a null condition here is an error, which surfaces during
            // OnLoad.
            if (targetCondition == null)
            {
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }
            // 出力フラグにより、項目リストのチェック状態を変更
            UpdateItem("Seikyubi", targetCondition.IsSeikyubi, true);
            UpdateItem("BumonCode", targetCondition.IsBumon, true);
            UpdateItem("TantousyaCode", targetCondition.IsTanto, true);
            UpdateItem("SyohinCode", targetCondition.IsScd, true);
            UpdateItem("Irisu_Hakosu", targetCondition.IsIrisu, true);
            UpdateItem("Tani", targetCondition.IsTani, true);
            UpdateItem("Biko", targetCondition.IsBiko, true);
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            UpdateItem("Color", targetCondition.IsColor, true);
            UpdateItem("Size", targetCondition.IsSize, true);
        }
        
        #endregion




        protected virtual void SetOutputItemValue(BEH6C00Condition condition)
        {
            // 条件がnullの場合は何もしない
            if (condition == null)
            {
                return;
            }
            // Each flag is overwritten from its item's checked state, so the condition mirrors the
            // dialog exactly after OK.
            condition.IsSeikyubi        = this.GetItemChecked("Seikyubi");
            condition.IsBumon           = this.GetItemChecked("BumonCode");
            condition.IsTanto           = this.GetItemChecked("TantousyaCode");
           
            condition.IsScd             = this.GetItemChecked("SyohinCode");

            condition.IsIrisu           = this.GetItemChecked("Irisu_Hakosu");
            condition.IsTani            = this.GetItemChecked("Tani");
            condition.IsBiko            = this.GetItemChecked("Biko");

            condition.IsSyohinMei2      = this.GetItemChecked("SyohinMei2");
            condition.IsKikaku          = this.GetItemChecked("Kikaku");
            condition.IsColor           = this.GetItemChecked("Color");
            condition.IsSize            = this.GetItemChecked("Size");
        }


        #region リソース後始末

        /// <summary>
        /// リソースをすべて解放する
        /// </summary>
        /// <param name="disposing">Dispose メソッドから呼び出された場合は True </param>
        protected override void Dispose(Boolean disposing)
        {
            // Owned components are released only on an explicit Dispose call, not during
            // finalization.
            if (disposing == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, so base resources are released whether or not disposing is true.
            base.Dispose(disposing);
        }

        #endregion


        #endregion 

        #region Windows Form Designer generated code

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。コード エディタで編集しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
			// 
			// groupBoxFilter
			// 
			this.tormetoGroupBox.Size = new System.Drawing.Size(228, 210);
			this.tormetoGroupBox.Text = "出力項目(&A)";
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(12, 231);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(90, 231);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(168, 231);
			// 
			// ItemSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(252, 265);
			this.MaxItemCount = 11;
			this.Name = "ItemSelectDialog";
			this.Text = "出力項目の選択";
			this.ResumeLayout(false);

        }
        #endregion
    }
}
