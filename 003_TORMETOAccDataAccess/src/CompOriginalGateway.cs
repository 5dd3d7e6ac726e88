/*
 * Describes the same "Comp" table to the TableGateway base, with the same constructors, table-name
 * rule and empty key list as CompGateway, but with a column list that ends at CorporateMyNumber
 * and so has neither RegistrationNumber nor FromExemptAccountMode. It declares no Insert, Update
 * or Delete of its own; the base receives only these three properties.
 */
using TORMETO.BaseFramework.DB;
using System;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 会社テーブルアクセサーです。
    /// </summary>
    /// <remarks>
    /// このファイルはジェネレータによって作成されました。
    /// 作成日時：2009/10/05 14:50:21
    /// </remarks>
    internal class CompOriginalGateway : TableGateway
    {
        #region - テーブル名 -

        // テーブル名
        private string m_Table = "Comp";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompOriginalGateway()
            : base()
        {
            // 設定されていない場合はデフォルトのまま
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public CompOriginalGateway(string table)
            : base()
        {
            // 指定されているときは更新
            if (!string.IsNullOrEmpty(table))
            {
                // As in CompGateway, a null or empty name keeps "Comp"; any other string,
                // whitespace included, replaces it for the life of the instance.
                m_Table = table;
            }
        }

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            // Returns the name fixed at construction; m_Table is an instance field, so each
            // gateway keeps its own.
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
            "CorporateMyNumber"
        };

        /// <summary>
        /// カラム
        /// </summary>
        protected override string[] Columns
        {
            // Returns this class's own static array, not a copy: 69 names from "Id" to
            // "CorporateMyNumber", in the same order as the first 69 entries of the CompGateway
            // list, shared by every CompOriginalGateway instance.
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
            // Returns an empty array, so, as in CompGateway, no key column is declared.
            get { return s_Keys; }
        }

        #endregion // - キー -
    }
}
