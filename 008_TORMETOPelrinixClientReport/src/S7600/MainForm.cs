/*
 * Print-condition form for the purchase ledger. Its constructor creates the report controller with
 * the form's component container, and the key-name list and the item-select and digit-setting
 * dialogs all work from that controller's CurrentCondition and SysInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 仕入帳・購買帳 メイン画面（印刷条件：帳票の種類、期間、集計キー、出力項目・桁数）
    /// </summary>
    public partial class MainForm : Ledger7600ConditionForm<BES7600Condition>
    {
        /// <summary>
        /// レポートコントローラ
        /// </summary>
        private new ReportController ReportController
        {
            // The cast throws if the base property holds another controller type; the constructor
            // assigns this namespace's ReportController, so reads after construction succeed.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The designer may leave components null, so a container is made here and the
            // controller never receives null.
            if (components == null)
            {
                components = new Container();
            }
            ReportController = new ReportController(this, components);
        }

        /// <summary>集計キーの名前</summary>
        protected override List<string> GetKey1NameList()
        {
            return ReportController.GetKey1NameList();
        }

        /// <summary>「項目選択」：出力する項目を選ばせます。</summary>
        protected override void ShowItemSelectDialog()
        {
            // The dialog is disposed when it closes, and its DialogResult is not read here.
            using (var dialog = new OutputItemSelectDialog(ReportController.CurrentCondition, ReportController.SysInfo))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>「桁数設定」：取引先名・商品名の桁数を設定させます。</summary>
        protected override void ShowDigitsDialog()
        {
            var controller = new OutputDigitsDialogController(ReportController.CurrentCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
