/*
 * An immutable pair of a master Id and the OutputMasterType it belongs to.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>複数選択参照ダイアログで指定・選択したマスタの ID とその種類です。</summary>
    public class MasterItemKey
    {
        /// <summary>
        /// Both values have private setters, so a key cannot change after construction.
        /// </summary>
        public MasterItemKey(int id, OutputMasterType masterType)
        {
            this.Id = id;
            this.MasterType = masterType;
        }

        /// <summary>マスタの ID</summary>
        public int Id { get; private set; }

        /// <summary>マスタの種類</summary>
        public OutputMasterType MasterType { get; private set; }
    }
}
