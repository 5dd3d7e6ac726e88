/*
 * Shows a caption label and a name label next to each other inside a flow layout panel, and sizes
 * the control to hold them both. The width of each label is governed by MaxTextLength on its
 * TormetoLabel. The caption label's colors, border and gradient are copied from DefaultLabelStyle
 * when the control is built. Property setters forward to the child labels and call UpdateLayout.
 * UpdateLayout sets the control's height to the caption label's height and its width to the sum of
 * both label widths. The SizeChanged handlers of both labels and of the control itself run it
 * again once the handle exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Label
{
  /// <summary>
  /// ラベル付きラベルコントロール
  /// </summary>
  public class AccLabeledLabel : UserControlBase
  {
		#region OtherFields
		/// <summary>
		/// Auto-sized panel that places LabelLabel and then LabelName from left to right.
		/// </summary>
		private TormetoFlowLayoutPanel FlowLayoutPanel;
		private TormetoLabel LabelLabel;
		private TormetoLabel LabelName;

    /// <summary>
    /// Designerのメンバ
    /// </summary>
    private System.ComponentModel.IContainer components;

		#endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public AccLabeledLabel()
		{
			// Must run first so the labels exist. The style lines below override the designer
			// values, including the Fixed3D border.
			this.InitializeComponent();
			// Tab動作は行わない
			this.TabStop = false;
      LabelLabel.ForeColor = DefaultLabelStyle.ForeColor;
      LabelLabel.BackColor = DefaultLabelStyle.BackColor;
      LabelLabel.BorderStyle = DefaultLabelStyle.BorderStyle;
      LabelLabel.GradientMode = DefaultLabelStyle.GradientMode;
      LabelLabel.UseDisabledColor = false;
      LabelLabel.TopAlign = false;
		}
		#endregion

		#region Properties
    /// <summary>
    /// Labelラベルに表示できるテキストの文字数。
    /// </summary>
    /// <remarks>MaxTextLength プロパティにて、指定する文字数から表示幅に調整して表示する。
    /// デフォルトは 20 byte。
    /// </remarks>
    [Description("ラベルの表示可能なテキスト文字数（半角ベース）")]
    [DefaultValue(typeof(int), "20")]
    [Category("ACC")]
    public int LabelTextLength
    {
      get
      {
        return LabelLabel.MaxTextLength;
      }
      set
      {
        // Unlike the event handlers, this call is not guarded by the handle check, so the layout
        // also runs before the handle exists.
        LabelLabel.MaxTextLength = value;
        this.UpdateLayout();
      }
    }
    /// <summary>
    /// Nameラベルに表示できるテキストの文字数。
    /// </summary>
    /// <remarks>MaxTextLength プロパティにて、指定する文字数から表示幅に調整して表示する。
    /// デフォルトは 20 byte。
    /// </remarks>
    [Description("名称の表示可能なテキスト文字数（半角ベース）")]
    [DefaultValue(typeof(int), "20")]
    [Category("ACC")]
    public int NameTextLength
    {
      get
      {
        return LabelName.MaxTextLength;
      }
      set
      {
        // If the new length resizes the name label, LabelName_SizeChanged also re-runs the layout
        // once the handle exists.
        LabelName.MaxTextLength = value;
        this.UpdateLayout();
      }
    }
    /// <summary>
    /// 名称ラベルの幅を文字数（NameTextLength）に合わせるか。
    /// </summary>
    [Category("ACC")]
    [DefaultValue(true)]
    public bool AutoTextSize
    {
      get
      {
        return LabelName.AutoTextSize;
      }
      set
      {
        // Applies only to the name label. The caption label's sizing is left unchanged.
        LabelName.AutoTextSize = value;
        this.UpdateLayout();
      }
    }
    /// <summary>
    /// Label表示ラベルのテキストプロパティ
    /// </summary>
    [Description("ラベルのテキスト")]
    [Category("ACC")]
    [DefaultValue(typeof(string), "")]
    public string LabelText
    {
      get
      {
        return LabelLabel.Text;
      }
      set
      {
        LabelLabel.Text = value;
      }
    }

    /// <summary>
    /// Name表示ラベルのテキストプロパティ
    /// </summary>
    [DefaultValue(typeof(string), "")]
    [Category("ACC")]
    [Description("名称のテキスト")]
    public string NameText
    {
      get
      {
        return LabelName.Text;
      }
      set
      {
        LabelName.Text = value;
      }
    }

		/// <summary>
		/// 名称ラベルの前景色
		/// </summary>
		[Category("ACC")]
		[Description("名称テキストの前景色を設定します。")]
		[DefaultValue(typeof(System.Drawing.SystemColors), "ControlText")]
		public Color NameTextForeColor
		{
			get
			{
				return LabelName.ForeColor;
			}
			set
			{
				LabelName.ForeColor = value;
			}
		}
		#endregion

    /// <summary>
    /// コントロールの配置を更新します。
    /// </summary>
    private void UpdateLayout()
    {
      // Example with the designer sizes: two labels of 120 by 20 give a control of 240 by 20.
      // Setting Width and Height raises OnSizeChanged, which calls this again with the same
      // result.
      this.Height = LabelLabel.Height;
      this.Width = LabelName.Width + LabelLabel.Width;
    }
    /// <summary>
    ///  業務エンティティをロードする際、ハンドル作成後に行う初期化処理を記述します。
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);

      // The same handle and disposal check is used by all the event-driven layout calls below.
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }
    /// <summary>
    /// フォント変更時のレイアウト更新作業
    /// </summary>
    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }
    /// <summary>
    /// サイズ変更時のレイアウト更新作業
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }
    /// <summary>
    /// Any resize of either label, such as from a text-length change, resizes the whole control.
    /// </summary>
    private void LabelLabel_SizeChanged(object sender, EventArgs e)
    {
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }

    private void LabelName_SizeChanged(object sender, EventArgs e)
    {
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// 変数・コンポーネントなど、デザイナサポートに必要な処理を行います。
    /// このメソッドの内容を、コードエディタを使用して変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
      this.LabelLabel = new TORMETO.Controls.TormetoLabel();
      this.LabelName = new TORMETO.Controls.TormetoLabel();
      this.FlowLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // FlowLayoutPanel
      // 
      this.FlowLayoutPanel.AutoSize = true;
      this.FlowLayoutPanel.Controls.Add(this.LabelLabel);
      this.FlowLayoutPanel.Controls.Add(this.LabelName);
      this.FlowLayoutPanel.EdgeOverSize = new System.Drawing.Size(0, 0);
      this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.FlowLayoutPanel.Name = "FlowLayoutPanel";
      this.FlowLayoutPanel.Size = new System.Drawing.Size(240, 20);
      this.FlowLayoutPanel.TabIndex = 0;
      // 
      // LabelLabel
      // 
      this.LabelLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.LabelLabel.Location = new System.Drawing.Point(0, 0);
      this.LabelLabel.Name = "LabelLabel";
      this.LabelLabel.Size = new System.Drawing.Size(120, 20);
      this.LabelLabel.TabIndex = 0;
      this.LabelLabel.SizeChanged += new System.EventHandler(this.LabelLabel_SizeChanged);
      // 
      // LabelName
      // 
      this.LabelName.AutoEllipsis = true;
      this.LabelName.Location = new System.Drawing.Point(120, 0);
      this.LabelName.Name = "LabelName";
      this.LabelName.Size = new System.Drawing.Size(120, 20);
      this.LabelName.TabIndex = 1;
      this.LabelName.TextBoxBorder = true;
      this.LabelName.UseMnemonic = false;
      this.LabelName.SizeChanged += new System.EventHandler(this.LabelName_SizeChanged);
      // 
      // AccLabeledLabel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.FlowLayoutPanel);
      this.Name = "LabeledLabel";
      this.Size = new System.Drawing.Size(251, 34);
      this.FlowLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

		#region Dispose
		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

    #endregion
  }
}
