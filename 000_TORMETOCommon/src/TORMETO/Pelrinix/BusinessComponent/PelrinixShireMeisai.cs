/*
 * Streams purchase detail lines for the purchase reports. One gateway query reads the
 * simultaneous-entry vouchers by purchase date. Each row then passes three filters: sales-only
 * lines are dropped, only the ticked voucher kinds are kept, and only the requested account side
 * is kept. Each row that survives goes to the callback. The reader lives only inside Read, so the
 * callback must copy what it needs before it returns.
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
    /// 仕入の帳票（仕入明細表・仕入集計表・仕入順位表・仕入行列表）が集計する仕入の明細を、同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）から読みます。
    /// </summary>
    internal static class PelrinixShireMeisai
    {
        /// <summary>
        /// M is the offset of the first detail column in the joined row. N points just past the
        /// header and detail columns, so N + 6 reads a column beyond both.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 仕入日が期間内（終了が空なら以降すべて）の同時入力の明細のうち、売上だけの行を除いた仕入の明細を、集計する伝区
        /// （denkuTarget で true のもの。伝区が読めなければ掛買）と科目（kmkFlg）で絞り、１行ずつ read に渡します（読み手・伝区・科目）。
        /// </summary>
        public static void Read(IntDate from, IntDate to, IDictionary<Denku, bool> denkuTarget, KmkFlg kmkFlg, Action<IDataReader, Denku, FlId> read)
        {
            // Here the purchase dates go in the third and fourth arguments, while the sales reader
            // passes its dates first. An empty end date becomes 0.
            using (IDataReader reader = new PelrinixDojiGateway().SelectForList(
                0, 0, (int)from, to.IsEmpty() ? 0 : (int)to, 0, 0, 0, 0, 0, 0, true, true))
            {
                while (reader.Read())
                {
                    if ((DojiDetailSyoriType)TableGateway.FromDBShort(reader, M + 0) == DojiDetailSyoriType.Uriage)
                    {
                        continue;
                    }
                    int denkuValue;
                    // Column 14 holds the voucher kind as text. If it doesn't parse, for example
                    // when it is empty, the row counts as a credit purchase.
                    Denku denku = int.TryParse(TableGateway.FromDBString(reader, 14), out denkuValue) ? (Denku)denkuValue : Denku.KakeKau;
                    bool target;
                    // A kind that is missing from the dictionary is skipped, the same as one
                    // mapped to false.
                    if (!denkuTarget.TryGetValue(denku, out target) || !target)
                    {
                        continue;
                    }
                    FlId kamoku = reader.IsDBNull(N + 6) ? FlId.Shire : (FlId)TableGateway.FromDBShort(reader, N + 6);
                    // Any KmkFlg other than these two values lets every account through.
                    if ((kmkFlg == KmkFlg.仕入 && kamoku != FlId.Shire) || (kmkFlg == KmkFlg.仕入以外 && kamoku != FlId.ShireIgai))
                    {
                        continue;
                    }
                    read(reader, denku, kamoku);
                }
            }
        }
    }
}
