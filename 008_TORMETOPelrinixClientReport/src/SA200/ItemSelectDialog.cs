/*
 * Lets the user choose which output columns the SA200 report prints. On load it fills the list
 * once with twelve key/label items, then sets each item's checked state and visibility from the
 * controller's CurrentCondition. On OK it writes every item's checked state back into that same
 * condition object, so the controller is the shared state that is both read and written.
 * Subclasses may override the three virtual methods, but the key strings they use must match
 * across all of them.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {

        /// <summary>
        /// Nothing in this class assigns it, so it stays null unless set elsewhere; Dispose checks
        /// for that.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Guards against adding the items twice when UpdateItems runs more than once; later calls
        /// only refresh checked and visible states.
        /// </summary>
        private bool m_ItemCreated = false;

        private readonly ReportController m_Controller;

        #region Constractor /Destractor

        /// <summary>
        /// The controller is not used here, but it is dereferenced on load, so it must be non-null
        /// by then.
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();
            this.m_Controller = controller;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        # region Event

        /// <summary>
        /// DialogLoad 時の VAdviser 用処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Items are filled before base.OnLoad, so Load event handlers already see the
            // populated list.
            UpdateItems();
            base.OnLoad(e);
        }

        #region オーバーロードで子クラスでもちゃんとこの処理は動くかな?動くとよいな。

        /// <summary>
        /// リストを更新する。
        /// </summary>
        private void UpdateItems()
        {
            if (!m_ItemCreated)
            {
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
                m_ItemCreated = true;
            }

            // Runs on every call, so changes to CurrentCondition since the last load are
            // reflected.
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// AddRangeListBoxItems で使用するアイテム（項目名・チェックボックス）のリストを作成するメソッド
        /// </summary>
        /// <returns>PelrinixListBoxItem配列</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Twelve items, matching the MaxItemCount of 12 set in InitializeComponent. The last
            // four take their captions from SysInfo rather than fixed text.
            return new List<PelrinixListBoxItem>
                       {
                           new PelrinixListBoxItem("SyohinCode", "商品コード"),
                           new PelrinixListBoxItem("KariSyukaZansu", "仮出荷残"),
                           new PelrinixListBoxItem("ZaikoTanka", "在庫単価"),
                           new PelrinixListBoxItem("ZaikoKingaku", "在庫金額"),
                           new PelrinixListBoxItem("HachuZansu", "発注残数"),
                           new PelrinixListBoxItem("JuchuZansu", "受注残数"),
                           new PelrinixListBoxItem("ZaikoTsukisu", "在庫月数"),
                           new PelrinixListBoxItem("LocationNo", "ﾛｹｰｼｮﾝNo"),
                           new PelrinixListBoxItem("SyohinMei2", m_Controller.SysInfo.SyohinMei2Mei),      //商品名２
                           new PelrinixListBoxItem("Kikaku", m_Controller.SysInfo.KikakuMei),              //規格
                           new PelrinixListBoxItem("Color", m_Controller.SysInfo.ColorMei),                //色
                           new PelrinixListBoxItem("Size", m_Controller.SysInfo.SizeMei),                  //サイズ
                       };
        }

        /// <summary>
        /// 出力項目の Visible 条件を更新するメソッド
        /// </summary>
        /// <param name="targetCondition">設定確認対象</param>
        protected virtual void UpdateItemCollection(BESA200Condition targetCondition)
        {
            // True only when Key3 is 品番表示5 and either stock control is ON or Order is the
            // 商品在庫別保守品表 item. For example, with ZaikoKanri OFF and any other Order, it is false
            // whatever Key3 is. It reads the controller's condition, which is the same object as
            // targetCondition when called from UpdateItems.
            bool visibleSyohinCode2 = (m_Controller.SysInfo.ZaikoKanri == RevOnOffType.ON || m_Controller.CurrentCondition.Order == SA200_KomokuId.KomokuId商品在庫別保守品表) && m_Controller.CurrentCondition.Key3 == KomokuID.品番表示5;
            // The second argument is the saved checked flag and the third is the visibility. Five
            // items pass true and so are always shown.
            this.UpdateItem("SyohinCode", targetCondition.IsScd, visibleSyohinCode2);
            this.UpdateItem("KariSyukaZansu", targetCondition.IsKariSyukaZansu, true);
            this.UpdateItem("ZaikoTanka", targetCondition.IsZaikoTanka, targetCondition.InjiZaikoTanka);
            this.UpdateItem("ZaikoKingaku", targetCondition.IsZaikoKingaku, true);
            this.UpdateItem("HachuZansu", targetCondition.IsHachuZansu, true);
            this.UpdateItem("JuchuZansu", targetCondition.IsJuchuZansu, true);
            this.UpdateItem("ZaikoTsukisu", targetCondition.IsZaikoTsukisu, true);
            this.UpdateItem("LocationNo", targetCondition.IsLocationNo, targetCondition.InjiLocationNo);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, visibleSyohinCode2);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, targetCondition.InjiSyohinKomoku);
            this.UpdateItem("Color", targetCondition.IsColor, targetCondition.InjiSyohinKomoku);
            this.UpdateItem("Size", targetCondition.IsSize, targetCondition.InjiSyohinKomoku);
        }

        /// <summary>
        /// OKボタンクリック時の処理（出力項目の選択値を設定）
        /// </summary>
        protected override void ClickOkButton()
        {
            // The checked states are copied into CurrentCondition only after the base OK handling
            // has run.
            base.ClickOkButton();
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目の選択値を設定する
        /// </summary>
        protected virtual void SetOutputItemValue(BESA200Condition itemCondition)
        {
            // With no condition, nothing is written and the selections are dropped.
            if (itemCondition == null)
            {
                return;
            }

            // Hidden items are read the same way as visible ones, so their flags are saved too.
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsKariSyukaZansu = this.GetItemChecked("KariSyukaZansu");
            itemCondition.IsZaikoTanka = this.GetItemChecked("ZaikoTanka");
            itemCondition.IsZaikoKingaku = this.GetItemChecked("ZaikoKingaku");
            itemCondition.IsHachuZansu = this.GetItemChecked("HachuZansu");
            itemCondition.IsJuchuZansu = this.GetItemChecked("JuchuZansu");
            itemCondition.IsZaikoTsukisu = this.GetItemChecked("ZaikoTsukisu");
            itemCondition.IsLocationNo = this.GetItemChecked("LocationNo");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PelrinixGroupBoxItemCheckBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 226);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // PelrinixButtonOk
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 250);
            // 
            // PelrinixButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 250);
            // 
            // PelrinixButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 250);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 284);
            this.MaxItemCount = 12;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
