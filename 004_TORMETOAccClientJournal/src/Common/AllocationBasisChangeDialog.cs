/*
 * A dialog that switches an allocation slip's basis between manual rate input and allocation by
 * the actual results of an account or of a calculation item. OnLoad fills the result reference
 * dialog from the controller's company and master lists. It also defaults an empty period to the
 * company's start and end dates, and widens a Zan-only journal class range. The reference button
 * opens that dialog preset to the current choice; on OK it rewrites the basis, the account ids and
 * the calculation code together. Closing with OK is refused when a non-manual basis names no
 * account and no code.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦伝票の配賦基準（配賦率入力か、実績科目・集計科目の実績で按分するか）を変えるダイアログです。
    /// 実績科目は結果参照ダイアログで選びます。[削除] で選択を外すと配賦率入力に戻ります。
    /// 集計期間と集計する伝票区分は呼び出し側の値を引き継ぎ、期間がなければ会計期間、伝票区分がなければ全部です。
    /// </summary>
    /// <typeparam name="T">呼び出し側のコントローラーの伝票の型</typeparam>
    public class AllocationBasisChangeDialog<T> : TormetoDialog where T : class, new()
    {
        /// <summary>
        /// Source of the masters, client info, company and lists used throughout; the constructor
        /// rejects null, so later members use it without checks.
        /// </summary>
        private readonly JournalControllerBase<T> m_Controller;
        private readonly InputProgramClass m_InputProgramClass;
        private readonly AllocationResultSetting m_AllocationResultSetting = new AllocationResultSetting();
        /// <summary>
        /// Built in OnLoad and reused on every reference button click; it is released in Dispose.
        /// </summary>
        private ResultRefDialog m_RefDialogResult;

        public AllocationBasisChangeDialog(InputProgramClass inputProgramClass, JournalControllerBase<T> controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            m_Controller = controller;
            m_InputProgramClass = inputProgramClass;
            this.Text = "配賦基準の変更";
            this.ClientSize = new Size(470, 110);
            m_AllocationResultSetting.LabelText = "実績科目(&L)";
            m_AllocationResultSetting.LabelTextLength = 14;
            m_AllocationResultSetting.NameTextLength = 42;
            m_AllocationResultSetting.ButtonTextLength = 11;
            m_AllocationResultSetting.Location = new Point(12, 16);
            m_AllocationResultSetting.Size = new Size(446, 20);
            m_AllocationResultSetting.Name = "AllocationResultSetting";
            m_AllocationResultSetting.ClickRefButton += this.AllocationResultSetting_ClickRefButton;
            this.Controls.Add(m_AllocationResultSetting);
        }

        /// <summary>配賦基準 ID（一括配賦のとき）</summary>
        public int AllocationBasisId { get; set; }

        /// <summary>配賦基準</summary>
        public AllocationBasis AllocationBasis { get; set; }

        /// <summary>実績科目</summary>
        public int CalcKmkId { get; set; }

        /// <summary>実績補助科目（中科目）</summary>
        public int CalcHojoId { get; set; }

        /// <summary>実績小科目</summary>
        public int CalcShoId { get; set; }

        /// <summary>実績の集計項目のコード</summary>
        public string CalculationCode { get; set; }

        /// <summary>集計期間の初め</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>集計期間の終わり</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>集計する伝票区分の初め</summary>
        public JournalClass JournalClassFrom { get; set; }

        /// <summary>集計する伝票区分の終わり</summary>
        public JournalClass JournalClassTo { get; set; }

        private AllocationMasters Masters
        {
            // When the controller's masters are not AllocationMasters, each read builds a new
            // instance, so callers keep it in a local rather than reading it repeatedly.
            get { return m_Controller.JournalMasters as AllocationMasters ?? new AllocationMasters(m_Controller.ClientInfo); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_AllocationResultSetting.ClientProcess = m_Controller.ClientInfo as ClientProcessInfo;
            // Manual placement because the click handler sets Location next to the reference
            // button before each showing.
            m_RefDialogResult = new ResultRefDialog { StartPosition = FormStartPosition.Manual, AutoStartPosition = false };
            m_RefDialogResult.InitializeEntities(m_Controller.Comp, m_Controller.AllocationKmkList,
                m_Controller.HojoList.Cast<BEHojoSimple>(), m_Controller.PaperTitleList, m_Controller.TrialBalancePattern);
            // A null or empty bound falls back to the company's period, so the totals always run
            // over a closed range.
            if (this.CalcDateFrom == null || this.CalcDateFrom.IsEmpty())
            {
                this.CalcDateFrom = m_Controller.Comp.StartDate;
            }
            if (this.CalcDateTo == null || this.CalcDateTo.IsEmpty())
            {
                this.CalcDateTo = m_Controller.Comp.EndDate;
            }
            // Only the exact pair Zan..Zan is widened, to Zan..Close3; every other range set by
            // the caller is kept as given.
            if (this.JournalClassFrom == this.JournalClassTo && this.JournalClassFrom == JournalClass.Zan)
            {
                this.JournalClassTo = JournalClass.Close3;
            }
            // Runs after the defaults so the label matches the values the caller set before
            // showing the dialog.
            this.UpdateResultName();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // For example, OK with a non-manual basis, CalcKmkId 0 and an empty CalculationCode
            // shows the warning and cancels. A Cancel result or a manual basis closes without this
            // check.
            if (this.DialogResult == DialogResult.OK && this.AllocationBasis != AllocationBasis.Manual
                && this.CalcKmkId == 0 && string.IsNullOrEmpty(this.CalculationCode))
            {
                TormetoMessageBox.ShowExclamation(this, AllocationBasisChangeDialogMessage.NoSpecifyResultKmk, this.Text);
                e.Cancel = true;
                // Returning skips base.OnClosing, so the close stops and the user can still pick a
                // result.
                return;
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_RefDialogResult != null)
            {
                m_RefDialogResult.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AllocationResultSetting_ClickRefButton(object sender, EventArgs e)
        {
            AllocationMasters masters = this.Masters;
            BETrialBalanceItem current = null;
            // With a manual basis, current stays null and the dialog opens with nothing selected.
            if (AllocationPatternTool.IsAllocationBasisKmk(this.AllocationBasis))
            {
                current = masters.GetTrialBalanceBase(this.CalcKmkId, this.CalcHojoId, this.CalcShoId);
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(this.AllocationBasis))
            {
                current = masters.GetTrialBalanceBase(this.CalculationCode);
            }
            m_RefDialogResult.Location = ClTool.GetPopupLocation(m_AllocationResultSetting.RefButton);
            m_RefDialogResult.SelectedTrialBalanceBase = current;
            m_RefDialogResult.SelectedAllocationBasis = this.AllocationBasis;
            m_RefDialogResult.DeleteButtonVisible = true;
            // A non-OK result leaves the basis, ids and code exactly as they were.
            if (m_RefDialogResult.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            BETrialBalanceItem selected = m_RefDialogResult.SelectedTrialBalanceBase;
            // Every result field is cleared first, so a switch from an account to a calculation
            // item leaves no stale account ids, and the reverse leaves no stale code.
            this.CalcKmkId = 0;
            this.CalcHojoId = 0;
            this.CalcShoId = 0;
            this.CalculationCode = string.Empty;
            // A null selection comes from the dialog's delete button and returns the slip to
            // manual rate input.
            if (selected == null)
            {
                this.AllocationBasis = AllocationBasis.Manual;
            }
            else
            {
                this.AllocationBasis = m_RefDialogResult.SelectedAllocationBasis;
                if (selected.DisplayItemType == DisplayItemType.Kmk)
                {
                    this.CalcKmkId = selected.KmkId;
                    // Kmk and group lines set only the account. Hojo and Cyu lines add that row's
                    // HojoId. For a Sho line, the parent's CyuId goes into CalcHojoId and the
                    // row's own HojoId into CalcShoId. Any other row type throws.
                    switch (selected.KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
                            break;
                        case DataType.HojoLine:
                        case DataType.CyuLine:
                            this.CalcHojoId = selected.HojoId;
                            break;
                        case DataType.ShoLine:
                            this.CalcHojoId = selected.Hojo.CyuId;
                            this.CalcShoId = selected.HojoId;
                            break;
                        default:
                            throw new TormetoException("科目行に想定していない行タイプが設定されています。");
                    }
                }
                else
                {
                    // A row that is not an account row is identified only by its item code.
                    this.CalculationCode = selected.ItemCode;
                }
            }
            this.UpdateResultName();
        }

        /// <summary>選んでいる実績科目（集計項目）の名前を表示します。なければ「指定なし」です。</summary>
        private void UpdateResultName()
        {
            AllocationMasters masters = this.Masters;
            string name = "指定なし";
            // A zero account id, an empty code or a lookup that finds nothing leaves the default
            // "指定なし" label.
            if (AllocationPatternTool.IsAllocationBasisKmk(this.AllocationBasis) && this.CalcKmkId != 0)
            {
                BETrialBalanceItem item = masters.GetTrialBalanceBase(this.CalcKmkId, this.CalcHojoId, this.CalcShoId);
                name = item == null ? name : masters.GetResultKmkItemName(item);
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(this.AllocationBasis) && !string.IsNullOrEmpty(this.CalculationCode))
            {
                BETrialBalanceItem item = masters.GetTrialBalanceBase(this.CalculationCode);
                name = item == null ? name : masters.GetResultCalculationItemName(item);
            }
            m_AllocationResultSetting.NameText = name;
        }
    }
}
