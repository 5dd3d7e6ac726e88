/*
 * Lets the user pick one allocation-priority value for a batch change, and supplies static width
 * helpers for allocation and amount columns. The radio control is created in
 * `InitializeComponent`. `OnLoad` then replaces its designer items with one item per `PriorKmk`
 * enum value and binds it to the private `m_PriorKmkBindEntity`. `SelectedPriorKmk` moves the
 * value between that entity and the control in both directions. `UpdateLayout` sizes the form's
 * client width to the control. `ColumnWidthDefine` and `CellWidthDefine` hold width constants and
 * minimum-length rules for allocation codes and names.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 優先配賦先科目の一括変更を行うフォームです。
    /// </summary>
    public class BatchModifyPriorKmkDialog : TormetoDialog
    {
        #region 選択中の優先配賦先科目

        /// <summary>
        /// 選択中の優先配賦先科目
        /// </summary>
        public TORMETO.Acc.BusinessEntity.PriorKmk SelectedPriorKmk
        {
            // The getter does not trust the entity as it stands: it refreshes it from the control
            // first.
            get
            {
                // Copying control to entity first makes the result follow the radio button the
                // user last clicked, not whatever value was last written.
                this.MultiRadioButtonPriorKmk.BindData(DataBindingDirection.ControlToEntity);

                // The result is only meaningful after `OnLoad` has bound the control to
                // `m_PriorKmkBindEntity`.
                return this.m_PriorKmkBindEntity.PriorKmk;
            }
            // The setter is private, so only this dialog chooses the initial value; callers can
            // only read the selection.
            private set
            {
                // The entity is written before the bind call, so that call pushes the new value
                // into the control; in the other order the control would show the old value.
                this.m_PriorKmkBindEntity.PriorKmk = value;
                this.MultiRadioButtonPriorKmk.BindData(DataBindingDirection.EntityToControl);
            }
        }

        #endregion

        /// <summary>
        /// 優先配賦先科目バインドエンティティ
        /// </summary>
        private readonly PriorKmkBindEntity m_PriorKmkBindEntity = new PriorKmkBindEntity();

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 優先配賦先科目
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonPriorKmk;

        #region パブリック メソッド

        /// <summary>
        /// インスタンスを初期化する
        /// </summary>
        public BatchModifyPriorKmkDialog()
        {
            // Creates the radio control with two designer items that `OnLoad` later discards.
            // Every member that touches `MultiRadioButtonPriorKmk` depends on this call having
            // run.
            InitializeComponent();
        }

        #endregion

        #region プロテクト メソッド

        /// <summary>
        /// フォームを表示する前に発生します。
        /// </summary>
        /// <param name="e">イベント発生時の状態を含む EventArgs。</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The base load runs first; the radio items are rebuilt afterwards, so the shown items
            // come from the enum, not from the designer.
            base.OnLoad(e);

            // Runs on every load, and it clears `ItemList` first, so a repeated load does not
            // duplicate items.
            this.InitializeMultiRadioButton();
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeMultiRadioButton()
        {
            // 一旦クリア
            this.MultiRadioButtonPriorKmk.ItemList.Clear();

            // 値変更でバインドさせる
            this.MultiRadioButtonPriorKmk.BindingEntity = this.m_PriorKmkBindEntity;
            // This string must equal the name of `PriorKmkBindEntity.PriorKmk` for binding to find
            // the property. The loop that follows adds one item per enum value, in
            // `Enum.GetValues` order. Each item's width is the measured text width plus 6; for
            // example, a text width of 8 gives 14. Afterwards the selection is set to the enum
            // value 0.
            this.MultiRadioButtonPriorKmk.TargetProperty = "PriorKmk";

            // 優先配賦先科目
            foreach (PriorKmk priorKmkOption in System.Enum.GetValues(typeof(PriorKmk)))
            {
                // 文言
                string text = TermTool.GetEnumFieldText(priorKmkOption);
                // 表示幅
                int displayWidth = StringTool.GetStringWidth(text) + 6; // +6: 隙間を含めた表示幅
                // 項目を追加
                this.MultiRadioButtonPriorKmk.ItemList.Add(new TormetoMultiRadioButton.Item(priorKmkOption, text, displayWidth));
            }

            // 先頭に設定
            this.SelectedPriorKmk = (PriorKmk)0;
        }

        /// <summary>
        /// 画面サイズを調整
        /// </summary>
        protected override void UpdateLayout()
        {
            //基本処理
            base.UpdateLayout();

            // マルチラジオボタンと左マージンに合わせて変更
            int formClientSizeWidth = this.MultiRadioButtonPriorKmk.Left * 2 + this.MultiRadioButtonPriorKmk.Width;

            // The width is the control width plus an equal margin on both sides. With the designer
            // values (`Left` 12, `Width` 338) this gives 12*2+338 = 362, the designer client
            // width. The height is kept.
            this.ClientSize = new System.Drawing.Size(formClientSizeWidth, this.ClientSize.Height);
        }
        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 優先配賦先科目バインドエンティティ
        /// </summary>
        private class PriorKmkBindEntity
        {
            #region プロパティ

            /// <summary>
            /// 優先配賦先科目
            /// <remarks>
            /// マルチラジオボタンにバインドさせるだけなので、プロパティの実装はなし。
            /// </remarks>
            /// </summary>
            public TORMETO.Acc.BusinessEntity.PriorKmk PriorKmk { get; set; }

            #endregion
        }

        #endregion

        /// <summary>
        /// クリーンアップ処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // `components` stays null unless the designer adds components that need it, so the
            // check avoids a null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, so the base form releases its own resources whether or not
            // `components` existed.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButtonPriorKmk = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(200, 44);
            this.ButtonOK.Text = "変更(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(278, 44);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(278, 44);
            // 
            // MultiRadioButtonPriorKmk
            // 
            this.MultiRadioButtonPriorKmk.AutoTopMargin = false;
            this.MultiRadioButtonPriorKmk.BindingEntity = null;
            this.MultiRadioButtonPriorKmk.ClientProcess = null;
            this.MultiRadioButtonPriorKmk.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonPriorKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦基準", 15, "true"));
            this.MultiRadioButtonPriorKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "配賦先基本科目", 19, "false"));
            this.MultiRadioButtonPriorKmk.Location = new System.Drawing.Point(12, 12);
            this.MultiRadioButtonPriorKmk.Margin = new System.Windows.Forms.Padding(3);
            this.MultiRadioButtonPriorKmk.Name = "MultiRadioButtonPriorKmk";
            this.MultiRadioButtonPriorKmk.Size = new System.Drawing.Size(338, 20);
            this.MultiRadioButtonPriorKmk.TabIndex = 0;
            this.MultiRadioButtonPriorKmk.TargetProperty = null;
            this.MultiRadioButtonPriorKmk.Text = "優先配賦先科目(&P)";
            // 
            // BatchModifyPriorKmkDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 78);
            this.Controls.Add(this.MultiRadioButtonPriorKmk);
            this.HelpVisible = false;
            this.Name = "BatchModifyPriorKmkDialog";
            this.OkText = "変更";
            this.StatusBarVisible = false;
            this.Text = "優先配賦先科目の一括設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonPriorKmk, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }

    //▽ 配賦情報のレイアウトを決める定数　------------------------------

    /// <summary>
    /// 列幅計算用の定数値
    /// </summary>
    internal static class ColumnWidthDefine
    {
        /// <summary>
        /// 余白
        /// </summary>
        public const int Margin = 2;

        /// <summary>
        /// 最大配賦部署コード文字数取得
        /// </summary>
        /// <param name="comp"></param>
        /// <param name="existsBu">部署ラベル表示の有無</param>
        /// <returns>配賦部署最大表示文字数</returns>
        public static int GetMaxAllocationBuCodeLength(BEComp comp, bool existsBu)
        {
            //会社情報がない場合は計算しない
            if (comp == null)
            {
                // Without company settings no width is reserved, so the column gets 0 characters.
                return 0;
            }

            //最低3文字
            int maxLength = 3;

            //部署ラベル有の場合は会社の設定値
            if (existsBu)
            {
                // The company code length only raises the floor of 3: a length of 2 still gives 3,
                // and a length of 6 gives 6.
                maxLength = System.Math.Max(comp.BuCodeLength, maxLength);
            }

            // When `existsBu` is false the result is 3, whatever the company setting.
            return maxLength;
        }

        /// <summary>
        /// 最大配賦科目コード文字数取得
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>配賦科目最大表示文字数</returns>
        public static int GetMaxAllocationKmkCodeLength(BEComp comp)
        {
            //会社情報がない場合は計算しない
            if (comp == null)
            {
                // Same rule as the department code: a null company yields 0.
                return 0;
            }

            //最低0文字
            int maxLength = 0;

            //科目
            maxLength = System.Math.Max(comp.KmkCodeLength, maxLength);
            //補助科目
            maxLength = System.Math.Max(comp.HojoCodeLength, maxLength);
            //中科目
            maxLength = System.Math.Max(comp.CyuCodeLength, maxLength);
            //小科目
            maxLength = System.Math.Max(comp.ShoCodeLength, maxLength);

            // The result is the longest of the four code lengths, floored at 0. For example,
            // lengths 4, 3, 5 and 2 give 5.
            return maxLength;
        }

        /// <summary>
        /// 最大配賦部署名文字数取得
        /// </summary>
        /// <param name="existsBu">部署ラベル表示の有無</param>
        /// <returns>配賦部署名最大表示文字数</returns>
        public static int GetMaxAllocationBuNameLength(bool existsBu)
        {
            //基本
            int maxLength = 40;

            // Both the default and this branch produce 40, so the result is 40 for either
            // argument.
            if (existsBu)
            {
                maxLength = System.Math.Max(40, maxLength);
            }

            // Returns 40 characters.
            return maxLength;
        }

        /// <summary>
        /// 最大配賦科目名文字数取得
        /// </summary>
        /// <returns>配賦科目名最大表示文字数</returns>
        public static int GetMaxAllocationKmkNameLength()
        {
            //最低0文字
            int maxLength = 0;

            //科目
            maxLength = System.Math.Max(14, maxLength);
            //小科目
            maxLength = System.Math.Max(14, maxLength);

            // Both comparisons use the literal 14, so the result is 14.
            return maxLength;
        }
    }

    //▽ 金額欄の表示レイアウトを決める定数　------------------------------

    /// <summary>
    /// セルの幅計算用の定数値
    /// </summary>
    internal static class CellWidthDefine
    {
        // 全体に影響するもの
        #region TextBox,ComboBoxの種類別
        /// <summary>
        /// 余白
        /// </summary>
        public const float Margin = 1;
        #endregion

        // コントロールの種類別に影響するもの
        #region TextBox種類別

        /// <summary>
        /// 行番号
        /// </summary>
        public const float RowNumber = 5;

        #endregion

        #region 部署コンボ専用
        /// <summary>
        /// かっこ表示
        /// </summary>
        public const float Bracket = 2;
        #endregion

        #region 消費税率専用
        /// <summary>
        /// パーセント記号+余白
        /// </summary>
        public static readonly float ParcentText = "%".Length + Margin;
        #endregion
    }
}
