/*
 * One journal line assembled from a header, a Dr side, a Cr side, a rem part and referenced
 * masters.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections.Generic;

    public class BEJournalRow
    {
        /// <summary>
        /// Every part is created up front so a default row can be read, for example by
        /// BESlipRow.ConvertJournalRowToSlipRow, without null checks.
        /// </summary>
        public BEJournalRow()
        {
            this.DrJournalData = new BEJournalData();
            this.CrJournalData = new BEJournalData();
            this.JournalRem = new BEJournalRem();
            this.JournalHeader = new BEJournalHeader();
            this.JournalRefMasterList = new List<BEJournalRefMaster>();
        }

        public BEJournalData DrJournalData
        {
            get; set;
        }

        public BEJournalData CrJournalData
        {
            get; set;
        }

        public BEJournalRem JournalRem
        {
            get; set;
        }

        public BEJournalHeader JournalHeader
        {
            get; set;
        }

        public List<BEJournalRefMaster> JournalRefMasterList
        {
            get; set;
        }
    }
}
