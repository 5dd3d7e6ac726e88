using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ML口座ID
    /// </summary>
    public interface IMLAccountId
    {
        /// <summary>
        /// ML口座ID
        /// </summary>
        MLAccountId MLAccountId { get; }
    }
}
