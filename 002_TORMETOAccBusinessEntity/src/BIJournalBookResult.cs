/*
 * Carries a journal book result as two lists, details and headers, which callers assign directly
 * because this class does not create them.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class BIJournalBookResult : BusinessResult
    {
        public List<BEJournalBookDetail> DetailList { get; set; }

        public List<BEJournalBookHeader> HeaderList { get; set; }
    }
}
