/*
 * Wraps an allocation source with its source kind and a working allocation basis. The constructor
 * takes the basis from the source, or, when the source's basis is 0, asks ClTool for one using the
 * source's CalcKmkId and CalculationCode. After that the property can replace the basis, but never
 * with 0.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 元データ情報を提供します。
    /// </summary>
    public class SourceInfomation : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// 配賦元を取得または設定します。
        /// </summary>
        public BEAllocationSource AllocationSource { get; private set; }

        /// <summary>
        /// 元データの種類を取得または設定します。
        /// </summary>
        public SourceType SourceType { get; private set; }

        /// <summary>
        /// Starts at 0, and the parameterless constructor leaves it at 0.
        /// </summary>
        private AllocationBasis m_AllocationBasisResultKmk = 0;

        /// <summary>
        /// 配賦基準を取得または設定します。
        /// </summary>
        public AllocationBasis AllocationBasisResultKmk
        {
            get
            {
                return m_AllocationBasisResultKmk;
            }
            set
            {
                // Assigning 0 is ignored and the previous basis is kept; for example, a basis
                // taken from the source survives a later assignment of 0.
                if (value == 0)
                {
                    return;
                }
                m_AllocationBasisResultKmk = value;
            }
        }
        #endregion

        #region フィールド
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SourceInfomation() : base()
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="source">配賦元情報</param>
        /// <param name="sourceType">元データの種類</param>
        public SourceInfomation(BEAllocationSource source, SourceType sourceType)
          : this()
        {
            //配賦元情報
            AllocationSource = source;

            //配賦基準
            if (source.AllocationBasis != 0)
            {
                // Writes the field directly and bypasses the setter's zero guard; a null source
                // throws NullReferenceException at the check above.
                m_AllocationBasisResultKmk = source.AllocationBasis;
            }
            else
            {
                // Fallback for a source with no basis; whatever ClTool returns is stored, even 0.
                m_AllocationBasisResultKmk = ClTool.GetInitialAllocationBasisForResult(source.CalcKmkId, source.CalculationCode);
            }

            //元データ種別
            SourceType = sourceType;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// コピー処理の実態
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(SourceInfomation obj)
        {
            //自身をコピーする
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製したオブジェクトを返します。
        /// </summary>
        /// <returns>複製したオブジェクトを返します。</returns>
        public new SourceInfomation Clone()
        {
            // Hides the base Clone; the cast throws if the base returns another type.
            return (SourceInfomation)base.Clone();
        }
        #endregion
    }
}
