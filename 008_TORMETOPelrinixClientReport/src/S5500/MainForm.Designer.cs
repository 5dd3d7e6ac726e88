using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ComboBoxRireki = new TORMETO.Controls.TormetoComboBox();
            this.tormetoLabel2 = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(638, 156);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(662, 218);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(639, 23);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(555, 0);
            this.ButtonCalc.TabIndex = 6;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
            this.panelInquiryTable.Size = new System.Drawing.Size(638, 156);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 277);
            this.FunctionBar.Size = new System.Drawing.Size(662, 24);
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabel1.MaxTextLength = 4;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel1.TabIndex = 2;
            this.tormetoLabel1.Text = "前";
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabel1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.ComboBoxRireki);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 2);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(274, 20);
            this.tormetoFlowLayoutPanel1.TabIndex = 5;
            // 
            // ComboBoxRireki
            // 
            this.ComboBoxRireki.DropDownWidth = 60;
            this.ComboBoxRireki.FormattingEnabled = true;
            this.ComboBoxRireki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxRireki.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.ComboBoxRireki.Location = new System.Drawing.Point(29, 0);
            this.ComboBoxRireki.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxRireki.MaxTextLength = 10;
            this.ComboBoxRireki.Name = "ComboBoxRireki";
            this.ComboBoxRireki.Size = new System.Drawing.Size(60, 20);
            this.ComboBoxRireki.TabIndex = 4;
            // 
            // tormetoLabel2
            // 
            this.tormetoLabel2.Location = new System.Drawing.Point(94, 0);
            this.tormetoLabel2.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel2.MaxTextLength = 30;
            this.tormetoLabel2.Name = "tormetoLabel2";
            this.tormetoLabel2.Size = new System.Drawing.Size(180, 20);
            this.tormetoLabel2.TabIndex = 3;
            this.tormetoLabel2.Text = "回までの精算履歴を表示(&A)";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 323);
            this.MinimumSize = new System.Drawing.Size(670, 350);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.Text = "支払残高一覧表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabel tormetoLabel1;
        private TormetoComboBox ComboBoxRireki;
        private TormetoLabel tormetoLabel2;

        #region MainFormデザイナ生成以外

        public MainForm()
        {
            InitializeComponent();

			if (components == null) components = new System.ComponentModel.Container();

            // ReportControllerの作成
            ReportController = new ReportController(this, components);
            ComboBoxRireki.SelectedValueChanged += new EventHandler(base.ReCalcValue_Changed);
        }
        internal ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        internal ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }

        /// <summary>
        /// 検索、印刷ダイアログの初期化
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;
            float checkWidth = 0;

            foreach (TORMETO.Pelrinix.BusinessEntity.KomokuItem item in ReportController.KomokuColumnList)
            {
                if (item.Name == "ShiharaisakiKey")
                {
                    checkWidth = item.ColumnWidth;
                }
            }

            //ヘッダー列
            column = new TormetoColumn("ColShiharaisakiCode");
            //先頭列
            cell = CreateCellFixText("CellShiharaisakiCode", "支払先");
            cell.TextWidth = checkWidth;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColSeisanShimekiribi");
            //末尾セル
            cell = CreateCellFixText("CellSeisanShimekiribi", "精算締切日");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColShiharaiYoteibi");
            //末尾セル
            cell = CreateCellFixText("CellShiharaiYoteibi", "支払予定日");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColKurikoshiKingaku");
            //末尾セル
            cell = CreateCellFixText("CellKurikoshiKingaku", "繰越金額");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColZeikomiShiredaka");
            //末尾セル
            cell = CreateCellFixText("CellZeikomiShiredaka", "税込仕入");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColShiharaiGaku");
            //末尾セル
            cell = CreateCellFixText("CellShiharaiGaku", "支払額");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            //ヘッダー列
            column = new TormetoColumn("ColMibaraiZandaka");
            //末尾セル
            cell = CreateCellFixText("CellMibaraiZandaka", "未払残高");
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            // 印刷ダイアログにユーザリサイズ反映
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            //ボディー列
            column = new TormetoColumn("ColShiharaisakiCode");
            //先頭列
            TormetoCell cell2meikoutei = CreateCellText("Key2MeiCell_KOTEI");
            cell2meikoutei.TextLocation = new System.Drawing.PointF(0, 0);
            cell2meikoutei.TextWidth =checkWidth;
            column.Cells.Add(cell2meikoutei);
            cell = CreateCellText("CellShiharaisakiCode");
            cell.TextWidth = checkWidth;
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColSeisanShimekiribi");
            //末尾セル
            cell = CreateCellText("CellSeisanShimekiribi", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColShiharaiYoteibi");
            //末尾セル
            cell = CreateCellText("CellShiharaiYoteibi", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColKurikoshiKingaku");
            //末尾セル
            cell = CreateCellText("CellKurikoshiKingaku", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColZeikomiShiredaka");
            //末尾セル
            cell = CreateCellText("CellZeikomiShiredaka", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColShiharaiGaku");
            //末尾セル
            cell = CreateCellText("CellShiharaiGaku", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            //ボディー列
            column = new TormetoColumn("ColMibaraiZandaka");
            //末尾セル
            cell = CreateCellNumber("CellMibaraiZandaka", StringAlignment.Far);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            // 印刷ダイアログにユーザリサイズ反映
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            column = new TormetoColumn("ColShiharaisakiCode");
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor); //灰色

            //固定項目列
            cell = CreateCellFixText("Foot1ColKotei", "");
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //固定項目列
            TormetoCell Footer2col_1 = CreateCellFixText("Foot2ColKotei", "");
            Footer2col_1.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_1.TextHeight = 1;
            column.Cells.Add(Footer2col_1);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColSeisanShimekiribi");
            //末尾セル
            cell = CreateCellNumber("Foot1ColSeisanShimekiribi");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_2 = CreateCellNumber("Foot2ColSeisanShimekiribi");
            Footer2col_2.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_2.TextHeight = 1;
            column.Cells.Add(Footer2col_2);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColShiharaiYoteibi");
            //末尾セル
            cell = CreateCellNumber("Foot1ColShiharaiYoteibi");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_3 = CreateCellNumber("Foot2ColShiharaiYoteibi");
            Footer2col_3.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_3.TextHeight = 1;
            column.Cells.Add(Footer2col_3);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColKurikoshiKingaku");
            //末尾セル
            cell = CreateCellNumber("Foot1ColKurikoshiKingaku");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_4 = CreateCellNumber("Foot2ColKurikoshiKingaku");
            Footer2col_4.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_4.TextHeight = 1;
            column.Cells.Add(Footer2col_4);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColZeikomiShiredaka");
            //末尾セル
            cell = CreateCellNumber("Foot1ColZeikomiShiredaka");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_5 = CreateCellNumber("Foot2ColZeikomiShiredaka");
            Footer2col_5.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_5.TextHeight = 1;
            column.Cells.Add(Footer2col_5);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColShiharaiGaku");
            //末尾セル
            cell = CreateCellNumber("Foot1ColShiharaiGaku");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_6 = CreateCellNumber("Foot2ColShiharaiGaku");
            Footer2col_6.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_6.TextHeight = 1;
            column.Cells.Add(Footer2col_6);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            //フッター列
            column = new TormetoColumn("ColMibaraiZandaka");
            //末尾セル
            cell = CreateCellNumber("Foot1ColMibaraiZandaka");
            cell.TextLocation = new System.Drawing.PointF(0, 0);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            //末尾セル
            TormetoCell Footer2col_7 = CreateCellNumber("Foot2ColMibaraiZandaka");
            Footer2col_7.TextLocation = new System.Drawing.PointF(0, 1);
            Footer2col_7.TextHeight = 1;
            column.Cells.Add(Footer2col_7);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            // 印刷ダイアログにユーザリサイズ反映
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        #endregion

        #region override

        /// <summary>
        /// 抽出されたデータを一覧に表示する
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="view"></param>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            //
            // 取得した対象件数に応じた出力を行います。
            //
            if (view.DisplayEntity.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                ComboBoxRireki.Focus();
                return;
            }

            PelrinixInquiryTable.ViewMain.TabStop = true;
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.End);
            PelrinixInquiryTable.ViewMain.UpdateView();

            SetFooterRow(view.S5500Result.Target);
            UpdateKensu(view.DisplayEntity);
        }

        /// <summary>
        /// 件数を表示
        /// </summary>
        ///  <param name="displayEntity"></param>
        private void UpdateKensu(List<TORMETO.Pelrinix.BusinessEntity.BES5500> displayEntity)
        {
            if (displayEntity != null)
            {
                int kensu = 1;//0:合計行があるのため初期値１　

                TORMETO.Pelrinix.BusinessEntity.BES5500 previewEntity = displayEntity.First(entity => entity.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data);
                
                //キー付2　キーコードが変わった場合、件数を増やす
                displayEntity.ForEach(entity =>
                {
                    if (entity.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data
                        && entity.ShiharaisakiCode != previewEntity.ShiharaisakiCode)
                    {
                        kensu++;
                        previewEntity = entity;
                    }
                });
                RecordCount.Text = String.Format("{0}件", kensu);
                StatusBar.Update();
            }
        }

        /// <summary>
        /// フッター行にデータを設定する
        /// </summary>
        /// <param name="beS5500List"></param>
        private void SetFooterRow(List<TORMETO.Pelrinix.BusinessEntity.BES5500> beS5500List)
        {
            //合計行データ抽出
            var mSumItem = beS5500List.Find(
                    be => be.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.SumAll);

            //キー集計順序が無し場合
            if (ReportController.CurrentCondition.Key1 == TORMETO.Pelrinix.BusinessEntity.KomokuID.None)
            {
                //表の合計行
                SetFooterCellValue(mSumItem, 2); //2行固定で出力
            }
            else
            {
                var target = beS5500List.Find(
                    be => be.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key1Summary
                    && be.Key1Code == (string)TreeViewSelectedNode.Tag);

                //表の計行
                SetFooterCellValue(target, 0);
                //表の合計行
                SetFooterCellValue(mSumItem, 1);
            }
        }

        /// <summary>
        /// フッター正味データを設定
        /// </summary>
        /// <param name="target"></param>
        /// <param name="gyoType">0:表の計 1:表の合計 2:表の合計(キー集計順序無し)</param>
        private void SetFooterCellValue(TORMETO.Pelrinix.BusinessEntity.BES5500 target, int gyoType)
        {
            if (target == null) return;

            string strKurikoshiKingaku = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(target.KurikoshiKingaku,
                                                                                    TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                                    TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                                    false, false);
            string strShiredaka = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(target.ZeikomiShire,
                                                                                    TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                                    TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                                    false, false);
            string strShiharaigaku = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(target.Shiharaigaku,
                                                                                    TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                                    TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                                    false, false);
            string strMibaraiZandaka = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(target.MibaraiZandaka,
                                                                                    TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                                    TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                                    false, false);
            switch (gyoType)
            {
                case 0:
                    //表の計
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKurikoshiKingaku", strKurikoshiKingaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColZeikomiShiredaka", strShiredaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColShiharaiGaku", strShiharaigaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColMibaraiZandaka", strMibaraiZandaka);
                    break;
                case 1:
                    //表の合計
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColKurikoshiKingaku", strKurikoshiKingaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColZeikomiShiredaka", strShiredaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColShiharaiGaku", strShiharaigaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColMibaraiZandaka", strMibaraiZandaka);
                    break;
                case 2:
                    //表の合計　： 支払取引キー集計順序が無し場合
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKurikoshiKingaku", strKurikoshiKingaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColZeikomiShiredaka", strShiredaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColShiharaiGaku", strShiharaigaku);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColMibaraiZandaka", strMibaraiZandaka);
                    break;
            }
        }

        /// <summary>
        /// ツリービュー階層作成
        /// </summary>
        private void CreateTreeViewNodes()
        {
            if (ReportController.CurrentCondition.Key1 != TORMETO.Pelrinix.BusinessEntity.KomokuID.None)
            {
                //
                // TreeView のノードを作成します。
                //
                string strCode = string.Empty;
                foreach (var group in this.ViewDocument.S5500Result.Target.Where(
                                            be => be.DataKubun != TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.SumAll)
                                                                             .GroupBy(be => be.Key1Code))
                {
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                    {
                        string strKomoku = group.First().Key1Mei1;

                        //部門数値編集処理
                        if ((int)ReportController.CurrentCondition.Key1 == (int)TORMETO.Pelrinix.BusinessEntity.KomokuID.Bumon)
                        {
                            strCode = ClTools.KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, group.Key, strKomoku);
                        }
                        else
                        {
                            strCode = ClTools.KomokuEdit.EditCode(ReportController.CurrentCondition.Key1,
                                                                ReportController.SysInfo,
                                                                group.Key,
                                                                strKomoku);
                        }
                        PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, strCode).Tag = group.Key;
                    }
                }
                if (PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
            else
            {
                //キー集計順序 null の場合
                ViewDocument.DisplayEntity = ViewDocument.S5500Result.Target;
                if (ViewDocument.DisplayEntity != null && ViewDocument.DisplayEntity.Count > 0)
                {
                    PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count - 1;
                }
            }
            PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// 画面の各項目の新規登録時の初期値を設定します
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            //前回精算の履歴
            ComboBoxRireki.Items.Clear();
            ComboBoxRireki.Items.AddRange(ReportController.RecordCountItems.ToArray());
            ComboBoxRireki.SelectedItem = ReportController.RecordCountItems.Find(item => item.RirekiKensu == ReportController.CurrentCondition.OutPutRireki);

            string strHeader1 = string.Empty;
            string strHeader2 = string.Empty;
            float height = 0;
            //キー集計順序がNoneの場合
            if (ReportController.CurrentCondition.Key1 == TORMETO.Pelrinix.BusinessEntity.KomokuID.None)
            {
                PelrinixInquiryTable.TreeViewTitle = string.Empty;
                strHeader1 = "期 間  合 計";
                height = 1;
            }
            else
            {
                PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
                strHeader1 = ClTools.KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true)+ "計";
                strHeader2 = "期 間  合 計";
                height = 2;
            }
            PelrinixInquiryTable.ViewMain.FootTextHeight = height;
            PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiCode"].Cells["Foot1ColKotei"].CellStyle.FixText = strHeader1;
            PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiCode"].Cells["Foot2ColKotei"].CellStyle.FixText = strHeader2;

        }

        /// <summary>
        /// Controllerに画面の各項目の値を反映するときに呼ばれます。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            //前回精算の履歴
            var outPutRireki = ComboBoxRireki.SelectedItem as ClTools.OutPutRirekiItem;
            if (outPutRireki is ClTools.OutPutRirekiItem)
            {
                ReportController.CurrentCondition.OutPutRireki = outPutRireki.RirekiKensu;
            }
        }

        /// <summary>
        /// TreeView AfterSelect のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベントデータ</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            PelrinixInquiryTable.ViewMain.ClearCellValues();
            PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (ReportController.CurrentCondition.Key1 == TORMETO.Pelrinix.BusinessEntity.KomokuID.None)
            {
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.S5500Result.Target.Count;
            }
            else
            {
                ViewDocument.DisplayEntity = ViewDocument.S5500Result.Target
                                                                .Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag
                                                                        && be.DataKubun != TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key1Summary 
                                                                            && be.DataKubun != TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.SumAll).ToList();
                //行件数設定
                PelrinixInquiryTable.ViewMain.DataRowCount = ViewDocument.DisplayEntity.Count;
            }
            //合計行反映
            UpdateViewHelper(true, this.ViewDocument);
        }

        /// <summary>
        /// 一覧のセルを描くために値が必要な時に通知を受けます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            if ((this.ViewDocument == null) || (this.ViewDocument.DisplayEntity == null))
            {
                return;
            }

            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) return;

            TORMETO.Pelrinix.BusinessEntity.BES5500 dsp = this.ViewDocument.DisplayEntity[args.RowIndex];
            TormetoRowCell cell = new TormetoRowCell(args.Name);

            #region テキスト埋込

            if (args.Name == "CellShiharaisakiCode")
            {
                args.RowCell = cell;

                switch (dsp.DataKubun)
                {
                    case TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data:
                        if (dsp.Edaban != 0) return;
                        //キー付２
                        args.NewValue = ClTools.KomokuEdit.EditCode(TORMETO.Pelrinix.BusinessEntity.KomokuID.ShiharaiShiranushi, //支払先   
                                        ReportController.SysInfo,
                                        dsp.ShiharaisakiCode,
                                        dsp.ShiharaisakiMei1,
                                        dsp.ShiharaisakiMei2);

                        args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        break;
                    case TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2Summary:
                        //集計名を【】で囲む
                        args.NewValue = "【" + ClTools.KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true)
                                        + "計】";
                        args.RowCell.CellStyle.BorderSide = CellBorderSide.Full;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        break;
                    case TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2SummaryMei:
                        args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        break;
                    default:
                        break;
                }
            }
            else if (args.Name == "CellSeisanShimekiribi")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data &&
                     dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.SeisanmiMi &&
                     dsp.SeisanKikanSyuryo != TORMETO.BaseFramework.IntDate.Empty)
                {
                    //精算締切
                    args.NewValue = ClTools.KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, (int)dsp.SeisanKikanSyuryo);
                }
                else if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data &&
                            dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.TogitsuMi)
                {
                    //タイトルが精算締切日かつ、支払残高一括抽出区分が当期末精算であれば、「未精算」とする。
                    args.NewValue = "未精算";
                }
                else if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data &&
                            dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.ShukeiMi)
                {
                    //タイトルが精算締切日かつ、支払残高一括抽出区分が集計(未集計)であれば、「合計」とする。
                    args.NewValue = "合　計";
                }
            }
            else if (args.Name == "CellShiharaiYoteibi")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data &&
                    dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.SeisanmiMi &&
                    dsp.ShiharaiYoteibi != TORMETO.BaseFramework.IntDate.Empty)
                {
                    //支払予定
                    args.NewValue = ClTools.KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, (int)dsp.ShiharaiYoteibi); ;
                }
            }
            else if (args.Name == "CellKurikoshiKingaku")
            {
                if ((dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Data &&
                   (dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.ShukeiMi ||
                      (dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.SeisanmiMi ||
                     dsp.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.TogitsuMi) &&
                        dsp.Edaban == 0)) ||
                        dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2Summary)
                {
                    //繰越金額
                    args.NewValue = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(dsp.KurikoshiKingaku,
                                                                                 TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                                 TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                                 false, false);
                }
            }
            else if (args.Name == "CellZeikomiShiredaka")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2SummaryMei)
                {
                    return;
                }

                args.NewValue = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(dsp.ZeikomiShire,
                                                                            TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                            TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                            false, false);
            }
            else if (args.Name == "CellShiharaiGaku")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2SummaryMei)
                {
                    return;
                }

                args.NewValue = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(dsp.Shiharaigaku,
                                                                            TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                            TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                            false, false);
            }
            else if (args.Name == "CellMibaraiZandaka")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2SummaryMei)
                {
                    return;
                }

                args.NewValue = TORMETO.Pelrinix.ClTools.ClTool.GetDisplayString(dsp.MibaraiZandaka,
                                                                            TORMETO.Pelrinix.ClTools.Digit.Kingaku,
                                                                            TORMETO.Pelrinix.ClTools.NumericEditType.AnyLength,
                                                                            false, false);
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                if (dsp.DataKubun == TORMETO.Pelrinix.BusinessEntity.BES5500.DataKubunType.Key2SummaryMei)
                {
                    //部門数値編集処理
                    if ((int)ReportController.CurrentCondition.Key2 == (int)TORMETO.Pelrinix.BusinessEntity.KomokuID.Bumon)
                    {
                        args.NewValue = "■" + ClTools.KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, dsp.Key2Code, dsp.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + ClTools.KomokuEdit.EditCode(ReportController.CurrentCondition.Key2,
                                                                        ReportController.SysInfo,
                                                                        dsp.Key2Code,
                                                                        dsp.Key2Mei1);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// リサイズ終了後に通知を受けます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.Head
                && e.TargetName == "ColShiharaisakiCode")
            {
                #region 先頭列のリサイズ

                TormetoColumn headcolumns = view.HeadColumns[e.TargetName];

                //列幅をMinColumnWidthより小さくしない
                if (headcolumns.Cells[headcolumns.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (headcolumns.Cells[headcolumns.Cells.Count - 1].TextWidth - MinColumnWidth);
                }
                headcolumns.Cells[headcolumns.Cells.Count - 1].TextWidth += e.IncreasedWidth;

                //ボディーも
                TormetoColumn bodycolumns = view.BodyColumns[e.TargetName];
                bodycolumns.Cells[bodycolumns.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                TormetoCell cell2meikoutei = bodycolumns.Cells["Key2MeiCell_KOTEI"];
                cell2meikoutei.TextWidth += e.IncreasedWidth;

                #endregion
            }
            else if (e.ResizedTarget == ResizedTarget.Data)
            {
                #region 動的明細列のリサイズ
                //見出し関連
                AdjustColumnResize(view.HeadColumns["ColShiharaisakiCode"], e);
                TormetoColumn bodycolumns = view.BodyColumns["ColShiharaisakiCode"];
                TormetoCell cell2meikoutei = bodycolumns.Cells["Key2MeiCell_KOTEI"];
                cell2meikoutei.TextWidth += e.IncreasedWidth;
                //他の列
                AdjustColumnResize(bodycolumns, e);
                AdjustColumnResizeForFoot(view.FootColumns["ColShiharaisakiCode"], e);
                #endregion
            }
        }

        /// <summary>
        /// アプリケーションの画面で、一覧の列幅の初期値を設定します。
        /// </summary>
        protected override void SetColWidths()
        {
            float checkWidth = 0;
            foreach (var item in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && item.ColumnWidth > 0)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    continue;
                }
                else if (item.Name == "ShiharaisakiKey")
                {
                    //支払先列
                    checkWidth += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaisakiCode"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellShiharaisakiCode"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            //ColShiharaisakiCodeの合計幅を設定する
            PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaisakiCode"].TextWidth = checkWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaisakiCode"].TextWidth = checkWidth;
            PelrinixInquiryTable.ViewMain.FootColumns["ColShiharaisakiCode"].TextWidth = checkWidth;
            //キー2名称
            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = checkWidth;

            //TreeViewの表示
            if (ReportController.CurrentCondition.Key1 == TORMETO.Pelrinix.BusinessEntity.KomokuID.None)
            {
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }
        }

        /// <summary>
        /// アプリケーションの画面で、一覧の列幅の内容を退避します。
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (var item in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    continue;
                }
                if (item.Name == "ShiharaisakiKey")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellShiharaisakiCode"].TextWidth;
                    continue;
                }
                if (item.Name == "TreeView")
                {
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                    continue;
                }
            }
        }

        /// <summary>
        ///  抽出結果の行数を元に一覧の行数を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            CreateTreeViewNodes();
        }

        /// <summary>
        /// EntryTaskCompletedCallbackイベントハンドラーを表すメソッドです。
        /// ViewCompleted プロトコルの検索が終わったあとに呼ばれます
        /// </summary>
        /// <param name="cancel">キャンセルされたかどうかを表します</param>
        /// <param name="viewDocument">データの検索結果</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument view = viewDocument as ViewDocument;
            ProgressBarVisible = false;

            StatusMessage.Text = (view.Canceled == true) ? "" : "";

            if (view.Canceled)
            {
                return;
            }
            //
            // 取得した対象件数に応じた出力を行います。
            //
            if (view.S5500Result.Target.Count == 0)
            {
                RecordCount.Text = String.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                ComboBoxRireki.Focus();
                return;
            }

            UpdateViewHelper(cancel, view);
        }

        /// <summary>
        /// ビジネスロジック関連のエラー情報を画面に表示します。
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<TORMETO.Pelrinix.BusinessEntity.BES5500>>;
            if (result == null) return;

            this.ShowBusinessError(result);
        }

        /// <summary>
        /// 一覧のRowCopyを行うときに、帳票ごとの決まったフォーマットで値を返す。
        /// 呼ばれるタイミングは、一覧のRowCopyを押した時。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> copyList = base. GetRowCopyData(rowIndex, targetCellNames);

            TORMETO.Pelrinix.BusinessEntity.BES5500 dspEnt = new TORMETO.Pelrinix.BusinessEntity.BES5500();
            dspEnt = this.ViewDocument.DisplayEntity[rowIndex];

            int col = -1;
            foreach (string cell in targetCellNames)
            {
                col++;
                if (TORMETO.Pelrinix.Tools.PelrinixStringTool.IsNullOrEmpty(copyList[col])) continue;

                switch (cell)
                {
                    case "CellSeisanShimekiribi"://精算締切日
                        if (dspEnt.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.TogitsuMi)
                        {
                            copyList[col] = "未精算";
                        }
                        else if (dspEnt.SJFlg == TORMETO.Pelrinix.BusinessEntity.BESeikyuZandaka.SJFlgType.ShukeiMi)
                        {
                            copyList[col] = "合　計";
                        }
                        else
                        {
                            copyList[col] = dspEnt.SeisanKikanSyuryo.ToString("yyyy/MM/dd");
                        }
                        break;
                    case "CellShiharaiYoteibi"://支払予定
                        copyList[col] = dspEnt.ShiharaiYoteibi.ToString("yyyy/MM/dd");
                        break;
                    case "CellKurikoshiKingaku"://繰越金額
                        copyList[col] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(dspEnt.KurikoshiKingaku, TORMETO.Pelrinix.ClTools.Digit.Kingaku);
                        break;
                    case "CellZeikomiShiredaka"://税込仕入
                        copyList[col] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(dspEnt.ZeikomiShire, TORMETO.Pelrinix.ClTools.Digit.Kingaku);
                        break;
                    case "CellShiharaiGaku"://支払額
                        copyList[col] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(dspEnt.Shiharaigaku, TORMETO.Pelrinix.ClTools.Digit.Kingaku);
                        break;
                    case "CellMibaraiZandaka"://未払残高
                        copyList[col] = TORMETO.Pelrinix.ClTools.ClTool.GetCopyValueString(dspEnt.MibaraiZandaka, TORMETO.Pelrinix.ClTools.Digit.Kingaku);
                        break;
                    default:
                        break;
                }
            }
            return copyList;
        }

        #endregion
    }
}
