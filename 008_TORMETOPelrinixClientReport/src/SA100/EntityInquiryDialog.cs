/*
 * Shows one item's inquiry record in a read-only dialog. The constructor builds the designer
 * layout and keeps the ReportController. When the controls are created, OnCreateControl takes
 * captions from the controller's SysInfo and values from its KobetuEntity. It relabels the
 * configurable captions, arranges the first row by the lot flag, hides the OK button, and then
 * calls InitializeFormItemValues to fill the labels. Quantities are formatted by EditSuryo, and
 * prices and pack size by ClTool.GetDisplayString.
 */
using System;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
    /// <summary>
    /// 個別照会画面
    /// </summary>
    public class EntityInquiryDialog : TormetoDialog
    {
        /// <summary>出力コントローラ</summary>
        private readonly ReportController m_ReportController;

        private IContainer components;

        /// <summary>
        /// Holds every labeled label in designer order; flow breaks set per control decide where
        /// each row ends.
        /// </summary>
        private TormetoFlowLayoutPanel FlowLayoutPanelBase;
        private PelrinixLabeledLabel LabeledLabelScd;
        private PelrinixLabeledLabel LabeledLabelMei;
        private PelrinixLabeledLabel LabeledLabelKikaku;
        private PelrinixLabeledLabel LabeledLabelColor;
        private PelrinixLabeledLabel LabeledLabelSize;
        private PelrinixLabeledLabel LabeledLabelTani;
        private PelrinixLabeledLabel LabeledLabelLoNo;
        private PelrinixLabeledLabel LabeledLabelKurikosi;
        private PelrinixLabeledLabel LabeledLabelIri;
        private PelrinixLabeledLabel LabeledLabelSKakaku;
        private PelrinixLabeledLabel LabeledLabelA;
        private PelrinixLabeledLabel LabeledLabelTaxKbn;
        private PelrinixLabeledLabel LabeledLabelGenka;
        private PelrinixLabeledLabel LabeledLabelB;
        private PelrinixLabeledLabel LabeledLabelTaxType;
        private PelrinixLabeledLabel LabeledLabelZTanka;
        private PelrinixLabeledLabel LabeledLabelC;
        private PelrinixLabeledLabel LabeledLabelHacKbn;
        private PelrinixLabeledLabel LabeledLabelD;
        private PelrinixLabeledLabel LabeledLabelSiire;
        private PelrinixLabeledLabel LabeledLabelE;
        private PelrinixLabeledLabel LabeledLabelHacTani;
        private PelrinixLabeledLabel LabeledLabelF;
        private PelrinixLabeledLabel LabeledLabelMax;
        private PelrinixLabeledLabel LabeledLabelG;
        private PelrinixLabeledLabel LabeledLabelOrder;
        private PelrinixLabeledLabel LabeledLabelH;
        private PelrinixLabeledLabel LabeledLabelI;
        private PelrinixLabeledLabel LabeledLabelLotNo;
        private PelrinixLabeledLabel LabeledLabelSyohinMei2;
        private PelrinixLabeledLabel LabeledLabelKanTaxType;
        private PelrinixLabeledLabel LabeledLabelPelrinixTaxKind;
        private PelrinixLabeledLabel LabeledLabelKanTaxKind;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal EntityInquiryDialog(ReportController controller)
        {
            this.InitializeComponent();
            // The controller is only read later in OnCreateControl, so its SysInfo and
            // KobetuEntity must be populated before the dialog is shown.
            this.m_ReportController = controller;
        }

        #region オーバーライドメソド

        /// <summary>
        /// コントロール生成後
        /// </summary>
        protected override void OnCreateControl()
        {
            // In the designer there is no controller data, so none of the runtime setup below may
            // run.
            if (this.DesignMode)
            {
                return;
            }

            this.Text = "個別照会";

            //システム項目の名称を表示する
            this.LabeledLabelSyohinMei2.LabelText
                = this.m_ReportController.SysInfo.SyohinMei2Mei;
            // These captions replace the designer's fixed texts with the names configured in
            // SysInfo, so the same fields can be relabeled per system.
            this.LabeledLabelKikaku.LabelText
                = this.m_ReportController.SysInfo.KikakuMei;
            this.LabeledLabelColor.LabelText
                = this.m_ReportController.SysInfo.ColorMei;
            this.LabeledLabelSize.LabelText
                = this.m_ReportController.SysInfo.SizeMei;
            this.LabeledLabelTani.LabelText
                = this.m_ReportController.SysInfo.TaniMei;
            this.LabeledLabelIri.LabelText
                = this.m_ReportController.SysInfo.IrisuMei;

            base.OnCreateControl();

            // ロット管理区分による表示制御
            if (this.m_ReportController.KobetuEntity.LotFlg ==
                OnOffType.On)
            {
                // ロット管理品
                this.LabeledLabelLotNo.Visible = true;
                // For a lot-managed item, the code row does not break, so the lot number sits
                // beside it. 312 + 252 pixels fill the 564-pixel panel, and the code keeps the
                // 39-length limit it was designed with.
                this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelScd, false);
                this.LabeledLabelScd.MaxTextLength = 39;
            }
            else
            {
                // ロット管理品ではない
                this.LabeledLabelLotNo.Visible = false;
                // Without lot management, the lot label is hidden and the code row ends by itself.
                // Its length limit is raised to 81, matching the full-width name rows.
                this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelScd, true);
                this.LabeledLabelScd.MaxTextLength = 81;
            }
            // Both OK and Cancel are captioned to close; hiding and disabling OK leaves Cancel as
            // the only one of the two the user sees.
            this.ButtonOK.Visible = false;
            this.ButtonOK.Enabled = false;

            // フォーム初期化
            this.InitializeFormItemValues();
        }

        /// <summary>
        /// フォームの初期化処理。
        /// </summary>
        private void InitializeFormItemValues()
        {
            // 個別照会情報
            BESA100 entity = this.m_ReportController.KobetuEntity;

            this.LabeledLabelScd.Text = entity.SyohinCode;
            if (this.m_ReportController.KobetuEntity.LotFlg
                == OnOffType.On)
            {
                // A zero LotId on a lot-managed item shows the not-managed text instead of a lot
                // number. For other items the hidden label keeps its designer text.
                if (entity.LotId == 0)
                {
                    this.LabeledLabelLotNo.Text = "管理外";
                }
                else
                {
                    this.LabeledLabelLotNo.Text = entity.LotNo;
                }
            }
            this.LabeledLabelMei.Text = entity.SyohinMei;
            // Tooltips turn on when the second name's length, as measured by
            // StringTool.GetStringLength, reaches the label's limit of 81. For example, a length
            // of 81 or more gets a tooltip and 80 does not.
            this.LabeledLabelSyohinMei2.Text = entity.SyohinMei2;

            // AutoEllipsis を使った場合、マウスオーバーで全文がツールチップ 表示される
            this.LabeledLabelSyohinMei2.ToolTipVisible =
                (StringTool.GetStringLength(entity.SyohinMei2) >=
                LabeledLabelSyohinMei2.MaxTextLength);

            this.LabeledLabelKikaku.Text = entity.KikakuKataban;
            this.LabeledLabelColor.Text = entity.Color;
            this.LabeledLabelSize.Text = entity.Size;
            this.LabeledLabelTani.Text = entity.Tani;
            this.LabeledLabelLoNo.Text = entity.LocationNo;

            // A zero pack quantity shows as a blank field rather than a formatted zero.
            if (entity.Irisu == 0)
            {
                this.LabeledLabelIri.Text = string.Empty;
            }
            else
            {
                this.LabeledLabelIri.Text = ClTool.GetDisplayString(
                entity.Irisu, entity.IrisuKeta, NumericEditType.Suuryou, false, false);
            }

            this.LabeledLabelTaxKbn.Text = entity.ZeiKubun.ToString();
            // The Int16 casts make these labels show the numeric code value rather than any type
            // name.
            this.LabeledLabelTaxType.Text = ((Int16)entity.ZeikomiKubun).ToString();

            this.LabeledLabelKanTaxType.Text = ((Int16)entity.ShireZeikomiKubun).ToString();
            this.LabeledLabelPelrinixTaxKind.Text = ((Int16)entity.UriageZeiSyubetsu).ToString();
            // The 30 appended spaces become part of the right-aligned Text of this label and the
            // three price labels below, so any code reading Text back must trim them.
            this.LabeledLabelKanTaxKind.Text = ((Int16)entity.ShireZeiSyubetsu).ToString()
                + new string(' ', 30);

            this.LabeledLabelSKakaku.Text = ClTool.GetDisplayString(
                entity.HyojunKakaku, entity.TankaKeta, NumericEditType.Tanka, false, false) + new string(' ', 30);
            this.LabeledLabelGenka.Text = ClTool.GetDisplayString(
                entity.Genka, entity.TankaKeta, NumericEditType.Tanka, false, false) + new string(' ', 30);
            this.LabeledLabelZTanka.Text = ClTool.GetDisplayString(
                entity.ZaikoTanka, entity.TankaKeta, NumericEditType.Tanka, false, false) + new string(' ', 30);

            // D2 pads to at least two digits, for example 5 becomes "05" and 12 stays "12".
            this.LabeledLabelHacKbn.Text = string.Format("{0:D2}", entity.HachuKubun);
            this.LabeledLabelSiire.Text = entity.SyuShiresaki;
            // "##,##0" groups thousands with no decimals, for example 1234 becomes "1,234" and 0
            // stays "0".
            this.LabeledLabelHacTani.Text = entity.HachuTanisu.ToString("##,##0");
            this.LabeledLabelMax.Text = entity.Saikoten.ToString("##,##0");
            this.LabeledLabelOrder.Text = entity.Chumonten.ToString("##,##0");

            // All ten quantities share MaxSuryoKeta, so they show the same number of decimal
            // places.
            this.LabeledLabelKurikosi.Text = this.EditSuryo(
                entity.KurikoshiZaikosu, entity.MaxSuryoKeta);
            this.LabeledLabelA.Text = this.EditSuryo(
                entity.GenZaikosu, entity.MaxSuryoKeta);
            this.LabeledLabelB.Text = this.EditSuryo(
                entity.GenZaikoUchiHikiatesu, entity.MaxSuryoKeta);
            this.LabeledLabelC.Text = this.EditSuryo(
                entity.JuchuZansu, entity.MaxSuryoKeta);
            this.LabeledLabelD.Text = this.EditSuryo(
                entity.SyukaKanousu, entity.MaxSuryoKeta);
            this.LabeledLabelE.Text = this.EditSuryo(
                entity.HachuZansu, entity.MaxSuryoKeta);
            this.LabeledLabelF.Text = this.EditSuryo(
                entity.HachuZanUchiHikiatesu, entity.MaxSuryoKeta);
            this.LabeledLabelG.Text = this.EditSuryo(
                entity.SyukaYoteisu, entity.MaxSuryoKeta);
            this.LabeledLabelH.Text = this.EditSuryo(
                entity.YukoZaikosu, entity.MaxSuryoKeta);
            this.LabeledLabelI.Text = this.EditSuryo(
                entity.KariSyukaZansu, entity.MaxSuryoKeta);
        }

        /// <summary>
        /// 数量の編集(3桁区切り形式にする)
        /// </summary>
        private string EditSuryo(decimal suryo, int syosuketa)
        {
            string sEditFormat = string.Empty;           //編集フォーマット
            string sEditSuryo = string.Empty;            //編集後数量

            // Each recognized digit setting adds one more fixed decimal place, from none up to
            // four.
            switch (syosuketa)
            {
                case Digit.KETA_9:
                    // Example: 1234567 becomes "1,234,567" and a negative value keeps its minus
                    // sign, as in "-1,234,567".
                    sEditFormat = "###,###,##0";
                    break;

                case Digit.KETA_69:
                    sEditFormat = "###,###,##0.0";
                    break;

                case Digit.KETA_129:
                    // Extra digits are rounded to the pattern, for example 12.345 becomes "12.35"
                    // and 3 becomes "3.00".
                    sEditFormat = "###,###,##0.00";
                    break;

                case Digit.KETA_189:
                    sEditFormat = "###,###,##0.000";
                    break;

                case Digit.KETA_249:
                    sEditFormat = "###,###,##0.0000";
                    break;
            }

            // If syosuketa matches no case, the format stays empty, and decimal.ToString("") falls
            // back to the general format with no grouping, so 1234.5 prints as "1234.5".
            sEditSuryo = suryo.ToString(sEditFormat);

            return sEditSuryo;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The null check skips the container when none was created, and the base call still
            // releases the form's own resources.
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
            this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLabelScd = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelLotNo = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelMei = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelSyohinMei2 = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelKikaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelColor = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelSize = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelTani = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelLoNo = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelKurikosi = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelIri = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelHacKbn = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelA = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelTaxKbn = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelSiire = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelB = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelTaxType = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelHacTani = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelC = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelKanTaxType = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelMax = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelD = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelPelrinixTaxKind = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelOrder = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelE = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelKanTaxKind = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelF = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelSKakaku = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelG = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelGenka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelH = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelZTanka = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.LabeledLabelI = new TORMETO.Pelrinix.UIParts.Label.PelrinixLabeledLabel();
            this.FlowLayoutPanelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(426, 292);
            this.ButtonOK.Text = "閉じる(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(504, 292);
            this.ButtonCancel.Text = "閉じる";
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(504, 292);
            // 
            // FlowLayoutPanelBase
            // 
            this.FlowLayoutPanelBase.AutoSize = true;
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelScd);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelLotNo);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelMei);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelSyohinMei2);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelKikaku);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelColor);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelSize);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelTani);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelLoNo);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelKurikosi);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelIri);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelHacKbn);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelA);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelTaxKbn);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelSiire);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelB);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelTaxType);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelHacTani);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelC);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelKanTaxType);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelMax);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelD);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelPelrinixTaxKind);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelOrder);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelE);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelKanTaxKind);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelF);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelSKakaku);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelG);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelGenka);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelH);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelZTanka);
            this.FlowLayoutPanelBase.Controls.Add(this.LabeledLabelI);
            this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
            this.FlowLayoutPanelBase.Size = new System.Drawing.Size(564, 267);
            this.FlowLayoutPanelBase.TabIndex = 103;
            // 
            // LabeledLabelScd
            // 
            this.LabeledLabelScd.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelScd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelScd.LabelText = "商品コード";
            this.LabeledLabelScd.LabelTextTextBoxBorder = true;
            this.LabeledLabelScd.Location = new System.Drawing.Point(0, 0);
            this.LabeledLabelScd.MaxLabelLength = 13;
            this.LabeledLabelScd.MaxTextLength = 39;
            this.LabeledLabelScd.Name = "LabeledLabelScd";
            this.LabeledLabelScd.Size = new System.Drawing.Size(312, 20);
            this.LabeledLabelScd.TabIndex = 0;
            this.LabeledLabelScd.TabStop = false;
            this.LabeledLabelScd.Text = "Text";
            this.LabeledLabelScd.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelScd.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelLotNo
            // 
            this.LabeledLabelLotNo.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelLotNo, true);
            this.LabeledLabelLotNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelLotNo.LabelText = "ロットNo";
            this.LabeledLabelLotNo.LabelTextTextBoxBorder = true;
            this.LabeledLabelLotNo.Location = new System.Drawing.Point(312, 0);
            this.LabeledLabelLotNo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelLotNo.MaxLabelLength = 11;
            this.LabeledLabelLotNo.MaxTextLength = 31;
            this.LabeledLabelLotNo.Name = "LabeledLabelLotNo";
            this.LabeledLabelLotNo.Size = new System.Drawing.Size(252, 20);
            this.LabeledLabelLotNo.TabIndex = 31;
            this.LabeledLabelLotNo.TabStop = false;
            this.LabeledLabelLotNo.Text = "Text";
            this.LabeledLabelLotNo.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelLotNo.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelMei
            // 
            this.LabeledLabelMei.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelMei, true);
            this.LabeledLabelMei.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelMei.LabelText = "商品名";
            this.LabeledLabelMei.LabelTextTextBoxBorder = true;
            this.LabeledLabelMei.Location = new System.Drawing.Point(0, 19);
            this.LabeledLabelMei.MaxLabelLength = 13;
            this.LabeledLabelMei.MaxTextLength = 81;
            this.LabeledLabelMei.Name = "LabeledLabelMei";
            this.LabeledLabelMei.Size = new System.Drawing.Size(564, 20);
            this.LabeledLabelMei.TabIndex = 1;
            this.LabeledLabelMei.TabStop = false;
            this.LabeledLabelMei.Text = "Text";
            this.LabeledLabelMei.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelMei.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelSyohinMei2
            // 
            this.LabeledLabelSyohinMei2.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelSyohinMei2, true);
            this.LabeledLabelSyohinMei2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelSyohinMei2.LabelText = "商品名２";
            this.LabeledLabelSyohinMei2.LabelTextTextBoxBorder = true;
            this.LabeledLabelSyohinMei2.Location = new System.Drawing.Point(0, 38);
            this.LabeledLabelSyohinMei2.MaxLabelLength = 13;
            this.LabeledLabelSyohinMei2.MaxTextLength = 81;
            this.LabeledLabelSyohinMei2.Name = "LabeledLabelSyohinMei2";
            this.LabeledLabelSyohinMei2.Size = new System.Drawing.Size(564, 20);
            this.LabeledLabelSyohinMei2.TabIndex = 32;
            this.LabeledLabelSyohinMei2.TabStop = false;
            this.LabeledLabelSyohinMei2.Text = "Text";
            this.LabeledLabelSyohinMei2.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelSyohinMei2.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelKikaku
            // 
            this.LabeledLabelKikaku.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelKikaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelKikaku.LabelText = "規格・型番";
            this.LabeledLabelKikaku.LabelTextTextBoxBorder = true;
            this.LabeledLabelKikaku.Location = new System.Drawing.Point(0, 57);
            this.LabeledLabelKikaku.MaxLabelLength = 13;
            this.LabeledLabelKikaku.MaxTextLength = 39;
            this.LabeledLabelKikaku.Name = "LabeledLabelKikaku";
            this.LabeledLabelKikaku.Size = new System.Drawing.Size(312, 20);
            this.LabeledLabelKikaku.TabIndex = 2;
            this.LabeledLabelKikaku.TabStop = false;
            this.LabeledLabelKikaku.Text = "Text";
            this.LabeledLabelKikaku.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelKikaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelColor
            // 
            this.LabeledLabelColor.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelColor.LabelText = "色";
            this.LabeledLabelColor.LabelTextTextBoxBorder = true;
            this.LabeledLabelColor.Location = new System.Drawing.Point(312, 57);
            this.LabeledLabelColor.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelColor.MaxLabelLength = 11;
            this.LabeledLabelColor.MaxTextLength = 10;
            this.LabeledLabelColor.Name = "LabeledLabelColor";
            this.LabeledLabelColor.Size = new System.Drawing.Size(126, 20);
            this.LabeledLabelColor.TabIndex = 3;
            this.LabeledLabelColor.TabStop = false;
            this.LabeledLabelColor.Text = "Text";
            this.LabeledLabelColor.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelColor.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelSize
            // 
            this.LabeledLabelSize.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelSize, true);
            this.LabeledLabelSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelSize.LabelText = "サイズ";
            this.LabeledLabelSize.LabelTextTextBoxBorder = true;
            this.LabeledLabelSize.Location = new System.Drawing.Point(438, 57);
            this.LabeledLabelSize.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelSize.MaxLabelLength = 11;
            this.LabeledLabelSize.MaxTextLength = 10;
            this.LabeledLabelSize.Name = "LabeledLabelSize";
            this.LabeledLabelSize.Size = new System.Drawing.Size(126, 20);
            this.LabeledLabelSize.TabIndex = 4;
            this.LabeledLabelSize.TabStop = false;
            this.LabeledLabelSize.Text = "Text";
            this.LabeledLabelSize.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelSize.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelTani
            // 
            this.LabeledLabelTani.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelTani.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTani.LabelText = "単位";
            this.LabeledLabelTani.LabelTextTextBoxBorder = true;
            this.LabeledLabelTani.Location = new System.Drawing.Point(0, 76);
            this.LabeledLabelTani.MaxLabelLength = 13;
            this.LabeledLabelTani.MaxTextLength = 13;
            this.LabeledLabelTani.Name = "LabeledLabelTani";
            this.LabeledLabelTani.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelTani.TabIndex = 5;
            this.LabeledLabelTani.TabStop = false;
            this.LabeledLabelTani.Text = "Text";
            this.LabeledLabelTani.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelTani.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelLoNo
            // 
            this.LabeledLabelLoNo.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelLoNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelLoNo.LabelText = "ロケーションNo";
            this.LabeledLabelLoNo.LabelTextTextBoxBorder = true;
            this.LabeledLabelLoNo.Location = new System.Drawing.Point(156, 76);
            this.LabeledLabelLoNo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelLoNo.MaxLabelLength = 16;
            this.LabeledLabelLoNo.MaxTextLength = 14;
            this.LabeledLabelLoNo.Name = "LabeledLabelLoNo";
            this.LabeledLabelLoNo.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelLoNo.TabIndex = 6;
            this.LabeledLabelLoNo.TabStop = false;
            this.LabeledLabelLoNo.Text = "Text";
            this.LabeledLabelLoNo.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelLoNo.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelKurikosi
            // 
            this.LabeledLabelKurikosi.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelKurikosi, true);
            this.LabeledLabelKurikosi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelKurikosi.LabelText = "繰越在庫数";
            this.LabeledLabelKurikosi.LabelTextTextBoxBorder = true;
            this.LabeledLabelKurikosi.Location = new System.Drawing.Point(336, 76);
            this.LabeledLabelKurikosi.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelKurikosi.MaxLabelLength = 21;
            this.LabeledLabelKurikosi.MaxTextLength = 17;
            this.LabeledLabelKurikosi.Name = "LabeledLabelKurikosi";
            this.LabeledLabelKurikosi.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelKurikosi.TabIndex = 7;
            this.LabeledLabelKurikosi.TabStop = false;
            this.LabeledLabelKurikosi.Text = "999,999,999,999";
            this.LabeledLabelKurikosi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelKurikosi.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelKurikosi.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelIri
            // 
            this.LabeledLabelIri.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelIri.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelIri.LabelText = "入数";
            this.LabeledLabelIri.LabelTextTextBoxBorder = true;
            this.LabeledLabelIri.Location = new System.Drawing.Point(0, 95);
            this.LabeledLabelIri.MaxLabelLength = 13;
            this.LabeledLabelIri.MaxTextLength = 13;
            this.LabeledLabelIri.Name = "LabeledLabelIri";
            this.LabeledLabelIri.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelIri.TabIndex = 8;
            this.LabeledLabelIri.TabStop = false;
            this.LabeledLabelIri.Text = "99,999.9999";
            this.LabeledLabelIri.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelIri.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelIri.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelHacKbn
            // 
            this.LabeledLabelHacKbn.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelHacKbn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelHacKbn.LabelText = "発注区分";
            this.LabeledLabelHacKbn.LabelTextTextBoxBorder = true;
            this.LabeledLabelHacKbn.Location = new System.Drawing.Point(156, 95);
            this.LabeledLabelHacKbn.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelHacKbn.MaxLabelLength = 16;
            this.LabeledLabelHacKbn.MaxTextLength = 14;
            this.LabeledLabelHacKbn.Name = "LabeledLabelHacKbn";
            this.LabeledLabelHacKbn.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelHacKbn.TabIndex = 17;
            this.LabeledLabelHacKbn.TabStop = false;
            this.LabeledLabelHacKbn.Text = "Text";
            this.LabeledLabelHacKbn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelHacKbn.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelHacKbn.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelA
            // 
            this.LabeledLabelA.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelA, true);
            this.LabeledLabelA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelA.LabelText = "A.現品数";
            this.LabeledLabelA.LabelTextTextBoxBorder = true;
            this.LabeledLabelA.Location = new System.Drawing.Point(336, 95);
            this.LabeledLabelA.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelA.MaxLabelLength = 21;
            this.LabeledLabelA.MaxTextLength = 17;
            this.LabeledLabelA.Name = "LabeledLabelA";
            this.LabeledLabelA.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelA.TabIndex = 10;
            this.LabeledLabelA.TabStop = false;
            this.LabeledLabelA.Text = "Text";
            this.LabeledLabelA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelA.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelA.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelTaxKbn
            // 
            this.LabeledLabelTaxKbn.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelTaxKbn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTaxKbn.LabelText = "税区分";
            this.LabeledLabelTaxKbn.LabelTextTextBoxBorder = true;
            this.LabeledLabelTaxKbn.Location = new System.Drawing.Point(0, 114);
            this.LabeledLabelTaxKbn.MaxLabelLength = 13;
            this.LabeledLabelTaxKbn.MaxTextLength = 13;
            this.LabeledLabelTaxKbn.Name = "LabeledLabelTaxKbn";
            this.LabeledLabelTaxKbn.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelTaxKbn.TabIndex = 11;
            this.LabeledLabelTaxKbn.TabStop = false;
            this.LabeledLabelTaxKbn.Text = "Text";
            this.LabeledLabelTaxKbn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelTaxKbn.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelTaxKbn.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelSiire
            // 
            this.LabeledLabelSiire.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelSiire.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelSiire.LabelText = "主仕入先";
            this.LabeledLabelSiire.LabelTextTextBoxBorder = true;
            this.LabeledLabelSiire.Location = new System.Drawing.Point(156, 114);
            this.LabeledLabelSiire.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelSiire.MaxLabelLength = 16;
            this.LabeledLabelSiire.MaxTextLength = 14;
            this.LabeledLabelSiire.Name = "LabeledLabelSiire";
            this.LabeledLabelSiire.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelSiire.TabIndex = 20;
            this.LabeledLabelSiire.TabStop = false;
            this.LabeledLabelSiire.Text = "Text";
            this.LabeledLabelSiire.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelSiire.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelB
            // 
            this.LabeledLabelB.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelB, true);
            this.LabeledLabelB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelB.LabelText = "B.内引当数";
            this.LabeledLabelB.LabelTextTextBoxBorder = true;
            this.LabeledLabelB.Location = new System.Drawing.Point(336, 114);
            this.LabeledLabelB.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelB.MaxLabelLength = 21;
            this.LabeledLabelB.MaxTextLength = 17;
            this.LabeledLabelB.Name = "LabeledLabelB";
            this.LabeledLabelB.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelB.TabIndex = 13;
            this.LabeledLabelB.TabStop = false;
            this.LabeledLabelB.Text = "Text";
            this.LabeledLabelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelB.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelB.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelTaxType
            // 
            this.LabeledLabelTaxType.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelTaxType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelTaxType.LabelText = "売上税込区分";
            this.LabeledLabelTaxType.LabelTextTextBoxBorder = true;
            this.LabeledLabelTaxType.Location = new System.Drawing.Point(0, 133);
            this.LabeledLabelTaxType.MaxLabelLength = 13;
            this.LabeledLabelTaxType.MaxTextLength = 13;
            this.LabeledLabelTaxType.Name = "LabeledLabelTaxType";
            this.LabeledLabelTaxType.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelTaxType.TabIndex = 14;
            this.LabeledLabelTaxType.TabStop = false;
            this.LabeledLabelTaxType.Text = "Text";
            this.LabeledLabelTaxType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelTaxType.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelTaxType.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelHacTani
            // 
            this.LabeledLabelHacTani.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelHacTani.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelHacTani.LabelText = "発注単位";
            this.LabeledLabelHacTani.LabelTextTextBoxBorder = true;
            this.LabeledLabelHacTani.Location = new System.Drawing.Point(156, 133);
            this.LabeledLabelHacTani.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelHacTani.MaxLabelLength = 16;
            this.LabeledLabelHacTani.MaxTextLength = 14;
            this.LabeledLabelHacTani.Name = "LabeledLabelHacTani";
            this.LabeledLabelHacTani.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelHacTani.TabIndex = 22;
            this.LabeledLabelHacTani.TabStop = false;
            this.LabeledLabelHacTani.Text = "Text";
            this.LabeledLabelHacTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelHacTani.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelHacTani.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelC
            // 
            this.LabeledLabelC.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelC, true);
            this.LabeledLabelC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelC.LabelText = "C.受注残数";
            this.LabeledLabelC.LabelTextTextBoxBorder = true;
            this.LabeledLabelC.Location = new System.Drawing.Point(336, 133);
            this.LabeledLabelC.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelC.MaxLabelLength = 21;
            this.LabeledLabelC.MaxTextLength = 17;
            this.LabeledLabelC.Name = "LabeledLabelC";
            this.LabeledLabelC.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelC.TabIndex = 16;
            this.LabeledLabelC.TabStop = false;
            this.LabeledLabelC.Text = "Text";
            this.LabeledLabelC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelC.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelC.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelKanTaxType
            // 
            this.LabeledLabelKanTaxType.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelKanTaxType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelKanTaxType.LabelText = "仕入税込区分";
            this.LabeledLabelKanTaxType.LabelTextTextBoxBorder = true;
            this.LabeledLabelKanTaxType.Location = new System.Drawing.Point(0, 152);
            this.LabeledLabelKanTaxType.MaxLabelLength = 13;
            this.LabeledLabelKanTaxType.MaxTextLength = 13;
            this.LabeledLabelKanTaxType.Name = "LabeledLabelKanTaxType";
            this.LabeledLabelKanTaxType.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelKanTaxType.TabIndex = 33;
            this.LabeledLabelKanTaxType.TabStop = false;
            this.LabeledLabelKanTaxType.Text = "Text";
            this.LabeledLabelKanTaxType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelKanTaxType.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelKanTaxType.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelMax
            // 
            this.LabeledLabelMax.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelMax.LabelText = "最高点";
            this.LabeledLabelMax.LabelTextTextBoxBorder = true;
            this.LabeledLabelMax.Location = new System.Drawing.Point(156, 152);
            this.LabeledLabelMax.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelMax.MaxLabelLength = 16;
            this.LabeledLabelMax.MaxTextLength = 14;
            this.LabeledLabelMax.Name = "LabeledLabelMax";
            this.LabeledLabelMax.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelMax.TabIndex = 24;
            this.LabeledLabelMax.TabStop = false;
            this.LabeledLabelMax.Text = "Text";
            this.LabeledLabelMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelMax.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelMax.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelD
            // 
            this.LabeledLabelD.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelD, true);
            this.LabeledLabelD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelD.LabelText = "D.出荷可能数(A-B-C)";
            this.LabeledLabelD.LabelTextTextBoxBorder = true;
            this.LabeledLabelD.Location = new System.Drawing.Point(336, 152);
            this.LabeledLabelD.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelD.MaxLabelLength = 21;
            this.LabeledLabelD.MaxTextLength = 17;
            this.LabeledLabelD.Name = "LabeledLabelD";
            this.LabeledLabelD.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelD.TabIndex = 19;
            this.LabeledLabelD.TabStop = false;
            this.LabeledLabelD.Text = "Text";
            this.LabeledLabelD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelD.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelD.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelPelrinixTaxKind
            // 
            this.LabeledLabelPelrinixTaxKind.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelPelrinixTaxKind.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelPelrinixTaxKind.LabelText = "売上税種別";
            this.LabeledLabelPelrinixTaxKind.LabelTextTextBoxBorder = true;
            this.LabeledLabelPelrinixTaxKind.Location = new System.Drawing.Point(0, 171);
            this.LabeledLabelPelrinixTaxKind.MaxLabelLength = 13;
            this.LabeledLabelPelrinixTaxKind.MaxTextLength = 13;
            this.LabeledLabelPelrinixTaxKind.Name = "LabeledLabelPelrinixTaxKind";
            this.LabeledLabelPelrinixTaxKind.Size = new System.Drawing.Size(156, 20);
            this.LabeledLabelPelrinixTaxKind.TabIndex = 34;
            this.LabeledLabelPelrinixTaxKind.TabStop = false;
            this.LabeledLabelPelrinixTaxKind.Text = "Text";
            this.LabeledLabelPelrinixTaxKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelPelrinixTaxKind.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelPelrinixTaxKind.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelOrder
            // 
            this.LabeledLabelOrder.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelOrder.LabelText = "注文点";
            this.LabeledLabelOrder.LabelTextTextBoxBorder = true;
            this.LabeledLabelOrder.Location = new System.Drawing.Point(156, 171);
            this.LabeledLabelOrder.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelOrder.MaxLabelLength = 16;
            this.LabeledLabelOrder.MaxTextLength = 14;
            this.LabeledLabelOrder.Name = "LabeledLabelOrder";
            this.LabeledLabelOrder.Size = new System.Drawing.Size(180, 20);
            this.LabeledLabelOrder.TabIndex = 26;
            this.LabeledLabelOrder.TabStop = false;
            this.LabeledLabelOrder.Text = "Text";
            this.LabeledLabelOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelOrder.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelOrder.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelE
            // 
            this.LabeledLabelE.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelE, true);
            this.LabeledLabelE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelE.LabelText = "E.発注残数";
            this.LabeledLabelE.LabelTextTextBoxBorder = true;
            this.LabeledLabelE.Location = new System.Drawing.Point(336, 171);
            this.LabeledLabelE.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelE.MaxLabelLength = 21;
            this.LabeledLabelE.MaxTextLength = 17;
            this.LabeledLabelE.Name = "LabeledLabelE";
            this.LabeledLabelE.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelE.TabIndex = 21;
            this.LabeledLabelE.TabStop = false;
            this.LabeledLabelE.Text = "Text";
            this.LabeledLabelE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelE.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelE.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelKanTaxKind
            // 
            this.LabeledLabelKanTaxKind.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelKanTaxKind.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelKanTaxKind.LabelText = "仕入税種別";
            this.LabeledLabelKanTaxKind.LabelTextTextBoxBorder = true;
            this.LabeledLabelKanTaxKind.Location = new System.Drawing.Point(0, 190);
            this.LabeledLabelKanTaxKind.MaxLabelLength = 13;
            this.LabeledLabelKanTaxKind.MaxTextLength = 43;
            this.LabeledLabelKanTaxKind.Name = "LabeledLabelKanTaxKind";
            this.LabeledLabelKanTaxKind.Size = new System.Drawing.Size(336, 20);
            this.LabeledLabelKanTaxKind.TabIndex = 35;
            this.LabeledLabelKanTaxKind.TabStop = false;
            this.LabeledLabelKanTaxKind.Text = "Text";
            this.LabeledLabelKanTaxKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelKanTaxKind.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelKanTaxKind.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelF
            // 
            this.LabeledLabelF.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelF, true);
            this.LabeledLabelF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelF.LabelText = "F.内引当数";
            this.LabeledLabelF.LabelTextTextBoxBorder = true;
            this.LabeledLabelF.Location = new System.Drawing.Point(336, 190);
            this.LabeledLabelF.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelF.MaxLabelLength = 21;
            this.LabeledLabelF.MaxTextLength = 17;
            this.LabeledLabelF.Name = "LabeledLabelF";
            this.LabeledLabelF.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelF.TabIndex = 23;
            this.LabeledLabelF.TabStop = false;
            this.LabeledLabelF.Text = "Text";
            this.LabeledLabelF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelF.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelF.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelSKakaku
            // 
            this.LabeledLabelSKakaku.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelSKakaku.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelSKakaku.LabelText = "標準価格";
            this.LabeledLabelSKakaku.LabelTextTextBoxBorder = true;
            this.LabeledLabelSKakaku.Location = new System.Drawing.Point(0, 209);
            this.LabeledLabelSKakaku.MaxLabelLength = 13;
            this.LabeledLabelSKakaku.MaxTextLength = 43;
            this.LabeledLabelSKakaku.Name = "LabeledLabelSKakaku";
            this.LabeledLabelSKakaku.Size = new System.Drawing.Size(336, 20);
            this.LabeledLabelSKakaku.TabIndex = 9;
            this.LabeledLabelSKakaku.TabStop = false;
            this.LabeledLabelSKakaku.Text = "999,999,999";
            this.LabeledLabelSKakaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelSKakaku.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelSKakaku.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelG
            // 
            this.LabeledLabelG.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelG, true);
            this.LabeledLabelG.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelG.LabelText = "G.在庫予定数(E-F)";
            this.LabeledLabelG.LabelTextTextBoxBorder = true;
            this.LabeledLabelG.Location = new System.Drawing.Point(336, 209);
            this.LabeledLabelG.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelG.MaxLabelLength = 21;
            this.LabeledLabelG.MaxTextLength = 17;
            this.LabeledLabelG.Name = "LabeledLabelG";
            this.LabeledLabelG.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelG.TabIndex = 25;
            this.LabeledLabelG.TabStop = false;
            this.LabeledLabelG.Text = "Text";
            this.LabeledLabelG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelG.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelG.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelGenka
            // 
            this.LabeledLabelGenka.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelGenka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelGenka.LabelText = "原価";
            this.LabeledLabelGenka.LabelTextTextBoxBorder = true;
            this.LabeledLabelGenka.Location = new System.Drawing.Point(0, 228);
            this.LabeledLabelGenka.MaxLabelLength = 13;
            this.LabeledLabelGenka.MaxTextLength = 43;
            this.LabeledLabelGenka.Name = "LabeledLabelGenka";
            this.LabeledLabelGenka.Size = new System.Drawing.Size(336, 20);
            this.LabeledLabelGenka.TabIndex = 12;
            this.LabeledLabelGenka.TabStop = false;
            this.LabeledLabelGenka.Text = "999,999,999";
            this.LabeledLabelGenka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelGenka.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelGenka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelH
            // 
            this.LabeledLabelH.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelH, true);
            this.LabeledLabelH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelH.LabelText = "H.有効在庫数(D+G)";
            this.LabeledLabelH.LabelTextTextBoxBorder = true;
            this.LabeledLabelH.Location = new System.Drawing.Point(336, 228);
            this.LabeledLabelH.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelH.MaxLabelLength = 21;
            this.LabeledLabelH.MaxTextLength = 17;
            this.LabeledLabelH.Name = "LabeledLabelH";
            this.LabeledLabelH.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelH.TabIndex = 27;
            this.LabeledLabelH.TabStop = false;
            this.LabeledLabelH.Text = "Text";
            this.LabeledLabelH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelH.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelH.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelZTanka
            // 
            this.LabeledLabelZTanka.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.LabeledLabelZTanka.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelZTanka.LabelText = "在庫単価";
            this.LabeledLabelZTanka.LabelTextTextBoxBorder = true;
            this.LabeledLabelZTanka.Location = new System.Drawing.Point(0, 247);
            this.LabeledLabelZTanka.MaxLabelLength = 13;
            this.LabeledLabelZTanka.MaxTextLength = 43;
            this.LabeledLabelZTanka.Name = "LabeledLabelZTanka";
            this.LabeledLabelZTanka.Size = new System.Drawing.Size(336, 20);
            this.LabeledLabelZTanka.TabIndex = 15;
            this.LabeledLabelZTanka.TabStop = false;
            this.LabeledLabelZTanka.Text = "999,999,999";
            this.LabeledLabelZTanka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelZTanka.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelZTanka.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // LabeledLabelI
            // 
            this.LabeledLabelI.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledLabelI, true);
            this.LabeledLabelI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabeledLabelI.LabelText = "I.仮出荷残数";
            this.LabeledLabelI.LabelTextTextBoxBorder = true;
            this.LabeledLabelI.Location = new System.Drawing.Point(336, 247);
            this.LabeledLabelI.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabeledLabelI.MaxLabelLength = 21;
            this.LabeledLabelI.MaxTextLength = 17;
            this.LabeledLabelI.Name = "LabeledLabelI";
            this.LabeledLabelI.Size = new System.Drawing.Size(228, 20);
            this.LabeledLabelI.TabIndex = 29;
            this.LabeledLabelI.TabStop = false;
            this.LabeledLabelI.Text = "Text";
            this.LabeledLabelI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabeledLabelI.TextBackColor = System.Drawing.Color.White;
            this.LabeledLabelI.TextBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // EntityInquiryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelText = "閉じる";
            this.ClientSize = new System.Drawing.Size(588, 326);
            this.Controls.Add(this.FlowLayoutPanelBase);
            this.HelpVisible = false;
            this.Name = "EntityInquiryDialog";
            this.OkText = "閉じる";
            this.StatusBarVisible = false;
            this.Text = "個別照会";
            this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion  //Windows フォーム デザイナで生成されたコード
    }
}
