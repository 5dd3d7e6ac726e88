/*
 * Compares an old and a new company year data area to decide whether tax classes are to be
 * replaced by their revised versions, and performs that mapping. The switch applies only when the
 * old term ends before BETaxClass.Applied10PercentDate and the new term ends on or after it.
 * PointDate returns that date in this case and throws otherwise. GetUpdateTaxClassId maps one ID
 * and FindUpdatedTaxClasses filters a sequence; both match classes whose EndDate is the day before
 * PointDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// (内税の)改正税区適用を判定するビジネスエンティティクラスです。
    /// </summary>
    internal class BEUpdateTaxClassCondition : BusinessEntityBase
    {
        readonly BECommonDataArea m_OriginDataArea;
        readonly BECommonDataArea m_UpdateDataArea;

        /// <summary>ポイントとなる日付</summary>
        IntDate PointDate
        {
            get
            {
                // Reading this when the switch does not apply throws, so callers must test
                // IsUpdateTaxClass first.
                if (IsUpdate8PercentTaxClass)
                {
                    return BETaxClass.Applied10PercentDate;
                }
                
                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty);
            }
        }
        /// <summary>(内税の)改正税区適用実施の判定</summary>
        public Boolean IsUpdateTaxClass { get { return this.IsUpdate8PercentTaxClass; } }
        /// <summary>(内税の)8％税区適用実施の判定</summary>
        Boolean IsUpdate8PercentTaxClass { get { return (IntDate)m_OriginDataArea.CompanyTermEnd < BETaxClass.Applied10PercentDate && (IntDate)m_UpdateDataArea.CompanyTermEnd >= BETaxClass.Applied10PercentDate; } }

        /// <summary>
        /// コンストラクタ
        /// (内税の)改正税区適用を判定するビジネスエンティティ
        /// </summary>
        /// <param name="originDataArea">元の会社情報年度データ</param>
        /// <param name="updateDataArea">新しい会社情報年度データ</param>
        public BEUpdateTaxClassCondition(BECommonDataArea originDataArea, BECommonDataArea updateDataArea)
        {
            this.m_OriginDataArea = originDataArea;
            this.m_UpdateDataArea = updateDataArea;
        }

        /// <summary>
        /// (内税の)改正税区IDを取得する
        /// </summary>
        /// <param name="taxClassDict">対象の税区辞書</param>
        /// <param name="taxClassId">元の税区ID<param>
        /// <returns>改正税区ID</returns>
        public Int32 GetUpdateTaxClassId(Dictionary<Int32, BETaxClass> taxClassDict, Int32 taxClassId)
        {
            // Tested before PointDate is read, so PointDate's throwing branch is never reached
            // from this method.
            if (this.IsUpdateTaxClass == false)
            {
                return taxClassId;
            }

            BETaxClass updateTaxClass;
            // IDs missing from the dictionary are returned unchanged.
            if (taxClassDict.TryGetValue(taxClassId, out updateTaxClass) == false)
            {
                return taxClassId;
            }

            // Only a class that ends on the day before the point date is replaced. If the point
            // date is day D, a class with EndDate D-1 maps to its RevisedId, and one with any
            // other EndDate keeps its own ID.
            if (updateTaxClass.EndDate == this.PointDate.AddDays(-1))
            {
                return updateTaxClass.RevisedId;
            }

            return taxClassId;
        }

        /// <summary>
        /// (内税の)改正税区を抽出する
        /// </summary>
        /// <param name="taxClasses">対象の税区</param>
        /// <returns>改正税区</returns>
        public IEnumerable<BETaxClass> FindUpdatedTaxClasses(IEnumerable<BETaxClass> taxClasses)
        {
            // Where is deferred, so PointDate is read for each element during enumeration. If the
            // switch does not apply, the exception is thrown at that point rather than when this
            // method returns.
            return taxClasses.Where(delegate(BETaxClass taxClass)
            {
                return taxClass.EndDate == this.PointDate.AddDays(-1);
            });
        }
    }
}
