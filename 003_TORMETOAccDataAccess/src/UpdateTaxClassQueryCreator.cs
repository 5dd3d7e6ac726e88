/*
 * Builds multi-statement SQL text that rewrites tax-class reference columns from one set of Ids to
 * another, using a fixed table of prior/revised Id pairs. The public methods pass that table to
 * two private builders. The core builder expands a template once per pair and then once per
 * column. The entry variant first stamps UpdateTime on parent rows linked to affected entries, and
 * then appends the core statements for the entry table. Ids enter the SQL as formatted integers,
 * while table, column and extra WHERE text are inserted as given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 過誤修正型UPDATE文を作成するユーティリティクラスです。
    /// </summary>
    internal static class UpdateTaxClassQueryCreator
    {
        /// <summary>
        /// 8％過誤修正型のシンプルなUPDATE文を作成します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="columnNames">消費税区分カラム名の列</param>
        /// <param name="updateTime">UpdateTimeを更新するかどうか</param>
        /// <param name="addWhereExpression">追加のWHERE句</param>
        /// <returns>多文のUPDATE文</returns>
        public static string CreateUpdate8PercentTaxClassQuery(string table, IEnumerable<string> columnNames, bool updateTime, string addWhereExpression)
        {
            // The caller chooses whether UpdateTime is stamped on every changed row.
            return CreateUpdateTaxClassQueryCore(table, columnNames, updateTime, s_RevisionInfoList8Percent, addWhereExpression);
        }

        /// <summary>
        /// 過誤修正形式のUPDATE文を指定のエントリテーブルから作成します。
        /// </summary>
        /// <param name="table">更新対象テーブル名</param>
        /// <param name="entryTable">エントリテーブル名</param>
        /// <param name="keyColumnName">更新テーブルのキー列名</param>
        /// <param name="entryKeyColumnName">エントリテーブルのキー列名</param>
        /// <param name="columnNames">消費税区分カラム名の列</param>
        /// <param name="revisionInfos">修正IDと修正後IDのUpdate後と更新前の情報</param>
        /// <param name="addWhereExpression">追加のWHERE式</param>
        /// <returns>タックスクラスを修正するためのUPDATE文</returns>
        private static string CreateUpdateTaxClassQueryWithEntryCore(string table, string entryTable, string keyColumnName, string entryKeyColumnName, IEnumerable<string> columnNames, IEnumerable<RevisionInfo> revisionInfos, string addWhereExpression)
        {
            // xxIdカラムの値のみ書き換える。
            // xxxRateId、UpdateDateは書き換えない。

            var priorIds = String.Join(",", revisionInfos.Select(info => info.PriorId.ToString()).ToArray());
            // Builds one IN test per column over all prior Ids; columns A and B give "A IN
            // (7,11,…)" and "B IN (7,11,…)", which are joined with OR below.
            var entriesWhereExpressions = columnNames.Select(column => column + " IN (" + priorIds + ")").ToArray();
            // A non-empty extra expression is ANDed into both the parent statement and the entry
            // statements.
            var whereExpression = string.IsNullOrEmpty(addWhereExpression) ? string.Empty : " AND " + addWhereExpression;

            // The parent update must come first. Once the entry columns are rewritten they no
            // longer hold prior Ids, so the subquery would then match nothing. Entry rows are
            // rewritten with updateTime false, so only the parent rows get a new UpdateTime.
            StringBuilder sb = new StringBuilder();

            // 伝票が持つ消費税区分マスタへの参照列を検索し、その行のkey値をエントリへ参照している伝票を排他的に更新する
            sb.AppendFormat("UPDATE {0} SET UpdateTime = CURRENT_TIMESTAMP WHERE {1} IN (SELECT {2} FROM {3} WHERE ({4}){5});", table, keyColumnName, entryKeyColumnName, entryTable, String.Join("OR ", entriesWhereExpressions), whereExpression);

            // エントリの参照されているマスタ区分を書き換える
            sb.Append(CreateUpdateTaxClassQueryCore(entryTable, columnNames, false, revisionInfos, addWhereExpression));

            return sb.ToString();
        }

        /// <summary>
        /// UPDATE文の作成の共通処理
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="columnNames">消費税区分マスタへの参照列名のコレクション</param>
        /// <param name="updateTime">更新日時を書き換えるかどうか</param>
        /// <param name="revisionInfos">修正IDと修正後IDのUpdate後と更新前の情報</param>
        /// <param name="addWhereExpression">追加のWHERE式</param>
        /// <return>多文のUPDATE文</return>
        private static string CreateUpdateTaxClassQueryCore(string table, IEnumerable<string> columnNames, bool updateTime, IEnumerable<RevisionInfo> revisionInfos, string addWhereExpression)
        {
            // プレースホルダ{0}はテーブル名、{1}は消費税区分の列名に使用する。
            var updateAddition = updateTime ? ", UpdateTime = CURRENT_TIMESTAMP" : String.Empty;
            var whereExpression = string.IsNullOrEmpty(addWhereExpression) ? String.Empty : " AND " + addWhereExpression;
            StringBuilder sb = new StringBuilder();
            // SQLインジェクション対策でInt型にパースしてからQueryに使用する。
            foreach (var info in revisionInfos)
            {
                // Builds one template statement per pair, with doubled braces leaving {0} for the
                // table and {1} for the column. Pair (7, 93) with updateTime true and no extra
                // WHERE gives "UPDATE {0} SET {1} = 93 , UpdateTime = CURRENT_TIMESTAMP WHERE {1}
                // = 7;".
                sb.AppendFormat("UPDATE {{0}} SET {{1}} = {0} {2} WHERE {{1}} = {1}{3};", info.RevisedId, info.PriorId, updateAddition, whereExpression);
            }
            // The statements run one after another. In the 8 percent table no revised Id is also a
            // prior Id (prior Ids go up to 92, revised Ids start at 93), so a row changed by one
            // statement is not picked up again by a later one.
            StringBuilder fin = new StringBuilder();

            foreach (string column in columnNames)
            {
                // The whole template is filled once per column, so the statements are grouped by
                // column and each group runs through every pair; two columns and the 27 pairs give
                // 54 UPDATE statements.
                fin.AppendFormat(sb.ToString(), table, column);
            }
            return fin.ToString();
        }

        /// <summary>
        /// 8％過誤修正型のシンプルなUPDATE文を指定のエントリテーブルから作成します。
        /// </summary>
        /// <param name="table">更新対象テーブル名</param>
        /// <param name="entryTable">エントリテーブル名</param>
        /// <param name="keyColumn">更新テーブルのキー列名</param>
        /// <param name="entryKeyColumn">エントリテーブルのキー列名</param>
        /// <param name="columns">消費税区分カラム名の列</param>
        /// <param name="addWhereExpression">追加のWHERE式</param>
        /// <returns>タックスクラスを修正するためのUPDATE文</returns>
        public static string CreateUpdate8PercentTaxClassQueryWithEntry(string table, string entryTable, string keyColumn, string entryKeyColumn, IEnumerable<string> columns, string addWhereExpression)
        {
            // Uses the same pair table as CreateUpdate8PercentTaxClassQuery, applied through the
            // parent-then-entry builder.
            return CreateUpdateTaxClassQueryWithEntryCore(table, entryTable, keyColumn, entryKeyColumn, columns, s_RevisionInfoList8Percent, addWhereExpression);
        }

        /// <summary>
        /// 旧8%から8%への修正を行うためのクエリを作成するための情報のリスト
        /// </summary>
        private static readonly ReadOnlyCollection<RevisionInfo> s_RevisionInfoList8Percent =
            Array.AsReadOnly(new RevisionInfo[]
            {
                new RevisionInfo(7, 93), new RevisionInfo(11, 94), new RevisionInfo(15, 95), new RevisionInfo(19, 96),
                new RevisionInfo(27, 97), new RevisionInfo(31, 98), new RevisionInfo(35, 99), new RevisionInfo(39, 100),
                new RevisionInfo(43, 101), new RevisionInfo(47, 102), new RevisionInfo(55, 103), new RevisionInfo(59, 104),
                new RevisionInfo(63, 105), new RevisionInfo(67, 106), new RevisionInfo(71, 107), new RevisionInfo(75, 108),
                new RevisionInfo(79, 109), new RevisionInfo(82, 110), new RevisionInfo(84, 111), new RevisionInfo(85, 112),
                new RevisionInfo(86, 113), new RevisionInfo(87, 114), new RevisionInfo(88, 115), new RevisionInfo(89, 116),
                new RevisionInfo(90, 117), new RevisionInfo(91, 118), new RevisionInfo(92, 119)
            });


        /// <summary>
        /// 修改IDと修改後IDのペアをを提供する値型
        /// </summary>
        private struct RevisionInfo
        {
            /// <summary>
            /// 修改前ID
            /// </summary>
            public int PriorId { get; }

            /// <summary>
            /// 修改後ID
            /// </summary>
            public int RevisedId { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="priorId">修改前ID</param>
            /// <param name="revisedId">修改後ID</param>
            public RevisionInfo(int priorId, int revisedId)
            {
                PriorId = priorId;
                RevisedId = revisedId;
            }

            /// <summary>
            /// 等値判定
            /// </summary>
            /// <param name="obj">比較対象</param>
            /// <returns>内容が等しいかどうか</returns>
            public override bool Equals(Object obj)
            {
                // Any object that is not a RevisionInfo, including null, is unequal. Otherwise
                // both Ids must match, as in the == and != operators.
                if (!(obj is RevisionInfo))
                {
                    return false;
                }

                var info = (RevisionInfo)obj;

                return this.PriorId == info.PriorId
                    && this.RevisedId == info.RevisedId;
            }

            /// <summary>
            /// 等価演算子
            /// </summary>
            /// <param name="info1">比較対象1</param>
            /// <param name="info2">比較対象2</param>
            /// <returns>内容が等しいかどうか</returns>
            public static bool operator ==(RevisionInfo info1, RevisionInfo info2)
            {
                return info1.PriorId == info2.PriorId
                    && info1.RevisedId == info2.RevisedId;
            }

            /// <summary>
            /// 非等価演算子
            /// </summary>
            /// <param name="info1">比較対象1</param>
            /// <param name="info2">比較対象2</param>
            /// <returns>内容が等しくないかどうか</returns>
            public static bool operator !=(RevisionInfo info1, RevisionInfo info2)
            {
                return info1.PriorId != info2.PriorId
                    || info1.RevisedId != info2.RevisedId;
            }

            /// <summary>
            /// ハッシュ値
            /// </summary>
            /// <returns>ハッシュ値</returns>
            public override int GetHashCode()
            {
                // XOR of both Ids; equal pairs always give equal hashes, which keeps it consistent
                // with Equals.
                return this.PriorId.GetHashCode() ^ this.RevisedId.GetHashCode();
            }
        }
    }
}
