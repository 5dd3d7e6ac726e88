/*
 * Fills the item lists through the two-argument overload first, then applies the IME-mode table to
 * each of the RowCount rows, because the modes depend on the items just set.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixMultiOutputRange
    {
        /// <summary>
        /// 各段の項目の一覧を入れ、範囲のコード欄の入力モードを選んだ項目の入力モードにします。
        /// </summary>
        /// <param name="ids">選べる項目（先頭は「なし」）</param>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="imeMode">項目ごとの入力モード</param>
        public void AddLabeledComboItems(List<KomokuID> ids, BESysInfo sysInfo, KomokuItemImeMode imeMode)
        {
            this.AddLabeledComboItems(ids, sysInfo);
            for (int i = 0; i < RowCount; i++)
            {
                this.m_Rows[i].SetImeModes(imeMode);
            }
        }
    }
}
