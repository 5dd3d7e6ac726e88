/*
 * Lets the user choose which columns the report prints and whether amounts are shown with or
 * without tax. It reads these choices from the controller's current condition and writes them back
 * to it. On load it fills the list with nine items once, then sets the tax radio and each item's
 * state from that condition. On OK it copies the radio choice and every item's checked state back
 * into the same condition object. The controller must be set before the dialog loads, because item
 * captions and the gross-profit rule come from its system info.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// 出力項目の選択ダイアログクラスです。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region 変数定義

        /// <summary>出力項目生成済フラグです。</summary>
        private bool m_ItemCreated = false;

        #endregion

        #region プロパティ

        /// <summary>
        /// 親コントローラです。
        /// </summary>
        public ReportController Controller { get; set; }

            /// <summary>
            /// システム情報です。
            /// </summary>
            private BESysInfo SysInfo
            {
                // Reads through Controller on every access, so Controller must be non-null before
                // anything here uses it, which includes building the item captions at load time.
                get { return this.Controller.SysInfo; }
            }

            #endregion

            #region 公開メソッド

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            public ItemSelectDialog(ReportController controller)
            {
                // The designer setup only builds the tax radio and layout and never touches
                // SysInfo, so assigning Controller afterwards is enough.
                InitializeComponent();

                this.Controller = controller;
            }

            #endregion

            #region プロテクトメソッド

            /// <summary>
            /// OKボタンクリック時の処理を行います。
            /// </summary>
            protected override void ClickOkButton()
            {
                // The base handling runs first; afterwards the dialog's choices are written into
                // the controller's current condition, the same object UpdateItems read from on
                // load.
                base.ClickOkButton();

                // The radio index is cast straight to InKomiFlg, so index 0 (税抜) and index 1 (税込)
                // must line up with the enum's underlying values; UpdateItems does the reverse
                // cast.
                this.Controller.CurrentCondition.InKomiFlg = (InKomiFlg)MultiRadioButtonZei.SelectedIndex;
                this.SetOutputItemValue(this.Controller.CurrentCondition);
            }

            #endregion

            #region イベント

            /// <summary>
            /// ロードイベントの処理を行います。
            /// </summary>
            /// <param name="e">イベントデータ</param>
            protected override void OnLoad(EventArgs e)
            {
                // Items are filled and synced with the condition before base.OnLoad raises the
                // Load event, so Load handlers already see them.
                this.UpdateItems();

                base.OnLoad(e);
            }

            #endregion

            #region プライベートメソッド

            /// <summary>
            /// 出力項目の表示を更新します。
            /// </summary>
            private void UpdateItems()
            {
                // CreateOutputItemCollection sets m_ItemCreated, so reopening the same dialog
                // instance does not add the nine items a second time; later loads only refresh
                // their state.
                if (!m_ItemCreated)
                {
                    // 出力項目の生成
                    this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
                }

                // Re-read on every load, so the radio shows the value last written by
                // ClickOkButton rather than whatever was left selected.
                MultiRadioButtonZei.SelectedIndex = (int)Controller.CurrentCondition.InKomiFlg;

                // 出力条件から出力項目を更新
                this.UpdateItemCollection(Controller.CurrentCondition);
            }

            #endregion

            #region プロテクトメソッド

            /// <summary>
            /// 出力項目を生成します。
            /// </summary>
            /// <returns>出力項目のコレクション</returns>
            protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
            {
                // Setting the flag here ties the guard in UpdateItems to this method having
                // actually run.
                m_ItemCreated = true;
                // Nine items, matching MaxItemCount in InitializeComponent; the last four take
                // their captions from system info, and every key must match the names used in
                // UpdateItemCollection and SetOutputItemValue.
                return new List<PelrinixListBoxItem>()
                {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("Suryo", "数量"),
                new PelrinixListBoxItem("UriageRuikei", "売上累計"),
                new PelrinixListBoxItem("Ararieki", "粗利益"),
                new PelrinixListBoxItem("ArariRuikei", "粗利累計"),
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei)
            };
            }

            /// <summary>指定された帳票条件から出力項目を更新します。</summary>
            /// <param name="targetCondition">更新対象の帳票抽出条件</param>
            protected virtual void UpdateItemCollection(BEH4C00Condition targetCondition)
            {
                // Quantity depends on InjiTypeSyohin; the layout editor likewise hides ColSuryo
                // unless both this and IsSuryo are true.
                bool isPrintSuryo = targetCondition.InjiTypeSyohin;

                // True only when the third key is products; it drives the product code item, and
                // the same test is repeated below for name 2, spec, color and size.
                bool isEnabledSyohinMei2 = false;
                if (targetCondition.Key3 == KomokuID.Syohin)
                {
                    isEnabledSyohinMei2 = true;
                }
                // Both gross-profit items follow the user's gross-profit permission, as the layout
                // editor does when it hides those columns.
                bool isEnabledArarieki = SysInfo.IsArariekiUser;

                // Each call pairs the key with the stored checkbox flag and a second flag;
                // cumulative sales is the one item that always gets true.
                this.UpdateItem("SyohinCode", targetCondition.IsScd, isEnabledSyohinMei2);
                this.UpdateItem("Suryo", targetCondition.IsSuryo, isPrintSuryo);
                this.UpdateItem("UriageRuikei", targetCondition.IsUriageRuikei, true);
                this.UpdateItem("Ararieki", targetCondition.IsArarieki, isEnabledArarieki);
                this.UpdateItem("ArariRuikei", targetCondition.IsArariRuikei, isEnabledArarieki);
                this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, targetCondition.Key3 == KomokuID.Syohin);
                this.UpdateItem("Kikaku", targetCondition.IsKikaku, targetCondition.Key3 == KomokuID.Syohin);
                this.UpdateItem("Color", targetCondition.IsColor, targetCondition.Key3 == KomokuID.Syohin);
                this.UpdateItem("Size", targetCondition.IsSize, targetCondition.Key3 == KomokuID.Syohin);
            }

            /// <summary>UIに設定された出力項目をセットします。</summary>
            /// <param name="itemCondition">設定対象の帳票抽出条件</param>
            protected virtual void SetOutputItemValue(BEH4C00Condition itemCondition)
            {
                // A null condition is left unchanged; otherwise every item's checked state
                // overwrites the matching flag, whatever second flag UpdateItemCollection gave
                // that item.
                if (itemCondition == null) return;
                itemCondition.IsScd = this.GetItemChecked("SyohinCode");
                itemCondition.IsSuryo = this.GetItemChecked("Suryo");
                itemCondition.IsUriageRuikei = this.GetItemChecked("UriageRuikei");
                itemCondition.IsArarieki = this.GetItemChecked("Ararieki");
                itemCondition.IsArariRuikei = this.GetItemChecked("ArariRuikei");
                itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
                itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
                itemCondition.IsColor = this.GetItemChecked("Color");
                itemCondition.IsSize = this.GetItemChecked("Size");
            }

            #endregion

            /// <summary>
            /// 使用しているリソースをクリーンアップします。
            /// </summary>
            /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。 </param>
            protected override void Dispose(bool disposing)
            {
                // components is disposed only when called with disposing true; the base class then
                // releases the rest.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private System.ComponentModel.IContainer components;

            /// <summary>
            /// Two-choice tax display radio whose SelectedIndex is exchanged with InKomiFlg on load
            /// and on OK.
            /// </summary>
            private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonZei;

            #region Windows フォーム デザイナで生成されたコード

            /// <summary>
            /// デザイナ サポートに必要なメソッドです。
            /// このメソッドの内容をコード エディタで変更しないでください。
            /// </summary>
            private void InitializeComponent()
            {
                this.MultiRadioButtonZei = new TORMETO.Controls.TormetoMultiRadioButton();
                this.SuspendLayout();
                // 
                // tormetoGroupBox
                // 
                this.tormetoGroupBox.Size = new System.Drawing.Size(186, 184);
                this.tormetoGroupBox.Text = "出力項目(&A)";
                // 
                // ButtonOK
                // 
                this.ButtonOK.Location = new System.Drawing.Point(93, 208);
                // 
                // ButtonCancel
                // 
                this.ButtonCancel.Location = new System.Drawing.Point(171, 208);
                // 
                // ButtonHelp
                // 
                this.ButtonHelp.Location = new System.Drawing.Point(249, 208);
                // 
                // MultiRadioButtonZei
                // 
                this.MultiRadioButtonZei.AutoTopMargin = false;
                this.MultiRadioButtonZei.BindingEntity = null;
                this.MultiRadioButtonZei.ClientProcess = null;
                this.MultiRadioButtonZei.FixColumnCount = 1;
                this.MultiRadioButtonZei.GroupBoxVisible = true;
                this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("8", "税抜", 8, ""));
                this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 8, ""));
                this.MultiRadioButtonZei.Location = new System.Drawing.Point(219, 134);
                this.MultiRadioButtonZei.Name = "MultiRadioButtonZei";
                this.MultiRadioButtonZei.Size = new System.Drawing.Size(102, 62);
                this.MultiRadioButtonZei.TabIndex = 103;
                this.MultiRadioButtonZei.TargetProperty = null;
                this.MultiRadioButtonZei.Text = "金額表示(&J)";
                this.MultiRadioButtonZei.XMargin = 8;
                this.MultiRadioButtonZei.YMargin = 6;
                // 
                // ItemSelectDialog
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(333, 242);
                this.Controls.Add(this.MultiRadioButtonZei);
                this.MaxItemCount = 9;
                this.Name = "ItemSelectDialog";
                this.Text = "出力項目の選択";
                this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
                this.Controls.SetChildIndex(this.ButtonHelp, 0);
                this.Controls.SetChildIndex(this.ButtonOK, 0);
                this.Controls.SetChildIndex(this.ButtonCancel, 0);
                this.Controls.SetChildIndex(this.MultiRadioButtonZei, 0);
                this.ResumeLayout(false);

            }

            #endregion
        }
    }
