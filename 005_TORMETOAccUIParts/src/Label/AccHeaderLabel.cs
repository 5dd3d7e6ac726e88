/*
 * Lays out a state icon label, a spacer label, a left text label, a red error label and a right
 * text label side by side across the control's width, and forces its font to bold. Property
 * setters store widths, heights and texts on the child labels and call UpdateLayout, which places
 * every child using the state label's size, the spacer width from m_SizeUnit.BaseWidth, and the
 * right and error widths. The left label gets whatever width is left over. UpdateLayout does
 * nothing until the handle exists and m_SizeUnit has been created in OnHandleCreated. Values set
 * before that are applied on handle creation, load, control creation, font change, resize and
 * resizes of the state label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Label
{
  #region AccHeaderLabel
  /// <summary>
  /// ACCシステム標準ヘッダーラベルコントロールです。
	/// 業務エンティティ選択時の表示に使用されます。
  ///	ライブラリのバージョンアップ時にサイズに影響を与えることを防ぐため、特定条件下で高さを自動調整します。
	/// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
  public class AccHeaderLabel : UserControlBase
  {
    #region フィールド

    /// <summary>
    /// State icon label. Its Height becomes the height of the whole control and of every other
    /// child label in UpdateLayout.
    /// </summary>
    private AccStateLabel LabelState;
    /// <summary>
    /// Null until OnHandleCreated. While it is null, UpdateLayout returns without doing anything.
    /// </summary>
    private ControlSizeUnit m_SizeUnit;
    private TormetoLabel LabelLeft;
    private TormetoLabel LabelRight;
    /// <summary>
    /// Spacer between the state label and the left label. UpdateLayout sets its width to
    /// m_SizeUnit.BaseWidth.
    /// </summary>
    private TormetoLabel LabelDammy;
    private TormetoLabel LabelErrorDisplay;
    /// <summary>
    /// Last value given to ErrorDisplayTextLength. It is copied into LabelErrorDisplay.Width.
    /// </summary>
    private int m_ErrorDisplayTextLength;
    /// <summary>
    /// When false, UpdateLayout hides the state label and counts its width as 0, so the spacer and
    /// the left label move to the left edge.
    /// </summary>
    private bool m_StateVisible = true;
    private System.ComponentModel.IContainer components;
    private ToolTip ToolTipShow;
    private ToolTip ToolTipHover;

    #endregion

    #region コンストラクタ

    /// <summary>
    /// ACCHeaderLabelコンストラクタ
    /// </summary>
    public AccHeaderLabel()
    {
      // Must run first because the child labels are created there. The statements below override
      // the designer values.
      InitializeComponent();
      // Focusを受け取らない
      SetStyle(ControlStyles.Selectable, false);
      // エラー表示部は規定値にする
      LabelErrorDisplay.Width = 0;
      // Tab操作は行わない。
      this.TabStop = false;

      // 通常はトップドッキング
      this.Dock = DockStyle.Top;
      // デフォルトのフォントをボールド化しておく
      this.Font = new Font(this.Font, FontStyle.Bold);
      // デフォルトの表示色を大枠と一致させる
      LabelDammy.InfoBackground = true;
      // InfoBackground is set on every child label except the state label, so their background
      // matches the control's own background.
      LabelLeft.InfoBackground = true;
      LabelErrorDisplay.InfoBackground = true;
      LabelRight.InfoBackground = true;
      // Matches the Padding "0,0,0,0" DefaultValue declared on Margin.
      this.Margin = new Padding();

    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 右部ラベルの幅を変更します。
    /// </summary>
    /// <exception cref="TormetoArgumentException">マイナス幅は指定できません。</exception>
    [Category("PCA動作")]
    [Description("コントロールのサイズを決定する際に基準となる 0 以上のテキストの幅を設定します。")]
    [DefaultValue(typeof(int), "120")]
    public int RightTextLength
    {
      get
      {
        // Read straight from the right label. UpdateLayout never changes this width, so it keeps
        // the value last set.
        return LabelRight.Width;
      }
      set
      {
        // Zero is allowed and leaves the right label with no visible area.
        if (value < 0)
        {
          throw new TormetoArgumentException("RightTextLength プロパティにマイナスの値を設定することはできません。");
        }
        // An unchanged width skips the recalculation and the re-layout.
        if (LabelRight.Width != value)
        {
          // Before the handle exists, the left width computed just below is the only one applied.
          // It always subtracts the state width, even when the state label is hidden. Example: 341
          // − (42 + 31 + 120 + 0) gives a left width of 148.
          LabelRight.Width = value;

          // 再配置
          LabelLeft.Width = this.Width - (LabelState.Width + LabelDammy.Width + LabelRight.Width + LabelErrorDisplay.Width);
          // 再配置する
          UpdateLayout();
        }
      }
    }


		/// <summary>
		/// 業務状態を設定します。
		/// </summary>
    [Category("ACC")]
    [DefaultValue(typeof(LabelStateType), "None")]
		[Description("状態ラベルの状態を設定します。")]
    public LabelStateType State
    {
      get
      {
        // Delegated to the state label. Changing it does not re-layout here, but if the state
        // label resizes, LabelState_SizeChanged re-lays out.
        return LabelState.State;
      }
      set
      {
        if (LabelState.State != value)
        {
          LabelState.State = value;
        }
      }
    }

    /// <summary>
    /// 表示 / 非表示を設定します。
    /// </summary>
    [DefaultValue(typeof(bool), "True")]
    [Description("状態ラベルの表示・非表示の状態を設定します。")]
    [Category("ACC")]
    public Boolean StateVisible
    {
      get
      {
        return m_StateVisible;
      }
      set
      {
        if (m_StateVisible != value)
        {
          m_StateVisible = value;
          // Re-layout toggles the state label's visibility and shifts the other labels by its
          // width.
          this.UpdateLayout();
        }
      }
    }

    /// <summary>
    /// 左部ラベルのテキストを設定します。
    /// </summary>
    [Description("ラベルの左部表示テキスト（主に業務エンティティを識別する名前に使用）です。")]
    [Category("ACC")]
    [DefaultValue(typeof(string), "")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string LeftText
    {
      get
      {
        return LabelLeft.Text;
      }
      set
      {
        // No re-layout. The designer turns on AutoEllipsis for the left label, so long text is cut
        // short with an ellipsis.
        LabelLeft.Text = value;
      }
    }
    /// <summary>
    /// 右部ラベルのテキストを設定します。
    /// </summary>
    /// <value>設定する文字列</value>
    [Browsable(true)]
    [Description("ラベルの右部表示テキストです。")]
    [Category("ACC")]
    [DefaultValue(typeof(string), "")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string RightText
    {
      get
      {
        return LabelRight.Text;
      }
      set
      {
        LabelRight.Text = value;
      }
    }

    /// <summary>
    /// フォントを設定します。
    /// Boldを強制的にかけています
    /// </summary>
    [DefaultValue(typeof(Font), "MS UI Gothic, 9pt, style=Bold")]
    [Category("ACC")]
    public override Font Font
    {
      get
      {
        return (base.Font);
      }
      set
      {
        // Null is passed through unchanged. Any other font is copied as a bold font, and
        // OnFontChanged then re-lays out.
        base.Font = (value == null) ? null : new Font(value, FontStyle.Bold);
      }
    }

		/// <summary>
		/// Dockを設定します。
		/// </summary>
    [DefaultValue(typeof(DockStyle), "Top")]
    public override DockStyle Dock
    {
      get
      {
        return base.Dock;
      }
      set
      {
        base.Dock = value;
      }
    }
		/// <summary>
		/// バックカラーを設定します。
		/// </summary>
    [DefaultValue(typeof(Color), "Info")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

		/// <summary>
		/// Marginを設定します。
		/// </summary>
    [DefaultValue(typeof(Padding), "0,0,0,0")]
    new public Padding Margin
    {
      get
      {
        return base.Margin;
      }
      set
      {
        base.Margin = value;
      }
    }

    /// <summary>
    /// 左部ラベルの矩形の高さを変更する場合に設定します。
		/// ラベルの状態を表示するアイコンの部分（AccStateLabel）の高さも変更されます。
    /// </summary>
		/// <exception cref="TormetoArgumentException">マイナスの値は設定できません。</exception>
		[Description("コントロールのサイズを決定する際に基準となる 0 以上のテキストの高さを設定します。")]
    [Category("ACC")]
    [DefaultValue(typeof(float), "1.2")]
    public float TextHeight
    {
      get
      {
        // Stored on the state label, which also receives the value.
        return LabelState.TextHeight;
      }
      set
      {
        if (value < 0)
        {
          throw new TormetoArgumentException("TextHeightプロパティにマイナスの値を設定することはできません。");
        }

        // An equal value does nothing. A changed value is cast to int, so 1.2 becomes a height of
        // 1 for this control and both text labels. Once the handle exists, UpdateLayout resets
        // these heights from LabelState.Height.
        if (LabelState.TextHeight != value)
        {
          LabelState.TextHeight = value;
          int height = (int)value;
          this.Height = LabelLeft.Height = LabelRight.Height = height;

          // 再配置する
          UpdateLayout();
        }
      }
    }

    /// <summary>
    /// エラー表示部の幅を変更します。
    /// </summary>
    /// <exception cref="TormetoArgumentException">マイナス幅は指定できません。</exception>
    [Category("ACC")]
    [Description("コントロールのサイズを決定する際に基準となる 0 以上のテキストの幅を設定します。")]
    [DefaultValue(typeof(int), "0")]
    public int ErrorDisplayTextLength
    {
      get
      {
        return m_ErrorDisplayTextLength;
      }
      set
      {
        if (value < 0)
        {
          throw new TormetoArgumentException("RightTextLength プロパティにマイナスの値を設定することはできません。");
        }

        // The value is stored even when the width is already equal. Only a change of width
        // triggers the re-layout below.
        m_ErrorDisplayTextLength = value;

        if (LabelErrorDisplay.Width != m_ErrorDisplayTextLength)
        {
          // Uses the same left-width formula as RightTextLength, then re-lays out.
          LabelErrorDisplay.Width = m_ErrorDisplayTextLength;

          // 再配置
          LabelLeft.Width = this.Width - (LabelState.Width + LabelDammy.Width + LabelRight.Width + LabelErrorDisplay.Width);
          // 再配置する
          UpdateLayout();
        }
      }
    }



    /// <summary>
    /// エラー表示部のテキストを設定します。
    /// </summary>
    /// <value>設定する文字列</value>
    [Browsable(true)]
    [Description("ラベルの右部表示テキストです。")]
    [Category("ACC")]
    [DefaultValue(typeof(string), "")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ErrorDisplayText
    {
      get
      {
        // Plain pass-through. The designer gives this label red text.
        return LabelErrorDisplay.Text;
      }
      set
      {
        LabelErrorDisplay.Text = value;
      }
    }
    #endregion

    #region イベント処理

    /// <summary>
    /// ハンドル作成時に呼び出されるメソッド
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);

      // From here on UpdateLayout is allowed to run, so it is called straight away to apply values
      // set earlier.
      m_SizeUnit = new ControlSizeUnit(this);

      UpdateLayout();
    }

    /// <summary>
    /// ロード時に呼び出されるメソッド
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);

      // Lays out again once the control is loaded, after designer properties and parent sizing
      // have been applied.
      UpdateLayout();
    }

    /// <summary>
    /// コントロール生成時に呼び出されるメソッド
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Handle and disposal checks keep the layout from running on a control without a window or
      // one being torn down.
      if (this.IsHandleCreated && !this.IsDisposed)
      {
        UpdateLayout();
      }
    }

    /// <summary>
    /// 親フォントが変更される時に呼び出されるメソッド
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnParentFontChanged(EventArgs e)
    {
      base.OnParentFontChanged(e);
      // 親と違う場合のみ変える
      if (this.Font != this.Parent.Font)
      {
        // The assignment goes through the Font setter, so the parent's font is applied in bold. A
        // non-bold parent font therefore always differs and is reassigned on every parent font
        // change.
        this.Font = this.Parent.Font;
      }
    }

    /// <summary>
    /// フォント変更時に呼び出されるメソッド
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      // Re-lays out because the font has changed.
      this.UpdateLayout();
    }

    /// <summary>
    /// サイズ変更時に呼び出されるメソッド
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);

      if (this.IsHandleCreated && !this.IsDisposed)
      {
        // Keeps the left label filling the remaining width after a resize, for example when docked
        // at the top.
        UpdateLayout();
      }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// コントロールの配置を更新します。
    /// </summary>
    private void UpdateLayout()
    {
      // Before OnHandleCreated both checks fail and the call is ignored.
      if (!this.IsHandleCreated || this.m_SizeUnit == null)
      {
        return;
      }
      // The state label's height decides the height of the control and of every other child.
      int labelHeight = LabelState.Height;
      int stateWidth = this.StateVisible ? LabelState.Width : 0;
      int ctlBaseWidth = m_SizeUnit.BaseWidth;

      // 状態ラベルの表示設定もする
      this.LabelState.Visible = this.StateVisible;

      // Changing Height raises OnSizeChanged, which calls this method again. That nested call sees
      // the same height and finishes without going further.
      this.Height = labelHeight;

      // 状態ラベルの配置
      this.LabelState.Location = new Point();
      // 左部ラベルの配置
      this.LabelLeft.Top = LabelState.Top;
      // Order from left to right is state, spacer, left, error, right. Example: state 42 wide and
      // visible, BaseWidth 31, control 341 wide, right 120, error 0. The left label gets Left 73
      // and Width 341 − 193 = 148.
      this.LabelLeft.Left = stateWidth + ctlBaseWidth;
      this.LabelLeft.Height = labelHeight;
      this.LabelLeft.Width = this.Width -
          (stateWidth + ctlBaseWidth + this.LabelRight.Width + this.LabelErrorDisplay.Width);

      // ダミーラベルの配置
      this.LabelDammy.Top = LabelState.Top;
      // The spacer fills the gap between the state label and the left label.
      this.LabelDammy.Left = stateWidth;
      this.LabelDammy.Height = labelHeight;
      this.LabelDammy.Width = ctlBaseWidth;

      // エラー表示ラベルの配置
      this.LabelErrorDisplay.Top = LabelState.Top;
      // Continuing the example, the error label starts at 42 + 31 + 148 = 221.
      this.LabelErrorDisplay.Left = stateWidth + ctlBaseWidth + this.LabelLeft.Width;
      this.LabelErrorDisplay.Height = labelHeight;

      // 右部ラベルの配置               
      this.LabelRight.Top = LabelState.Top;
      // With error width 0, the right label also starts at 221 and ends at the control's right
      // edge, 341.
      this.LabelRight.Left = stateWidth + ctlBaseWidth + this.LabelLeft.Width + LabelErrorDisplay.Width;
      this.LabelRight.Height = labelHeight;
    }

    /// <summary>
    /// The state label can change size through State or TextHeight, so its siblings are placed
    /// again.
    /// </summary>
    private void LabelState_SizeChanged(object sender, System.EventArgs e)
    {
      UpdateLayout();
    }

    #endregion
		#region ToolTip
		/// <summary>
		/// Attaches the hover tooltip to the left label only. A positive duration also shows the
		/// text at once through a separate ToolTip for that many milliseconds.
		/// </summary>
		public void SetToolTip(string toolTipText, int duration)
		{
      this.ToolTipHover.SetToolTip(this.LabelLeft, toolTipText);

			// durationを指定していると2回現れるため、明示的に表示を行う。
			if (duration > 0)
			{
        this.ToolTipShow.Show(toolTipText, this.LabelLeft, duration);
			}
		}
		#endregion
    #region Dispose

    /// <summary>
    /// 使用リソースを解放
    /// </summary>
    /// <param name="disposing">マネージリソースを破棄する場合はtrue</param>
    protected override void Dispose(bool disposing)
    {
      // コンポーネントの破棄
      if (disposing)
      {
        // components owns the two ToolTip instances created in InitializeComponent.
        if (components != null)
        {
          components.Dispose();
        }
      }

      // 基本クラスの破棄
      base.Dispose(disposing);
    }
    #endregion

    #region Windowsフォーム デザイナによって生成されたコード

    /// <summary>
    /// デザイナサポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.LabelLeft = new TORMETO.Controls.TormetoLabel();
      this.LabelRight = new TORMETO.Controls.TormetoLabel();
      this.LabelDammy = new TORMETO.Controls.TormetoLabel();
      this.LabelState = new TORMETO.Acc.UIParts.Label.AccStateLabel();
      this.LabelErrorDisplay = new TORMETO.Controls.TormetoLabel();
      this.ToolTipShow = new ToolTip(this.components);
      this.ToolTipHover = new ToolTip(this.components);
      this.SuspendLayout();
      // 
      // LabelLeft
      // 
      this.LabelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.LabelLeft.AutoEllipsis = true;
      this.LabelLeft.AutoTextSize = false;
      this.LabelLeft.Location = new System.Drawing.Point(103, 10);
      this.LabelLeft.Name = "LabelLeft";
      this.LabelLeft.Size = new System.Drawing.Size(120, 20);
      this.LabelLeft.TabIndex = 1;
      this.LabelLeft.UseMnemonic = false;
      // 
      // LabelRight
      // 
      this.LabelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.LabelRight.AutoTextSize = false;
      this.LabelRight.Location = new System.Drawing.Point(198, 21);
      this.LabelRight.MaxTextLength = 0;
      this.LabelRight.Name = "LabelRight";
      this.LabelRight.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
      this.LabelRight.Size = new System.Drawing.Size(120, 20);
      this.LabelRight.TabIndex = 2;
      this.LabelRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.LabelRight.UseMnemonic = false;
      // 
      // LabelDammy
      // 
      this.LabelDammy.AutoEllipsis = true;
      this.LabelDammy.AutoTextSize = false;
      this.LabelDammy.Location = new System.Drawing.Point(72, 21);
      this.LabelDammy.Name = "LabelDammy";
      this.LabelDammy.Size = new System.Drawing.Size(31, 20);
      this.LabelDammy.TabIndex = 3;
      // 
      // LabelState
      // 
      this.LabelState.BackColor = System.Drawing.SystemColors.Window;
      this.LabelState.Location = new System.Drawing.Point(37, 21);
      this.LabelState.Name = "LabelState";
      this.LabelState.Size = new System.Drawing.Size(42, 22);
      this.LabelState.TabIndex = 0;
      this.LabelState.SizeChanged += new System.EventHandler(this.LabelState_SizeChanged);
      // 
      // LabelErrorDisplay
      // 
      this.LabelErrorDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.LabelErrorDisplay.AutoTextSize = false;
      this.LabelErrorDisplay.ForeColor = System.Drawing.Color.Red;
      this.LabelErrorDisplay.Location = new System.Drawing.Point(110, 16);
      this.LabelErrorDisplay.Name = "LabelErrorDisplay";
      this.LabelErrorDisplay.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
      this.LabelErrorDisplay.Size = new System.Drawing.Size(120, 20);
      this.LabelErrorDisplay.TabIndex = 4;
      this.LabelErrorDisplay.UseMnemonic = false;
      // 
      // AccHeaderLabel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.LabelErrorDisplay);
      this.Controls.Add(this.LabelDammy);
      this.Controls.Add(this.LabelRight);
      this.Controls.Add(this.LabelLeft);
      this.Controls.Add(this.LabelState);
      this.Name = "AccHeaderLabel";
      this.Size = new System.Drawing.Size(341, 52);
      this.ResumeLayout(false);

    }
    #endregion
  }
  #endregion
}
