/*
 * Layout editor for the ABC ranking report that keeps the print condition it is given.
 * ReportController creates one on each layout request and calls the inherited Edit with a design
 * key.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// ABCランキング表　（得意先別・商品別）のレイアウトエディター
    /// </summary>
    class HP400LayoutEditor : PelrinixReportLayoutEditor
    {
        private readonly BEHP400Condition m_Condition = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">印刷条件</param>
        public HP400LayoutEditor(BEHP400Condition beCondition)
           : base()
        {
            this.m_Condition = beCondition;
        }
    }
}
