/*
 * Lists customers or products with no sales since a given date, sorted by Key1, Key2 and code,
 * with a Key2 header row before each new Key2 or Key1 value. CalculateOutput first checks the
 * condition, then reads one entity kind from its gateway. It narrows the rows by up to five ranges
 * and the bumon group, then sorts and emits them. Value maps each key or range item to a field of
 * the row, or to null for an item this kind cannot use. That null drives the validation, so Value
 * must stay in step with the items a condition can hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 無実績一覧表（指定の売上日以降に売上のない得意先・商品）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4G00 : ContextBoundObject
    {
        /// <summary>
        /// 売上日以降に売上のない得意先（キー３が得意先）または商品（それ以外）を、キー１・キー２・コードの順に並べます。
        /// キー２を指定したときは、キー２が変わるごとに見出しの行を入れます。キーと出力範囲に使えるのは、
        /// 得意先なら請求先・営業担当（主担当者）と得意先分類１～５、商品なら主仕入先と商品分類１～５です（ほかの項目は誤りです）。
        /// 部門グループを指定すれば、主部門がその部門グループに属する得意先だけを出します（商品は部門を持たないので断ります）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH4G00>> CalculateOutput(BEH4G00Condition condition)
        {
            BusinessEntityResult<List<BEH4G00>> result = new BusinessEntityResult<List<BEH4G00>>();
            // Key3 only selects the entity kind: the customer item lists customers, and any other
            // value lists products. The resolver is built for that kind's columns alone.
            bool byTokuisaki = condition.Key3 == KomokuID.TokuisakiKey;
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(byTokuisaki ? PelrinixKomokuColumns.Tokuisaki : PelrinixKomokuColumns.Syohin);
            Func<KomokuID, BEH4G00, string> GetValue = (id, row) => Value(komoku, id, byTokuisaki, row);
            // Checked before any read, so a product list that reaches ApplyBumonGroup below always
            // has BumonGroupId 0.
            if (!byTokuisaki && condition.BumonGroupId != 0)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCH4G002", "無実績一覧表は商品を部門グループで絞れません（商品は部門を持ちません）。");
                return result;
            }
            KomokuID[] hanis = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            // Value returns an empty string, never null, for a supported item, so probing with an
            // empty row flags only unsupported Key1, Key2 or range items, and None entries are
            // skipped. The first bad item ends the call with BCH4G001 and no rows.
            foreach (KomokuID id in new[] { condition.Key1, condition.Key2 }.Concat(hanis))
            {
                if (id != KomokuID.None && GetValue(id, new BEH4G00()) == null)
                {
                    result.Status = BusinessStatus.Error;
                    result.SetErrorInfo("BCH4G001", "無実績一覧表はこの項目で集計・範囲指定できません。");
                    return result;
                }
            }

            List<BEH4G00> data = new List<BEH4G00>();
            int uriageDate = (int)condition.CalcDate;
            if (byTokuisaki)
            {
                using (IDataReader reader = new PelrinixTokuisakiGateway().SelectWithoutUriageSince(uriageDate))
                {
                    while (reader.Read())
                    {
                        data.Add(new BEH4G00()
                        {
                            TokuisakiCode = TableGateway.FromDBString(reader, 0),
                            TokuisakiMei1 = TableGateway.FromDBString(reader, 1),
                            TokuisakiMei2 = TableGateway.FromDBString(reader, 2),
                            Jyusyo1 = TableGateway.FromDBString(reader, 3),
                            Jyusyo2 = TableGateway.FromDBString(reader, 4),
                            YubinBango = TableGateway.FromDBString(reader, 5),
                            TelNo = TableGateway.FromDBString(reader, 6),
                            FAXNo = TableGateway.FromDBString(reader, 7),
                            SeikyusakiCode = TableGateway.FromDBString(reader, 8),
                            TokuisakiKubun1 = TableGateway.FromDBString(reader, 9),
                            TokuisakiKubun2 = TableGateway.FromDBString(reader, 10),
                            TokuisakiKubun3 = TableGateway.FromDBString(reader, 11),
                            TokuisakiKubun4 = TableGateway.FromDBString(reader, 12),
                            TokuisakiKubun5 = TableGateway.FromDBString(reader, 13),
                        });
                    }
                }
            }
            else
            {
                using (IDataReader reader = new PelrinixSyohinGateway().SelectWithoutUriageSince(uriageDate))
                {
                    while (reader.Read())
                    {
                        data.Add(new BEH4G00()
                        {
                            SyohinCode = TableGateway.FromDBString(reader, 0),
                            SyohinMei = TableGateway.FromDBString(reader, 1),
                            SyohinMei2 = TableGateway.FromDBString(reader, 2),
                            KikakuKataban = TableGateway.FromDBString(reader, 3),
                            Color = TableGateway.FromDBString(reader, 4),
                            Size = TableGateway.FromDBString(reader, 5),
                            MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 6),
                            Irisu = reader.IsDBNull(7) ? 0m : reader.GetDecimal(7),
                            IrisuKeta = TableGateway.FromDBShort(reader, 8),
                            SyohinKubun1 = TableGateway.FromDBString(reader, 9),
                            SyohinKubun2 = TableGateway.FromDBString(reader, 10),
                            SyohinKubun3 = TableGateway.FromDBString(reader, 11),
                            SyohinKubun4 = TableGateway.FromDBString(reader, 12),
                            SyohinKubun5 = TableGateway.FromDBString(reader, 13),
                            SyuShiresaki = TableGateway.FromDBString(reader, 14),
                        });
                    }
                }
            }

            // 出力範囲（開始・終了の空でない側だけ比べます）
            for (int i = 0; i < hanis.Length; i++)
            {
                // Ranges apply one after another, so a row must pass all of them. The comparison
                // is ordinal, not numeric: with from "100" and to "199", "150" passes while "2"
                // fails because '2' sorts after '1'.
                if (hanis[i] == KomokuID.None)
                {
                    continue;
                }
                KomokuID id = hanis[i];
                string from = froms[i], to = tos[i];
                data = data.Where(row =>
                {
                    // Never null here, since validation kept only items for which Value returns a
                    // string.
                    string value = GetValue(id, row);
                    return (string.IsNullOrEmpty(from) || string.CompareOrdinal(value, from) >= 0)
                        && (string.IsNullOrEmpty(to) || string.CompareOrdinal(value, to) <= 0);
                }).ToList();
            }

            // The bumon group filter receives a PelrinixKomokuRow holding only the customer code,
            // and always uses SyuTantoBumon.
            data = komoku.ApplyBumonGroup(data, row => new PelrinixKomokuRow() { TokuisakiCode = row.TokuisakiCode }, condition.BumonGroupId, BumonGroupCalcType.SyuTantoBumon);
            List<BEH4G00> rows = new List<BEH4G00>();
            // Holds the previous row's Key2 code for the header test.
            string key2 = null;
            foreach (BEH4G00 row in data
                .OrderBy(r => condition.Key1 == KomokuID.None ? string.Empty : GetValue(condition.Key1, r), StringComparer.Ordinal)
                .ThenBy(r => condition.Key2 == KomokuID.None ? string.Empty : GetValue(condition.Key2, r), StringComparer.Ordinal)
                .ThenBy(r => byTokuisaki ? r.TokuisakiCode : r.SyohinCode, StringComparer.Ordinal))
            {
                row.DataKubun = BEH4G00.DataKubunType.Default;
                // Key1Code stays null when Key1 is None, so the Key1 part of the header test never
                // fires then.
                if (condition.Key1 != KomokuID.None)
                {
                    row.Key1Code = GetValue(condition.Key1, row);
                }
                if (condition.Key2 != KomokuID.None)
                {
                    row.Key2Code = GetValue(condition.Key2, row);
                    // A header row goes in before the first row, when the Key2 code changes, or
                    // when Key1 changes even if Key2 does not. The last row in rows is the
                    // previous detail or header row, and both carry the same Key1 code. Example
                    // with (A,X), (A,X), (A,Y), (B,Y): headers come before the first, third and
                    // fourth rows.
                    if (rows.Count == 0 || row.Key2Code != key2 || row.Key1Code != rows[rows.Count - 1].Key1Code)
                    {
                        rows.Add(new BEH4G00() { DataKubun = BEH4G00.DataKubunType.Key2, Key1Code = row.Key1Code, Key2Code = row.Key2Code });
                    }
                    key2 = row.Key2Code;
                }
                rows.Add(row);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 行の、キー・出力範囲の項目の値を返します（使えない項目なら null、値がなければ空文字）。
        /// </summary>
        private static string Value(PelrinixKomokuResolver komoku, KomokuID id, bool byTokuisaki, BEH4G00 row)
        {
            // The customer-only items (EigyoTantoCode, TokuKubun1Code to TokuKubun5Code,
            // SeikyusakiCode) return null for products, and SyuShiresakiCode returns null for
            // customers. The Kubun, ShukeiTorihikisaki and ShukeiSyohin items read the matching
            // class field of whichever kind is listed. Anything else hits default and returns
            // null.
            string value;
            switch (id)
            {
                case KomokuID.EigyoTantoCode:
                    if (!byTokuisaki) return null;
                    // The only item not read from the row itself: it is resolved through komoku
                    // from the customer code alone, taking the code at index 0.
                    value = komoku.Resolve(id, new PelrinixKomokuRow() { TokuisakiCode = row.TokuisakiCode })[0]; break;
                case KomokuID.TokuKubun1Code:
                    if (!byTokuisaki) return null;
                    value = row.TokuisakiKubun1; break;
                case KomokuID.TokuKubun2Code:
                    if (!byTokuisaki) return null;
                    value = row.TokuisakiKubun2; break;
                case KomokuID.TokuKubun3Code:
                    if (!byTokuisaki) return null;
                    value = row.TokuisakiKubun3; break;
                case KomokuID.TokuKubun4Code:
                    if (!byTokuisaki) return null;
                    value = row.TokuisakiKubun4; break;
                case KomokuID.TokuKubun5Code:
                    if (!byTokuisaki) return null;
                    value = row.TokuisakiKubun5; break;
                case KomokuID.SeikyusakiCode:
                    if (!byTokuisaki) return null;
                    value = row.SeikyusakiCode; break;
                case KomokuID.SyuShiresakiCode:
                    if (byTokuisaki) return null;
                    value = row.SyuShiresaki; break;
                case KomokuID.Kubun1Code: case KomokuID.ShukeiTorihikisaki1: case KomokuID.ShukeiSyohin1:
                    value = byTokuisaki ? row.TokuisakiKubun1 : row.SyohinKubun1; break;
                case KomokuID.Kubun2Code: case KomokuID.ShukeiTorihikisaki2: case KomokuID.ShukeiSyohin2:
                    value = byTokuisaki ? row.TokuisakiKubun2 : row.SyohinKubun2; break;
                case KomokuID.Kubun3Code: case KomokuID.ShukeiTorihikisaki3: case KomokuID.ShukeiSyohin3:
                    value = byTokuisaki ? row.TokuisakiKubun3 : row.SyohinKubun3; break;
                case KomokuID.Kubun4Code: case KomokuID.ShukeiTorihikisaki4: case KomokuID.ShukeiSyohin4:
                    value = byTokuisaki ? row.TokuisakiKubun4 : row.SyohinKubun4; break;
                case KomokuID.Kubun5Code: case KomokuID.ShukeiTorihikisaki5: case KomokuID.ShukeiSyohin5:
                    value = byTokuisaki ? row.TokuisakiKubun5 : row.SyohinKubun5; break;
                default: return null;
            }
            // Mapping null to the empty string keeps a supported item with no value apart from an
            // unsupported one, and makes such rows sort first.
            return value ?? string.Empty;
        }
    }
}
