/*
 * Builds the single system-settings entity for the data area by reading several one-row settings
 * tables in turn and layering their columns onto one BESysInfo. The main settings row is required:
 * without it Get stops with error BCPSI001 and reads no other table. Item names are loaded next
 * into sysInfo.Names. The unit name and every name column of the later table then go through
 * Named, which falls back to those item names when the company left the column empty, so the names
 * must be loaded before any Named call. The remaining tables are optional, and a missing row
 * leaves those properties as BESysInfo starts them.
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
            // Each reader is disposed by its using block before the next gateway is queried, so
            // only one reader is open at a time. Only the first row is read, and the ordinals
            // below are tied to the column order of the gateway's result.
            using (IDataReader reader = new PelrinixSysInfoGateway().Select())
            {
                if (reader.Read())
                {
                    // Enum columns are stored as shorts and cast directly, so a stored number with
                    // no matching member still becomes that enum value without error.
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
                // The code and message reach the caller through SetErrorInfo, and returning here
                // skips every optional table.
                result.SetErrorInfo("BCPSI001", "システム管理情報がありません。");
                return result;
            }
            using (IDataReader reader = new PelrinixKomokuNameGateway().Select())
            {
                // Every row is read, so a later row with the same item ID overwrites an earlier
                // one in Names.
                while (reader.Read())
                {
                    KomokuID id;
                    // Column 0 must parse as a KomokuID. Enum.TryParse is case-sensitive here and
                    // accepts a member name or a numeric string; rows that fail are skipped
                    // without error.
                    if (Enum.TryParse(TableGateway.FromDBString(reader, 0), out id))
                    {
                        sysInfo.Names[id] = TableGateway.FromDBString(reader, 1);
                    }
                }
            }
            // TaniMei came from the main row but can only be resolved now that Names is filled; an
            // empty company value is replaced by the item name for Tani.
            sysInfo.TaniMei = Named(sysInfo.TaniMei, sysInfo, KomokuID.Tani);
            using (IDataReader reader = new PelrinixSysInfoDojiGateway().Select())
            {
                // Columns 13 to 31 and 33 to 36 are names passed through Named, while the shorts
                // are widths, flags and enum codes read by position.
                if (reader.Read())
                {
                    sysInfo.SykNykDojiDenpyoNoKeta = (DenpyoNoKetaType)TableGateway.FromDBShort(reader, 0);
                    sysInfo.LotOption = (OnOffType)TableGateway.FromDBShort(reader, 1);
                    sysInfo.LotNoKeta = TableGateway.FromDBShort(reader, 2);
                    // Any nonzero value counts as true.
                    sysInfo.IsArariekiUser = TableGateway.FromDBShort(reader, 3) != 0;
                    sysInfo.SyohinKomoku1SyosuKeta = TableGateway.FromDBShort(reader, 4);
                    sysInfo.SyohinKomoku2SyosuKeta = TableGateway.FromDBShort(reader, 5);
                    sysInfo.SyohinKomoku3SyosuKeta = TableGateway.FromDBShort(reader, 6);
                    sysInfo.UriageKomoku1SyosuKeta = TableGateway.FromDBShort(reader, 7);
                    sysInfo.UriageKomoku2SyosuKeta = TableGateway.FromDBShort(reader, 8);
                    sysInfo.UriageKomoku3SyosuKeta = TableGateway.FromDBShort(reader, 9);
                    sysInfo.ShireKomoku1SyosuKeta = TableGateway.FromDBShort(reader, 10);
                    sysInfo.ShireKomoku2SyosuKeta = TableGateway.FromDBShort(reader, 11);
                    sysInfo.ShireKomoku3SyosuKeta = TableGateway.FromDBShort(reader, 12);
                    sysInfo.TaniKubun1Mei = Named(TableGateway.FromDBString(reader, 13), sysInfo, KomokuID.TaniKubun1);
                    sysInfo.IrisuMei = Named(TableGateway.FromDBString(reader, 14), sysInfo, KomokuID.Irisu);
                    sysInfo.HakosuMei = Named(TableGateway.FromDBString(reader, 15), sysInfo, KomokuID.Hakosu);
                    sysInfo.KikakuMei = Named(TableGateway.FromDBString(reader, 16), sysInfo, KomokuID.Kikaku);
                    sysInfo.ColorMei = Named(TableGateway.FromDBString(reader, 17), sysInfo, KomokuID.Color);
                    sysInfo.SizeMei = Named(TableGateway.FromDBString(reader, 18), sysInfo, KomokuID.Size);
                    sysInfo.SyohinMei2Mei = Named(TableGateway.FromDBString(reader, 19), sysInfo, KomokuID.SyohinMei2);
                    sysInfo.ProjectMei = Named(TableGateway.FromDBString(reader, 20), sysInfo, KomokuID.Project);
                    sysInfo.UriageNo2Mei = Named(TableGateway.FromDBString(reader, 21), sysInfo, KomokuID.UriageNo2);
                    sysInfo.ShireNo2Mei = Named(TableGateway.FromDBString(reader, 22), sysInfo, KomokuID.ShireNo2);
                    sysInfo.SyohinKomoku1Mei = Named(TableGateway.FromDBString(reader, 23), sysInfo, KomokuID.SyohinKomoku1);
                    sysInfo.SyohinKomoku2Mei = Named(TableGateway.FromDBString(reader, 24), sysInfo, KomokuID.SyohinKomoku2);
                    sysInfo.SyohinKomoku3Mei = Named(TableGateway.FromDBString(reader, 25), sysInfo, KomokuID.SyohinKomoku3);
                    sysInfo.UriageKomoku1Mei = Named(TableGateway.FromDBString(reader, 26), sysInfo, KomokuID.UriageKomoku1);
                    sysInfo.UriageKomoku2Mei = Named(TableGateway.FromDBString(reader, 27), sysInfo, KomokuID.UriageKomoku2);
                    sysInfo.UriageKomoku3Mei = Named(TableGateway.FromDBString(reader, 28), sysInfo, KomokuID.UriageKomoku3);
                    sysInfo.ShireKomoku1Mei = Named(TableGateway.FromDBString(reader, 29), sysInfo, KomokuID.ShireKomoku1);
                    sysInfo.ShireKomoku2Mei = Named(TableGateway.FromDBString(reader, 30), sysInfo, KomokuID.ShireKomoku2);
                    sysInfo.ShireKomoku3Mei = Named(TableGateway.FromDBString(reader, 31), sysInfo, KomokuID.ShireKomoku3);
                    sysInfo.JucHacDojiDenpyoNoKeta = (DenpyoNoKetaType)TableGateway.FromDBShort(reader, 32);
                    sysInfo.JuchuNo2Mei = Named(TableGateway.FromDBString(reader, 33), sysInfo, KomokuID.JuchuNo2);
                    // ChumonNo2Mei falls back to the item name stored under K1ChumonNo2.
                    sysInfo.ChumonNo2Mei = Named(TableGateway.FromDBString(reader, 34), sysInfo, KomokuID.K1ChumonNo2);
                    sysInfo.SyohinCode2Mei = Named(TableGateway.FromDBString(reader, 35), sysInfo, KomokuID.SyohinCode2);
                    sysInfo.SyohinCode3Mei = Named(TableGateway.FromDBString(reader, 36), sysInfo, KomokuID.SyohinCode3);
                }
            }
            using (IDataReader reader = new PelrinixSysInfoSetupGateway().Select())
            {
                if (reader.Read())
                {
                    // Setup state, classification code widths and the on/off total flags for the
                    // nine item columns.
                    sysInfo.SetupState = (SetupState)TableGateway.FromDBShort(reader, 0);
                    sysInfo.TokuisakiKubunKeta = TableGateway.FromDBShort(reader, 1);
                    sysInfo.SyohinKubunKeta = TableGateway.FromDBShort(reader, 2);
                    sysInfo.TekiyoKeta = TableGateway.FromDBShort(reader, 3);
                    sysInfo.SyohinKomoku1Gokei = (OnOffType)TableGateway.FromDBShort(reader, 4);
                    sysInfo.SyohinKomoku2Gokei = (OnOffType)TableGateway.FromDBShort(reader, 5);
                    sysInfo.SyohinKomoku3Gokei = (OnOffType)TableGateway.FromDBShort(reader, 6);
                    sysInfo.UriageKomoku1Gokei = (OnOffType)TableGateway.FromDBShort(reader, 7);
                    sysInfo.UriageKomoku2Gokei = (OnOffType)TableGateway.FromDBShort(reader, 8);
                    sysInfo.UriageKomoku3Gokei = (OnOffType)TableGateway.FromDBShort(reader, 9);
                    sysInfo.ShireKomoku1Gokei = (OnOffType)TableGateway.FromDBShort(reader, 10);
                    sysInfo.ShireKomoku2Gokei = (OnOffType)TableGateway.FromDBShort(reader, 11);
                    sysInfo.ShireKomoku3Gokei = (OnOffType)TableGateway.FromDBShort(reader, 12);
                    sysInfo.ShireKubunKeta = TableGateway.FromDBShort(reader, 13);
                }
            }
            using (IDataReader reader = new PelrinixSysInfoZaikoGateway().Select())
            {
                if (reader.Read())
                {
                    // Each integer column is wrapped as IntDate or, for column 3, HourMinute,
                    // whose conversion rules live in those types.
                    sysInfo.ZaiYMDFrom = new IntDate(TableGateway.FromDBInt(reader, 0));
                    sysInfo.ZaiYMDTo = new IntDate(TableGateway.FromDBInt(reader, 1));
                    sysInfo.ZaikoYMDDate = new IntDate(TableGateway.FromDBInt(reader, 2));
                    sysInfo.ZaikoYMDTime = new HourMinute(TableGateway.FromDBInt(reader, 3));
                }
            }
            using (IDataReader reader = new PelrinixSysInfoDensaiGateway().Select())
            {
                if (reader.Read())
                {
                    sysInfo.CompanyNameKana = TableGateway.FromDBString(reader, 0);
                    sysInfo.CompanyTel = TableGateway.FromDBString(reader, 1);
                    sysInfo.DensaiNetUserNo = TableGateway.FromDBString(reader, 2);
                }
            }
            using (IDataReader reader = new PelrinixSysInfoHojinGateway().Select())
            {
                if (reader.Read())
                {
                    // Trailing blanks are trimmed from both numbers, with TrimEnd called directly
                    // on the value read.
                    sysInfo.HojinBango = TableGateway.FromDBString(reader, 0).TrimEnd();
                    sysInfo.JigyosyaBango = TableGateway.FromDBString(reader, 1).TrimEnd();
                }
            }
            // Target is set only after every table has been read, so the returned result holds the
            // fully layered entity.
            result.Target = sysInfo;
            return result;
        }

        /// <summary>会社の呼び名（システム管理情報の列）です。会社が付けていなければ、項目の名称（データ領域に出荷した名称）です。</summary>
        private static string Named(string name, BESysInfo sysInfo, KomokuID id)
        {
            // Worked example: name "" with id Tani returns sysInfo.GetName(Tani), the label loaded
            // from the item-name table, while name "Box" is returned unchanged. Only the length is
            // checked, so a value made of blanks counts as set.
            return name.Length > 0 ? name : sysInfo.GetName(id);
        }
    }
}
