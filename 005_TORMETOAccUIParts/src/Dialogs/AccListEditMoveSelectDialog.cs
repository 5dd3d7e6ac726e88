using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	///     会計アプリケーション リストラベル挿入・削除選択ダイアログ
	/// </summary>
	/// <remarks>
	///     <para>会計アプリケーション リストラベルの挿入または削除の移動タイプを選択するダイアログです。</para>
	///     <list type="table">
	///         <listheader>
	///             <term>画面名称</term>
	///             <description>説明</description>
	///         </listheader>
	///         <item>
	///             <term>挿入の場合(TORMETO_ACC_SCR_0103.jpg)</term> 
	///             <description><list type="bullet">
	///                     <item> 指定された <see cref="ListEditActionType.Insert">ListEditActionType.Insert</see> に応じて、ダイアログタイトルとラベルを表示します。 </item>
	///                     <term> 挿入(&amp;I)
	///                         <description><list type="bullet">
	///                                 <item> 挿入の場合にラベルへ表示します。 </item>
	///                             </list></description>
	///                     </term>
	///                     <term> 削除(&amp;D)
	///                         <description><list type="bullet">
	///                                 <item> 挿入以外の場合にラベルへ表示します。 </item>
	///                             </list></description>
	///                     </term>
	///                     <term> &lt;右(左)方向にシフト&gt;
	///                         <description><list type="bullet">
	///                                 <item> 指定された動作タイプが <see cref="ListEditActionType.Insert">ListEditActionType.Insert</see> の場合は、右方向にシフトのラベルを表示します。 </item>
	///                                 <item> 指定された動作タイプが <see cref="ListEditActionType.Insert">ListEditActionType.Insert</see> 以外の場合は、左方向にシフトのラベルを表示します。 </item>
	///                             </list></description>
	///                     </term>
	///                     <term> &lt;行全体&gt;
	///                         <description><list type="bullet">
	///                                 <item> 行全体のラベルを表示します。 </item>
	///                             </list></description>
	///                     </term>
	///                 </list></description>
	///         </item>
	///         <item>
	///             <term>共通の場合</term> 
	///             <description><list type="bullet">
	///                     <item> OK ボタンを表示してクリックイベントの制御を開始します。 </item>
	///                     <item> キャンセルボタンを表示してクリックイベントの制御を開始します。 </item>
	///                     <item> ヘルプボタンを非表示にし、クリックイベントの制御をしません。 </item>
	///                 </list></description>
	///         </item>
	///     </list>
	///     <para>共通部品として作成されているダイアログなのでクラスは変更しないでください。</para>
	///     <para>このダイアログは会計アプリケーションにて使用します。</para>
	/// </remarks>
	public class AccListEditMoveSelectDialog : TormetoDialog
    {
        /// <summary>
        /// デザイナー用一時変数
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// TormetoMultiRadioButtonMoveType
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonMoveType;

		#region プロパティ

		/// <summary>
		///     編集機能の動作タイプを取得 or 設定
		/// </summary>
		/// <value>編集機能の動作タイプ</value>
		/// <remarks>コンストラクタで指定した動作タイプが入ります。</remarks>
		public ListEditActionType ActionType { get; private set; }

		/// <summary>
		///     行シフトの動作タイプを取得 or 設定
		/// </summary>
		/// <value>行シフトの動作タイプ</value>
		public ListEditMoveType MoveType { get; private set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		///     会計アプリケーション リストラベル挿入・削除選択ダイアログのコンストラクタ
		/// </summary>
		/// <remarks>他プロジェクトからのインスタンス化を禁止するため、PCAダイアログのコンストラクタを protected に制限しています。</remarks>
		protected AccListEditMoveSelectDialog()
		{
			// デザイナサポートメソッド

            InitializeComponent();
		}

		/// <summary>
		///     会計アプリケーション リストラベル挿入・削除選択ダイアログのコンストラクタ
		/// </summary>
		/// <param name="actionType"> 編集機能タイプ</param>
		/// <remarks> プロパティ <see cref="TORMETO.Acc.UIParts.Dialogs.AccListEditMoveSelectDialog.ActionType">ActionType</see> に編集機能タイプを設定します。</remarks>
		public AccListEditMoveSelectDialog(ListEditActionType actionType) : this()
		{
            // ActionType is fixed at construction and cannot be changed later, so one instance
            // always shows either the insert form or the delete form.
            ActionType = actionType;
		}

		#endregion

		#region イベント処理

		/// <summary>
		///     OnLoad
		/// </summary>
		/// <param name="e">オブジェクトの状態を表す<see cref="System.EventArgs">EventArgs</see>。</param>
		protected override void OnLoad(EventArgs e)
		{
			// The base load runs first so that the base dialog's own setup is finished before the
			// title and radio items set here replace the designer values.
			base.OnLoad(e);

			// In the designer, ActionType has not been set by the public constructor, so the
			// caption and item setup are skipped there and only run at runtime.
			if (this.DesignMode)
			{
				return;
			}

			// The title and items are built here rather than in the constructor because ActionType
			// is assigned only after this() has run InitializeComponent.
			this.InitializeControls();
		}

        #endregion

        #region 非public メソッド

		/// <summary>
		///     画面項目を初期化
		/// </summary>
		/// <remarks>TormetoControl 系の初期化など</remarks>
		private void InitializeControls()
		{
			// ダイアログのタイトル
			this.Text = BaseFramework.Tool.GetEnumFieldText(typeof(ListEditActionType), this.ActionType);

			// タイプ別
			switch (this.ActionType)
			{
				// Only Insert gets its own caption; every other ListEditActionType value falls
				// through to the delete caption, so a new action type would be labelled as a
				// delete.
				case ListEditActionType.Insert:
					// 挿入タイプ
					this.MultiRadioButtonMoveType.Text = "挿入(&I)";
					break;

				default:
					// 挿入以外 (削除タイプ)
					this.MultiRadioButtonMoveType.Text = "削除(&D)";
					break;
			}
            // 挿入/削除で出力するラベルのテキストを制御
            string txt = ActionType == ListEditActionType.Insert ? "右方向にシフト" : "左方向にシフト";

            // The list is rebuilt on every load, so clearing first keeps the two entries from
            // being appended again if the dialog is shown more than once.
            MultiRadioButtonMoveType.ItemList.Clear();
            // The shift label depends on the action: Insert shifts cells right, and any other
            // action shifts them left.
            MultiRadioButtonMoveType.ItemList.Add(new TormetoMultiRadioButton.Item(ListEditMoveType.Shift, txt));
            MultiRadioButtonMoveType.ItemList.Add(new TormetoMultiRadioButton.Item(ListEditMoveType.Row, "行全体"));
            // Shift is added first, so index 0 makes shifting the cells the default choice; the OK
            // handler casts SelectedValue to ListEditMoveType, which relies on every item carrying
            // a ListEditMoveType value.
            MultiRadioButtonMoveType.SelectedIndex = 0;
		}

		#endregion

		#region 起動ボタンイベントハンドラ

		/// <summary>
		///     OK ボタンのクリックイベント
		/// </summary>
		/// <remarks>指定された <see cref="TORMETO.Acc.UIParts.Dialogs.AccListEditMoveSelectDialog.MoveType">MoveType</see> を保持して標準の OK 処理を行います。</remarks>
		protected override void ClickOkButton()
		{
            // ラジオボタンから処理対象形式を取得
            this.MoveType = (ListEditMoveType)this.MultiRadioButtonMoveType.SelectedValue;

			// 標準処理
			base.ClickOkButton();
		}

		#endregion

		#region Dispose
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // The designer container may be null if no component was registered with it, so it
                // is only disposed when present.
                if (components != null)
                {
                    components.Dispose();
                }
            }
			// The base call runs for both true and false so that the base dialog always releases
			// its own resources.
			base.Dispose( disposing );
		}
		#endregion

        #region デザイナで生成されたコード 

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButtonMoveType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 83);
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 83);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(90, 83);
            // 
            // MultiRadioButtonMoveType
            // 
            this.MultiRadioButtonMoveType.AutoTextSize = false;
            this.MultiRadioButtonMoveType.BindingEntity = null;
            this.MultiRadioButtonMoveType.ClientProcess = null;
            this.MultiRadioButtonMoveType.FixColumnCount = 1;
            this.MultiRadioButtonMoveType.LabeledLineVisible = true;
            this.MultiRadioButtonMoveType.Location = new System.Drawing.Point(12, 12);
            this.MultiRadioButtonMoveType.Name = "MultiRadioButtonMoveType";
            this.MultiRadioButtonMoveType.Size = new System.Drawing.Size(153, 59);
            this.MultiRadioButtonMoveType.TabIndex = 103;
            this.MultiRadioButtonMoveType.TargetProperty = null;
            this.MultiRadioButtonMoveType.Text = "挿入";
            this.MultiRadioButtonMoveType.XMargin = 6;
            this.MultiRadioButtonMoveType.YMargin = 6;
            // 
            // AccListEditMoveSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(174, 117);
            this.Controls.Add(this.MultiRadioButtonMoveType);
            this.HelpVisible = false;
            this.Name = "AccListEditMoveSelectDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "AccListEditMoveSelectDialog";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonMoveType, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
