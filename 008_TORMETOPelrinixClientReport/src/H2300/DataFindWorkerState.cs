/*
 * Carries one flag recording whether data exists, for a worker.
 */
namespace TORMETO.Pelrinix.Client.Report.H2300
{
    internal class DataFindWorkerState
    {
        public DataFindWorkerState()
        {
        }

        public bool IsExistData { get; set; }
    }
}
