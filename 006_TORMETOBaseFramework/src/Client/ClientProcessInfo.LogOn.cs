/*
 * Exposes the selected data area's collation from the launcher receiver, which must be set.
 */
namespace TORMETO.BaseFramework
{
    public partial class ClientProcessInfo
    {
        /// <summary>選択しているデータ領域の照合順序</summary>
        public DatabaseCollationType Collation
        {
            get { return this.CallReceiver.Collation; }
        }
    }
}
