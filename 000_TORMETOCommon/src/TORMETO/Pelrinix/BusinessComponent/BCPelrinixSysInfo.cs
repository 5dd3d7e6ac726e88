using System;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// システム管理情報を読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCPelrinixSysInfo : ContextBoundObject
    {
        /// <summary>
        /// システム管理情報と項目の名称を読みます。データ領域に管理情報がなければエラーを返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BESysInfo> Get()
        {
            BusinessEntityResult<BESysInfo> result = new BusinessEntityResult<BESysInfo>();
            BESysInfo sysInfo = null;
            using (IDataReader reader = new PelrinixSysInfoGateway().Select())
            {
                if (reader.Read())
                {
                    sysInfo = new BESysInfo()
                    {
                        CompanyName = TableGateway.FromDBString(reader, 0),
                        YMDFrom = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        DelYMD = new IntDate(TableGateway.FromDBInt(reader, 2)),
                        RankKingakuHyoji = (TaxType)TableGateway.FromDBShort(reader, 3),
                        TokuisakiKeta = TableGateway.FromDBShort(reader, 4),
                        ShireKeta = TableGateway.FromDBShort(reader, 5),
                        SyohinKeta = TableGateway.FromDBShort(reader, 6),
                        BumonKeta = TableGateway.FromDBShort(reader, 7),
                        TantosyaKeta = TableGateway.FromDBShort(reader, 8),
                        SokoKeta = TableGateway.FromDBShort(reader, 9),
                        ChokusosakiKeta = TableGateway.FromDBShort(reader, 10),
                        Nengo = (KoyomiMode)TableGateway.FromDBShort(reader, 11),
                        DenpyoNoKeta = (DenpyoNoKetaType)TableGateway.FromDBShort(reader, 12),
                        ZaikoKanri = (RevOnOffType)TableGateway.FromDBShort(reader, 13),
                        TaniMei = TableGateway.FromDBString(reader, 14),
                    };
                }
            }
            if (sysInfo == null)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCPSI001", "システム管理情報がありません。");
                return result;
            }
            using (IDataReader reader = new PelrinixKomokuNameGateway().Select())
            {
                while (reader.Read())
                {
                    KomokuID id;
                    if (Enum.TryParse(TableGateway.FromDBString(reader, 0), out id))
                    {
                        sysInfo.Names[id] = TableGateway.FromDBString(reader, 1);
                    }
                }
            }
            result.Target = sysInfo;
            return result;
        }
    }
}
