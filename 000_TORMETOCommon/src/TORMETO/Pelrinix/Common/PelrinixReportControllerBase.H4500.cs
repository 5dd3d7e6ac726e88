/*
 * Pads the per-title conditions to a fixed count, renumbers their ProgramKey values and reselects
 * the saved title.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 発行条件（タイトル）ごとに決まった印刷条件を持つ帳票（出荷ラベル・送り状発行）の印刷条件をそろえます。足りない条件は先頭の条件の複製で、
        /// i 番目の条件の ProgramKey を keyPrefix ＋ (i＋1) の２桁にします（条件画面はこれでどの条件に書くかを決めます）。
        /// 前に選んでいた発行条件（先頭の条件の SelectedIndex）を選び直します。
        /// </summary>
        /// <param name="conditions">保存された印刷条件から作った条件</param>
        /// <param name="count">発行条件の数</param>
        /// <param name="keyPrefix">ProgramKey の頭（帳票のプログラムID）</param>
        /// <returns>conditions（count 件にしたもの）</returns>
        protected List<T> ArrangeTitleConditions(List<T> conditions, int count, string keyPrefix)
        {
            // The list must hold at least one entry, because padding and the saved index both read
            // the first one; entries beyond count are kept and also renumbered.
            while (conditions.Count < count)
            {
                conditions.Add((T)conditions[0].CloneBySerializer());
            }
            for (int index = 0; index < conditions.Count; index++)
            {
                // For example, with keyPrefix "ABC" and three conditions the keys become ABC01,
                // ABC02 and ABC03.
                conditions[index].ProgramKey = keyPrefix + (index + 1).ToString("00");
            }
            int selected = conditions[0].SelectedIndex;
            // An out-of-range index such as 5 with count 3 falls back to 0; the TitleNo setter
            // pads ConditionCollection, not the list passed here.
            this.TitleNo = (short)(selected >= 0 && selected < count ? selected : 0);
            return conditions;
        }
    }
}
