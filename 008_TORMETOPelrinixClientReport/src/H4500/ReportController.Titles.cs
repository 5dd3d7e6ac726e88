using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal partial class ReportController
    {
        /// <summary>発行条件（タイトル）の数：出荷済(売上)・未出荷(受注)・特定の得意先・特定の直送先</summary>
        private const int TitleCount = 4;

        /// <summary>
        /// 保存された印刷条件から、発行条件ごとの４つの印刷条件を作ります（足りない条件は先頭の条件の複製）。
        /// 条件画面は発行条件ごとの欄を ConditionCollection[0..3] から読み、どの条件を書くかを ProgramKey（H450001～H450004）で決めるので、
        /// i 番目の条件の ProgramKey は "H4500" ＋ (i＋1) の２桁です。前に選んでいた発行条件（先頭の条件の SelectedIndex）を選び直します。
        /// </summary>
        protected override List<BEH4500Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BEH4500Condition> conditions = base.CreateConditionList(amcCollection);
            while (conditions.Count < TitleCount)
            {
                conditions.Add((BEH4500Condition)conditions[0].CloneBySerializer());
            }
            for (int index = 0; index < conditions.Count; index++)
            {
                conditions[index].ProgramKey = "H4500" + (index + 1).ToString("00");
            }
            int selected = conditions[0].SelectedIndex;
            this.TitleNo = (short)(selected >= 0 && selected < TitleCount ? selected : 0);
            return conditions;
        }
    }
}
