/*
 * Carries a header ID and three decimal amounts as plain settable properties, with no logic of its
 * own.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;

    public class BEInputRequestOutput
    {

        public int HeaderId { get; set; }
        public Decimal BudgetMoney { get; set; }
        public Decimal Money { get; set; }
        public Decimal UkagaiMoney { get; set; }


    }
}
