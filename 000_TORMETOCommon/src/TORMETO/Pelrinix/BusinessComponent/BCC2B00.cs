/*
 * Selects products for barcode label printing and decides how many labels each one gets. Find
 * first asks Refusal whether the condition depends on a field the product table lacks; if it does,
 * Find returns an empty list with error code BCC2B001. Otherwise Find turns the five category
 * flags into a list of master kind codes and reads the matching rows through
 * PelrinixSyohinGateway.SelectC2B00. It maps each row to a BEC2B00 carrying its label count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// バーコードラベル発行（C2B00）の商品を商品マスター（PelrinixSyohin）から選び、ラベルの枚数を決めるビジネスコンポーネントです。
    /// 売上・仕入のラベルは、条件の同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）に明細のある商品で、枚数は部数・数量・箱数の指定によります。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCC2B00 : ContextBoundObject
    {
        /// <summary>条件に合う商品を商品コードの順に返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEC2B00>> Find(BEC2B00Condition condition)
        {
            string refusal = Refusal(condition);
            if (refusal != null)
            {
                // Target is an empty list rather than null, so callers can iterate the refused
                // result the same way as a normal one.
                BusinessEntityResult<List<BEC2B00>> refused = new BusinessEntityResult<List<BEC2B00>>() { Target = new List<BEC2B00>() };
                refused.SetErrorInfo("BCC2B001", refusal);
                return refused;
            }
            List<short> masterKubun = new List<short>();
            // The two arrays are paired by index, so a flag at position i adds the kind at the
            // same position. For example, with only IsGeneralCommodity and IsDiscount set, the
            // list is Shohin then Nebiki.
            bool[] selected = { condition.IsGeneralCommodity, condition.IsCoarseCommerce, condition.IsPettyCharge, condition.IsDiscount, condition.IsArticle };
            MasterType[] kinds = { MasterType.Shohin, MasterType.Zatsu, MasterType.PettyCharge, MasterType.Nebiki, MasterType.Kiji };
            for (int i = 0; i < kinds.Length; i++)
            {
                if (selected[i])
                {
                    masterKubun.Add((short)kinds[i]);
                }
            }
            List<BEC2B00> rows = new List<BEC2B00>();
            using (IDataReader reader = new PelrinixSyohinGateway().SelectC2B00(condition, masterKubun))
            {
                while (reader.Read())
                {
                    BEC2B00 row = new BEC2B00()
                    {
                        SyohinCode = TableGateway.FromDBString(reader, 0),
                        SyohinMei = TableGateway.FromDBString(reader, 1),
                        SyohinMei2 = TableGateway.FromDBString(reader, 2),
                        SyohinCode2 = TableGateway.FromDBString(reader, 3),
                        SyohinCode3 = TableGateway.FromDBString(reader, 4),
                        KikakuKataban = TableGateway.FromDBString(reader, 5),
                        Color = TableGateway.FromDBString(reader, 6),
                        Size = TableGateway.FromDBString(reader, 7),
                        Tani = TableGateway.FromDBString(reader, 8),
                        Irisu = reader.IsDBNull(9) ? 0m : Convert.ToDecimal(reader.GetValue(9)),
                        IrisuKeta = TableGateway.FromDBShort(reader, 10),
                    };
                    for (int i = 1; i <= 5; i++)
                    {
                        // Product category slots 1 to 5 come from reader columns 11 to 15 (column
                        // 10 + i).
                        row.SyohinKubun[i] = TableGateway.FromDBString(reader, 10 + i);
                    }
                    // Book output prints one label per product. Otherwise the count is the
                    // quantity in column 17 or the box count in column 18 when that choice is
                    // made, and the fixed BasePrintCount for any other HakkoBusu value.
                    decimal count = condition.OutputDataType == BEC2B00Condition.OutputType.Book ? 1
                        : condition.HakkoBusu == BEC2B00Condition.HakkoBusuType.Suryo ? Number(reader, 17)
                        : condition.HakkoBusu == BEC2B00Condition.HakkoBusuType.Hako ? Number(reader, 18)
                        : condition.BasePrintCount;
                    // Fractional counts are rounded up, so a quantity of 2.3 gives 3 labels. A
                    // null column reads as 0 and gives 0 labels.
                    row.OutputCount = (int)Math.Ceiling(count);
                    rows.Add(row);
                }
            }
            return new BusinessEntityResult<List<BEC2B00>>() { Target = rows };
        }

        /// <summary>
        /// 商品マスター（PelrinixSyohin）にない値で商品を選ぶ指定なら、断りの文を返します：ブック・商品の登録変更期間（登録・変更日がない）、
        /// 商品のラベルの一般商品の発行対象の単位区分（単位区分がない）、売上と仕入を入力する設定でのブックの用途の売上用・仕入用（区別がない）。
        /// </summary>
        private static string Refusal(BEC2B00Condition condition)
        {
            // The checks run in order and the first match wins, so only one message is returned
            // even when several apply.
            bool book = condition.OutputDataType == BEC2B00Condition.OutputType.Book;
            if ((book || condition.OutputDataType == BEC2B00Condition.OutputType.Syohin) && (!condition.KoshinbiFrom.IsEmpty() || !condition.KoshinbiTo.IsEmpty()))
            {
                return "商品マスターには登録・変更日がないため、登録変更期間を指定できません。";
            }
            // This check fires only for product output with general products selected, when any of
            // the five unit categories is left unchecked.
            if (condition.OutputDataType == BEC2B00Condition.OutputType.Syohin && condition.IsGeneralCommodity
                && !(condition.IsTaniKubun1 && condition.IsTaniKubun2 && condition.IsTaniKubun3 && condition.IsTaniKubun4 && condition.IsTaniKubun5))
            {
                return "商品マスターには単位区分がないため、発行対象を単位区分で選べません。単位区分をすべて選んでください。";
            }
            // The usage check applies only when system info is present and its setup is for both
            // sales and purchases. With SysInfo null it is skipped.
            if (book && condition.Yoto != BEC2B00Condition.YotoType.Both && condition.SysInfo != null && condition.SysInfo.SetupState == SetupState.Both)
            {
                return "商品マスターには売上用・仕入用の区別がないため、用途で商品を選べません。用途を「売上・仕入」にしてください。";
            }
            return null;
        }

        private static decimal Number(IDataRecord reader, int index)
        {
            // Null columns count as 0, so a missing quantity or box count yields zero labels
            // rather than an exception from Convert.
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }
    }
}
