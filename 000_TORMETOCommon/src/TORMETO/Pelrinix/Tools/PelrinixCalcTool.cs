/*
 * Recomputes, in place, the required and shortage quantities of each inquiry row from a new
 * production count, so a screen can redo the figures without reading the rows again.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 照会画面が、読み込んだ行を条件の数だけ変えて計算し直すための道具です。
    /// </summary>
    public static class PelrinixCalcTool
    {
        /// <summary>
        /// 製品別資材の在庫照会の行を、新しい製作数で計算し直します（必要数＝製作数×使用数、不足数＝必要数－有効在庫数）。
        /// </summary>
        /// <param name="seisakusu">製作数</param>
        /// <param name="rows">照会の行</param>
        public static void CalcS3A00(decimal seisakusu, List<BES3A00> rows)
        {
            foreach (BES3A00 row in rows)
            {
                row.Hitsuyosu = seisakusu * row.Siyosu;
                // Example: production 10, usage 3 and effective stock 25 give required 30 and
                // shortage 5; a negative shortage means stock exceeds the need.
                row.Fusokusu = row.Hitsuyosu - row.YukoZaikosu;
            }
        }
    }
}
