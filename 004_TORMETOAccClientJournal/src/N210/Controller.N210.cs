/*
 * Keeps the month-number counter type constant: every read returns the journal type.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class Controller
    {
        /// <summary>採番カウンタの番号の種類（配賦仕訳は仕訳の伝票番号を使います）</summary>
        private MonthNumberType NumberType
        {
            get { return MonthNumberType.Journal; }
        }
    }
}
