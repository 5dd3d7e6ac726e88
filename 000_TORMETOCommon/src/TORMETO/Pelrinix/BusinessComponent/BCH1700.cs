/*
 * Reads the margin groups of the report settings master for one margin type, in ascending or
 * descending code order, and returns them as BEMasterYoshiGroup entities. Each row gives the type,
 * code and name, followed by one margin value per element of the entity's Yoshi array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票設定マスター（H1700）の余白グループを読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH1700 : ContextBoundObject
    {
        /// <summary>
        /// 条件の種類の余白グループを読みます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEMasterYoshiGroup>> FindYoshiGroup(BEMasterYoshiGroupCondition condition)
        {
            List<BEMasterYoshiGroup> list = new List<BEMasterYoshiGroup>();
            // The type is passed as a short. Descending order is asked for only when Order is
            // CodeDesc; every other value reads in ascending order.
            using (IDataReader reader = new PelrinixYoshiGroupGateway().Select((short)condition.YoshiType, condition.Order == BEMasterYoshiGroupCondition.OrderType.CodeDesc))
            {
                while (reader.Read())
                {
                    BEMasterYoshiGroup group = new BEMasterYoshiGroup()
                    {
                        YoshiType = (YoshiGroupType)TableGateway.FromDBShort(reader, 0),
                        YoshiGroupCode = TableGateway.FromDBShort(reader, 1),
                        YoshiGroupMei = TableGateway.FromDBString(reader, 2),
                    };
                    // The number of margin columns read is set by the length of the entity's Yoshi
                    // array, starting at column 3, so that array and the query's columns must stay
                    // in step.
                    for (int i = 0; i < group.Yoshi.Length; i++)
                    {
                        group.Yoshi[i] = TableGateway.FromDBShort(reader, 3 + i);
                    }
                    list.Add(group);
                }
            }
            // An empty result is returned with no warning status.
            return new BusinessEntityResult<List<BEMasterYoshiGroup>>() { Target = list };
        }
    }
}
