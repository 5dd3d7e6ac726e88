/*
 * Reads and writes the company table, named "Comp" unless a constructor is given another non-empty
 * name, by filling in the TableGateway base: Table, Columns and Keys give the base the table name,
 * the column list and an empty key list. Insert and Update take one object per column, wrap each
 * in a named, typed parameter from DatabaseFactory.CreateParameter in the order of s_Columns, and
 * pass the list with InsertCommand or UpdateCommand to ExecuteCommand, returning its int. Delete
 * builds "DELETE FROM" plus TableForArea with no condition and no parameters, so its statement
 * covers every row of that table.
 */
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 会社テーブルアクセサーです。
    /// </summary>
    /// <remarks>
    /// このファイルはジェネレータによって作成されました。
    /// 作成日時：2009/10/05 14:50:21
    /// </remarks>
    internal class CompGateway : TableGateway
    {
        #region - テーブル名 -

        // テーブル名
        private string m_Table = "Comp";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompGateway()
            : base()
        {
            // 設定されていない場合はデフォルトのまま
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public CompGateway(string table)
            : base()
        {
            // 指定されているときは更新
            if (!string.IsNullOrEmpty(table))
            {
                // Only a non-null, non-empty name replaces the default, so new CompGateway(null)
                // and new CompGateway("") both keep "Comp", the same as the parameterless
                // constructor. A whitespace-only name such as " " is not empty and is taken as
                // given. Since only the constructors write m_Table, the name stays fixed for the
                // life of the instance.
                m_Table = table;
            }
        }

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            // Hands the base the name chosen at construction and is the only member here that
            // reads m_Table. Delete builds its statement from TableForArea rather than from this
            // property.
            get { return m_Table; }
        }

        #endregion // - テーブル名 -

        #region - カラム名 -

        // カラム
        private static string[] s_Columns =
        {
            "Id",
            "Code",
            "Kana",
            "Name",
            "FormalName",
            "ZipCode",
            "Address1",
            "Address2",
            "Address1Kana",
            "Address2Kana",
            "Tel",
            "Fax",
            "StartDate",
            "EndDate",
            "Number",
            "KoyomiMode",
            "KmkCodeLength",
            "KmkCodeFillZero",
            "CyuCodeLength",
            "CyuCodeFillZero",
            "ShoCodeLength",
            "ShoCodeFillZero",
            "HojoCodeLength",
            "HojoCodeFillZero",
            "BuManageMode",
            "BuCodeLength",
            "BuGroupCodeLength",
            "JournalNumberMode",
            "JournalNumberAutoMode",
            "JournalNumberCheckMode",
            "AccLayoutPattern",
            "FormalNameOutputMode",
            "JournalLockDate",
            "YosanApprovalMode",
            "YosanApprovalRank",
            "YosanApprovalRank1Level",
            "YosanApprovalRank2Level",
            "YosanApprovalRank3Level",
            "YosanApprovalRank4Level",
            "YosanApprovalRank5Level",
            "JournalApprovalMode",
            "JournalApprovalRank",
            "JournalApprovalRank1Level",
            "JournalApprovalRank2Level",
            "JournalApprovalRank3Level",
            "JournalApprovalRank4Level",
            "JournalApprovalRank5Level",
            "JournalApprovalUserMode",
            "TaxMode",
            "TaxCalcMode",
            "TaxRoundMode",
            "TaxAccountMode",
            "CarryingOverMode",
            "EBookSaveMode",
            "NotDeleteHistoryDays",
            "CombinationMode",
            "Guid",
            "PreviousAreaName",
            "DefaultKmkAttributePattern",
            "ProductType",
            "InitialKmkLevel",
            "DataVersion",
            "Reserve1",
            "Reserve2",
            "Reserve3",
            "UpdateTime",
            "CustomState",
            "SDODataVersion",
            "CorporateMyNumber",
            "RegistrationNumber",
            "FromExemptAccountMode"
        };

        /// <summary>
        /// カラム
        /// </summary>
        protected override string[] Columns
        {
            // Returns the one static array itself, not a copy, so every CompGateway reports the
            // same column list. Its entries line up one to one and in the same order with the
            // parameters Insert and Update add: each name here appears there with an "@" prefix,
            // from "Id" first to "FromExemptAccountMode" last, 71 in all. Adding, removing or
            // reordering a column here without the same change in both parameter lists leaves the
            // three lists out of step.
            get { return s_Columns; }
        }

        #endregion // - カラム名 -

        #region - キー -

        // キー
        private static string[] s_Keys =
        {
        };

        /// <summary>
        /// キー
        /// </summary>
        protected override string[] Keys
        {
            // Returns an empty array, so this class names no key column, even though Id and Guid
            // are among its columns. The same array instance is returned to every caller and every
            // instance.
            get { return s_Keys; }
        }

        #endregion // - キー -

        #region - Insert/Update/Delete句 -

        /// <summary>
        /// 会社データを作成します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="code">会社コード</param>
        /// <param name="kana">会社略称カナ</param>
        /// <param name="name">会社略称名</param>
        /// <param name="formalName">会社正式名称</param>
        /// <param name="zipCode">郵便番号</param>
        /// <param name="address1">住所1</param>
        /// <param name="address2">住所2</param>
        /// <param name="address1Kana">住所1カナ</param>
        /// <param name="address2Kana">住所2カナ</param>
        /// <param name="tel">電話番号</param>
        /// <param name="fax">FAX</param>
        /// <param name="startDate">期首</param>
        /// <param name="endDate">期末</param>
        /// <param name="number">期数</param>
        /// <param name="koyomiMode">カレンダーモード</param>
        /// <param name="kmkCodeLength">科目コード桁数</param>
        /// <param name="kmkCodeFillZero">科目コードゼロ埋め</param>
        /// <param name="cyuCodeLength">中分類コード桁数</param>
        /// <param name="cyuCodeFillZero">中分類コードゼロ埋め</param>
        /// <param name="shoCodeLength">小科目コード桁数</param>
        /// <param name="shoCodeFillZero">小科目コードゼロ埋め</param>
        /// <param name="hojoCodeLength">補助科目コード桁数</param>
        /// <param name="hojoCodeFillZero">補助科目コードゼロ埋め</param>
        /// <param name="buManageMode">部門管理モード</param>
        /// <param name="buCodeLength">部門コード桁数</param>
        /// <param name="buGroupCodeLength">部門グループコード桁数</param>
        /// <param name="journalNumberMode">伝票番号モード</param>
        /// <param name="journalNumberAutoMode">伝票番号自動モード</param>
        /// <param name="journalNumberCheckMode">伝票番号チェックモード</param>
        /// <param name="accLayoutPattern">入力画面レイアウトモード</param>
        /// <param name="formalNameOutputMode">会社正式名称モード</param>
        /// <param name="journalLockDate">伝票ロック年月日</param>
        /// <param name="yosanApprovalMode">予算承認管理モード</param>
        /// <param name="yosanApprovalRank">予算承認者設定レベル</param>
        /// <param name="yosanApprovalRank1Level">予算承認者設定レベル1</param>
        /// <param name="yosanApprovalRank2Level">予算承認者設定レベル2</param>
        /// <param name="yosanApprovalRank3Level">予算承認者設定レベル3</param>
        /// <param name="yosanApprovalRank4Level">予算承認者設定レベル4</param>
        /// <param name="yosanApprovalRank5Level">予算承認者設定レベル5</param>
        /// <param name="journalApprovalMode">仕訳承認管理モード</param>
        /// <param name="journalApprovalRank">仕訳承認者設定レベル</param>
        /// <param name="journalApprovalRank1Level">仕訳承認者設定レベル1</param>
        /// <param name="journalApprovalRank2Level">仕訳承認者設定レベル2</param>
        /// <param name="journalApprovalRank3Level">仕訳承認者設定レベル3</param>
        /// <param name="journalApprovalRank4Level">仕訳承認者設定レベル4</param>
        /// <param name="journalApprovalRank5Level">仕訳承認者設定レベル5</param>
        /// <param name="journalApprovalUserMode">仕訳承認者設定モード</param>
        /// <param name="taxMode">税計算モード</param>
        /// <param name="taxCalcMode">税計算方式</param>
        /// <param name="taxRoundMode">税端数処理</param>
        /// <param name="taxAccountMode">課税区分勘定科目モード</param>
        /// <param name="carryingOverMode">繰越残高計上モード</param>
        /// <param name="eBookSaveMode">電子帳簿保存法対応モード</param>
        /// <param name="notDeleteHistoryDays">削除不可歴日数</param>
        /// <param name="combinationMode">複振使用モード</param>
        /// <param name="guid">ＧＵＩＤ</param>
        /// <param name="previousAreaName">旧領域名</param>
        /// <param name="defaultKmkAttributePattern">科目属性の標準パターン</param>
        /// <param name="productType">商品種別</param>
        /// <param name="initialKmkLevel">初期科目作成レベル</param>
        /// <param name="dataVersion">決済者データバージョン</param>
        /// <param name="reserve1">予備項目1</param>
        /// <param name="reserve2">予備項目2</param>
        /// <param name="reserve3">予備項目3</param>
        /// <param name="updateTime">最終更新日時</param>
        /// <param name="customState">カスタマイズ状態</param>
        /// <param name="sDODataVersion">送信データバージョン</param>
        /// <param name="corporateMyNumber">法人番号</param>
        /// <param name="registrationNumber">登録番号</param>
        /// <param name="fromExemptAccountMode">免税事業者の経過措置適用</param>
        public virtual int Insert(
            object id,
            object code,
            object kana,
            object name,
            object formalName,
            object zipCode,
            object address1,
            object address2,
            object address1Kana,
            object address2Kana,
            object tel,
            object fax,
            object startDate,
            object endDate,
            object number,
            object koyomiMode,
            object kmkCodeLength,
            object kmkCodeFillZero,
            object cyuCodeLength,
            object cyuCodeFillZero,
            object shoCodeLength,
            object shoCodeFillZero,
            object hojoCodeLength,
            object hojoCodeFillZero,
            object buManageMode,
            object buCodeLength,
            object buGroupCodeLength,
            object journalNumberMode,
            object journalNumberAutoMode,
            object journalNumberCheckMode,
            object accLayoutPattern,
            object formalNameOutputMode,
            object journalLockDate,
            object yosanApprovalMode,
            object yosanApprovalRank,
            object yosanApprovalRank1Level,
            object yosanApprovalRank2Level,
            object yosanApprovalRank3Level,
            object yosanApprovalRank4Level,
            object yosanApprovalRank5Level,
            object journalApprovalMode,
            object journalApprovalRank,
            object journalApprovalRank1Level,
            object journalApprovalRank2Level,
            object journalApprovalRank3Level,
            object journalApprovalRank4Level,
            object journalApprovalRank5Level,
            object journalApprovalUserMode,
            object taxMode,
            object taxCalcMode,
            object taxRoundMode,
            object taxAccountMode,
            object carryingOverMode,
            object eBookSaveMode,
            object notDeleteHistoryDays,
            object combinationMode,
            object guid,
            object previousAreaName,
            object defaultKmkAttributePattern,
            object productType,
            object initialKmkLevel,
            object dataVersion,
            object reserve1,
            object reserve2,
            object reserve3,
            object updateTime,
            object customState,
            object sDODataVersion,
            object corporateMyNumber,
            object registrationNumber,
            object fromExemptAccountMode
        )
        {
            // Insert builds one parameter per column in the order of s_Columns, giving each a
            // name, a DbType and, for text and binary columns, a size. The argument values are
            // passed through as object with no check or conversion in this method. The finished
            // list is run with the base's InsertCommand, and the int from ExecuteCommand is
            // returned unchanged.
            List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
            // Id is bound as a 32-bit integer with no size, so it can carry values from
            // -2147483648 to 2147483647; it is the first entry both of s_Columns and of this list.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            // Code is the first sized parameter: StringFixedLength with size 4 declares a
            // fixed-width text column four characters wide, such as "0001", unlike the
            // variable-length String used for Kana and Name below.
            paramList.Add(DatabaseFactory.CreateParameter("@Code", System.Data.DbType.StringFixedLength, 4, code));
            // Kana and Name share the variable-length String type and a size of 40; FormalName two
            // lines down allows 60, so a 50-character name fits the formal name column but exceeds
            // the declared size of these two.
            paramList.Add(DatabaseFactory.CreateParameter("@Kana", System.Data.DbType.String, 40, kana));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@FormalName", System.Data.DbType.String, 60, formalName));
            // ZipCode allows up to 8 characters of variable-length text; a value written as
            // "123-4567" is exactly 8, while the same digits without the hyphen take 7.
            paramList.Add(DatabaseFactory.CreateParameter("@ZipCode", System.Data.DbType.String, 8, zipCode));
            // Address1, Address2, Address1Kana and Address2Kana on this and the next three lines
            // all use String with size 40, so a change to the address width has to be made on all
            // four lines here and on the four matching lines in Update.
            paramList.Add(DatabaseFactory.CreateParameter("@Address1", System.Data.DbType.String, 40, address1));
            paramList.Add(DatabaseFactory.CreateParameter("@Address2", System.Data.DbType.String, 40, address2));
            paramList.Add(DatabaseFactory.CreateParameter("@Address1Kana", System.Data.DbType.String, 40, address1Kana));
            paramList.Add(DatabaseFactory.CreateParameter("@Address2Kana", System.Data.DbType.String, 40, address2Kana));
            // Tel here and Fax on the next line both allow 26 characters of variable-length text.
            paramList.Add(DatabaseFactory.CreateParameter("@Tel", System.Data.DbType.String, 26, tel));
            paramList.Add(DatabaseFactory.CreateParameter("@Fax", System.Data.DbType.String, 26, fax));
            // StartDate and EndDate are bound as Int32 rather than as a date type, so they carry
            // integer values; JournalLockDate further down is bound the same way. UpdateTime is
            // the only parameter in this list bound as DateTime.
            paramList.Add(DatabaseFactory.CreateParameter("@StartDate", System.Data.DbType.Int32, startDate));
            paramList.Add(DatabaseFactory.CreateParameter("@EndDate", System.Data.DbType.Int32, endDate));
            // From Number onward most settings are Int16, which holds -32768 to 32767; a value
            // such as 40000 lies outside that range and cannot be carried by any of these
            // parameters.
            paramList.Add(DatabaseFactory.CreateParameter("@Number", System.Data.DbType.Int16, number));
            paramList.Add(DatabaseFactory.CreateParameter("@KoyomiMode", System.Data.DbType.Int16, koyomiMode));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkCodeLength", System.Data.DbType.Int16, kmkCodeLength));
            // Each code-length setting is followed by its FillZero setting for the same code kind,
            // in the pairs Kmk, Cyu, Sho and Hojo, all as Int16; the pairs stay adjacent here, in
            // Update and in s_Columns.
            paramList.Add(DatabaseFactory.CreateParameter("@KmkCodeFillZero", System.Data.DbType.Int16, kmkCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@CyuCodeLength", System.Data.DbType.Int16, cyuCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@CyuCodeFillZero", System.Data.DbType.Int16, cyuCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoCodeLength", System.Data.DbType.Int16, shoCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoCodeFillZero", System.Data.DbType.Int16, shoCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoCodeLength", System.Data.DbType.Int16, hojoCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoCodeFillZero", System.Data.DbType.Int16, hojoCodeFillZero));
            // BuManageMode, BuCodeLength and BuGroupCodeLength are three Int16 settings bound
            // together; unlike the Kmk, Cyu, Sho and Hojo lengths above, the Bu lengths have no
            // FillZero partner.
            paramList.Add(DatabaseFactory.CreateParameter("@BuManageMode", System.Data.DbType.Int16, buManageMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuCodeLength", System.Data.DbType.Int16, buCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@BuGroupCodeLength", System.Data.DbType.Int16, buGroupCodeLength));
            // The three JournalNumber settings are Int16 values bound in the order Mode, AutoMode,
            // CheckMode, matching their order in s_Columns.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberMode", System.Data.DbType.Int16, journalNumberMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberAutoMode", System.Data.DbType.Int16, journalNumberAutoMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberCheckMode", System.Data.DbType.Int16, journalNumberCheckMode));
            paramList.Add(DatabaseFactory.CreateParameter("@AccLayoutPattern", System.Data.DbType.Int16, accLayoutPattern));
            paramList.Add(DatabaseFactory.CreateParameter("@FormalNameOutputMode", System.Data.DbType.Int16, formalNameOutputMode));
            // JournalLockDate, like StartDate and EndDate, is an Int32 and not a DateTime, so its
            // value is an integer within the 32-bit range.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalLockDate", System.Data.DbType.Int32, journalLockDate));
            // The budget approval block is a mode, a rank and five per-rank level values, all
            // Int16; the journal approval block below repeats the same shape and adds
            // JournalApprovalUserMode at its end.
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalMode", System.Data.DbType.Int16, yosanApprovalMode));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank", System.Data.DbType.Int16, yosanApprovalRank));
            // Rank1Level to Rank5Level are five fixed parameters; nothing here derives how many of
            // them apply from YosanApprovalRank, so all five are bound on every call whatever the
            // rank value is.
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank1Level", System.Data.DbType.Int16, yosanApprovalRank1Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank2Level", System.Data.DbType.Int16, yosanApprovalRank2Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank3Level", System.Data.DbType.Int16, yosanApprovalRank3Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank4Level", System.Data.DbType.Int16, yosanApprovalRank4Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank5Level", System.Data.DbType.Int16, yosanApprovalRank5Level));
            // The journal approval block mirrors the budget one: JournalApprovalMode,
            // JournalApprovalRank, then five level values, each Int16.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalMode", System.Data.DbType.Int16, journalApprovalMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank", System.Data.DbType.Int16, journalApprovalRank));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank1Level", System.Data.DbType.Int16, journalApprovalRank1Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank2Level", System.Data.DbType.Int16, journalApprovalRank2Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank3Level", System.Data.DbType.Int16, journalApprovalRank3Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank4Level", System.Data.DbType.Int16, journalApprovalRank4Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank5Level", System.Data.DbType.Int16, journalApprovalRank5Level));
            // JournalApprovalUserMode closes the approval settings and has no counterpart in the
            // budget approval block.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalUserMode", System.Data.DbType.Int16, journalApprovalUserMode));
            // The four tax settings TaxMode, TaxCalcMode, TaxRoundMode and TaxAccountMode are
            // Int16 values bound in that order.
            paramList.Add(DatabaseFactory.CreateParameter("@TaxMode", System.Data.DbType.Int16, taxMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", System.Data.DbType.Int16, taxCalcMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxRoundMode", System.Data.DbType.Int16, taxRoundMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxAccountMode", System.Data.DbType.Int16, taxAccountMode));
            paramList.Add(DatabaseFactory.CreateParameter("@CarryingOverMode", System.Data.DbType.Int16, carryingOverMode));
            paramList.Add(DatabaseFactory.CreateParameter("@EBookSaveMode", System.Data.DbType.Int16, eBookSaveMode));
            // NotDeleteHistoryDays is an Int16, so the largest day count it can carry is 32767,
            // and a negative count is within the type's range as well.
            paramList.Add(DatabaseFactory.CreateParameter("@NotDeleteHistoryDays", System.Data.DbType.Int16, notDeleteHistoryDays));
            paramList.Add(DatabaseFactory.CreateParameter("@CombinationMode", System.Data.DbType.Int16, combinationMode));
            // Guid is bound as Binary with size 16, which equals the byte length of a System.Guid;
            // Guid.ToByteArray(), for example, returns exactly 16 bytes.
            paramList.Add(DatabaseFactory.CreateParameter("@Guid", System.Data.DbType.Binary, 16, guid));
            // PreviousAreaName allows up to 20 characters of variable-length text.
            paramList.Add(DatabaseFactory.CreateParameter("@PreviousAreaName", System.Data.DbType.String, 20, previousAreaName));
            // DefaultKmkAttributePattern is one of the few Int32 settings among mostly Int16 ones;
            // the other Int32 parameters are Id, StartDate, EndDate, JournalLockDate and Reserve1
            // to Reserve3.
            paramList.Add(DatabaseFactory.CreateParameter("@DefaultKmkAttributePattern", System.Data.DbType.Int32, defaultKmkAttributePattern));
            paramList.Add(DatabaseFactory.CreateParameter("@ProductType", System.Data.DbType.Int16, productType));
            paramList.Add(DatabaseFactory.CreateParameter("@InitialKmkLevel", System.Data.DbType.Int16, initialKmkLevel));
            // DataVersion is fixed-width text of 10 characters, while SDODataVersion further down
            // is variable-length text of up to 20, so the two version columns differ in both type
            // and width.
            paramList.Add(DatabaseFactory.CreateParameter("@DataVersion", System.Data.DbType.StringFixedLength, 10, dataVersion));
            // Reserve1 to Reserve3 are Int32 values bound like every other column; since the
            // method parameters are positional and not optional, each call still needs an argument
            // for all three.
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", System.Data.DbType.Int32, reserve1));
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", System.Data.DbType.Int32, reserve2));
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", System.Data.DbType.Int32, reserve3));
            // UpdateTime is taken from the caller like any other value; nothing in this method
            // fills it with the current time.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, updateTime));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomState", System.Data.DbType.Int16, customState));
            // SDODataVersion uses variable-length String with size 20, the same width as
            // PreviousAreaName.
            paramList.Add(DatabaseFactory.CreateParameter("@SDODataVersion", System.Data.DbType.String, 20, sDODataVersion));
            // CorporateMyNumber is fixed-width text of 13 characters, and RegistrationNumber on
            // the next line is fixed-width text of 14, one character wider.
            paramList.Add(DatabaseFactory.CreateParameter("@CorporateMyNumber", System.Data.DbType.StringFixedLength, 13, corporateMyNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", System.Data.DbType.StringFixedLength, 14, registrationNumber));
            // FromExemptAccountMode is the last column in s_Columns and the last parameter here,
            // so a column appended to the table would go after it in s_Columns, in this list and
            // in Update's.
            paramList.Add(DatabaseFactory.CreateParameter("@FromExemptAccountMode", System.Data.DbType.Int16, fromExemptAccountMode));

            // Insert文の実行
            return ExecuteCommand(InsertCommand, paramList);
        }

        /// <summary>
        /// 会社データを更新します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="code">会社コード</param>
        /// <param name="kana">会社略称カナ</param>
        /// <param name="name">会社略称名</param>
        /// <param name="formalName">会社正式名称</param>
        /// <param name="zipCode">郵便番号</param>
        /// <param name="address1">住所1</param>
        /// <param name="address2">住所2</param>
        /// <param name="address1Kana">住所1カナ</param>
        /// <param name="address2Kana">住所2カナ</param>
        /// <param name="tel">電話番号</param>
        /// <param name="fax">FAX</param>
        /// <param name="startDate">期首</param>
        /// <param name="endDate">期末</param>
        /// <param name="number">期数</param>
        /// <param name="koyomiMode">カレンダーモード</param>
        /// <param name="kmkCodeLength">科目コード桁数</param>
        /// <param name="kmkCodeFillZero">科目コードゼロ埋め</param>
        /// <param name="cyuCodeLength">中分類コード桁数</param>
        /// <param name="cyuCodeFillZero">中分類コードゼロ埋め</param>
        /// <param name="shoCodeLength">小科目コード桁数</param>
        /// <param name="shoCodeFillZero">小科目コードゼロ埋め</param>
        /// <param name="hojoCodeLength">補助科目コード桁数</param>
        /// <param name="hojoCodeFillZero">補助科目コードゼロ埋め</param>
        /// <param name="buManageMode">部門管理モード</param>
        /// <param name="buCodeLength">部門コード桁数</param>
        /// <param name="buGroupCodeLength">部門グループコード桁数</param>
        /// <param name="journalNumberMode">伝票番号モード</param>
        /// <param name="journalNumberAutoMode">伝票番号自動モード</param>
        /// <param name="journalNumberCheckMode">伝票番号チェックモード</param>
        /// <param name="accLayoutPattern">入力画面レイアウトモード</param>
        /// <param name="formalNameOutputMode">会社正式名称モード</param>
        /// <param name="journalLockDate">伝票ロック年月日</param>
        /// <param name="yosanApprovalMode">予算承認管理モード</param>
        /// <param name="yosanApprovalRank">予算承認者設定レベル</param>
        /// <param name="yosanApprovalRank1Level">予算承認者設定レベル1</param>
        /// <param name="yosanApprovalRank2Level">予算承認者設定レベル2</param>
        /// <param name="yosanApprovalRank3Level">予算承認者設定レベル3</param>
        /// <param name="yosanApprovalRank4Level">予算承認者設定レベル4</param>
        /// <param name="yosanApprovalRank5Level">予算承認者設定レベル5</param>
        /// <param name="journalApprovalMode">仕訳承認管理モード</param>
        /// <param name="journalApprovalRank">仕訳承認者設定レベル</param>
        /// <param name="journalApprovalRank1Level">仕訳承認者設定レベル1</param>
        /// <param name="journalApprovalRank2Level">仕訳承認者設定レベル2</param>
        /// <param name="journalApprovalRank3Level">仕訳承認者設定レベル3</param>
        /// <param name="journalApprovalRank4Level">仕訳承認者設定レベル4</param>
        /// <param name="journalApprovalRank5Level">仕訳承認者設定レベル5</param>
        /// <param name="journalApprovalUserMode">仕訳承認者設定モード</param>
        /// <param name="taxMode">税計算モード</param>
        /// <param name="taxCalcMode">税計算方式</param>
        /// <param name="taxRoundMode">税端数処理</param>
        /// <param name="taxAccountMode">課税区分勘定科目モード</param>
        /// <param name="carryingOverMode">繰越残高計上モード</param>
        /// <param name="eBookSaveMode">電子帳簿保存法対応モード</param>
        /// <param name="notDeleteHistoryDays">削除不可歴日数</param>
        /// <param name="combinationMode">複振使用モード</param>
        /// <param name="guid">ＧＵＩＤ</param>
        /// <param name="previousAreaName">旧領域名</param>
        /// <param name="defaultKmkAttributePattern">科目属性の標準パターン</param>
        /// <param name="productType">商品種別</param>
        /// <param name="initialKmkLevel">初期科目作成レベル</param>
        /// <param name="dataVersion">決済者データバージョン</param>
        /// <param name="reserve1">予備項目1</param>
        /// <param name="reserve2">予備項目2</param>
        /// <param name="reserve3">予備項目3</param>
        /// <param name="updateTime">最終更新日時</param>
        /// <param name="customState">カスタマイズ状態</param>
        /// <param name="sDODataVersion">送信データバージョン</param>
        /// <param name="corporateMyNumber">法人番号</param>
        /// <param name="registrationNumber">登録番号</param>
        /// <param name="fromExemptAccountMode">免税事業者の経過措置適用</param>
        public virtual int Update(
            object id,
            object code,
            object kana,
            object name,
            object formalName,
            object zipCode,
            object address1,
            object address2,
            object address1Kana,
            object address2Kana,
            object tel,
            object fax,
            object startDate,
            object endDate,
            object number,
            object koyomiMode,
            object kmkCodeLength,
            object kmkCodeFillZero,
            object cyuCodeLength,
            object cyuCodeFillZero,
            object shoCodeLength,
            object shoCodeFillZero,
            object hojoCodeLength,
            object hojoCodeFillZero,
            object buManageMode,
            object buCodeLength,
            object buGroupCodeLength,
            object journalNumberMode,
            object journalNumberAutoMode,
            object journalNumberCheckMode,
            object accLayoutPattern,
            object formalNameOutputMode,
            object journalLockDate,
            object yosanApprovalMode,
            object yosanApprovalRank,
            object yosanApprovalRank1Level,
            object yosanApprovalRank2Level,
            object yosanApprovalRank3Level,
            object yosanApprovalRank4Level,
            object yosanApprovalRank5Level,
            object journalApprovalMode,
            object journalApprovalRank,
            object journalApprovalRank1Level,
            object journalApprovalRank2Level,
            object journalApprovalRank3Level,
            object journalApprovalRank4Level,
            object journalApprovalRank5Level,
            object journalApprovalUserMode,
            object taxMode,
            object taxCalcMode,
            object taxRoundMode,
            object taxAccountMode,
            object carryingOverMode,
            object eBookSaveMode,
            object notDeleteHistoryDays,
            object combinationMode,
            object guid,
            object previousAreaName,
            object defaultKmkAttributePattern,
            object productType,
            object initialKmkLevel,
            object dataVersion,
            object reserve1,
            object reserve2,
            object reserve3,
            object updateTime,
            object customState,
            object sDODataVersion,
            object corporateMyNumber,
            object registrationNumber,
            object fromExemptAccountMode
        )
        {
            // Update builds a list identical to Insert's, with the same names, DbTypes, sizes and
            // order; only the command handed to ExecuteCommand differs, UpdateCommand instead of
            // InsertCommand. Because the list is written out twice, a type or size change on one
            // line has to be repeated on the matching line of the other method.
            List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
            // Id is bound exactly as in Insert, as an Int32 with no size, and comes first as it
            // does in s_Columns.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            // Code keeps the fixed width of 4 used in Insert; a five-character code such as
            // "00001" exceeds the declared size in both methods alike.
            paramList.Add(DatabaseFactory.CreateParameter("@Code", System.Data.DbType.StringFixedLength, 4, code));
            paramList.Add(DatabaseFactory.CreateParameter("@Kana", System.Data.DbType.String, 40, kana));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 40, name));
            // FormalName stays at 60 characters here, wider than Kana and Name at 40, matching
            // Insert.
            paramList.Add(DatabaseFactory.CreateParameter("@FormalName", System.Data.DbType.String, 60, formalName));
            paramList.Add(DatabaseFactory.CreateParameter("@ZipCode", System.Data.DbType.String, 8, zipCode));
            paramList.Add(DatabaseFactory.CreateParameter("@Address1", System.Data.DbType.String, 40, address1));
            paramList.Add(DatabaseFactory.CreateParameter("@Address2", System.Data.DbType.String, 40, address2));
            paramList.Add(DatabaseFactory.CreateParameter("@Address1Kana", System.Data.DbType.String, 40, address1Kana));
            paramList.Add(DatabaseFactory.CreateParameter("@Address2Kana", System.Data.DbType.String, 40, address2Kana));
            paramList.Add(DatabaseFactory.CreateParameter("@Tel", System.Data.DbType.String, 26, tel));
            paramList.Add(DatabaseFactory.CreateParameter("@Fax", System.Data.DbType.String, 26, fax));
            // StartDate and EndDate remain Int32 here as in Insert, and JournalLockDate below is
            // bound the same way.
            paramList.Add(DatabaseFactory.CreateParameter("@StartDate", System.Data.DbType.Int32, startDate));
            paramList.Add(DatabaseFactory.CreateParameter("@EndDate", System.Data.DbType.Int32, endDate));
            paramList.Add(DatabaseFactory.CreateParameter("@Number", System.Data.DbType.Int16, number));
            paramList.Add(DatabaseFactory.CreateParameter("@KoyomiMode", System.Data.DbType.Int16, koyomiMode));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkCodeLength", System.Data.DbType.Int16, kmkCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkCodeFillZero", System.Data.DbType.Int16, kmkCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@CyuCodeLength", System.Data.DbType.Int16, cyuCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@CyuCodeFillZero", System.Data.DbType.Int16, cyuCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoCodeLength", System.Data.DbType.Int16, shoCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoCodeFillZero", System.Data.DbType.Int16, shoCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoCodeLength", System.Data.DbType.Int16, hojoCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoCodeFillZero", System.Data.DbType.Int16, hojoCodeFillZero));
            paramList.Add(DatabaseFactory.CreateParameter("@BuManageMode", System.Data.DbType.Int16, buManageMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuCodeLength", System.Data.DbType.Int16, buCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@BuGroupCodeLength", System.Data.DbType.Int16, buGroupCodeLength));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberMode", System.Data.DbType.Int16, journalNumberMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberAutoMode", System.Data.DbType.Int16, journalNumberAutoMode));
            // The JournalNumber settings keep the order Mode, AutoMode, CheckMode as in Insert.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalNumberCheckMode", System.Data.DbType.Int16, journalNumberCheckMode));
            paramList.Add(DatabaseFactory.CreateParameter("@AccLayoutPattern", System.Data.DbType.Int16, accLayoutPattern));
            paramList.Add(DatabaseFactory.CreateParameter("@FormalNameOutputMode", System.Data.DbType.Int16, formalNameOutputMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalLockDate", System.Data.DbType.Int32, journalLockDate));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalMode", System.Data.DbType.Int16, yosanApprovalMode));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank", System.Data.DbType.Int16, yosanApprovalRank));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank1Level", System.Data.DbType.Int16, yosanApprovalRank1Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank2Level", System.Data.DbType.Int16, yosanApprovalRank2Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank3Level", System.Data.DbType.Int16, yosanApprovalRank3Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank4Level", System.Data.DbType.Int16, yosanApprovalRank4Level));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRank5Level", System.Data.DbType.Int16, yosanApprovalRank5Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalMode", System.Data.DbType.Int16, journalApprovalMode));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank", System.Data.DbType.Int16, journalApprovalRank));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank1Level", System.Data.DbType.Int16, journalApprovalRank1Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank2Level", System.Data.DbType.Int16, journalApprovalRank2Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank3Level", System.Data.DbType.Int16, journalApprovalRank3Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank4Level", System.Data.DbType.Int16, journalApprovalRank4Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalRank5Level", System.Data.DbType.Int16, journalApprovalRank5Level));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalApprovalUserMode", System.Data.DbType.Int16, journalApprovalUserMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxMode", System.Data.DbType.Int16, taxMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", System.Data.DbType.Int16, taxCalcMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxRoundMode", System.Data.DbType.Int16, taxRoundMode));
            paramList.Add(DatabaseFactory.CreateParameter("@TaxAccountMode", System.Data.DbType.Int16, taxAccountMode));
            paramList.Add(DatabaseFactory.CreateParameter("@CarryingOverMode", System.Data.DbType.Int16, carryingOverMode));
            paramList.Add(DatabaseFactory.CreateParameter("@EBookSaveMode", System.Data.DbType.Int16, eBookSaveMode));
            paramList.Add(DatabaseFactory.CreateParameter("@NotDeleteHistoryDays", System.Data.DbType.Int16, notDeleteHistoryDays));
            paramList.Add(DatabaseFactory.CreateParameter("@CombinationMode", System.Data.DbType.Int16, combinationMode));
            // Guid keeps Binary with size 16 here, the same as in Insert.
            paramList.Add(DatabaseFactory.CreateParameter("@Guid", System.Data.DbType.Binary, 16, guid));
            paramList.Add(DatabaseFactory.CreateParameter("@PreviousAreaName", System.Data.DbType.String, 20, previousAreaName));
            paramList.Add(DatabaseFactory.CreateParameter("@DefaultKmkAttributePattern", System.Data.DbType.Int32, defaultKmkAttributePattern));
            paramList.Add(DatabaseFactory.CreateParameter("@ProductType", System.Data.DbType.Int16, productType));
            paramList.Add(DatabaseFactory.CreateParameter("@InitialKmkLevel", System.Data.DbType.Int16, initialKmkLevel));
            // DataVersion remains fixed-width text of 10 characters, matching the Insert binding.
            paramList.Add(DatabaseFactory.CreateParameter("@DataVersion", System.Data.DbType.StringFixedLength, 10, dataVersion));
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", System.Data.DbType.Int32, reserve1));
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", System.Data.DbType.Int32, reserve2));
            paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", System.Data.DbType.Int32, reserve3));
            // UpdateTime is again the caller's value; a new update time is not computed in this
            // method.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, updateTime));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomState", System.Data.DbType.Int16, customState));
            paramList.Add(DatabaseFactory.CreateParameter("@SDODataVersion", System.Data.DbType.String, 20, sDODataVersion));
            // CorporateMyNumber stays fixed-width 13 and RegistrationNumber on the next line
            // fixed-width 14, as in Insert.
            paramList.Add(DatabaseFactory.CreateParameter("@CorporateMyNumber", System.Data.DbType.StringFixedLength, 13, corporateMyNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", System.Data.DbType.StringFixedLength, 14, registrationNumber));
            // The last parameter mirrors Insert; with it the list is complete and goes with
            // UpdateCommand to ExecuteCommand, whose int result is returned.
            paramList.Add(DatabaseFactory.CreateParameter("@FromExemptAccountMode", System.Data.DbType.Int16, fromExemptAccountMode));

            // Update文の実行
            return ExecuteCommand(UpdateCommand, paramList);
        }

        /// <summary>
        /// 会社データを削除します。
        /// </summary>
        public virtual int Delete()
        {
            // パラメータリスト
            List<System.Data.IDbDataParameter> paramList = new List<System.Data.IDbDataParameter>();
            // クエリー文を作る
            StringBuilder query = new StringBuilder("DELETE FROM " + TableForArea);

            // Delete文の実行
            return ExecuteCommand(query, paramList);
        }

        #endregion // - Insert/Update/Delete句 -
    }
}
