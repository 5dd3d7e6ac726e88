/*
 * One gateway class serves many small master tables. Each static factory builds an instance with a
 * table name, the columns to read and the key columns, and the base TableGateway works from those
 * through the overrides. Select then reads the chosen columns in key order, optionally filtered by
 * column-value pairs. The key array therefore decides both row identity for the base class and the
 * sort order of every Select.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 参照画面（PelrinixRefController）が読むマスター（得意先・商品・区分・部門・担当者・部門グループ・締日・口座・
    /// 直送先・プロジェクト・製品）のゲートウェイです。テーブルと列はマスターごとに名前の定数で渡します。
    /// </summary>
    public class PelrinixMasterGateway : TableGateway
    {
        /// <summary>
        /// Set once in the constructor and returned by the overrides; the arrays passed in are kept
        /// by reference.
        /// </summary>
        private readonly string m_Table;
        private readonly string[] m_Columns;
        private readonly string[] m_Keys;

        /// <summary>コンストラクタ</summary>
        /// <param name="table">テーブル名</param>
        /// <param name="columns">列（読む順）</param>
        /// <param name="keys">主キー（並べる順）</param>
        public PelrinixMasterGateway(string table, string[] columns, string[] keys)
        {
            // Column order here becomes the column order of the reader, so callers read fields by
            // these positions.
            this.m_Table = table;
            this.m_Columns = columns;
            this.m_Keys = keys;
        }

        protected override string Table { get { return this.m_Table; } }

        protected override string[] Columns { get { return this.m_Columns; } }

        protected override string[] Keys { get { return this.m_Keys; } }

        /// <summary>得意先マスター（コード、名称１、名称２）</summary>
        public static PelrinixMasterGateway Tokuisaki()
        {
            // Each factory call returns a new instance with fresh arrays, so instances share no
            // state.
            return new PelrinixMasterGateway("PelrinixTokuisaki", new[] { "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2" }, new[] { "TokuisakiCode" });
        }

        /// <summary>得意先マスターの帳票のキーになる属性（コード、名称１、名称２、請求先、得意先区分１～５、主部門、主担当者）</summary>
        public static PelrinixMasterGateway TokuisakiZokusei()
        {
            // Reads the same customer table as Tokuisaki, with extra attribute columns; both key
            // on TokuisakiCode.
            return new PelrinixMasterGateway("PelrinixTokuisaki", new[] { "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2", "SeikyusakiCode",
                "TokuisakiKubun1", "TokuisakiKubun2", "TokuisakiKubun3", "TokuisakiKubun4", "TokuisakiKubun5", "SyuBumon", "SyuTantosya" }, new[] { "TokuisakiCode" });
        }

        /// <summary>仕入先マスターの帳票のキーになる属性（コード、名称１、名称２、支払先、仕入先区分１～５、主部門、主担当者）</summary>
        public static PelrinixMasterGateway ShiresakiZokusei()
        {
            return new PelrinixMasterGateway("PelrinixShiresaki", new[] { "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "ShiharaisakiCode",
                "ShiresakiKubun1", "ShiresakiKubun2", "ShiresakiKubun3", "ShiresakiKubun4", "ShiresakiKubun5", "SyuBumon", "SyuTantosya" }, new[] { "ShiresakiCode" });
        }

        /// <summary>商品マスターの帳票のキーになる属性（コード、名称、名称２、規格・型番、色、サイズ、商品区分１～５、主仕入先）</summary>
        public static PelrinixMasterGateway SyohinZokusei()
        {
            return new PelrinixMasterGateway("PelrinixSyohin", new[] { "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size",
                "SyohinKubun1", "SyohinKubun2", "SyohinKubun3", "SyohinKubun4", "SyohinKubun5", "SyuShiresaki" }, new[] { "SyohinCode" });
        }

        /// <summary>部門グループに属する部門（部門グループID、部門コード）</summary>
        public static PelrinixMasterGateway BumonGroupBumon()
        {
            // Both columns form the key, so Select orders by group and then by department code.
            return new PelrinixMasterGateway("PelrinixBumonGroupBumon", new[] { "BumonGroupId", "BumonCode" }, new[] { "BumonGroupId", "BumonCode" });
        }

        /// <summary>商品マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Syohin()
        {
            return new PelrinixMasterGateway("PelrinixSyohin", new[] { "SyohinCode", "SyohinMei" }, new[] { "SyohinCode" });
        }

        /// <summary>仕入先（支払先）マスター（コード、名称１、名称２）</summary>
        public static PelrinixMasterGateway Shiresaki()
        {
            return new PelrinixMasterGateway("PelrinixShiresaki", new[] { "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2" }, new[] { "ShiresakiCode" });
        }

        /// <summary>区分マスター（区分の種類、コード、名称）</summary>
        public static PelrinixMasterGateway Ems()
        {
            // EmsId plus Kbn is the key, so Select lists codes grouped by EmsId; passing an EmsId
            // condition narrows the result to one kind.
            return new PelrinixMasterGateway("PelrinixEms", new[] { "EmsId", "Kbn", "Name" }, new[] { "EmsId", "Kbn" });
        }

        /// <summary>部門マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Emsb()
        {
            // Emsb and Emst share the Kbn/Name layout and differ only in table name.
            return new PelrinixMasterGateway("PelrinixEmsb", new[] { "Kbn", "Name" }, new[] { "Kbn" });
        }

        /// <summary>担当者マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Emst()
        {
            return new PelrinixMasterGateway("PelrinixEmst", new[] { "Kbn", "Name" }, new[] { "Kbn" });
        }

        /// <summary>部門グループマスター（ID、コード、名称）</summary>
        public static PelrinixMasterGateway BumonGroup()
        {
            // Id is read but only Code is the key, so Select orders by Code.
            return new PelrinixMasterGateway("PelrinixBumonGroup", new[] { "Id", "Code", "Name" }, new[] { "Code" });
        }

        /// <summary>締日マスター（業務、締日、名称）</summary>
        public static PelrinixMasterGateway Shimebi()
        {
            return new PelrinixMasterGateway("PelrinixShimebi", new[] { "Sys", "Smb", "Name" }, new[] { "Sys", "Smb" });
        }

        /// <summary>締日の履歴（業務、締日、期間の開始日、終了日）</summary>
        public static PelrinixMasterGateway ShimebiRireki()
        {
            // DateFrom in the key orders the periods of each Sys/Smb pair by their start.
            return new PelrinixMasterGateway("PelrinixShimebiRireki", new[] { "Sys", "Smb", "DateFrom", "DateTo" }, new[] { "Sys", "Smb", "DateFrom" });
        }

        /// <summary>口座マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Koza()
        {
            return new PelrinixMasterGateway("PelrinixKoza", new[] { "KozaCode", "KozaMei" }, new[] { "KozaCode" });
        }

        /// <summary>直送先マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Chokusosaki()
        {
            return new PelrinixMasterGateway("PelrinixChokusosaki", new[] { "ChokusosakiCode", "ChokusosakiMei" }, new[] { "ChokusosakiCode" });
        }

        /// <summary>プロジェクトマスター（コード、名称）</summary>
        public static PelrinixMasterGateway Project()
        {
            return new PelrinixMasterGateway("PelrinixProject", new[] { "ProjectCode", "ProjectMei" }, new[] { "ProjectCode" });
        }

        /// <summary>製品マスター（コード、名称）</summary>
        public static PelrinixMasterGateway Seihin()
        {
            return new PelrinixMasterGateway("PelrinixSeihin", new[] { "SeihinCode", "SeihinMei" }, new[] { "SeihinCode" });
        }

        /// <summary>
        /// 行を主キーの順に読みます。条件の列を渡すと、その列が値に等しい行だけを読みます。
        /// </summary>
        /// <param name="conditions">条件（列名と値。なければ全件）</param>
        public virtual IDataReader Select(params KeyValuePair<string, object>[] conditions)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Conditions are appended to the base select-all text, one per pair, in argument
            // order.
            StringBuilder query = base.SelectAllQuery;
            for (int i = 0; i < conditions.Length; i++)
            {
                // The first pair opens the WHERE clause and later ones join with AND; with no
                // pairs, every row is read.
                query.Append(i == 0 ? " WHERE " : " AND ");
                // The key is written into the SQL text as given, so it must be a column name of
                // this table; only the value is passed as a parameter, as @P0, @P1 and so on.
                query.Append(conditions[i].Key + " = @P" + i);
                // The DbType follows the value's runtime type: short gives Int16, int gives Int32,
                // and any other value is declared as String.
                prms.Add(DatabaseFactory.CreateParameter("@P" + i, conditions[i].Value is short ? DbType.Int16 : conditions[i].Value is int ? DbType.Int32 : DbType.String, conditions[i].Value));
            }
            // Sorting uses m_Keys in array order, for example "ORDER BY Sys, Smb, DateFrom" for
            // ShimebiRireki.
            query.Append(" ORDER BY " + string.Join(", ", this.m_Keys));
            return base.ExecuteReader(query, prms);
        }
    }
}
