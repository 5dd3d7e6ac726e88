/*
 * Holds one row per Hojo ID with a DataType and a decimal balance, plus an extension method that
 * attaches the matching BEHojo object to each row. Join builds an Id lookup from the given list
 * once and then fills each row's Hojo in place, so each row costs one dictionary hit rather than a
 * scan.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助科目別 明細表の表示対象となる補助科目エンティティ
    /// </summary>
    [Serializable]
    public class BEKmkDetailedStatement : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 補助科目残一覧での表示対象種別
        /// </summary>
        [ToStringParameter]
        public DataType DataType { get; set; }
        /// <summary>
        /// 対象補助科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }
        /// <summary>
        /// 残高
        /// </summary>
        [ToStringParameter]
        public decimal Zan { get; set; }
        /// <summary>
        /// 補助科目
        /// </summary>
        public BEHojo Hojo { get; set; }

        public string GetInvalidMessage()
        {
            return string.Empty;
        }
        public bool Validate()
        {
            // Always true; no field is checked.
            return true;
        }
        public void CopyTo(BEKmkDetailedStatement obj)
        {
            base.CopyTo(obj);
        }
        public BEKmkDetailedStatement Clone()
        {
            return (BEKmkDetailedStatement)base.Clone();
        }

    }

    /// <summary>
    /// 補助科目別 明細表の表示対象となる補助科目エンティティ拡張メソッド
    /// </summary>
    public static class BEKmkDetailedStatementExtension
    {
        public static void Join(this List<BEKmkDetailedStatement> reportList,IList<BEHojo> hojoList)
        {
            // ToDictionary throws ArgumentException if two BEHojo entries share an Id, and
            // ArgumentNullException if hojoList is null, so the list must hold each Id at most
            // once.
            Dictionary<int, BEHojo> hojo_D = hojoList.ToDictionary(k => k.Id);
            BEHojo hojo = null;

            reportList.ForEach(row =>
            {
                // Rows whose HojoId has no match get BEHojo.Empty instead of null. Example: with
                // hojoList Ids 5 and 7, a row with HojoId 9 gets BEHojo.Empty and a row with 7
                // gets the Id 7 object.
                row.Hojo = hojo_D.TryGetValue(row.HojoId, out  hojo) ? hojo : BEHojo.Empty;
            });
        }
    }
}
