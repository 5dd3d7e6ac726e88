/*
 * Nested static classes, one per table in alphabetical order, each give the table name as
 * TableName. Some also give column names whose value equals the member name. Maintenance code
 * picks a nested class to get a table's name and the columns in it to look at. The values are
 * plain strings, so a misspelt one would only show up when the SQL runs.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブル名と列名の定数です（config/Acc20/DataArea.catalog のテーブルと同じ）。保守処理がテーブルごとの参照列を選ぶのに使います。
    /// </summary>
    internal static class TableDef
    {
        /// <summary>
        /// Only the table name is given; no column of BankTransfer is listed.
        /// </summary>
        internal static class BankTransfer
        {
            public const string TableName = "BankTransfer";
        }

        /// <summary>
        /// Both BuId and Id are listed, so a caller can choose which of the two columns to match.
        /// </summary>
        internal static class Bu
        {
            public const string TableName = "Bu";
            public const string BuId = "BuId";
            public const string Id = "Id";
        }

        /// <summary>
        /// Only Id is listed besides the table name.
        /// </summary>
        internal static class BuGroup
        {
            public const string TableName = "BuGroup";
            public const string Id = "Id";
        }

        /// <summary>
        /// The one listed column is EntryBuId.
        /// </summary>
        internal static class BuGroupEntry
        {
            public const string TableName = "BuGroupEntry";
            public const string EntryBuId = "EntryBuId";
        }

        /// <summary>
        /// Unlike BusinessAnalysisItemEntry just below, no columns are listed here.
        /// </summary>
        internal static class BusinessAnalysisElementEntry
        {
            public const string TableName = "BusinessAnalysisElementEntry";
        }

        /// <summary>
        /// Lists CyuId and ShoId as a pair; KmkReference uses the same CyuId/ShoId split for its
        /// paired columns.
        /// </summary>
        internal static class BusinessAnalysisItemEntry
        {
            public const string TableName = "BusinessAnalysisItemEntry";
            public const string CyuId = "CyuId";
            public const string ShoId = "ShoId";
        }

        /// <summary>
        /// Only the table name is given for DateZan.
        /// </summary>
        internal static class DateZan
        {
            public const string TableName = "DateZan";
        }

        /// <summary>
        /// Besides Id, two more columns are listed: BankTransferMode and HojoType.
        /// </summary>
        internal static class Hojo
        {
            public const string TableName = "Hojo";
            public const string BankTransferMode = "BankTransferMode";
            public const string HojoType = "HojoType";
            public const string Id = "Id";
        }

        internal static class HojoUnion
        {
            public const string TableName = "HojoUnion";
        }

        /// <summary>
        /// Lists three id columns: HojoId, KmkId and ShoId.
        /// </summary>
        internal static class InTranAdjustedData
        {
            public const string TableName = "InTranAdjustedData";
            public const string HojoId = "HojoId";
            public const string KmkId = "KmkId";
            public const string ShoId = "ShoId";
        }

        internal static class InTranKmk
        {
            public const string TableName = "InTranKmk";
        }

        internal static class InitialBu
        {
            public const string TableName = "InitialBu";
        }

        /// <summary>
        /// Both listed columns start with InsertPosition, one ending in HojoId and the other in
        /// KmkId.
        /// </summary>
        internal static class InventoryEdit
        {
            public const string TableName = "InventoryEdit";
            public const string InsertPositionHojoId = "InsertPositionHojoId";
            public const string InsertPositionKmkId = "InsertPositionKmkId";
        }

        internal static class InventoryEditData
        {
            public const string TableName = "InventoryEditData";
        }

        internal static class JournalErrorMessageEntry
        {
            public const string TableName = "JournalErrorMessageEntry";
        }

        /// <summary>
        /// Columns come in Cr and Dr pairs, each side with a HojoId and a ShoId column.
        /// </summary>
        internal static class JournalPay
        {
            public const string TableName = "JournalPay";
            public const string CrHojoId = "CrHojoId";
            public const string CrShoId = "CrShoId";
            public const string DrHojoId = "DrHojoId";
            public const string DrShoId = "DrShoId";
        }

        /// <summary>
        /// Only the table name is given, even though other tables here list KmkId-style columns.
        /// </summary>
        internal static class Kmk
        {
            public const string TableName = "Kmk";
        }

        /// <summary>
        /// Only HojoId is listed for this table.
        /// </summary>
        internal static class KmkMemo
        {
            public const string TableName = "KmkMemo";
            public const string HojoId = "HojoId";
        }

        /// <summary>
        /// Sixteen columns: HojoId, ConnectionHojoId, a CfAdjustment pair, and Cr and Dr versions
        /// of CfDirect, CfIndirect and Shikin, each split into CyuId and ShoId.
        /// </summary>
        internal static class KmkReference
        {
            public const string TableName = "KmkReference";
            public const string CfAdjustmentCyuId = "CfAdjustmentCyuId";
            public const string CfAdjustmentShoId = "CfAdjustmentShoId";
            public const string ConnectionHojoId = "ConnectionHojoId";
            public const string CrCfDirectCyuId = "CrCfDirectCyuId";
            public const string CrCfDirectShoId = "CrCfDirectShoId";
            public const string CrCfIndirectCyuId = "CrCfIndirectCyuId";
            public const string CrCfIndirectShoId = "CrCfIndirectShoId";
            public const string CrShikinCyuId = "CrShikinCyuId";
            public const string CrShikinShoId = "CrShikinShoId";
            public const string DrCfDirectCyuId = "DrCfDirectCyuId";
            public const string DrCfDirectShoId = "DrCfDirectShoId";
            public const string DrCfIndirectCyuId = "DrCfIndirectCyuId";
            public const string DrCfIndirectShoId = "DrCfIndirectShoId";
            public const string DrShikinCyuId = "DrShikinCyuId";
            public const string DrShikinShoId = "DrShikinShoId";
            public const string HojoId = "HojoId";
        }

        /// <summary>
        /// LockBuId and LockKmkId are listed, each with a Lock prefix before the id name.
        /// </summary>
        internal static class MasterLock
        {
            public const string TableName = "MasterLock";
            public const string LockBuId = "LockBuId";
            public const string LockKmkId = "LockKmkId";
        }

        /// <summary>
        /// This class and every class after it give only TableName, with no column constants.
        /// </summary>
        internal static class MgrGroupEntry
        {
            public const string TableName = "MgrGroupEntry";
        }

        /// <summary>
        /// The six NotesStatement tables are separate classes, each holding just its own name.
        /// </summary>
        internal static class NotesStatementCaption
        {
            public const string TableName = "NotesStatementCaption";
        }

        internal static class NotesStatementClass
        {
            public const string TableName = "NotesStatementClass";
        }

        internal static class NotesStatementData
        {
            public const string TableName = "NotesStatementData";
        }

        internal static class NotesStatementHeader
        {
            public const string TableName = "NotesStatementHeader";
        }

        internal static class NotesStatementHfText
        {
            public const string TableName = "NotesStatementHfText";
        }

        internal static class NotesStatementItem
        {
            public const string TableName = "NotesStatementItem";
        }

        internal static class PastZan
        {
            public const string TableName = "PastZan";
        }

        internal static class PeriodicPapersData
        {
            public const string TableName = "PeriodicPapersData";
        }

        internal static class UkagaiHeader
        {
            public const string TableName = "UkagaiHeader";
        }
    }
}
