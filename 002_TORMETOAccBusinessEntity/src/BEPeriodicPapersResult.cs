/*
 * Plain serializable containers for the work-table values used to build periodic documents, with
 * the header kept in PeriodicPapers. Each value class pairs a decimal Money with a different key:
 * data id, item number and row kind for A1; item number and row kind for A3; item number for
 * ColNo; data id for Id; and data id with line number for IdLineNo. The constructors set nothing,
 * so every list and GValue stays null until a caller assigns it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 定期提出書類作成用ワークテーブル
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersResult
    {
        /// <summary>ワークテーブル取得用定期提出書類</summary>
        public BEPeriodicPapers PeriodicPapers { get; set; }

        /// <summary>ワークテーブルA1列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueA1> A1List { get; set; }
        
        /// <summary>ワークテーブルA2列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueA1> A2List { get; set; }
        
        /// <summary>ワークテーブルA3列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueA3> A3List { get; set; }
        
        /// <summary>ワークテーブルB1列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueColNo> B1List { get; set; }
        
        /// <summary>ワークテーブルB5列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueId> B5List { get; set; }
        
        /// <summary>ワークテーブルC1列値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueColNo> C1List { get; set; }
        
        /// <summary>ワークテーブルG値</summary>
        public BEPeriodicPapersValueG GValue { get; set; }

        /// <summary>
        /// Leaves all properties null. A2List reuses the A1 value type, so A1 and A2 entries carry
        /// the same fields.
        /// </summary>
        public BEPeriodicPapersResult()
        {
        }
    }
    
    /// <summary>
    /// ワークテーブルA1列値
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueA1
    {
        /// <summary>定期提出書類データID</summary>
        public int PeriodicPapersDataId { get; set; }

        /// <summary>項番</summary>
        public int ItemNumber { get; set; }

        /// <summary>行区分</summary>
        public PeriodicPapersA1RowKind A1RowKind { get; set; }
        
        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>
        /// The constructor sets nothing, so Money starts at 0 and the three key fields at their
        /// defaults until they are assigned.
        /// </summary>
        public BEPeriodicPapersValueA1()
        {
        }
    }
    
    /// <summary>
    /// ワークテーブルA3列値
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueA3
    {
        /// <summary>項番</summary>
        public int ItemNumber { get; set; }

        /// <summary>行区分</summary>
        public PeriodicPapersA3RowKind A3RowKind { get; set; }

        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>
        /// Same as the A1 value but without a data id, so an amount is keyed only by item number
        /// and row kind.
        /// </summary>
        public BEPeriodicPapersValueA3()
        {
        }
    }

    /// <summary>
    /// ワークテーブル一般設定明細列件数金額
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueColNo
    {
        /// <summary>項番</summary>
        public int ItemNumber { get; set; }

        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>
        /// B1List and C1List both use this class, with one amount per item number.
        /// </summary>
        public BEPeriodicPapersValueColNo()
        {
        }
    }

    /// <summary>
    /// ワークテーブル一般設定明細IDごとの金額
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueId
    {
        /// <summary>定期提出書類データID</summary>
        public int PeriodicPapersDataId { get; set; }

        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>
        /// B5List uses this class, with one amount per data id.
        /// </summary>
        public BEPeriodicPapersValueId()
        {
        }
    }

    /// <summary>
    /// ワークテーブル明細IDと行番号ごとの金額
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueIdLineNo
    {
        /// <summary>定期提出書類データID</summary>
        public int PeriodicPapersDataId { get; set; }

        /// <summary>行番号</summary>
        public int LineNumber { get; set; }

        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>
        /// In the shown code, this class is used only inside BEPeriodicPapersValueG, in
        /// ValueIdLineNoList.
        /// </summary>
        public BEPeriodicPapersValueIdLineNo()
        {
        }
    }
    
    /// <summary>
    /// ワークテーブルG値
    /// </summary>
    [Serializable]
    public class BEPeriodicPapersValueG
    {
        /// <summary>定期提出書類G行BE(明細分)</summary>
        public System.Collections.Generic.List<BEPeriodicPapersLineDataG> LineDataGList { get; set; }

        /// <summary>定期提出書類G行ワークテーブルG値</summary>
        public System.Collections.Generic.List<BEPeriodicPapersValueIdLineNo> ValueIdLineNoList { get; set; }
        
        /// <summary>
        /// Both lists start null and must be assigned before items are added or read.
        /// </summary>
        public BEPeriodicPapersValueG()
        {
        }
    }

}
