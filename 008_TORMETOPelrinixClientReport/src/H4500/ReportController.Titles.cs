/*
 * Overrides how this report creates its condition list by passing the base list through
 * ArrangeTitleConditions.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal partial class ReportController
    {
        /// <summary>
        /// 保存された印刷条件から、発行条件（出荷済(売上)・未出荷(受注)・特定の得意先・特定の直送先）ごとの４つの印刷条件を作ります。
        /// 条件画面は発行条件ごとの欄を ConditionCollection[0..3] から読み、どの条件を書くかを ProgramKey（H450001～H450004）で決めます。
        /// </summary>
        protected override List<BEH4500Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base list is built from amcCollection first, and callers receive the arranged
            // list rather than the base one.
            return this.ArrangeTitleConditions(base.CreateConditionList(amcCollection), 4, "H4500");
        }
    }
}
