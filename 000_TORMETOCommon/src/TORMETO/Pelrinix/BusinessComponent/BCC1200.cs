using System;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票の社名（社名登録）を読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCC1200 : ContextBoundObject
    {
        /// <summary>
        /// 条件の帳票の種類の社名を読みます。登録がなければ社名は空です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BESyamei> Find(BESyameiCondition condition)
        {
            BESyameiDetail detail = new BESyameiDetail();
            using (IDataReader reader = new PelrinixSyameiGateway().Select((short)condition.Type))
            {
                if (reader.Read())
                {
                    detail.Syamei1 = TableGateway.FromDBString(reader, 1);
                    detail.Syamei2 = TableGateway.FromDBString(reader, 2);
                    detail.Syamei3 = TableGateway.FromDBString(reader, 3);
                    detail.Syamei4 = TableGateway.FromDBString(reader, 4);
                    detail.Syamei5 = TableGateway.FromDBString(reader, 5);
                }
            }
            BESyamei syamei = new BESyamei();
            switch (condition.Type)
            {
                case BESyameiCondition.SyameiType.Mitsumorisyo:
                    syamei.Mitsumorisyo = detail;
                    break;
                case BESyameiCondition.SyameiType.Hachu:
                    syamei.Chumonsyo = detail;
                    break;
            }
            return new BusinessEntityResult<BESyamei>() { Target = syamei };
        }
    }
}
