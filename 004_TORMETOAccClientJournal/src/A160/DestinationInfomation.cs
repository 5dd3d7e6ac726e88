/*
 * Holds one allocation destination together with its allocation ratio Parcent. The destination is
 * fixed by the constructor, while Parcent stays writable. CopyTo and Clone both delegate to
 * BusinessEntityBase, and Clone narrows the result to this type.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 配賦先情報を提供します。
    /// </summary>
    public class DestinationInfomation : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// 配賦先を取得または設定します。
        /// </summary>
        public BEAllocationDestination AllocationDestination { get; private set; }

        /// <summary>
        /// 配賦比率を取得または設定します。
        /// </summary>
        public decimal Parcent { get; set; }
        #endregion

        #region フィールド
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DestinationInfomation() : base()
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="destination">配賦先情報</param>
        public DestinationInfomation(BEAllocationDestination destination)
            : this()
        {
            // A null argument is replaced by a new BEAllocationDestination, so this constructor
            // never leaves AllocationDestination null; the parameterless one does.
            if(destination != null)
                AllocationDestination = destination;
            else
                AllocationDestination = new BEAllocationDestination();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// コピー処理の実態
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(DestinationInfomation obj)
        {
            //自身をコピーする
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製したオブジェクトを返します。
        /// </summary>
        /// <returns>複製したオブジェクトを返します。</returns>
        public new DestinationInfomation Clone()
        {
            // Hides the base Clone with new; if the base returns an object of another type, this
            // cast throws InvalidCastException.
            return (DestinationInfomation)base.Clone();
        }
        #endregion
    }
}
