/*
 * A search-condition control that combines a label, a two-choice radio button and an AccCodeSet
 * picker. The radio choice turns the picker on or off. The program name, caption, binding entity,
 * client process and BindData calls are passed straight through to the picker. MgrId reads the
 * picker's selected data and returns the wrapped BEMgr id, or 0 when nothing resolves.
 * UpdateLayout places the radio above the picker, to the right of the label, whenever the control
 * loads, changes font or resizes.
 */
using System;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using System.Drawing;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BusinessEntity;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.Common
{
	public class AccMgrSearchConditionSetting : UserControlBase, IAccDataBinding
	{

		#region インナー
		
		private enum MgrUse
		{

		/// <summary>
		/// 使用しません。
		/// </summary>
		[EnumFieldText("使用しない")]
		Disabled,

		/// <summary>
		/// 使用します。
		/// </summary>
		[EnumFieldText("使用する")]
		Enabled,
		}


		#endregion

		#region プロパティ

		[System.ComponentModel.Browsable( false )]
		public string ProgramName
		{
			get
			{
				return CodeSetMgr.ProgramName;
			}
			set
			{
				CodeSetMgr.ProgramName = value;
			}
		}

		[System.ComponentModel.Browsable( false )]
		public string MessageCaption
		{
			get
			{
				return CodeSetMgr.MessageCaption;
			}
			set
			{
				CodeSetMgr.MessageCaption = value;
			}
		}

		public void BindData( DataBindingDirection direction )
		{
			CodeSetMgr.BindData( direction );
		}


		#endregion

		#region コンストラクタ

		public AccMgrSearchConditionSetting()
		{
			InitializeComponent();

			// The enum values are loaded before SelectedValue is assigned, so Disabled exists as a
			// choice when it is selected.
			MultiRadioButtonMgr.InitializeEnumValues<MgrUse>();
			MultiRadioButtonMgr.SelectedValue = MgrUse.Disabled;

			LabelMgr.Text = TermTool.会計区分;
		}

		#endregion

		#region メソッド

		#region パブリックメソッド
		[System.ComponentModel.Browsable( false )]
		public object BindingEntity
		{
			get
			{
				return CodeSetMgr.BindingEntity;
			}
			set
			{
				CodeSetMgr.BindingEntity = value;
			}
		}

		[System.ComponentModel.Browsable( false )]
		public IClientProcess ClientProcess
		{
			get
			{
				return CodeSetMgr.ClientProcess;
			}
			set
			{
				CodeSetMgr.ClientProcess = value;
			}
		}

		[System.ComponentModel.Browsable( false )]
		public bool IsMgrCodeSetEnabled
		{
			get
			{
				// The cast assumes SelectedValue holds a MgrUse, which the constructor sets up.
				return (MgrUse)MultiRadioButtonMgr.SelectedValue == MgrUse.Enabled;
			}
		}

		[System.ComponentModel.Browsable( false )]
		public int MgrId
		{
			get
			{
				// Returns 0 when the selection is not a BEMgrEx or its Target is not a BEMgr, for
				// example when nothing is chosen.
				BEMgr beMgr = null;

				var refEntityExMgr = this.CodeSetMgr.SelectedData as TORMETO.Acc.UIParts.Dialogs.BEMgrEx;
				if ( refEntityExMgr != null )
				{
					beMgr = refEntityExMgr.Target as BEMgr;
				}

				if ( beMgr == null )
				{
					return 0;
				}

				return beMgr.Id;
			}
		}

		public void SetSelectedData( int id, bool isGroup )
		{
			CodeSetMgr.SetSelectedData( id, isGroup );
		}

		public void PerformClick()
		{
			this.CodeSetMgr.PerformClick();
		}
		#endregion
		
		#endregion

		#region イベント

		[System.ComponentModel.Category( "ACC" )]
		[System.ComponentModel.Description( "MgrCodeSet がフォームのアクテイブコントロールになった時に発生するイベントです。" )]
		public event EventHandler MgrEnter;
		
		private void MultiRadioButtonMgr_SelectedValueChanged( object sender, EventArgs e )
		{
			// Index 1 is the second choice, which matches Enabled as the second MgrUse member, so
			// the picker is usable only while Enabled is selected.
			this.CodeSetMgr.Enabled = this.MultiRadioButtonMgr.SelectedIndex == 1;
		}

		private void CodeSetMgr_Enter( object sender, EventArgs e )
		{
			if ( this.MgrEnter != null )
			{
				// The event is raised with this control as sender, not the inner picker.
				this.MgrEnter( this, e );
			}
		}

		private void LabelMgr_Click( object sender, EventArgs e )
		{
			// Clicking the label moves focus to the radio buttons.
			this.MultiRadioButtonMgr.Focus();
		}

		#region デザイナ

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			UpdateLayout();
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );

			UpdateLayout();
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			LabelMgr.Location = Point.Empty;
			// Each x position is Right - 1, so adjacent borders overlap by one pixel.
			MultiRadioButtonMgr.Location = new Point( LabelMgr.Right - 1, 0 );
			CodeSetMgr.Location = new Point( LabelMgr.Right - 1, MultiRadioButtonMgr.Bottom - 1 );
			MultiRadioButtonMgr.Width = CodeSetMgr.Width;
			// AutoTextSize is turned on briefly so the label sizes itself to its text. That width
			// is then captured and kept fixed.
			LabelMgr.AutoTextSize = true;
			int lMgrWidth = LabelMgr.Width;
			LabelMgr.AutoTextSize = false;
			LabelMgr.Width = lMgrWidth;
			// The label's height is stretched to the picker's bottom so it spans both the radio
			// row and the picker row.
			LabelMgr.Height = CodeSetMgr.Bottom;
		}

		#region Windows フォーム デザイナで生成されたコード

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private TORMETO.Controls.TormetoLabel LabelMgr;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonMgr;
		private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetMgr;

		/// <summary>
		/// The picker starts with Enabled false, which agrees with the Disabled selection made in
		/// the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelMgr = new TORMETO.Controls.TormetoLabel();
			this.MultiRadioButtonMgr = new TORMETO.Controls.TormetoMultiRadioButton();
			this.CodeSetMgr = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.SuspendLayout();
			// 
			// LabelMgr
			// 
			this.LabelMgr.CorrectHeight = 8;
			this.LabelMgr.CorrectWidth = 1;
			this.LabelMgr.InfoBackground = true;
			this.LabelMgr.Location = new System.Drawing.Point(0, 0);
			this.LabelMgr.MaxLine = 2;
			this.LabelMgr.Name = "LabelMgr";
			this.LabelMgr.Size = new System.Drawing.Size(241, 64);
			this.LabelMgr.TabIndex = 0;
			this.LabelMgr.Text = "会計区分";
			this.LabelMgr.TextBoxBorder = true;
			this.LabelMgr.Click += new System.EventHandler(this.LabelMgr_Click);
			// 
			// MultiRadioButtonMgr
			// 
			this.MultiRadioButtonMgr.AutoTextSize = false;
			this.MultiRadioButtonMgr.AutoTopMargin = false;
			this.MultiRadioButtonMgr.BindingEntity = null;
			this.MultiRadioButtonMgr.ClientProcess = null;
			this.MultiRadioButtonMgr.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "検索しない", 0, ""));
			this.MultiRadioButtonMgr.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "検索する", 0, ""));
			this.MultiRadioButtonMgr.Location = new System.Drawing.Point(241, 0);
			this.MultiRadioButtonMgr.MaxLabelLength = 0;
			this.MultiRadioButtonMgr.Name = "MultiRadioButtonMgr";
			this.MultiRadioButtonMgr.RightBackColor = System.Drawing.SystemColors.Control;
			this.MultiRadioButtonMgr.Size = new System.Drawing.Size(432, 42);
			this.MultiRadioButtonMgr.TabIndex = 1;
			this.MultiRadioButtonMgr.TargetProperty = null;
			this.MultiRadioButtonMgr.XOffset = 20;
			this.MultiRadioButtonMgr.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonMgr_SelectedValueChanged);
			// 
			// CodeSetMgr
			// 
			this.CodeSetMgr.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
			this.CodeSetMgr.AllowNoSpecify = true;
			this.CodeSetMgr.AutoTopMargin = false;
			this.CodeSetMgr.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Mgr;
			this.CodeSetMgr.Enabled = false;
			this.CodeSetMgr.FillZeroFlag = true;
			this.CodeSetMgr.FillZeroLength = 3;
			this.CodeSetMgr.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.Other1 | TORMETO.Controls.AllowTextFlags.Space)));
			this.CodeSetMgr.GroupBoxVisible = false;
			this.CodeSetMgr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.CodeSetMgr.LimitLength = 3;
			this.CodeSetMgr.LimitUnicodeLength = 32767;
			this.CodeSetMgr.Location = new System.Drawing.Point(241, 42);
			this.CodeSetMgr.MaxCodeLength = 7;
			this.CodeSetMgr.MaxLabelLength = 0;
			this.CodeSetMgr.MaxNameLength = 26;
			this.CodeSetMgr.MessageCaption = "";
			this.CodeSetMgr.Name = "CodeSetMgr";
			this.CodeSetMgr.NameTextWithEmptyCode = "指定なし(法人全体)";
			this.CodeSetMgr.ProgramName = "";
			this.CodeSetMgr.Shrink1Pixel = true;
			this.CodeSetMgr.Size = new System.Drawing.Size(432, 32);
			this.CodeSetMgr.TabIndex = 2;
			this.CodeSetMgr.Text = "会計区分";
			this.CodeSetMgr.TextBackColor = System.Drawing.Color.Transparent;
			this.CodeSetMgr.TrimEndMode = true;
			this.CodeSetMgr.TrimStartMode = true;
			this.CodeSetMgr.UnspecifiedItemName = "指定なし(法人全体)";
			this.CodeSetMgr.Enter += new System.EventHandler(this.CodeSetMgr_Enter);
			// 
			// AccMgrSearchConditionSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.LabelMgr);
			this.Controls.Add(this.MultiRadioButtonMgr);
			this.Controls.Add(this.CodeSetMgr);
			this.Name = "AccMgrSearchConditionSetting";
			this.Size = new System.Drawing.Size(1196, 128);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
