/*
 * Wraps a BEEDocLink lookup result for the API. Convert either copies a failed result's status and
 * error information with no target, or, on success, builds a BEEDocLinkForApi filled from the
 * source entity and sets InnerStatus to Success.
 */
using TORMETO.BaseFramework;
using System;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// APIでT番情報を取得した際に返却するビジネスエンティティです。
    /// </summary>
    [XmlType("BusinessEntityResultOfBEEDocLink")]
    public class BEEDocLinkResultForApi : BusinessEntityResult<BEEDocLinkForApi>
    {
        /// <summary>
        /// 基底の戻り値の処理結果を返します
        /// SetErrorInfo()の状態に影響されないStatus情報
        /// </summary>
        public BusinessStatus InnerStatus { get; set; }
        /// <summary>
        /// BusinessEntityResult<BEEDocLink>をBEEDocLinkResultForApiに変換します
        /// </summary>
        /// <param name="result">変換元</param>
        /// <returns>変換した結果</returns>
        public static BEEDocLinkResultForApi Convert(BusinessEntityResult<BEEDocLink> result)
        {
            BEEDocLinkResultForApi filterResult = new BEEDocLinkResultForApi();
            // Any status other than Success takes this branch. InnerStatus keeps the source
            // status, while SetErrorInfo records the source's error code and message.
            if (result.Status != BusinessStatus.Success)
            {
                filterResult.Target = null;
                filterResult.InnerStatus = result.Status;
                filterResult.SetErrorInfo(result.ErrorCode, result.ErrorMessage);
                return filterResult;
            }
            // 値設定
            filterResult.Target = new BEEDocLinkForApi();
            filterResult.InnerStatus = BusinessStatus.Success;
            // BasePluginに利用するためのデータを設定する
            filterResult.Target.SetEntity(result.Target);
            return filterResult;
        }
    }
}
