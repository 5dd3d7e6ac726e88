/*
 * Reads company names for printed forms from PelrinixSyamei. Find reads one registration keyed by
 * the form type's numeric value and puts it into the BESyamei slot for that type. The
 * delivery-note type instead collects every registration from its own value through 99 above it,
 * in the order the reader returns them. Names come from reader columns 1 to 5 in both paths.
 */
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
            // The delivery-note type needs a range read instead of a single row, so it returns
            // here before the single-row lookup.
            if (condition.Type == BESyameiCondition.SyameiType.NohinKikaku)
            {
                return FindNohinsyo();
            }
            BESyameiDetail detail = new BESyameiDetail();
            using (IDataReader reader = new PelrinixSyameiGateway().Select((short)condition.Type))
            {
                // Only the first row is used. With no row, the detail keeps the defaults of a new
                // BESyameiDetail.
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
            // A type with no case here returns a BESyamei without this detail. The Okurijyo case
            // copies into the existing Okurijyo object instead of replacing it.
            switch (condition.Type)
            {
                case BESyameiCondition.SyameiType.Mitsumorisyo:
                    syamei.Mitsumorisyo = detail;
                    break;
                case BESyameiCondition.SyameiType.Hachu:
                    syamei.Chumonsyo = detail;
                    break;
                case BESyameiCondition.SyameiType.Okurijyo:
                    detail.CopyTo(syamei.Okurijyo);
                    break;
            }
            return new BusinessEntityResult<BESyamei>() { Target = syamei };
        }

        /// <summary>
        /// 納品書の社名（社名区分 7300 から 7399 の登録、区分の順）を読みます。
        /// </summary>
        private static BusinessEntityResult<BESyamei> FindNohinsyo()
        {
            BESyamei syamei = new BESyamei();
            short from = (short)BESyameiCondition.SyameiType.NohinKikaku;
            // With from = 7300 the read covers 7300 through 7399 inclusive; the addition is cast
            // back to short because short + int yields int.
            using (IDataReader reader = new PelrinixSyameiGateway().SelectRange(from, (short)(from + 99)))
            {
                while (reader.Read())
                {
                    syamei.Nohinsyo.Add(new BESyameiDetail()
                    {
                        Syamei1 = TableGateway.FromDBString(reader, 1),
                        Syamei2 = TableGateway.FromDBString(reader, 2),
                        Syamei3 = TableGateway.FromDBString(reader, 3),
                        Syamei4 = TableGateway.FromDBString(reader, 4),
                        Syamei5 = TableGateway.FromDBString(reader, 5),
                    });
                }
            }
            return new BusinessEntityResult<BESyamei>() { Target = syamei };
        }
    }
}
