/*
 * Describes one row of stamp report data: account, recipient and level IDs, an indent level, and
 * opening, debit, credit and closing amounts. Its shape matches the daily account row. Its
 * extension class offers the same two Join overloads, one filling Kmk alone and one filling Kmk,
 * Cyu and Sho together.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>証憑印データクラスです。
    /// </summary>
    [Serializable]
    public class BEStampReport : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>データ形態
        /// </summary>
        [ToStringParameter]
        public DataType Type { get; set; }
        
        /// <summary>仕訳ロック
        /// </summary>
        [ToStringParameter]
        public bool Lock { get; set; }

        /// <summary>科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }
        
        /// <summary>宛先ID
        /// </summary>
        [ToStringParameter]
        public int CyuId { get; set; }

        /// <summary>出力水準
        /// </summary>
        [ToStringParameter]
        public int ShoId { get; set; }

        /// <summary>科目インデント
        /// </summary>
        [ToStringParameter]
        public IndentCount OutLevel { get; set; }

        /// <summary>前残高
        /// </summary>
        [ToStringParameter]
        public Decimal ZenZan { get; set; }
        
        /// <summary>借方金額
        /// </summary>
        [ToStringParameter]
        public Decimal DrMoney { get; set; }
        
        /// <summary>貸方金額
        /// </summary>
        [ToStringParameter]
        public Decimal CrMoney { get; set; }
        
        /// <summary>残高
        /// </summary>
        [ToStringParameter]
        public Decimal Zan { get; set; }
        
        /// <summary>科目</summary>
        public BEKmk Kmk { get; set; }

        /// <summary>補助</summary>
        public BEHojoSimple Cyu { get; set; }

        /// <summary>補助</summary>
        public BEHojoSimple Sho { get; set; } 

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>証憑印データクラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>証憑印データをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEStampReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい証憑印データクラスを生成して現在の証憑印データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BEStampReport Clone()
        {
            return (BEStampReport)base.Clone();
        }

    }

    public static class BEStampReportExtension
    {
        /// <summary>
        /// Uses one Id-keyed subaccount dictionary for both CyuId and ShoId. A recipient and a
        /// level with the same Id in hojoList therefore collide, and ToDictionary throws
        /// ArgumentException before any row changes. Every row gets all three references set, with
        /// Empty objects for unmatched IDs; for example, KmkId 3, CyuId 7 and ShoId 9, with only
        /// subaccount 7 present, leaves Sho as BEHojoSimple.Empty.
        /// </summary>
        public static void Join(this List<BEStampReport> reportList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk = null;
            BEHojoSimple cyu = null;
            BEHojoSimple sho = null;
            reportList.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                row.Cyu = hojo_D.TryGetValue(row.CyuId, out cyu) ? cyu : BEHojoSimple.Empty;
                row.Sho = hojo_D.TryGetValue(row.ShoId, out sho) ? sho : BEHojoSimple.Empty;
            });
        }
        /// <summary>
        /// Fills only the account reference and does not touch Cyu or Sho. Those two keep whatever
        /// values they had before this call.
        /// </summary>
        public static void Join(this List<BEStampReport> reportList, IList<BEKmk> kmkList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            BEKmk kmk = null;
            reportList.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
            });
        }
    }
}
