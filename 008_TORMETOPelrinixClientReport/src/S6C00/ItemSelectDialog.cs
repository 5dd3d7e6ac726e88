/*
 * Lets the user pick which columns appear in the report and stores those choices in the
 * controller's current output condition. On load it builds the eleven list items once, guarded by
 * a flag. It then ticks each item from the matching flag of the condition. When OK is pressed, the
 * ticked states are copied back into the same condition object, so the next load shows the last
 * confirmed choice. Each item key must be spelled the same in the methods that create, tick and
 * read the items.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using System.Collections.Generic;
using System.ComponentModel;


namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>
    /// 
    /// S6C00:AR見込計上データ一覧表：
    /// 
    /// 出力項目を選択するダイアログクラスです。
    /// </summary>
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        
        /// <summary>
        /// 出力項目が作成済みか否かを取得(または、設定)します。
        /// </summary>
        private bool m_ItemCreated = false;

        /// <summary>
        /// 
        /// S6C00:AR見込計上データ一覧表：
        /// 
        /// 出力をするコントローラを取得します。
        /// </summary>
        private readonly ReportController m_Controller;


        /// <summary>
        /// システム情報を取得します。
        /// </summary>
        private BESysInfo SysInfo => ((PelrinixOutputControllerBase)this.m_Controller).SysInfo;


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="controller">コントローラを指定します</param>
        public ItemSelectDialog(ReportController controller)
        {
            // 部品の初期化
            this.InitializeComponent();

            // 参照転記
            this.m_Controller = controller;
            
        }
        #region プロパティ

        /// <summary>
        /// OKボタン押下時のアクションを処理します。
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs first, and the check states are copied afterwards. If the
            // condition is null, the copy returns quietly, whereas the load-time update throws a
            // TormetoArgumentException.
            base.ClickOkButton();

            // The controller's condition object is changed in place rather than replaced. It is
            // the same object UpdateItems reads on load, which is how the choices survive between
            // openings of the dialog.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);

        }
        #endregion


        #region イベント

        /// <summary>
        /// OnLoad時のイベントによる出力項目の状態を更新します。
        /// </summary>
        /// <param name="e">System.EventArgsを指定します</param>
        protected override void OnLoad(System.EventArgs e)
        {
            //出力項目の状態を更新します。
            this.UpdateItems();

            //基底側のイベントを呼び出します
            base.OnLoad(e);
        }


        /// <summary>
        /// 出力項目の状態を更新します
        /// </summary>
        private void UpdateItems()
        {
            //項目未作成の場合は作成メソッドを呼び出します
            if (!this.m_ItemCreated)
            {
                //出力項目を作成
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            //項目の状態を更新
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);

        }
        #endregion

        #region メソッド

        /// <summary>
        /// 帳票に出力可能な項目情報を作成します
        /// </summary>
        /// <returns>出力項目情報コレクションが返却されます。</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            //作成済み
            this.m_ItemCreated = true;

            //作成用コレクションクラス
            List<PelrinixListBoxItem> list = new List<PelrinixListBoxItem>();

            // One list item stands for two values, so its caption joins both system-defined names
            // with a middle dot. For example, "入数" and "箱数" would give "入数・箱数". Both values are
            // driven by the single IsIrisu flag.
            string _strIrisu = this.SysInfo.IrisuMei + "・" + this.SysInfo.HakosuMei;


            // 各項目の値
            list.Add(new PelrinixListBoxItem("Seisanbi", "精算日"));
            // The key "BumonCode" is also looked up in UpdateItemCollection and
            // SetOutputItemValue. Renaming it here alone would break the link to IsBumon.
            list.Add(new PelrinixListBoxItem("BumonCode", "部門"));
            list.Add(new PelrinixListBoxItem("TantousyaCode", "担当"));
            // Fixed captions are used for these first items. The later items take their captions
            // from system information, so those labels follow the system settings while the keys
            // stay fixed.
            list.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));
            // 入数・箱数
            list.Add(new PelrinixListBoxItem("Irisu_Hakosu", _strIrisu));
            // 単位
            list.Add(new PelrinixListBoxItem("Tani", SysInfo.TaniMei));
            // 備考
            list.Add(new PelrinixListBoxItem("Biko", "備考"));
            // 商品名２
            list.Add(new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei));
            // 企画・色・サイズ
            list.Add(new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei));
            // Color and Size are separate list items with their own flags, even though they are
            // grouped with Kikaku under one comment.
            list.Add(new PelrinixListBoxItem("Color", SysInfo.ColorMei));
            // This is the eleventh item. That count matches MaxItemCount in InitializeComponent,
            // so adding an item here needs that value and both flag-copying methods changed too.
            list.Add(new PelrinixListBoxItem("Size", SysInfo.SizeMei));

            //作成したコレクションを返却
            return list;
        }


        /// <summary>
        /// 
        /// AR見込計上データ一覧表：
        /// 
        /// 出力項目の状態(チェックボックスの状態)を更新します。
        /// </summary>
        /// <param name="targetCondition">更新状態を作成するのに参照元となる出力条件を指定します</param>
        protected virtual void UpdateItemCollection(BES6C00Condition targetCondition)
        {
            //出力条件情報チェック
            if (targetCondition == null)
            {
                //出力条件情報が誤り
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // 精算日
            base.UpdateItem("Seisanbi", targetCondition.IsSeisanbi, true);
            // 部門
            base.UpdateItem("BumonCode", targetCondition.IsBumon, true);
            // 担当
            base.UpdateItem("TantousyaCode", targetCondition.IsTanto, true);
            // 商品コード
            base.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            // 入数・ケース入数
            base.UpdateItem("Irisu_Hakosu", targetCondition.IsIrisu, true);
            // 単位
            base.UpdateItem("Tani", targetCondition.IsTani, true);
            // 備考
            base.UpdateItem("Biko", targetCondition.IsBiko, true);
            // 商品名２
            base.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            // 企画・色・サイズ
            base.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            // Every UpdateItem call in this method passes the same third argument, true. Only the
            // checked state differs between the calls.
            base.UpdateItem("Color", targetCondition.IsColor, true);
            // Each key created in CreateOutputItemCollection needs a matching call here. Otherwise
            // its checkbox would not reflect the loaded condition.
            base.UpdateItem("Size", targetCondition.IsSize, true);
        }


        /// <summary>
        /// 
        /// S6C00:AR見込計上データ一覧表：
        /// 
        /// 画面の情報を出力条件の設定値に転記します。
        /// </summary>
        /// <param name="condition">出力条件情報を指定します</param>
        protected virtual void SetOutputItemValue(BES6C00Condition condition)
        {

            //出力条件情報チェック
            if (condition == null)
            {
                //出力条件情報が誤り
                return;
            }

            // 精算日
            condition.IsSeisanbi = this.GetItemChecked("Seisanbi");
            // 部門
            condition.IsBumon = this.GetItemChecked("BumonCode");
            // 担当
            condition.IsTanto = this.GetItemChecked("TantousyaCode");
            // 商品コード
            condition.IsScd = this.GetItemChecked("SyohinCode");
            // 入数・ケース入数
            condition.IsIrisu = this.GetItemChecked("Irisu_Hakosu");
            // 単位
            condition.IsTani = this.GetItemChecked("Tani");
            // 備考
            condition.IsBiko = this.GetItemChecked("Biko");
            // 商品名２
            condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            // 企画・色・サイズ
            condition.IsKikaku = this.GetItemChecked("Kikaku");
            // Reading by key gives the current checkbox state of the item added under "Color". The
            // result goes into its own flag, IsColor.
            condition.IsColor = this.GetItemChecked("Color");
            // This is the last of the eleven flags written back, mirroring the order used when the
            // items are ticked on load.
            condition.IsSize = this.GetItemChecked("Size");
        }

        /// Visual Studio のコンポーネント デザイナで必要です。
        private IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, and only when one was
            // actually created. The null check covers the case where no container exists.
            if (disposing && (this.components != null))
            {
                // Disposing the container releases whatever components were registered in it.
                this.components.Dispose();
            }
            // The base Dispose runs in every case, whether or not disposing is true, so the
            // inherited dialog can release its own resources.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を Edit していいのは WIndowsフォーム デザイナ のみです.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // --
            // ////////////////////  部品サイズ編集  ////////////////////
            //
            // 外枠グループボックス
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 210);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // OKボタン
            this.ButtonOK.Location = new System.Drawing.Point(12, 234);
            // キャンセルボタン
            this.ButtonCancel.Location = new System.Drawing.Point(90, 234);
            // ヘルプボタン
            this.ButtonHelp.Location = new System.Drawing.Point(168, 234);

            // --
            // ////////////////////  ダイアログのプロパティ  ////////////////////
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 268);
            this.MaxItemCount = 11;
            //
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";

            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
