/*
 * Lets a user choose the business (department) first entered for one accounting unit. The
 * constructor sets up a business code box limited to that unit's businesses and binds it to a
 * condition that holds the current business id. On OK, ClickOkButton first checks the entry. If
 * the chosen id differs from the current setting, it builds a new or copied setting. Only then is
 * ModifyInitialBu set, and it stays null otherwise.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// ユーザーが会計区分で初めに入力する事業（部門）を設定するダイアログです。選べるのはその会計区分の事業です。
    /// OK で事業が変わったときだけ ModifyInitialBu に更新する初期設定を返します（変わらなければ null）。
    /// </summary>
    public class AccInitInputBuSettingDialog : TormetoDialog
    {
        private readonly AccCodeSet CodeSetBu = new AccCodeSet();
        private readonly int m_AreaUserId;
        private readonly BEMgr m_Mgr;
        private readonly BEInitialBu m_InitialBu;

        /// <summary>
        /// AccInitInputBuSettingDialog のコンストラクタです。
        /// </summary>
        /// <param name="areaUserId">ユーザーID</param>
        /// <param name="comp">会社（事業コードの桁数）</param>
        /// <param name="mgr">会計区分</param>
        /// <param name="initialBu">いまの初期設定（ないときは null）</param>
        /// <param name="buList">事業</param>
        /// <param name="clientProcess">IClientProcess</param>
        public AccInitInputBuSettingDialog(int areaUserId, BEComp comp, BEMgr mgr, BEInitialBu initialBu, IEnumerable<BEBu> buList, IClientProcess clientProcess)
        {
            m_AreaUserId = areaUserId;
            m_Mgr = mgr;
            m_InitialBu = initialBu;
            this.ClientProcess = clientProcess;
            this.Text = string.Format("初期入力{0}の設定", TermTool.事業);

            this.CodeSetBu.Name = "CodeSetBu";
            this.CodeSetBu.CodeSetType = CodeSetTypeEnum.Bu;
            this.CodeSetBu.ClientProcess = clientProcess;
            this.CodeSetBu.LabelText = string.Format("{0}(&B)", TermTool.事業);
            this.CodeSetBu.MaxLabelLength = 10;
            // The code box accepts two more characters than the company's business code length,
            // while LimitLength keeps the code length itself. For example, a length of 4 gives 6
            // and 4.
            this.CodeSetBu.MaxCodeLength = comp.BuCodeLength + 2;
            this.CodeSetBu.LimitLength = comp.BuCodeLength;
            this.CodeSetBu.MaxNameLength = 32;
            this.CodeSetBu.Location = new Point(9, 12);
            // Only businesses whose MgrId matches the unit are offered. With a null mgr, every
            // business passes.
            this.CodeSetBu.PredicateBu = bu => mgr == null || bu.MgrId == mgr.Id;
            this.Controls.Add(this.CodeSetBu);
            this.ClientSize = new Size(420, 90);

            ConditionData data = new ConditionData();
            data.BuList.AddRange(buList);
            data.Comp = comp;
            ConditionEx condition = new ConditionEx();
            condition.ConditionData = data;
            condition.BuCondition.IsGroup = false;
            // With no current setting, the bound BuId starts at 0.
            condition.BuCondition.BuId = initialBu == null ? 0 : initialBu.BuId;
            this.CodeSetBu.BindingEntity = condition;
            // The binding fills the code box from the condition, so the current business appears
            // already selected.
            this.CodeSetBu.BindData(DataBindingDirection.EntityToControl);
        }

        /// <summary>OK で事業が変わったとき、更新する初期設定。変わらないときは null。</summary>
        public BEInitialBu ModifyInitialBu { get; private set; }

        protected override void ClickOkButton()
        {
            // If the entry fails the check, focus goes back to the code box and the dialog stays
            // open without running the base OK logic.
            if (!this.CodeSetBu.CheckItem(true))
            {
                this.CodeSetBu.CodeTextBox.Focus();
                return;
            }
            base.ClickOkButton();
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }
            BEBuEx selected = this.CodeSetBu.SelectedData as BEBuEx;
            // An empty selection counts as business id 0.
            int buId = selected == null ? 0 : selected.BuEntity.Id;
            // The id is compared only when a setting exists. With no setting, even id 0 still
            // produces a new setting.
            if (m_InitialBu != null && m_InitialBu.BuId == buId)
            {
                return;
            }
            BEInitialBu modify = m_InitialBu == null ? new BEInitialBu() : m_InitialBu.Clone();
            modify.AreaUserId = m_AreaUserId;
            // With a null mgr, the MgrId of the new or copied setting is kept.
            modify.MgrId = m_Mgr == null ? modify.MgrId : m_Mgr.Id;
            modify.BuId = buId;
            this.ModifyInitialBu = modify;
        }
    }
}
