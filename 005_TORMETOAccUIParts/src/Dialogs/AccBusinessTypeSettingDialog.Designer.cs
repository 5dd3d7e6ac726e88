using System;
using System.Collections.Generic;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public class AccBusinessTypeSettingDialog : TORMETO.UITools.TormetoDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合は true、破棄されない場合は false です。</param>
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
            this.components = new System.ComponentModel.Container();
            this.MultiRadioButtonSpecifyType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabelBusiness = new TORMETO.Controls.TormetoLabel();
            this.ListView = new TORMETO.Controls.TormetoListView();
            this.ColumnHeaderKmk = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType3 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType4 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType5 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderBusinessType6 = new System.Windows.Forms.ColumnHeader();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.GuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(710, 392);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(577, 3, 3, 3);
            this.ButtonOK.TabIndex = 3;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(788, 392);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 4;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(788, 392);
            // 
            // MultiRadioButtonSpecifyType
            // 
            this.MultiRadioButtonSpecifyType.AutoTopMargin = false;
            this.MultiRadioButtonSpecifyType.BindingEntity = null;
            this.MultiRadioButtonSpecifyType.ClientProcess = null;
            this.MultiRadioButtonSpecifyType.GroupBoxVisible = true;
            this.MultiRadioButtonSpecifyType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "勘定科目", TORMETO.Controls.TormetoMultiRadioButton.MarginY.DefaultMargin, ""));
            this.MultiRadioButtonSpecifyType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "部門", TORMETO.Controls.TormetoMultiRadioButton.MarginY.DefaultMargin, ""));
            this.MultiRadioButtonSpecifyType.Location = new System.Drawing.Point(9, 9);
            this.MultiRadioButtonSpecifyType.Name = "MultiRadioButtonSpecifyType";
            this.MultiRadioButtonSpecifyType.SelectedIndex = 0;
            this.MultiRadioButtonSpecifyType.Size = new System.Drawing.Size(142, 46);
            this.MultiRadioButtonSpecifyType.TabIndex = 0;
            this.MultiRadioButtonSpecifyType.TargetProperty = null;
            this.MultiRadioButtonSpecifyType.Text = "指定方法(&S)";
            this.MultiRadioButtonSpecifyType.XMargin = 12;
            this.MultiRadioButtonSpecifyType.YMargin = 6;
            this.MultiRadioButtonSpecifyType.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonSpecifyType_SelectedValueChanged);
            // 
            // LabelBusiness
            // 
            this.LabelBusiness.Location = new System.Drawing.Point(9, 77);
            this.LabelBusiness.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.LabelBusiness.Name = "LabelBusiness";
            this.LabelBusiness.Size = new System.Drawing.Size(120, 20);
            this.LabelBusiness.TabIndex = 1;
            this.LabelBusiness.Text = "事業区分(&B):";
            // 
            // ListView
            // 
            this.ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderKmk,
            this.ColumnHeaderBusinessType1,
            this.ColumnHeaderBusinessType2,
            this.ColumnHeaderBusinessType3,
            this.ColumnHeaderBusinessType4,
            this.ColumnHeaderBusinessType5,
            this.ColumnHeaderBusinessType6});
            this.ListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListView.FullRowSelect = true;
            this.ListView.GridLines = true;
            this.ListView.Location = new System.Drawing.Point(12, 100);
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.OwnerDraw = true;
            this.ListView.Size = new System.Drawing.Size(848, 286);
            this.ListView.StateImageList = this.ImageList;
            this.ListView.TabIndex = 2;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView_ColumnClick);
            this.ListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
            this.ListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.ListView_DrawSubItem);
            this.ListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDown);
            // 
            // ColumnHeaderKmk
            // 
            this.ColumnHeaderKmk.Text = "勘定科目名";
            this.ColumnHeaderKmk.Width = 117;
            // 
            // ColumnHeaderBusinessType1
            // 
            this.ColumnHeaderBusinessType1.Text = "第一種(卸売業)";
            this.ColumnHeaderBusinessType1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType1.Width = 92;
            // 
            // ColumnHeaderBusinessType2
            // 
            this.ColumnHeaderBusinessType2.Text = "第二種(小売業)";
            this.ColumnHeaderBusinessType2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType2.Width = 92;
            // 
            // ColumnHeaderBusinessType3
            // 
            this.ColumnHeaderBusinessType3.Text = "第三種(製造業等)";
            this.ColumnHeaderBusinessType3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType3.Width = 92;
            // 
            // ColumnHeaderBusinessType4
            // 
            this.ColumnHeaderBusinessType4.Text = "第四種(その他)";
            this.ColumnHeaderBusinessType4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType4.Width = 92;
            // 
            // ColumnHeaderBusinessType5
            // 
            this.ColumnHeaderBusinessType5.Text = "第五種(サービス業等)";
            this.ColumnHeaderBusinessType5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType5.Width = 110;
            // 
            // ColumnHeaderBusinessType6
            // 
            this.ColumnHeaderBusinessType6.Text = "第六種(不動産業)";
            this.ColumnHeaderBusinessType6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderBusinessType6.Width = 102;
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(1, 25);
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // GuideLabel
            // 
            this.GuideLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabel.BackColor = System.Drawing.SystemColors.Control;
            this.GuideLabel.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel.Location = new System.Drawing.Point(439, 65);
            this.GuideLabel.Margin = new System.Windows.Forms.Padding(306, 56, 3, 0);
            this.GuideLabel.MaxLine = 2;
            this.GuideLabel.MaxTextLength = 66;
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new System.Drawing.Size(421, 32);
            this.GuideLabel.TabIndex = 103;
            this.GuideLabel.Text = "「第一種」から「第六種」の見出しをクリックすると\r\nすべての科目または部門のチェックマークを移動することができます。";
            // 
            // AccBusinessTypeSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 426);
            this.Controls.Add(this.GuideLabel);
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.MultiRadioButtonSpecifyType);
            this.Controls.Add(this.LabelBusiness);
            this.HelpVisible = false;
            this.Name = "AccBusinessTypeSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "事業別指定";
            this.Controls.SetChildIndex(this.LabelBusiness, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonSpecifyType, 0);
            this.Controls.SetChildIndex(this.ListView, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.GuideLabel, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private TormetoMultiRadioButton MultiRadioButtonSpecifyType;
        private TormetoLabel LabelBusiness;
        private TormetoListView ListView;
        private System.Windows.Forms.ColumnHeader ColumnHeaderKmk;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType1;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType2;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType3;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType4;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType5;
        private System.Windows.Forms.ImageList ImageList;
        private TormetoGuideLabel GuideLabel;
        private System.Windows.Forms.ColumnHeader ColumnHeaderBusinessType6;
        /// <summary>列数</summary>
        public int CategoryColumnCount { get { return ListView.Columns.Count - 1; } }
        /// <summary>選択可能なカテゴリのリスト（勘定科目用）</summary>
        private List<Dictionary<TORMETO.Acc.BusinessEntity.TaxCategory, bool>> m_SelectedCategoryList_Kmk = 
            new List<Dictionary<BusinessEntity.TaxCategory, bool>>();
        /// <summary>選択可能なカテゴリのリスト（部門用）</summary>
        private List<Dictionary<TORMETO.Acc.BusinessEntity.TaxCategory, bool>> m_SelectedCategoryList_Bu =
            new List<Dictionary<BusinessEntity.TaxCategory, bool>>();
        /// <summary>デフォルトコンストラクタ</summary>
        public AccBusinessTypeSettingDialog()
        {
            InitializeComponent();

            ListView.ListViewItemSorter = null;
            KmkList = new List<TORMETO.Acc.BusinessEntity.BEKmk>();
            BuList = new List<TORMETO.Acc.BusinessEntity.BEBu>();
        }

        /// <summary>
        /// ロード時処理
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 登録不可ならＯＫボタン使用不可
            ButtonOK.Enabled = RegistEnabled;

            base.OnLoad(e);
            
            InitializeListItem();
        }

        #region プロパティ
        /// <summary>勘定科目</summary>
        public List<TORMETO.Acc.BusinessEntity.BEKmk> KmkList { get; private set; }
        /// <summary>部門</summary>
        public List<TORMETO.Acc.BusinessEntity.BEBu> BuList { get; private set; }
        /// <summary>会社情報</summary>
        public TORMETO.Acc.BusinessEntity.BEComp Comp { get; set; }
        /// <summary>登録可否</summary>
        public bool RegistEnabled { get; set; }

        /// <summary>対象選択</summary>
        private TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType m_SelectType = TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Kamoku;
        /// <summary>対象選択</summary>
        public TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType SelectType
        {
            get { return m_SelectType; }
            set
            {
                m_SelectType = value;
                switch (m_SelectType)
                {
                    case TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Kamoku:
                        MultiRadioButtonSpecifyType.SelectedIndex = 0;
                        break;
                    case TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Bu:
                        MultiRadioButtonSpecifyType.SelectedIndex = 1;
                        break;
                } 
            }
        }
        #endregion
        /// <summary>
        /// 部門指定の使用可否を設定します
        /// </summary>
        /// <param name="enabled">使用可否</param>
        public void SetBuEnabled(bool enabled)
        {
            MultiRadioButtonSpecifyType.SetEnabled(1, enabled);
        }

        /// <summary>
        /// リスト初期化
        /// </summary>
        private void InitializeListItem()
        {
            if (KmkList == null || BuList == null) { return; }

            // リストをクリア
            var item = (System.Windows.Forms.ListViewItem)null;
            ListView.Items.Clear();

            // 勘定科目
            if (m_SelectType == TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Kamoku)
            {
                var format = "{0, -" + (Comp.KmkCodeLength + 1).ToString() + "}";
                KmkList.ForEach(kmk =>
                {
                    m_SelectedCategoryList_Kmk.Add(CreateCategoryListItem(kmk.TaxCategory));

                    item = new System.Windows.Forms.ListViewItem(string.Format(format, kmk.Code) + kmk.Name);

                    item.Tag = kmk;

                    for (var i = 0; i < CategoryColumnCount; i++)
                    {
                        item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(item, string.Empty));//blank
                    }

                    ListView.Items.Add(item);
                });
            }
            // 部門
            else
            {
                var format = "{0, -" + (Comp.BuCodeLength + 1).ToString() + "}";

                BuList.ForEach(bu =>
                {
                    m_SelectedCategoryList_Bu.Add(CreateCategoryListItem(bu.TaxCategory));

                    item = new System.Windows.Forms.ListViewItem(string.Format(format, bu.Code) + bu.Name);

                    item.Tag = bu;

                    for (var i = 0; i < CategoryColumnCount; i++)
                    {
                        item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(item, string.Empty));//blank
                    }

                    ListView.Items.Add(item);
                });
            }

            // サブアイテム分
            foreach (System.Windows.Forms.ColumnHeader column in ListView.Columns)
            {
                if (column.DisplayIndex == CategoryColumnCount)
                {
                    // 第一種の列よりちょっと広く
                    column.Width = ListView.Columns[1].Width + 30;
                }
                else
                {
                    // サイズ変更
                    column.Width = -2;// HEADER
                }
            }

        }


        #region イベントハンドラ

        /// <summary>
        /// 事業区分の指定を全て一括して指定する
        /// </summary>
        /// <param name="columnIndex">選択列</param>
        private void BatchSetting(int columnIndex)
        {
            if (MultiRadioButtonSpecifyType.SelectedIndex == 0)
            {
                KmkList.ForEach(kmk => kmk.TaxCategory = (TORMETO.Acc.BusinessEntity.TaxCategory)columnIndex);
                m_SelectedCategoryList_Kmk.ForEach(item => 
                { 
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category1] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category2] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category3] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category4] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category5] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Sixth] = false;
                    item[(TORMETO.Acc.BusinessEntity.TaxCategory)columnIndex] = true;
                });
            }
            else
            {
                BuList.ForEach(bu => bu.TaxCategory = (TORMETO.Acc.BusinessEntity.TaxCategory)columnIndex);
                m_SelectedCategoryList_Bu.ForEach(item =>
                {
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category1] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category2] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category3] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category4] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Category5] = false;
                    item[TORMETO.Acc.BusinessEntity.TaxCategory.Sixth] = false;
                    item[(TORMETO.Acc.BusinessEntity.TaxCategory)columnIndex] = true;
                });
            }
        }

        /// <summary>
        /// 事業区分を選択するためのリスト作成
        /// </summary>
        /// <param name="selectedCategory">選択中の事業区分</param>
        /// <returns>事業区分ごとの選択状態</returns>
        private Dictionary<TORMETO.Acc.BusinessEntity.TaxCategory, bool> CreateCategoryListItem(
            TORMETO.Acc.BusinessEntity.TaxCategory selectedCategory)
        {
            //カテゴリをキー、選択状態を結びつける
            Dictionary<TORMETO.Acc.BusinessEntity.TaxCategory, bool> rtn = new Dictionary<BusinessEntity.TaxCategory, bool>();

            // 定数カテゴリへ置換
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Category1, false);
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Category2, false);
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Category3, false);
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Category4, false);
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Category5, false);
            rtn.Add(TORMETO.Acc.BusinessEntity.TaxCategory.Sixth, false);

            rtn[selectedCategory] = true;

            return rtn;
        }

        /// <summary>
        /// 指定方法が変更された
        /// </summary>
        private void MultiRadioButtonSpecifyType_SelectedValueChanged(object sender, EventArgs e)
        {

            if (MultiRadioButtonSpecifyType.SelectedIndex == 0)
            {
                ListView.Columns[0].Text = "勘定科目名";
                m_SelectType = TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Kamoku;
            }
            else
            {
                ListView.Columns[0].Text = "部門名";
                m_SelectType = TORMETO.Acc.BusinessEntity.BETaxInfo.GyousyuType.Bu;
            }
            InitializeListItem();

        }

        /// <summary>見出しクリック時、全アイテムの事業区分を一括して変更します</summary> 
        private void ListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // 登録不可なら抜ける
            if (RegistEnabled == false) { return; }

            // 第六種まで
            if (e.Column != 0)
            {
                BatchSetting(e.Column);
            }
        }

        /// <summary>
        /// クリックした事業区分をアイテムに設定し、行を再描画する
        /// </summary>
        private void ListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 登録不可なら抜ける
            if (RegistEnabled == false) { return; }

            var info = ListView.HitTest(e.X, e.Y);

            // 領域外でのクリック。
            if (info == null || info.Item == null || info.SubItem == null) { return; }

            // 勘定科目名の列なら抜ける（ラジオの指定と区別が付かなくなるため）
            if (info.SubItem == info.Item.SubItems[0]) { return; }    // = 1st subitem

            // リストのアイテムインデックスを取得
            int row = ListView.Items.IndexOf(info.Item);

            if (MultiRadioButtonSpecifyType.SelectedIndex == 0)
            {
                var kmk = info.Item.Tag as TORMETO.Acc.BusinessEntity.BEKmk;
                if (kmk == null) { return; }

                kmk.TaxCategory = (TORMETO.Acc.BusinessEntity.TaxCategory)info.Item.SubItems.IndexOf(info.SubItem);

                // 選択用
                var tmp = m_SelectedCategoryList_Kmk;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category1] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category2] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category3] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category4] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category5] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Sixth] = false;
                tmp[row][kmk.TaxCategory] = true;
            }
            else
            {
                var bu = info.Item.Tag as TORMETO.Acc.BusinessEntity.BEBu;
                if (bu == null) { return; }

                bu.TaxCategory = (TORMETO.Acc.BusinessEntity.TaxCategory)info.Item.SubItems.IndexOf(info.SubItem);

                // 選択用
                var tmp = m_SelectedCategoryList_Bu;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category1] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category2] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category3] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category4] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Category5] = false;
                tmp[row][TORMETO.Acc.BusinessEntity.TaxCategory.Sixth] = false;
                tmp[row][bu.TaxCategory] = true;
            }


            // 行ごとに再描画
            var rect = new System.Drawing.Rectangle();
            rect.X = ListView.Items[row].SubItems[1].Bounds.X;
            rect.Y = ListView.Items[row].SubItems[2].Bounds.Y;
            rect.Width = ListView.Items[row].SubItems[ListView.Items[row].SubItems.Count - 1].Bounds.Right - rect.X;
            rect.Height = ListView.Items[row].SubItems[1].Bounds.Height;

            ListView.Invalidate(rect);
        }


        /// <summary>
        /// ヘッダー部描画
        /// </summary>
        private void ListView_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// データ部描画
        /// </summary>
        private void ListView_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // フォーカスのあるアイテム（行）
            if (e.Item.Focused)
            {
                // ハイライト項目の背景を描画
                e.Graphics.FillRectangle(
                    System.Drawing.SystemBrushes.Highlight, e.Bounds);
            }

            // 勘定科目名の場合はそのまま表示
            if (e.ColumnIndex == 0)
            {
                var sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Near;
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                sf.Trimming = System.Drawing.StringTrimming.EllipsisWord;
                sf.FormatFlags = System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.NoWrap;

                if (e.Item.Focused)
                {
                    System.Windows.Forms.TextRenderer.DrawText(e.Graphics,
                    e.Item.Text,
                    this.Font,
                    e.Bounds,
                    System.Drawing.SystemColors.HighlightText,
                    System.Windows.Forms.TextFormatFlags.EndEllipsis
                    | System.Windows.Forms.TextFormatFlags.NoPrefix
                    | System.Windows.Forms.TextFormatFlags.VerticalCenter);
                }
                else
                {
                    System.Windows.Forms.TextRenderer.DrawText(e.Graphics,
                    e.Item.Text,
                    this.Font,
                    e.Bounds,
                    System.Drawing.SystemColors.ControlText,
                    System.Windows.Forms.TextFormatFlags.EndEllipsis
                    | System.Windows.Forms.TextFormatFlags.NoPrefix
                    | System.Windows.Forms.TextFormatFlags.VerticalCenter);
                }
            }
            // 第一から六種
            else
            {
                bool check = true;

                if (MultiRadioButtonSpecifyType.SelectedIndex == 0)
                {
                    check = m_SelectedCategoryList_Kmk[e.ItemIndex][(TORMETO.Acc.BusinessEntity.TaxCategory)e.ColumnIndex];
                }
                else
                {
                    check = m_SelectedCategoryList_Bu[e.ItemIndex][(TORMETO.Acc.BusinessEntity.TaxCategory)e.ColumnIndex];
                }

                // チェック中ならマークを描く
                if (check == true)
                {
                    var rect = new System.Drawing.Rectangle();
                    rect.X = ((e.Bounds.Width - 16) / 2) + e.Bounds.X;
                    rect.Y = ((e.Bounds.Height - 16) / 2) + e.Bounds.Y;
                    rect.Width = 16;
                    rect.Height = 16;
                    e.Graphics.DrawIcon(TORMETO.Acc.UIParts.Properties.Resources.preferences, rect);
                }
            }

            // 現在選択している項目（行）のフォーカスを表示（勘定科目から第六種まで描画した後）
            if (e.ColumnIndex == this.CategoryColumnCount)
            {
                var rect = new System.Drawing.Rectangle();
                rect.X = 0;
                rect.Y = e.Bounds.Y;
                rect.Width = e.Bounds.X + e.Bounds.Width;
                rect.Height = e.Bounds.Height;

                e.DrawFocusRectangle(rect);
            }
        }
        #endregion
    }
}
