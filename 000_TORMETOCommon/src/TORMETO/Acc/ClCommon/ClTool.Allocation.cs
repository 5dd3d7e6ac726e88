/*
 * Maps a paper type and program ID to a paper title enum member by building its name. Also picks
 * the starting allocation basis for result-based allocation from a Kmk id and a calculation code.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>伝票種別ごとの帳票タイトルの名前（帳票タイトルの種類の「プログラムID_名前」の名前）</summary>
        private static readonly Dictionary<NpcPaperType, string> PaperTitleNames = new Dictionary<NpcPaperType, string>
        {
            { NpcPaperType.BS, "貸借対照表" },
            { NpcPaperType.NV, "正味財産増減計算書" },
            { NpcPaperType.IE, "収支計算書" },
            { NpcPaperType.NVS, "正味財産増減計算書_ストック式" },
            { NpcPaperType.NVF, "正味財産増減計算書_フロー式" },
            { NpcPaperType.PL, "事業活動計算書" },
            { NpcPaperType.FIE, "資金収支計算書" },
            { NpcPaperType.CR, "製造原価明細書" },
            { NpcPaperType.SG, "販管費明細書" },
            { NpcPaperType.VB, "授産事業費用明細書" },
        };

        /// <summary>
        /// 処理（<paramref name="programId"/>）の、伝票種別の帳票タイトルの種類を返します（ないときは None）。
        /// </summary>
        public static PaperTitleType ToPaperTitleType(NpcPaperType paperType, string programId)
        {
            string name;
            PaperTitleType type;
            // The member name is programId, an underscore, then the mapped name; for example,
            // program "X" with BS gives "X_貸借対照表". A type missing from the table or a name with no
            // matching member returns None. The parse is case-sensitive.
            if (PaperTitleNames.TryGetValue(paperType, out name) && Enum.TryParse(programId + "_" + name, out type))
            {
                return type;
            }
            return PaperTitleType.None;
        }

        /// <summary>
        /// 実績で配賦するときの初めの配賦区分: 実績の科目があれば科目実績配賦、集計項目（計算式）があれば集計科目実績配賦（どちらも残高）です。
        /// </summary>
        public static AllocationBasis GetInitialAllocationBasisForResult(int calcKmkId, string calculationCode)
        {
            // Only a zero calcKmkId together with a non-empty code selects CalculationKmk. A
            // non-zero id wins even when a code is present, and zero with no code still gives Kmk.
            if (calcKmkId == 0 && !string.IsNullOrEmpty(calculationCode))
            {
                return AllocationBasis.CalculationKmk;
            }
            return AllocationBasis.Kmk;
        }
    }
}
