/*
 * Presents received e-invoice targets so the user can pick the ones to delete. The constructor
 * copies the targets into Sources, and OnLoad hands them to the table. The two bulk commands set
 * every row's check, and on OK the checked targets are collected into DeleteTargets. DeleteTargets
 * stays null until OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    public partial class ManageTargetDialog : TormetoDialog
    {
        public List<BEReceivedEInvoiceTarget> DeleteTargets { get; private set; }

        private List<BEReceivedEInvoiceTarget> Sources { get; }

        // コンストラクタ
        public ManageTargetDialog()
        {
            InitializeComponent();
        }

        public ManageTargetDialog(IEnumerable<BEReceivedEInvoiceTarget> targets) : this()
        {
            // ToList copies the sequence so later changes by the caller do not reach the table,
            // and a null argument becomes an empty list.
            Sources = targets?.ToList() ?? new List<BEReceivedEInvoiceTarget>();
        }

        // 初期表示イベント
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Sources is null when the parameterless constructor was used; Initialize treats null
            // targets as zero rows.
            MainTable.Initialize(Sources);
            MainTable.Select();
        }

        #region コマンド実行処理

        // コマンド実行
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            ExecuteCommand(e.CommandItem);
        }

        // パラメータの指定されたコマンドを実行します
        private void ExecuteCommand(TormetoCommandItem commandItem)
        {
            // Command items are compared by reference, and an item matching neither one does
            // nothing.
            if (commandItem == CommandItemAllCheck)
            {
                ChangeAllTableChecked(newValue: true);
                return;
            }
            if (commandItem == CommandItemAllUncheck)
            {
                ChangeAllTableChecked(newValue: false);
                return;
            }
        }

        #endregion

        #region ユーザーイベントオーバーライド

        // 実行ボタンをクリックしたときの処理
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // This runs after the base handling and reads the check state back from the table's
            // cells.
            DeleteTargets = MainTable.RetrieveDeleteTargets();
        }

        #endregion

        #region 内部処理

        private void ChangeAllTableChecked(bool newValue)
        {
            MainTable.ChangeAllChecked(newValue);
            // Focus goes back to the table, so keyboard input continues in the grid after a button
            // click.
            MainTable.Focus();
        }

        #endregion

    }
}
