/*
 * Sets the numbering counter for allocation slips to the journal slip number type.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class Controller
    {
        /// <summary>採番カウンタの番号の種類（配賦伝票は仕訳の伝票番号を使います）</summary>
        private MonthNumberType NumberType
        {
            get { return MonthNumberType.Journal; }
        }
    }
}
