/*
 * Shrinks the JournalData and Zan tables of a data area through BCDatabaseManager, inside a
 * freshly set BP context.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>
        /// データ領域のデータベースの仕訳データ（JournalData）と残高（Zan）のテーブルを圧縮します。
        /// </summary>
        public static void ShrinkTableJournalDataAndZan(string dataArea)
        {
            try
            {
                // The context is set before the manager is created, and the finally frees it even
                // when a shrink throws.
                CallContextAccessor.SetBPContext(new BPContext(), null, false);
                var bcDatabaseManager = new BCDatabaseManager();
                bcDatabaseManager.ShrinkTable(dataArea, "JournalData");
                bcDatabaseManager.ShrinkTable(dataArea, "Zan");
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}
