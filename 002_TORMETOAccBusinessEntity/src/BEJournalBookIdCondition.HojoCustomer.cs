using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    internal partial class BEJournalBookIdCondition
    {
        /// <summary>取引先（補助の共通 ID）で絞り込むときの ID です。0 は絞り込みません。</summary>
        public int HojoCustomerId { get; set; }

        /// <summary>取引先（補助の共通 ID）の一覧で絞り込むときの ID です。空なら絞り込みません。</summary>
        public List<int> HojoCustomerIdList { get; set; } = new List<int>();
    }
}
