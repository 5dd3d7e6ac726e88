/*
 * Adds optional filters on entry time and entry user for slips that carry those columns. For slips
 * that lack them, it supplies the test that any filter was given and the refusal text. Append
 * passes each bound to Add, which appends a condition and its parameter only when a value is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 条件画面の入力期間・入力担当者で伝票を絞ります。入力日時・入力者の列（NyuryokuHizuke・NyuryokuUser）があるのは同時入力伝票
    /// （PelrinixDoji）で、受注・入金の伝票にはないため、それらの伝票で指定されたら計算が Message で断ります。
    /// </summary>
    public static class PelrinixNyuryokuFilter
    {
        /// <summary>入力期間（開始・終了）か入力担当者が指定されていれば true</summary>
        public static bool IsGiven(IntDate from, IntDate to, int user)
        {
            return !from.IsEmpty() || !to.IsEmpty() || user != 0;
        }

        /// <summary>入力日時・入力者の列のない伝票で入力期間・入力担当者が指定されたときの断りの文</summary>
        /// <param name="denpyo">伝票の呼び名（受注伝票など）</param>
        public static string Message(string denpyo)
        {
            return denpyo + "には入力日・入力者がないため、入力期間・入力担当者を指定できません。";
        }

        /// <summary>
        /// 同時入力伝票（別名 alias）の入力日時が期間内（終了日はその日の終わりまで）で、入力者が担当者である条件を足します
        /// （空の日付・0 の担当者は指定なし）。パラメータ名は "@P" と番号です。
        /// </summary>
        public static void Append(StringBuilder query, List<IDbDataParameter> prms, string alias, IntDate from, IntDate to, int user)
        {
            Add(query, prms, alias + ".NyuryokuHizuke >= ", from.IsEmpty() ? null : (object)(DateTime)from, DbType.DateTime);
            // The end bound uses the following day with <, so any time on the end day itself still
            // counts. An end of day D becomes NyuryokuHizuke < (the day after D).
            Add(query, prms, alias + ".NyuryokuHizuke < ", to.IsEmpty() ? null : (object)((DateTime)to).AddDays(1), DbType.DateTime);
            Add(query, prms, alias + ".NyuryokuUser = ", user == 0 ? null : (object)user, DbType.Int32);
        }

        private static void Add(StringBuilder query, List<IDbDataParameter> prms, string condition, object value, DbType type)
        {
            if (value != null)
            {
                // Names come from the list's current count, so with two parameters already in a
                // shared list the next one is @P2. This keeps names distinct from earlier @P
                // parameters added here.
                string name = "@P" + prms.Count;
                query.Append(" AND " + condition + name);
                prms.Add(DatabaseFactory.CreateParameter(name, type, value));
            }
        }
    }
}
