/*
 * Extension that indexes IAccIntId masters by their OrgId.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// IAccIdをExtensionsするポイント
    /// </summary>
    public static class AccIdExtensions
    {
        /// <summary>
        /// 企業別IDをキー変換する拡張メソッド
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="masters"></param>
        /// <returns>企業別IDをキーにした辞書情報</returns>
        public static Dictionary<int, T> ToDictionaryByOrgId<T>(this IEnumerable<T> masters) where T : IAccIntId
        {
            // Items with OrgId zero or negative are dropped; two remaining items sharing an OrgId
            // make ToDictionary throw ArgumentException.
            return masters.Where(target => 0 < target.OrgId).ToDictionary(target => target.OrgId);
        }
    }
}
