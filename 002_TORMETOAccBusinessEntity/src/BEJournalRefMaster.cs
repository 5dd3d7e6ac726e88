/*
 * Plain holder linking a journal header id to the MgrId, KmkId and BuId it references; all default
 * to 0.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public class BEJournalRefMaster
    {
        public int JournalHeaderId
        {
            get; set;
        }

        public int MgrId
        {
            get; set;
        }

        public int KmkId
        {
            get; set;
        }

        public int BuId
        {
            get; set;
        }
    }
}
