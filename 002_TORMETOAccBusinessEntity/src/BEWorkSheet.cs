/*
 * Defines the work sheet result row, a trial balance row whose amounts are keyed by
 * WorkSheetMoneyType, and an extension that attaches account and sub-account entities to a
 * sequence of such rows by ID. The row always validates and never reports a message, and
 * ItemDictionary has no initializer.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BEWorkSheet : BETrialBalanceBase, ITrialBalanceResultRow
    {
        /// <summary>
        /// 金額設定
        /// </summary>
        [ToStringParameter]
        public Dictionary<WorkSheetMoneyType, decimal> ItemDictionary { get; set; }

        #region インターフェイス IBusinessEntity


        /// <summary>
        /// 妥当性エラーメッセージを返す
        /// </summary>
        public override string GetInvalidMessage()
        {
            return String.Empty;
        }

        /// <summary>
        /// インスタンスの値の妥当性を検証する
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

        #endregion

        #region Clone

        /// <summary>
        /// 指定したインスタンスに値をコピーします
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEWorkSheet obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new BEWorkSheet Clone()
        {
            return (BEWorkSheet)base.Clone();
        }

        #endregion


        public override string DisplayEntity
        {
            get { return "精算表"; }
        }

    }

    public static class BEWorkSheetExtension
    {
        public static void Join<T>(
            this IEnumerable<BEWorkSheet> workSheetList,
            IEnumerable<BEKmk> kmkList,
            IEnumerable<T> hojoList)
            where T : BEHojoSimple
        {
            // Both lookup tables are built before the loop; ToDictionary throws ArgumentException
            // if either input holds a duplicate Id.
            var kmkDict = kmkList.ToDictionary(kmk => kmk.Id);
            var hojoDict = hojoList.ToDictionary(hojo => hojo.Id);
            
            foreach (var ws in workSheetList)
            {
                BEKmk kmk = null;
                T hojo = null;

                // A nonzero HojoId takes precedence and KmkId is then not looked up at all: HojoId
                // 7 with KmkId 3 yields the sub-account with ID 7 (or Empty) and a Kmk of
                // BEKmk.Empty.
                if (ws.HojoId != 0)
                {
                    hojoDict.TryGetValue(ws.HojoId, out hojo);
                }
                else if (ws.KmkId != 0)
                {
                    kmkDict.TryGetValue(ws.KmkId, out kmk);
                }

                // IDs of 0, or IDs missing from the dictionaries, leave the locals null, so both
                // properties fall back to the Empty instances rather than to null.
                ws.Kmk = kmk ?? BEKmk.Empty;
                ws.Hojo = hojo ?? BEHojoSimple.Empty;
            }
        }

    }
}
