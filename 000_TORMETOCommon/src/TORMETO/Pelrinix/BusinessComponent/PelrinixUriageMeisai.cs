/*
 * Streams sales detail lines for the sales reports. It queries the simultaneous-entry vouchers by
 * sales date and sales No. range, drops purchase-only lines, keeps the voucher kinds whose array
 * slot is true, and hands each remaining row to the callback while the reader is still open.
 */
using System;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 売上の帳票（売上明細表・売上集計表・売上順位表・売上行列表）が集計する売上の明細を、同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）から読みます。
    /// </summary>
    internal static class PelrinixUriageMeisai
    {
        private const int M = PelrinixDojiGateway.HeaderColumnCount;

        /// <summary>
        /// 売上日が期間内（終了が空なら以降すべて）・売上 No. が範囲内（0 は指定なし）の同時入力の明細のうち、仕入だけの行を除いた売上の明細を、
        /// 集計する伝区（denkuTarget の伝区の値の位置が true のもの。伝区が読めなければ掛売上）で絞り、１行ずつ read に渡します（読み手・伝区）。
        /// </summary>
        public static void Read(IntDate from, IntDate to, int noFrom, int noTo, bool[] denkuTarget, Action<IDataReader, Denku> read)
        {
            // The sales dates come first, and noFrom and noTo go in the seventh and eighth
            // arguments.
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                (int)from, to.IsEmpty() ? 0 : (int)to, 0, 0, 0, 0, noFrom, noTo, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Shire)
                    {
                        continue;
                    }
                    int denkuValue;
                    Denku denku = int.TryParse(TableGateway.FromDBString(reader, 14), out denkuValue) ? (Denku)denkuValue : Denku.Kakeuriage;
                    // The bounds test stops a negative kind, or one at or past the array length,
                    // from throwing. Such a row is simply skipped.
                    if ((int)denku < 0 || (int)denku >= denkuTarget.Length || !denkuTarget[(int)denku])
                    {
                        continue;
                    }
                    read(reader, denku);
                }
            }
        }
    }
}
