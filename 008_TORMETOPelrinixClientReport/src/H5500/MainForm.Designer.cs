using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using BE = TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// 画面設計書クラス。
    /// </summary>
    public class MainForm : TORMETO.Pelrinix.Common.PelrinixReportViewFormBase
    {
        #region Properties
        /// <summary>データモデルを取得します。</summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>コントローラを取得・設定します。</summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region Constructors
        /// <summary>インスタンスを生成します。</summary>
        public MainForm()
        {
            this.InitializeComponent();
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            this.ReportController = new ReportController(this, this.components);

            // 銘柄コードが変更された場合
            this.ComboBoxRireki.SelectedValueChanged += new EventHandler(this.ReCalcValue_Changed);
            this.ComboBoxTZan.SelectedValueChanged += new EventHandler(this.ReCalcValue_Changed);
        }

        #endregion


        /// <summary>
        /// 画面初期化処理
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            #region ヘッダー

            // 出力したい列情報（ヘッダ）

            // 得意先
            var colTokuisakiCode = new Controls.TormetoColumn("ColTokuisakiCode");

            float key2Width = 0;
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "TokuisakiKey")
                {
                    key2Width = item.ColumnWidth;
                }
            }

            var cellTokuCode = this.CreateCellFixText("CellTokuisakiCode", "得意先");
            cellTokuCode.TextWidth = key2Width;
            cellTokuCode.TextLocation = new PointF(0, 0);
            colTokuisakiCode.Cells.Add(cellTokuCode);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colTokuisakiCode);

            // 請求締切日
            var colSeikyuShimekiribi = new Controls.TormetoColumn("ColSeikyuShimekiribi");
            colSeikyuShimekiribi.Cells.Add(this.CreateCellFixText("CellSeikyuShimekiribi", "請求締切日"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSeikyuShimekiribi);

            // 回収予定日
            var colKaisyuYoteibi = new Controls.TormetoColumn("ColKaisyuYoteibi");
            colKaisyuYoteibi.Cells.Add(this.CreateCellFixText("CellKaisyuYoteibi", "回収予定日"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKaisyuYoteibi);

            // 繰越金額
            var colKurikoshiKingaku = new Controls.TormetoColumn("ColKurikoshiKingaku");
            colKurikoshiKingaku.Cells.Add(this.CreateCellFixText("CellKurikoshiKingaku", "繰越金額"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKurikoshiKingaku);

            // 税込売上
            var colZeikomiUriagedaka = new Controls.TormetoColumn("ColZeikomiUriagedaka");
            colZeikomiUriagedaka.Cells.Add(this.CreateCellFixText("CellZeikomiUriagedaka", "税込売上"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colZeikomiUriagedaka);

            // 回収額
            var colKaisyuGaku = new Controls.TormetoColumn("ColKaisyuGaku");
            colKaisyuGaku.Cells.Add(this.CreateCellFixText("CellKaisyuGaku", "回収額"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKaisyuGaku);

            // 未収残高
            var colMisyuZandaka = new Controls.TormetoColumn("ColMisyuZandaka");
            colMisyuZandaka.Cells.Add(this.CreateCellFixText("CellMisyuZandaka", "未収残高"));
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colMisyuZandaka);

            // ヘッダーの列幅初期値設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion

            #region 各明細

            // 出力したい列情報（明細）

            // 得意先
            var bodyTokuisakiCode = new Controls.TormetoColumn("ColTokuisakiCode");
            var cellKey2Mei = this.CreateCellText("Key2MeiCell_KOTEI");
            cellKey2Mei.TextLocation = new PointF(0, 0);
            cellKey2Mei.TextWidth = key2Width;
            bodyTokuisakiCode.Cells.Add(cellKey2Mei);
            var cellBodyTokuCode = this.CreateCellText("CellTokuisakiCode");
            cellBodyTokuCode.TextWidth = key2Width;
            cellBodyTokuCode.TextLocation = new PointF(0, 0);
            bodyTokuisakiCode.Cells.Add(cellBodyTokuCode);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyTokuisakiCode);

            // 請求締切日
            var bodySeikyuShimekiribi = new Controls.TormetoColumn("ColSeikyuShimekiribi");
            bodySeikyuShimekiribi.Cells.Add(this.CreateCellText("CellSeikyuShimekiribi", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodySeikyuShimekiribi);

            // 回収予定日
            var bodyKaisyuYoteibi = new Controls.TormetoColumn("ColKaisyuYoteibi");
            bodyKaisyuYoteibi.Cells.Add(this.CreateCellText("CellKaisyuYoteibi", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyKaisyuYoteibi);

            // 繰越金額
            var bodyKurikoshiKingaku = new Controls.TormetoColumn("ColKurikoshiKingaku");
            bodyKurikoshiKingaku.Cells.Add(this.CreateCellText("CellKurikoshiKingaku", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyKurikoshiKingaku);

            // 税込売上
            var bodyZeikomiUriagedaka = new Controls.TormetoColumn("ColZeikomiUriagedaka");
            bodyZeikomiUriagedaka.Cells.Add(this.CreateCellText("CellZeikomiUriagedaka", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyZeikomiUriagedaka);

            // 回収額
            var bodyKaisyuGaku = new Controls.TormetoColumn("ColKaisyuGaku");
            bodyKaisyuGaku.Cells.Add(this.CreateCellText("CellKaisyuGaku", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyKaisyuGaku);

            // 未収残高
            var bodyMisyuZandaka = new Controls.TormetoColumn("ColMisyuZandaka");
            bodyMisyuZandaka.Cells.Add(this.CreateCellNumber("CellMisyuZandaka", StringAlignment.Far));
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyMisyuZandaka);

            // 明細部の列幅初期値設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion

            #region 合計列


            // 合計列情報
            Controls.TormetoColumn kotei;

            // 得意先
            kotei = new Controls.TormetoColumn("ColTokuisakiCode");
            kotei.Style = new Controls.TormetoColumnStyle(TORMETO.Controls.DefaultLabelStyle.ReportTitleForeColor, TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor);
            var foot1ColKotei = this.CreateCellFixText("Foot1ColKotei", string.Empty);
            foot1ColKotei.TextHeight = 1;
            kotei.Cells.Add(foot1ColKotei);
            var foot2ColKotei = this.CreateCellFixText("Foot2ColKotei", string.Empty);
            foot2ColKotei.TextLocation = new PointF(0, 1);
            foot2ColKotei.TextHeight = 1;
            kotei.Cells.Add(foot2ColKotei);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(kotei);

            // 請求締切日
            var foot3 = new Controls.TormetoColumn("ColSeikyuShimekiribi");
            var foot1ColSeikyuShimekiribi = this.CreateCellNumber("Foot1ColSeikyuShimekiribi");
            foot1ColSeikyuShimekiribi.TextLocation = new PointF(0, 0);
            foot1ColSeikyuShimekiribi.TextHeight = 1;
            foot3.Cells.Add(foot1ColSeikyuShimekiribi);

            var foot2ColSeikyuShimekiribi = this.CreateCellNumber("Foot2ColSeikyuShimekiribi");
            foot2ColSeikyuShimekiribi.TextLocation = new PointF(0, 1);
            foot2ColSeikyuShimekiribi.TextHeight = 1;
            foot3.Cells.Add(foot2ColSeikyuShimekiribi);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot3);

            // 回収予定日
            var foot4 = new Controls.TormetoColumn("ColKaisyuYoteibi");
            var foot1ColKaisyuYoteibi = this.CreateCellNumber("Foot1ColKaisyuYoteibi");
            foot1ColKaisyuYoteibi.TextLocation = new PointF(0, 0);
            foot1ColKaisyuYoteibi.TextHeight = 1;
            foot4.Cells.Add(foot1ColKaisyuYoteibi);

            var foot2ColKaisyuYoteibi = this.CreateCellNumber("Foot2ColKaisyuYoteibi");
            foot2ColKaisyuYoteibi.TextLocation = new PointF(0, 1);
            foot2ColKaisyuYoteibi.TextHeight = 1;
            foot4.Cells.Add(foot2ColKaisyuYoteibi);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot4);

            // 繰越金額
            var foot5 = new Controls.TormetoColumn("ColKurikoshiKingaku");
            var foot1Foot1ColKurikoshiKingakued = this.CreateCellNumber("Foot1ColKurikoshiKingaku");
            foot1Foot1ColKurikoshiKingakued.TextLocation = new PointF(0, 0);
            foot1Foot1ColKurikoshiKingakued.TextHeight = 1;
            foot5.Cells.Add(foot1Foot1ColKurikoshiKingakued);

            var foot2Foot2ColKurikoshiKingakued = this.CreateCellNumber("Foot2ColKurikoshiKingaku");
            foot2Foot2ColKurikoshiKingakued.TextLocation = new PointF(0, 1);
            foot2Foot2ColKurikoshiKingakued.TextHeight = 1;
            foot5.Cells.Add(foot2Foot2ColKurikoshiKingakued);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot5);

            // 税込売上
            var foot6 = new Controls.TormetoColumn("ColZeikomiUriagedaka");
            var foot1Foot1ColZeikomiUriagedaka = this.CreateCellNumber("Foot1ColZeikomiUriagedaka");
            foot1Foot1ColZeikomiUriagedaka.TextLocation = new PointF(0, 0);
            foot1Foot1ColZeikomiUriagedaka.TextHeight = 1;
            foot6.Cells.Add(foot1Foot1ColZeikomiUriagedaka);

            var foot2Foot1ColZeikomiUriagedaka = this.CreateCellNumber("Foot2ColZeikomiUriagedaka");
            foot2Foot1ColZeikomiUriagedaka.TextLocation = new PointF(0, 1);
            foot2Foot1ColZeikomiUriagedaka.TextHeight = 1;
            foot6.Cells.Add(foot2Foot1ColZeikomiUriagedaka);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot6);

            // 回収額
            var foot7 = new Controls.TormetoColumn("ColKaisyuGaku");
            var foot1Foot1ColKaisyuGaku = this.CreateCellNumber("Foot1ColKaisyuGaku");
            foot1Foot1ColKaisyuGaku.TextLocation = new PointF(0, 0);
            foot1Foot1ColKaisyuGaku.TextHeight = 1;
            foot7.Cells.Add(foot1Foot1ColKaisyuGaku);

            var foot2Foot1ColKaisyuGaku = this.CreateCellNumber("Foot2ColKaisyuGaku");
            foot2Foot1ColKaisyuGaku.TextLocation = new PointF(0, 1);
            foot2Foot1ColKaisyuGaku.TextHeight = 1;
            foot7.Cells.Add(foot2Foot1ColKaisyuGaku);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot7);

            // 未収残高
            var foot8 = new Controls.TormetoColumn("ColMisyuZandaka");
            var foot1Foot1Foot1ColMisyuZandakad = this.CreateCellNumber("Foot1ColMisyuZandaka");
            foot1Foot1Foot1ColMisyuZandakad.TextLocation = new PointF(0, 0);
            foot1Foot1Foot1ColMisyuZandakad.TextHeight = 1;
            foot8.Cells.Add(foot1Foot1Foot1ColMisyuZandakad);

            var foot2Foot1Foot1ColMisyuZandakad = this.CreateCellNumber("Foot2ColMisyuZandaka");
            foot2Foot1Foot1ColMisyuZandakad.TextLocation = new PointF(0, 1);
            foot2Foot1Foot1ColMisyuZandakad.TextHeight = 1;
            foot8.Cells.Add(foot2Foot1Foot1ColMisyuZandakad);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(foot8);

            // 合計部の列幅初期値設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

            #endregion
        }

        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // 対象データがない場合
            if (view.DisplayEntity.Count == 0)
            {
                // メッセージを表示。
                UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                // 履歴件数設定にフォーカスをセット
                this.ComboBoxRireki.Focus();

                return;
            }

            // 合計
            this.PelrinixInquiryTable.ViewMain.TabStop = true;   // TabStopが false だと フッターに矢印選択が出来ない
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.KeyDown);    // 一度スクロールしないと矢印を選択時に フッターが表示されない可能性がある
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.SetFooterRow(view.H5500Result.Target);

            // レコード件数の編集
            this.UpdateKensu(view.DisplayEntity);
        }

        /// <summary>
        /// レコード件数の編集
        /// </summary>
        /// <param name="displayEntity">明細データ</param>
        private void UpdateKensu(List<BE.BEH5500> displayEntity)
        {
            if (displayEntity != null)
            {
                int kensu = 1;
                // 得意先が先の得意先と異なるレコードを取得
                var previewEntity = displayEntity.First(entity => entity.DataKubun == BE.BEH5500.DataKubunType.明細1);
                displayEntity.ForEach(entity =>
                    {
                        if (entity.DataKubun == BE.BEH5500.DataKubunType.明細1 && entity.TokuisakiCode != previewEntity.TokuisakiCode)
                        {
                            kensu++;
                            previewEntity = entity;
                        }
                    });
                RecordCount.Text = string.Format("{0}件", kensu);
                this.StatusBar.Update(); //ステータスバーを再表示
            }
        }

        /// <summary>
        /// 指定されたビューインデックスの行数の変更を表示へ反映する。
        /// </summary>
        protected override void UpdateRowCount()
        {
            this.CreateTreeViewNodes();
        }

        /// <summary>
        /// フッター行の設定を行う。
        /// </summary>
        /// <param name="beH5500List"></param>
        private void SetFooterRow(List<BE.BEH5500> beH5500List)
        {
            // 合計部を設定
            BE.BEH5500 entityG = beH5500List.Find(be => be.DataKubun == BE.BEH5500.DataKubunType.総計);

            // 得意先指定
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.TokuisakiCode)
            {
                // 1行目に合計部を設定、2行目は未設定
                this.SetFooterCellValue(entityG, 2);
            }
            else
            {
                // 得意先以外
                // 表示中のグループが 1行目に合計部を設定
                var groupTotal = beH5500List.Find(be => be.DataKubun == BE.BEH5500.DataKubunType.集計 && be.Key1Code == (string)this.TreeViewSelectedNode.Tag);
                this.SetFooterCellValue(groupTotal, 0);

                // 2行目に総合計を設定
                this.SetFooterCellValue(entityG, 1);
            }
        }

        /// <summary>
        /// フッターセルの設定
        /// </summary>
        /// <param name="target">設定情報</param>
        /// <param name="gyoType">行番号（0:1行目、1:2行目、2:１行目）</param>
        private void SetFooterCellValue(BE.BEH5500 target, int gyoType)
        {
            if (target == null)
            {
                return;
            }

            // 列の表示用データ格納オブジェクトを作成
            string kurikoshiKingaku = ClTools.ClTool.GetDisplayString(target.KurikoshiKingaku, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            string zeikomiUriagedaka = ClTools.ClTool.GetDisplayString(target.ZeikomiUriage, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            string kaisyuGaku = ClTools.ClTool.GetDisplayString(target.Kaisyugaku, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            string misyuZandaka = ClTools.ClTool.GetDisplayString(target.MisyuZandaka, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            switch (gyoType)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKurikoshiKingaku", kurikoshiKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColZeikomiUriagedaka", zeikomiUriagedaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKaisyuGaku", kaisyuGaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColMisyuZandaka", misyuZandaka);
                    break;
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColKurikoshiKingaku", kurikoshiKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColZeikomiUriagedaka", zeikomiUriagedaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColKaisyuGaku", kaisyuGaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColMisyuZandaka", misyuZandaka);
                    break;
                case 2:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKurikoshiKingaku", kurikoshiKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColZeikomiUriagedaka", zeikomiUriagedaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKaisyuGaku", kaisyuGaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColMisyuZandaka", misyuZandaka);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ツリーノードを作成する
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // 得意先指定ならばツリー作成は行わない
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.TokuisakiCode)
            {
                string tag = string.Empty;

                // ツリーノードを作成する
                var groupList = this.ViewDocument.H5500Result.Target.Where(be => be.DataKubun != BE.BEH5500.DataKubunType.総計).GroupBy(be => be.Key1Code);
                foreach (var group in groupList)
                {
                    // キーがノードに存在しない場合
                    if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key) == false)
                    {
                        // 抽出対象名称取得
                        string name = group.First().Key1Mei1;


                        // コード＋名称を作成する
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.UriagekeijyoubaKubun)
                        {
                            tag = ClTools.KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, group.Key, name);
                        }
                        else
                        {
                            tag = ClTools.KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, name);
                        }

                        // ツリーノードに追加
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, tag).Tag = group.Key;
                    }
                }

                // ツリーが存在すれば、先頭のツリーを選択する。
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
            else
            {
                // 得意先様の場合はツリー情報
                this.ViewDocument.DisplayEntity = this.ViewDocument.H5500Result.Target;
                if ((this.ViewDocument.DisplayEntity != null) && (0 < this.ViewDocument.DisplayEntity.Count))
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                }
            }

            // ビューへフォーカスを設定する。
            this.PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        /// フォームの項目の初期値を設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // コンボボックスの設定
            this.ComboBoxRireki.Items.Clear();
            this.ComboBoxRireki.Items.AddRange(this.ReportController.RecordCountItems.ToArray());

            // コンボボックスの設定
            this.ComboBoxTZan.Items.Clear();
            this.ComboBoxTZan.Items.AddRange(this.ReportController.ArrearsItems.ToArray());

            // コンボボックスへの条件設定
            this.ComboBoxRireki.SelectedItem = this.ReportController.RecordCountItems.Find(delegate(ClTools.OutPutRirekiItem item)
            {
                return item.RirekiKensu == this.ReportController.CurrentCondition.OutPutRireki;
            });

            // コンボボックスへの条件設定
            this.ComboBoxTZan.SelectedItem = this.ReportController.ArrearsItems.Find(delegate(ClTools.ArrearsItem item)
            {
                return item.Arrears == this.ReportController.CurrentCondition.Arrears;
            });

            // 合計の文言処理
            string label1 = string.Empty;
            string label2 = string.Empty;

            float textHeight = 0f;

            // 得意先指定ならFoot部の２行目のラベルは隠す
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.TokuisakiCode)
            {
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;

                label1 = "期 間  合 計";
                textHeight = 1f;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                label1 = ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                label2 = "期 間  合 計";

                textHeight = 2f;
            }

            // ラベルの再設定
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = textHeight;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiCode"].Cells["Foot1ColKotei"].CellStyle.FixText = label1;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiCode"].Cells["Foot2ColKotei"].CellStyle.FixText = label2;
        }

        /// <summary>
        /// フォームから、条件オブジェクトへ設定を行う。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // 対象取引履歴件数
            ClTools.OutPutRirekiItem tmpOutPutRirekiItem = this.ComboBoxRireki.SelectedItem as ClTools.OutPutRirekiItem;
            if (tmpOutPutRirekiItem != null)
            {
                this.ReportController.CurrentCondition.OutPutRireki = tmpOutPutRirekiItem.RirekiKensu;
            }

            // 残高滞留回数指定
            ClTools.ArrearsItem tmpArrearsItem = this.ComboBoxTZan.SelectedItem as ClTools.ArrearsItem;
            if (tmpArrearsItem != null)
            {
                this.ReportController.CurrentCondition.Arrears = tmpArrearsItem.Arrears;
            }
        }

        /// <summary>
        /// TreeViewのSelectedNodeが変更された。
        /// </summary>
        /// <param name="sender">イベントセンダー。</param>
        /// <param name="args">イベント引数。</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // 抽出対象
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // 得意先ならば全件
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.TokuisakiCode)
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.H5500Result.Target.Count;
            }
            else
            {
                // 選択ノードの明細を抽出
                this.ViewDocument.DisplayEntity = this.ViewDocument.H5500Result.Target.Where(be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag && be.DataKubun != BE.BEH5500.DataKubunType.集計 && be.DataKubun != BE.BEH5500.DataKubunType.総計).ToList();
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }

            this.UpdateViewHelper(true, this.ViewDocument);
        }

        /// <summary>
        /// ビューのデータ取得が必要になった。
        /// </summary>
        /// <param name="sender">イベントセンダー。</param>
        /// <param name="args">イベント引数。</param>
        protected override void ViewMain_DemandCellData(object sender, Controls.DemandCellEventArgs args)
        {
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // 行数不正対策 明細行数が奇数の場合、最後の行で表示桁数を超えるため条件を追加
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            var beH5500 = this.ViewDocument.DisplayEntity[args.RowIndex];
            var rowCell = new Controls.TormetoRowCell(args.Name);

            if (args.Name == "CellTokuisakiCode")
            {
                args.RowCell = rowCell;

                switch (beH5500.DataKubun)
                {
                    case BE.BEH5500.DataKubunType.明細1:
                        // 得意先名
                        if (beH5500.Edaban == 0)
                        {
                            args.NewValue = ClTools.KomokuEdit.EditCode(KomokuID.Tokuisaki, this.ReportController.SysInfo, beH5500.TokuisakiCode, beH5500.TokuisakiMei1, beH5500.TokuisakiMei2);
                            args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Left | TORMETO.Controls.CellBorderSide.Top | TORMETO.Controls.CellBorderSide.Right | TORMETO.Controls.CellBorderSide.Bottom;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        }

                        break;
                    case BE.BEH5500.DataKubunType.小計:
                        // 得意先 計
                        args.NewValue = "【" + ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                        args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Left | TORMETO.Controls.CellBorderSide.Top | TORMETO.Controls.CellBorderSide.Right | TORMETO.Controls.CellBorderSide.Bottom;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        break;
                    case BE.BEH5500.DataKubunType.明細2:
                        // 装飾のみ
                        args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.None;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        break;
                    default:
                        break;
                }
            }
            else if (args.Name == "CellSeikyuShimekiribi")
            {
                // 請求締切日
                if ((beH5500.DataKubun == BE.BEH5500.DataKubunType.明細1) && (beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.請求) && (beH5500.SeikyuKikanSyuryo != BaseFramework.IntDate.Empty))
                {
                    args.NewValue = ClTools.KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)beH5500.SeikyuKikanSyuryo);
                }
                else if ((beH5500.DataKubun == BE.BEH5500.DataKubunType.明細1) && (beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.未請求))
                {
                    // 未請求明細行
                    args.NewValue = "未請求";
                }
                else if ((beH5500.DataKubun == BE.BEH5500.DataKubunType.明細1) && (beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.合計))
                {
                    // 請求日付締日合計
                    args.NewValue = "合　計";
                }
            }
            else if (args.Name == "CellKaisyuYoteibi")
            {
                // 回収予定日
                if ((beH5500.DataKubun == BE.BEH5500.DataKubunType.明細1) && (beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.請求) && (beH5500.KaisyuYoteibi != BaseFramework.IntDate.Empty))
                {
                    args.NewValue = ClTools.KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)beH5500.KaisyuYoteibi);
                }
            }
            else if (args.Name == "CellKurikoshiKingaku")
            {
                if ((beH5500.DataKubun == BE.BEH5500.DataKubunType.明細1 && (beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.合計 || ((beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.請求 || beH5500.SJFlg == BE.BESeikyuZandaka.SJFlgType.未請求) && beH5500.Edaban == 0))) || beH5500.DataKubun == BE.BEH5500.DataKubunType.小計)
                {
                    // 繰越金額
                    args.NewValue = ClTools.ClTool.GetDisplayString(beH5500.KurikoshiKingaku, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
                }
            }
            else if (args.Name == "CellZeikomiUriagedaka")
            {
                if (beH5500.DataKubun == BE.BEH5500.DataKubunType.明細2)
                {
                    return;
                }

                args.NewValue = ClTools.ClTool.GetDisplayString(beH5500.ZeikomiUriage, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            }
            else if (args.Name == "CellKaisyuGaku")
            {
                if (beH5500.DataKubun == BE.BEH5500.DataKubunType.明細2)
                {
                    return;
                }

                // 回収額
                args.NewValue = ClTools.ClTool.GetDisplayString(beH5500.Kaisyugaku, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            }
            else if (args.Name == "CellMisyuZandaka")
            {
                if (beH5500.DataKubun == BE.BEH5500.DataKubunType.明細2)
                {
                    return;
                }

                // 未収残高
                args.NewValue = ClTools.ClTool.GetDisplayString(beH5500.MisyuZandaka, ClTools.Digit.Zero, ClTools.NumericEditType.Zenkaku14MixJustification, false, false);
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                if (beH5500.DataKubun == BE.BEH5500.DataKubunType.明細2)
                {
                    // キー2名称
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.UriagekeijyoubaKubun)
                    {
                        args.NewValue = "■" + ClTools.KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, beH5500.Key2Code, beH5500.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + ClTools.KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, beH5500.Key2Code, beH5500.Key2Mei1);
                    }
                }
            }
        }
        /// <summary>
        /// ビューの列の幅がユーザーによって変更された。
        /// </summary>
        /// <param name="sender">イベントセンダー。</param>
        /// <param name="e">イベント引数。</param>
        protected override void ViewMain_ColumnUserResized(object sender, Controls.ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);
            Controls.TormetoView tormetoView = this.PelrinixInquiryTable.ViewMain;

            // 項目ヘッダーを変更した場合
            if (e.ResizedTarget == TORMETO.Controls.ResizedTarget.HeaderTitle && e.TargetName == "ColTokuisakiCode")
            {
                var pf = tormetoView.HeadColumns[e.TargetName];
                // ヘッダーの最終セルの移動後文字幅
                if (pf.Cells[pf.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    // 移動させようとした幅が最小幅未満の場合移動させない
                    e.IncreasedWidth = (-1) * (pf.Cells[pf.Cells.Count - 1].TextWidth - MinColumnWidth);
                }
                var po = pf.Cells[pf.Cells.Count - 1];
                po.TextWidth = po.TextWidth + e.IncreasedWidth;

                // 表示した値を表示列を一致させる
                pf = tormetoView.BodyColumns[e.TargetName];
                var pg = pf.Cells[pf.Cells.Count - 1];
                pg.TextWidth = pg.TextWidth + e.IncreasedWidth;

                var pp = pf.Cells["Key2MeiCell_KOTEI"];
                pp.TextWidth = pp.TextWidth + e.IncreasedWidth;

            }
            else if (e.ResizedTarget == TORMETO.Controls.ResizedTarget.DataCell)
            {
                this.AdjustColumnResize(tormetoView.HeadColumns["ColTokuisakiCode"], e);

                // 表示した値を表示列を一致させる
                var pty = tormetoView.BodyColumns["ColTokuisakiCode"];
                var pn = pty.Cells["Key2MeiCell_KOTEI"];
                pn.TextWidth = pn.TextWidth + e.IncreasedWidth;

                this.AdjustColumnResize(pty, e);
                this.AdjustColumnResizeForFoot(tormetoView.FootColumns["ColTokuisakiCode"], e);
            }
        }
        /// <summary>
        /// 各列の幅を設定する
        /// </summary>
        protected override void SetColWidths()
        {
            float tokuLengKey2 = 0;

            foreach (var item in this.ReportController.KomokuColumnList)
            {
                // 表示列
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && 0 < item.ColumnWidth)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TokuisakiKey")
                {
                    tokuLengKey2 = tokuLengKey2 + item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTokuisakiCode"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellTokuisakiCode"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }
            // 得意先コードの列幅を再設定
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTokuisakiCode"].TextWidth = tokuLengKey2;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTokuisakiCode"].TextWidth = tokuLengKey2;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColTokuisakiCode"].TextWidth = tokuLengKey2;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = tokuLengKey2;

            // 得意先選択時のツリー板の表示不可
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.TokuisakiCode)
            {
                // ツリーは非表示
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }
        }

        /// <summary>
        /// 各列幅を項目リストへ設定する
        /// </summary>
        protected override void PutColWidths()
        {
            // ヘッダーの列幅変更後をサーバーに飛ばす
            foreach (var comlumn in this.ReportController.KomokuColumnList)
            {
                //　列の列幅変更後をサーバーに飛ばす。
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[comlumn.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[comlumn.ColumnName].TextWidth != 0)
                    {
                        comlumn.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[comlumn.ColumnName].TextWidth;
                    }
                }
                else if (comlumn.Name == "TokuisakiKey")
                {
                    comlumn.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTokuisakiCode"].TextWidth;
                }
                else if (comlumn.Name == "TreeView")
                {
                    comlumn.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// ビューの更新が完了した。
        /// </summary>
        /// <param name="cancel">キャンセルの場合 true、それ以外の場合 false。</param>
        /// <param name="viewDocument">ビューデータモデル。</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            // ビューデータモデルにキャストする。
            var currentViewDocument = viewDocument as ViewDocument;

            // プログレスバーを表示しない。
            this.ProgressBarVisible = false;

            // ステータスメッセージを再表示する。
            if (currentViewDocument != null)
            {
                StatusMessage.Text = "" + (currentViewDocument.Canceled ? "" : "");
            }

            // キャンセルされた場合
            if (currentViewDocument != null && currentViewDocument.Canceled)
            {
                return;
            }

            // 対象データがない場合
            if (currentViewDocument != null && currentViewDocument.H5500Result.Target.Count == 0)
            {
                // 件数表示をクリア
                RecordCount.Text = string.Empty;

                // メッセージを表示。
                UITools.TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                // 履歴件数設定にフォーカスをセット
                this.ComboBoxRireki.Focus();
            }
            else if (currentViewDocument != null)
            {
                this.UpdateViewHelper(cancel, currentViewDocument);
            }
        }

        /// <summary>
        /// 制約チェックエラーがあった場合に呼び出される。
        /// </summary>
        /// <param name="obj">BusinessResultが格納されたオブジェクト。</param>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            var ret = obj as BaseFramework.BusinessEntityResult<List<BE.BEH5500>>;
            if (ret == null)
            {
                return;
            }

            // エラーメッセージ表示
            this.ShowBusinessError(ret);
        }

        /// <summary>
        /// 行コピー時のコピーデータを設定する。
        /// </summary>
        /// <param name="rowIndex">行のポイント/</param>
        /// <param name="targetCellNames">整形対象のセル名リスト。</param>
        /// <returns>セル名をキーにした表示文字列辞書を返却。</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);
            var targetData = new BE.BEH5500();

            targetData = this.ViewDocument.DisplayEntity[rowIndex];
            // 各列ごとの整形データを取得
            for (int i = 0; i < targetCellNames.Count; i++)
            {
                if (Tools.PelrinixStringTool.IsNullOrEmpty(copyData[i]))
                {
                    continue;
                }

                switch (targetCellNames[i])
                {
                    // 請求締切日
                    case "CellSeikyuShimekiribi":
                        if (targetData.SJFlg == BE.BESeikyuZandaka.SJFlgType.未請求)
                        {
                            copyData[i] = "未請求";
                            continue;
                        }
                        else if (targetData.SJFlg == BE.BESeikyuZandaka.SJFlgType.合計)
                        {
                            copyData[i] = "合　計";
                            continue;
                        }
                        else
                        {
                            copyData[i] = "" + targetData.SeikyuKikanSyuryo.ToString("yyyy/MM/dd");
                        }
                        break;
                    // 回収予定日
                    case "CellKaisyuYoteibi":
                        copyData[i] = "" + targetData.KaisyuYoteibi.ToString("yyyy/MM/dd");
                        break;
                    // 繰越金額
                    case "CellKurikoshiKingaku":
                        copyData[i] = ClTools.ClTool.GetCopyValueString(targetData.KurikoshiKingaku, ClTools.Digit.Zero);
                        break;
                    // 税込売上
                    case "CellZeikomiUriagedaka":
                        copyData[i] = ClTools.ClTool.GetCopyValueString(targetData.ZeikomiUriage, ClTools.Digit.Zero);
                        break;
                    // 回収額
                    case "CellKaisyuGaku":
                        copyData[i] = ClTools.ClTool.GetCopyValueString(targetData.Kaisyugaku, ClTools.Digit.Zero);
                        break;
                    // 未収残高
                    case "CellMisyuZandaka":
                        copyData[i] = ClTools.ClTool.GetCopyValueString(targetData.MisyuZandaka, ClTools.Digit.Zero);
                        break;
                }
            }

            return copyData;
        }


        #region Designer Generated Part

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoLabel1 = new Controls.TormetoLabel();
            this.tormetoLabel2 = new Controls.TormetoLabel();
            this.ComboBoxRireki = new Controls.TormetoComboBox();
            this.ComboBoxTZan = new Controls.TormetoComboBox();
            this.tormetoLabel3 = new Controls.TormetoLabel();
            this.tormetoLabel4 = new Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(578, 164);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(602, 251);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoLabel4);
            this.panel2.Controls.Add(this.tormetoLabel3);
            this.panel2.Controls.Add(this.ComboBoxTZan);
            this.panel2.Controls.Add(this.ComboBoxRireki);
            this.panel2.Controls.Add(this.tormetoLabel2);
            this.panel2.Controls.Add(this.tormetoLabel1);
            this.panel2.Size = new System.Drawing.Size(579, 46);
            this.panel2.Controls.SetChildIndex(this.tormetoLabel1, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabel2, 0);
            this.panel2.Controls.SetChildIndex(this.ComboBoxRireki, 0);
            this.panel2.Controls.SetChildIndex(this.ComboBoxTZan, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabel3, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabel4, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(494, 2);
            this.ButtonCalc.TabIndex = 8;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(578, 164);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 310);
            this.FunctionBar.Size = new System.Drawing.Size(602, 24);
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(0, 2);
            this.tormetoLabel1.MaxTextLength = 4;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel1.TabIndex = 2;
            this.tormetoLabel1.Text = "前";
            // 
            // tormetoLabel2
            // 
            this.tormetoLabel2.Location = new System.Drawing.Point(0, 24);
            this.tormetoLabel2.MaxTextLength = 14;
            this.tormetoLabel2.Name = "tormetoLabel2";
            this.tormetoLabel2.Size = new System.Drawing.Size(84, 20);
            this.tormetoLabel2.TabIndex = 5;
            this.tormetoLabel2.Text = "残高滞留回数";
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
            this.ComboBoxRireki.Location = new System.Drawing.Point(30, 2);
            this.ComboBoxRireki.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxRireki.MaxTextLength = 10;
            this.ComboBoxRireki.Name = "ComboBoxRireki";
            this.ComboBoxRireki.Size = new System.Drawing.Size(60, 20);
            this.ComboBoxRireki.TabIndex = 4;
            // 
            // ComboBoxTZan
            // 
            this.ComboBoxTZan.DropDownWidth = 120;
            this.ComboBoxTZan.FormattingEnabled = true;
            this.ComboBoxTZan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxTZan.Items.AddRange(new object[] {
            "1回以上",
            "2回以上",
            "3回以上"});
            this.ComboBoxTZan.Location = new System.Drawing.Point(90, 24);
            this.ComboBoxTZan.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.ComboBoxTZan.Name = "ComboBoxTZan";
            this.ComboBoxTZan.Size = new System.Drawing.Size(120, 20);
            this.ComboBoxTZan.TabIndex = 7;
            // 
            // tormetoLabel3
            // 
            this.tormetoLabel3.Location = new System.Drawing.Point(96, 2);
            this.tormetoLabel3.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel3.MaxTextLength = 30;
            this.tormetoLabel3.Name = "tormetoLabel3";
            this.tormetoLabel3.Size = new System.Drawing.Size(180, 20);
            this.tormetoLabel3.TabIndex = 3;
            this.tormetoLabel3.Text = "回までの請求履歴を表示(&A)";
            // 
            // tormetoLabel4
            // 
            this.tormetoLabel4.Location = new System.Drawing.Point(216, 24);
            this.tormetoLabel4.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel4.MaxTextLength = 15;
            this.tormetoLabel4.Name = "tormetoLabel4";
            this.tormetoLabel4.Size = new System.Drawing.Size(90, 20);
            this.tormetoLabel4.TabIndex = 6;
            this.tormetoLabel4.Text = "を表示(&B)";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 356);
            this.MinimumSize = new System.Drawing.Size(610, 383);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.Text = "請求残高一覧表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.TormetoLabel tormetoLabel4;
        private Controls.TormetoLabel tormetoLabel3;
        private Controls.TormetoComboBox ComboBoxTZan;
        private Controls.TormetoComboBox ComboBoxRireki;
        private Controls.TormetoLabel tormetoLabel2;
        private Controls.TormetoLabel tormetoLabel1;
    }
}
