using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 伝票の合計欄に印字する項目（税抜の合計・消費税・税込の合計）を選ぶ画面です。OK で条件に書き戻します。
    /// </summary>
    public class PelrinixPrintTotalConditionDialog : TormetoDialog
    {
        private readonly BEPrintTotalCondition m_Condition;

        private readonly TormetoMultiCheckBox m_Items = new TormetoMultiCheckBox();

        /// <summary>
        /// 合計欄の印字の画面を作ります。
        /// </summary>
        /// <param name="programId">帳票のプログラムID（ヘルプに使います）</param>
        /// <param name="condition">合計欄に印字する項目（OK で書き換えます）</param>
        public PelrinixPrintTotalConditionDialog(string programId, BEPrintTotalCondition condition)
        {
            m_Condition = condition ?? new BEPrintTotalCondition();
            this.HelpContentsId = programId ?? string.Empty;
            this.Text = "合計欄の印字";
            this.ClientSize = new Size(260, 150);
            m_Items.Location = new Point(12, 12);
            m_Items.Size = new Size(236, 80);
            foreach (string text in new[] { "税抜の合計", "消費税", "税込の合計" })
            {
                m_Items.ItemList.Add(new TormetoMultiCheckBox.Item(text, text));
            }
            this.Controls.Add(m_Items);
            m_Items.SetSelected(0, m_Condition.IsZeinukiGokei);
            m_Items.SetSelected(1, m_Condition.IsSyohizei);
            m_Items.SetSelected(2, m_Condition.IsZeikomiGokei);
        }

        /// <summary>選んだ項目を条件に書き戻して閉じます。</summary>
        protected override void ClickOkButton()
        {
            m_Condition.IsZeinukiGokei = m_Items.GetSelected(0);
            m_Condition.IsSyohizei = m_Items.GetSelected(1);
            m_Condition.IsZeikomiGokei = m_Items.GetSelected(2);
            base.ClickOkButton();
        }
    }
}
