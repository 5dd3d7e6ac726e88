/*
 * Extension methods on WhereQueryBuilder turn an operator plus a value, a value list or a
 * condition parameter object into builder calls such as Append, AppendRange, AppendLike and the
 * collection methods. Each family is layered. An outer overload maps a caller-chosen NULL marker
 * (dbNullValue, asDbNull or a byte array) to AppendNull for Equal and NotEqual. An inner overload
 * then switches on the operator and checks list sizes. The Append and AppendString wrappers
 * forward with maxPossibleCount -1. Between needs exactly two values, IN needs at least one, Like
 * is for strings only, and byte data allows only equality and IN.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQLのWhere句作成ヘルパクラスです。
    /// </summary>
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    public static partial class WhereQueryBuilderHelper
    {
        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        /// <param name="dbNullValue">データベースのNULL表現に対応する値</param>
        public static void AppendSafe<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, T value,
            List<T> coll, int maxPossibleCount, T dbNullValue) where T : struct
        {
            // Nothing adds no condition at all, and the IN forms and Between skip the null-value
            // check below, so a collection search is never turned into an IS NULL test even if
            // value equals dbNullValue.
            switch (op)
            {
                case WhereQueryOperator.Nothing:
                    return;
                case WhereQueryOperator.InCollection:
                case WhereQueryOperator.NotInCollection:
                case WhereQueryOperator.Between:
                    // This call keeps the caller's maxPossibleCount. The later path through Append
                    // drops it by passing -1, so sending the collection operators here is what
                    // lets their limit reach the builder. Between is sent here too, so its two
                    // bounds are never compared with the marker.
                    AppendSafe(whereQuery, op, columnName, value, coll, maxPossibleCount);
                    return;
            }
            // The marker is compared by value through Equals. Example: with dbNullValue -1, value
            // -1 and Equal, the result is AppendNull(columnName, true). Value 5 instead goes to
            // Append, which forwards to the operator switch with maxPossibleCount -1; none of the
            // operators that reach this point use that limit.
            if (!value.Equals(dbNullValue))
                Append<T>(whereQuery, op, columnName, value, coll);
            else
                switch (op)
                {
                    // Equal to the marker becomes AppendNull with true, and NotEqual becomes
                    // AppendNull with false. These are the only two operators that can target NULL
                    // here.
                    case WhereQueryOperator.Equal:
                        whereQuery.AppendNull(columnName, true);
                        break;
                    case WhereQueryOperator.NotEqual:
                        whereQuery.AppendNull(columnName, false);
                        break;
                    default:
                        // Range and Like cannot compare against NULL, so any other
                        // operator with the null value fails instead of building a condition that
                        // never matches.
                        throw new TormetoDAException("データベースへのNULL値の指定は、WhereQueryOperator.EqualまたはWhereQueryOperator.NotEqualのみ可能です。");
                }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// <para>指定したパラメータから条件を構築します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="parameter">条件パラメータ</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        public static void AppendSafe<T>(this WhereQueryBuilder whereQuery, string columnName,
            TORMETO.BaseFramework.Common.BEConditionParameter<T> parameter, int maxPossibleCount) where T : struct
        {
            // A missing parameter object is rejected before Operator is read, because every later
            // step dereferences it.
            if (parameter == null)
                throw new TormetoDAException("BEConditionParameterは必須項目です。");

            // Between is handled here rather than forwarded because only the parameter object
            // carries EqualFrom and EqualTo. The operator overload builds Between with both flags
            // left at their initial values.
            if (parameter.Operator == WhereQueryOperator.Between)
            {
                var collection = parameter.Collection;
                // Exactly two entries are required, the first being the lower bound and the second
                // the upper. A null list or any other count throws before a range is built.
                if (collection == null || collection.Count != 2)
                    throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

                // Example: Collection {10, 20} with EqualFrom true and EqualTo false gives From 10
                // (EqualFrom true) and To 20 (EqualTo false), which AppendRange adds for
                // columnName. The bounds are taken in list order and are not sorted, so {20, 10}
                // gives From 20 and To 10.
                var range = new BERangeCondition<T>();
                range.From = collection[0];
                range.EqualFrom = parameter.EqualFrom;
                range.To = collection[1];
                range.EqualTo = parameter.EqualTo;
                whereQuery.AppendRange(columnName, range);
                return;
            }

            // Every other operator goes to the operator switch with the caller's maxPossibleCount,
            // including Nothing, which has no case there and so adds nothing. No dbNullValue
            // mapping happens on this path.
            AppendSafe(whereQuery, parameter.Operator, columnName, parameter.Value, parameter.Collection, maxPossibleCount);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        public static void AppendSafe<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, T value, List<T> Collection, int maxPossibleCount)
            where T : struct
        {
            // One range object is created up front. Only the four comparison cases and Between
            // fill it; the other cases ignore it. Operators without a case, such as Nothing, fall
            // out of the switch and add no condition.
            var range = new BERangeCondition<T>();
            switch (Operator)
            {
                case WhereQueryOperator.Equal:
                    whereQuery.Append<T>(columnName, value);
                    break;
                case WhereQueryOperator.NotEqual:
                    // NotEqual uses the same builder Append as Equal but adds a trailing false.
                    whereQuery.Append<T>(columnName, value, false);
                    break;
                case WhereQueryOperator.Greater:
                    range.From = value;
                    // Greater sets only the lower bound and marks it exclusive, leaving To at its
                    // initial value. Example: value 5 gives From 5 with EqualFrom false and no
                    // upper bound set.
                    range.EqualFrom = false;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.GreaterOrEqual:
                    // GreaterOrEqual differs from Greater only in leaving EqualFrom at the value a
                    // new BERangeCondition starts with.
                    range.From = value;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.Less:
                    // Less mirrors Greater on the upper end: value 5 gives To 5 with EqualTo
                    // false, and From stays at its initial value.
                    range.To = value;
                    range.EqualTo = false;
                    whereQuery.AppendRange(columnName, range);
                    break;
                // LessOrEqual leaves EqualTo at its initial value, just as GreaterOrEqual does for
                // EqualFrom.
                case WhereQueryOperator.LessOrEqual:
                    range.To = value;
                    whereQuery.AppendRange(columnName, range);
                    break;
                // The four Like operators need string patterns, so for value types each one throws
                // instead of adding a condition. The string overloads are the ones that accept
                // them.
                case WhereQueryOperator.Like:
                    throw new TormetoDAException("WhereQueryOperator.Like は文字列項目のみ使用可能です。");
                case WhereQueryOperator.LikeMatchForward:
                    throw new TormetoDAException("WhereQueryOperator.LikeMatchForward は文字列項目のみ使用可能です。");
                case WhereQueryOperator.NotLike:
                    throw new TormetoDAException("WhereQueryOperator.NotLike は文字列項目のみ使用可能です。");
                case WhereQueryOperator.NotLikeMatchForward:
                    throw new TormetoDAException("WhereQueryOperator.NotLikeMatchForward は文字列項目のみ使用可能です。");
                // Unlike the parameter overload, this Between leaves EqualFrom and EqualTo at
                // their initial values. The bounds come from Collection[0] and Collection[1] in
                // that order.
                case WhereQueryOperator.Between:
                    if (Collection == null || Collection.Count != 2)
                        throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

                    range.From = Collection[0];
                    range.To = Collection[1];
                    whereQuery.AppendRange(columnName, range);
                    break;
                // A null or empty list throws. Otherwise the list and maxPossibleCount go to
                // AppendCollectionSafe, where -1 is documented as unlimited.
                case WhereQueryOperator.InCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.InCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendCollectionSafe(columnName, Collection, maxPossibleCount, true);
                    break;
                // NotInCollection makes the same call but passes false as the last argument.
                case WhereQueryOperator.NotInCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.NotInCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendCollectionSafe(columnName, Collection, maxPossibleCount, false);
                    break;
            }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// Nullable<T>対応。
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="Operator">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="Collection">検索値2</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        public static void AppendSafe<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, T? value, List<T?> Collection, int maxPossibleCount)
            where T : struct
        {
            // Mirrors the value-type switch but takes T? values. The equality and IN cases pass
            // nullables through unchanged. The comparison cases and Between require HasValue,
            // because a range bound must be a plain T taken from .Value.
            var range = new BERangeCondition<T>();
            switch (Operator)
            {
                // A null value is not rejected here; it goes to the builder's Append as given, so
                // how it is rendered is decided by that Append.
                case WhereQueryOperator.Equal:
                    whereQuery.Append(columnName, value);
                    break;
                case WhereQueryOperator.NotEqual:
                    whereQuery.Append(columnName, value, false);
                    break;
                case WhereQueryOperator.Greater:
                    // HasValue is checked before .Value so that a null bound throws this
                    // operator-specific exception. The same check guards GreaterOrEqual, Less and
                    // LessOrEqual below.
                    if (!value.HasValue)
                        throw new TormetoDAException("WhereQueryOperator.Greater は NullableのNULL値 を指定できません。");

                    range.From = value.Value;
                    range.EqualFrom = false;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.GreaterOrEqual:
                    if (!value.HasValue)
                        throw new TormetoDAException("WhereQueryOperator.GreaterOrEqual は NullableのNULL値 を指定できません。");

                    range.From = value.Value;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.Less:
                    if (!value.HasValue)
                        throw new TormetoDAException("WhereQueryOperator.Less は NullableのNULL値 を指定できません。");

                    range.To = value.Value;
                    range.EqualTo = false;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.LessOrEqual:

                    if (!value.HasValue)
                        throw new TormetoDAException("WhereQueryOperator.LessOrEqual は NullableのNULL値 を指定できません。");

                    range.To = value.Value;
                    whereQuery.AppendRange(columnName, range);
                    break;
                case WhereQueryOperator.Like:
                    throw new TormetoDAException("WhereQueryOperator.Like は文字列項目のみ使用可能です。");
                case WhereQueryOperator.LikeMatchForward:
                    throw new TormetoDAException("WhereQueryOperator.LikeMatchForward は文字列項目のみ使用可能です。");
                case WhereQueryOperator.NotLike:
                    throw new TormetoDAException("WhereQueryOperator.NotLike は文字列項目のみ使用可能です。");
                case WhereQueryOperator.NotLikeMatchForward:
                    throw new TormetoDAException("WhereQueryOperator.NotLikeMatchForward は文字列項目のみ使用可能です。");
                case WhereQueryOperator.Between:
                    // The count is checked first, then each entry. Example: {3, null} passes the
                    // count check but throws the Nullable message below, while {3, 7} gives From 3
                    // and To 7 with both flags at their initial values.
                    if (Collection == null || Collection.Count != 2)
                        throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

                    if (!Collection[0].HasValue || !Collection[1].HasValue)
                        throw new TormetoDAException("WhereQueryOperator.Between は NullableのNULL値 を指定できません。");

                    range.From = Collection[0].Value;
                    range.To = Collection[1].Value;
                    whereQuery.AppendRange(columnName, range);
                    break;
                // List elements are not checked for null here; the List<T?> is passed to
                // AppendCollectionSafe as it is, with the caller's maxPossibleCount.
                case WhereQueryOperator.InCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.InCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendCollectionSafe(columnName, Collection, maxPossibleCount, true);
                    break;
                case WhereQueryOperator.NotInCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.NotInCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendCollectionSafe(columnName, Collection, maxPossibleCount, false);
                    break;
            }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>文字列条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        /// <param name="asDbNull">NULLを表す文字列同等に扱う</param>
        /// <param name="size">文字列型管理文字数</param>
        /// <param name="variable">可変長文字列か</param>
        public static void AppendStringSafe(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, string value, List<string> coll,
            int maxPossibleCount, bool asDbNull, int size, bool variable = true)
        {
            // Same early exits as the value-type version: Nothing adds nothing, and IN forms and
            // Between skip the null mapping.
            switch (op)
            {
                case WhereQueryOperator.Nothing:
                    return;
                case WhereQueryOperator.InCollection:
                case WhereQueryOperator.NotInCollection:
                case WhereQueryOperator.Between:
                    // This call resolves to the overload whose seventh argument is the int size,
                    // not a bool asDbNull. Collection and Between searches therefore never map an
                    // empty value to NULL, and maxPossibleCount reaches the collection builder.
                    AppendStringSafe(whereQuery, op, columnName, value, coll, maxPossibleCount, size, variable);
                    return;
            }
            // With asDbNull false, every value goes to the operator switch, even null or empty.
            // With asDbNull true, both null and empty map to NULL. Example: asDbNull true, value
            // null and Equal give AppendNull(columnName, true); value "A" goes through
            // AppendString to the switch with maxPossibleCount -1.
            if (!asDbNull || !string.IsNullOrEmpty(value))
                AppendString(whereQuery, op, columnName, value, coll, size, variable);
            else
                switch (op)
                {
                    case WhereQueryOperator.Equal:
                        whereQuery.AppendNull(columnName, true);
                        break;
                    case WhereQueryOperator.NotEqual:
                        whereQuery.AppendNull(columnName, false);
                        break;
                    default:
                        // Range and Like operators cannot take the NULL mapping, so a null or
                        // empty value under asDbNull throws for them.
                        throw new TormetoDAException("データベースへのNULL値の指定は、WhereQueryOperator.EqualまたはWhereQueryOperator.NotEqualのみ可能です。");
                }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。文字列条件に使用します。<para />
        /// 指定したパラメータから条件を構築します。<para />
        /// 安全性チェックをします。
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="parameter">条件パラメータ</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        public static void AppendStringSafe(this WhereQueryBuilder whereQuery, string columnName,
            TORMETO.BaseFramework.Common.BEConditionString parameter, int maxPossibleCount)
        {
            // parameter.Length fills the size slot of the size-based overload, so this path never
            // maps empty values to NULL and variable keeps its default of true.
            AppendStringSafe(whereQuery, parameter.Operator, columnName, parameter.Value, parameter.Collection, maxPossibleCount, parameter.Length);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>文字列条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="maxPossibleCount">IN条件で指定可能な検索値の数 (-1は無制限)</param>
        /// <param name="size">文字列型管理文字数</param>
        /// <param name="variable">可変長文字列か</param>
        public static void AppendStringSafe(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, string value, List<string> Collection,
            int maxPossibleCount, int size, bool variable = true)
        {
            // The string switch passes size and variable to every builder call that can take them,
            // so each condition carries the column's declared length. Operators with no case, such
            // as Nothing, add nothing.
            var range = new BEStringRangeCondition();
            switch (Operator)
            {
                case WhereQueryOperator.Equal:
                    whereQuery.AppendString(columnName, value, false, size, variable);
                    break;
                case WhereQueryOperator.NotEqual:
                    // NotEqual differs from the Equal call only by one more false argument before
                    // size.
                    whereQuery.AppendString(columnName, value, false, false, size, variable);
                    break;
                case WhereQueryOperator.Greater:
                    // The bounds follow the value-type pattern. Greater and Less set one end and
                    // mark it exclusive; the OrEqual forms keep the initial flag. Strings compare
                    // as the database orders them, not as numbers.
                    range.From = value;
                    range.EqualFrom = false;
                    whereQuery.AppendStringRange(columnName, range, size, variable);
                    break;
                case WhereQueryOperator.GreaterOrEqual:
                    range.From = value;
                    whereQuery.AppendStringRange(columnName, range, size, variable);
                    break;
                case WhereQueryOperator.Less:
                    range.To = value;
                    range.EqualTo = false;
                    whereQuery.AppendStringRange(columnName, range, size, variable);
                    break;
                case WhereQueryOperator.LessOrEqual:
                    range.To = value;
                    whereQuery.AppendStringRange(columnName, range, size, variable);
                    break;
                // Like passes false and LikeMatchForward passes true as the third argument; the
                // NotLike pair below does the same with AppendNotLike.
                case WhereQueryOperator.Like:
                    whereQuery.AppendLike(columnName, value, false, size, variable);
                    break;
                case WhereQueryOperator.LikeMatchForward:
                    whereQuery.AppendLike(columnName, value, true, size, variable);
                    break;
                case WhereQueryOperator.NotLike:
                    whereQuery.AppendNotLike(columnName, value, false, size, variable);
                    break;
                case WhereQueryOperator.NotLikeMatchForward:
                    whereQuery.AppendNotLike(columnName, value, true, size, variable);
                    break;
                case WhereQueryOperator.Between:
                    // Only the list size is checked. String bounds may be null, and they are
                    // passed to AppendStringRange in list order.
                    if (Collection == null || Collection.Count != 2)
                        throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

                    range.From = Collection[0];
                    range.To = Collection[1];
                    whereQuery.AppendStringRange(columnName, range, size, variable);
                    break;
                case WhereQueryOperator.InCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.InCollection は1つ以上のパラメータのみ指定可能です。");

                    // maxPossibleCount reaches AppendStringCollectionSafe only here and in
                    // NotInCollection. Every wrapper that calls this overload passes -1.
                    whereQuery.AppendStringCollectionSafe(columnName, Collection, maxPossibleCount, size, variable);
                    break;
                case WhereQueryOperator.NotInCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.NotInCollection は1つ以上のパラメータのみ指定可能です。");

                    // Compared with InCollection, NotInCollection adds two false arguments ahead
                    // of size.
                    whereQuery.AppendStringCollectionSafe(columnName, Collection, maxPossibleCount, false, false, size, variable);
                    break;
            }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="dbNullValue">データベースのNULL表現に対応する値</param>
        public static void Append<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, T value,
            List<T> coll, T dbNullValue) where T : struct
        {
            // Keeps the dbNullValue mapping but fixes maxPossibleCount at -1, which is documented
            // as unlimited.
            AppendSafe(whereQuery, op, columnName, value, coll, -1, dbNullValue);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// <para>指定したパラメータから条件を構築します。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="parameter">条件パラメータ</param>
        public static void Append<T>(this WhereQueryBuilder whereQuery, string columnName, TORMETO.BaseFramework.Common.BEConditionParameter<T> parameter) where T : struct
        {
            // Same as the parameter AppendSafe with no IN limit; a null parameter still throws
            // there.
            AppendSafe(whereQuery, columnName, parameter, -1);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>値タイプの条件に使用します。</para>
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        public static void Append<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, T value, List<T> Collection) where T : struct
        {
            // The dbNullValue overload calls this for its non-NULL values. It passes -1, so no IN
            // limit applies from here.
            AppendSafe(whereQuery, Operator, columnName, value, Collection, -1);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// Nullable<T>対応。
        /// </summary>
        /// <typeparam name="T">対象となる型の基本型指定</typeparam>
        /// <param name="Operator">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="Collection">検索値2</param>
        public static void Append<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, T? value, List<T?> Collection)
            where T : struct
        {
            // Nullable form with no IN limit; the HasValue checks of the nullable switch still
            // apply.
            AppendSafe(whereQuery, Operator, columnName, value, Collection, -1);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>バイトデータ条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="collection">検索値2</param>
        /// <param name="asDbNull">NULLを表すバイトデータ同等に扱う</param>
        /// <param name="size">文字列型管理文字数</param>
        public static void AppendBytes(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, byte[] value, List<byte[]> collection, byte[] asDbNull, int size)
        {
            // Only Nothing and the two IN operators leave early. Between is not sent on early, so
            // it goes through the NULL check and throws further on in either branch.
            switch (op)
            {
                case WhereQueryOperator.Nothing:
                    return;
                case WhereQueryOperator.InCollection:
                case WhereQueryOperator.NotInCollection:
                    // The IN forms skip the marker comparison, so an element whose bytes match
                    // asDbNull stays a byte value inside the list.
                    AppendBytes(whereQuery, op, columnName, value, collection, size);
                    return;
            }
            // Compares the array contents with asDbNull, so an array with the same bytes maps to
            // NULL. A null value also maps to NULL.
            if (value != null && (asDbNull == null || !System.Linq.Enumerable.SequenceEqual(value, asDbNull)))
                AppendBytes(whereQuery, op, columnName, value, collection, size);
            else
                switch (op)
                {
                    // A null value, or one whose bytes match asDbNull element by element with the
                    // same length, maps here: Equal gives AppendNull with true and NotEqual gives
                    // it with false.
                    case WhereQueryOperator.Equal:
                        whereQuery.AppendNull(columnName, true);
                        break;
                    case WhereQueryOperator.NotEqual:
                        whereQuery.AppendNull(columnName, false);
                        break;
                    default:
                        // Any other operator with a NULL-mapped value throws, since only equality
                        // can target NULL.
                        throw new TormetoDAException("データベースへのNULL値の指定は、WhereQueryOperator.EqualまたはWhereQueryOperator.NotEqualのみ可能です。");
                }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>バイトデータ条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="collection">検索値2</param>
        /// <param name="size">文字列型管理文字数</param>
        public static void AppendBytes(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, byte[] value, List<byte[]> collection, int size)
        {
            // Byte data supports only equality and IN. Nothing adds nothing, and every other
            // operator, including Between and the range forms, reaches default and throws.
            switch (Operator)
            {
                case WhereQueryOperator.Nothing:
                    return;
                case WhereQueryOperator.Equal:
                    whereQuery.AppendBytes(columnName, value, size);
                    break;
                case WhereQueryOperator.NotEqual:
                    // NotEqual passes the same arguments as Equal plus a trailing false after
                    // size.
                    whereQuery.AppendBytes(columnName, value, size, false);
                    break;
                case WhereQueryOperator.InCollection:
                    // A null or empty list throws before AppendBytesCollection is called. Unlike
                    // the value and string IN cases, no maxPossibleCount is passed on this path.
                    if (collection == null || collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.InCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendBytesCollection(columnName, collection, size);
                    break;
                case WhereQueryOperator.NotInCollection:
                    if (collection == null || collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.NotInCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendBytesCollection(columnName, collection, size, false);
                    break;

                default:
                    throw new TormetoDAException("バイトデータは単一指定または個別指定のみ指定可能です。");
            }
        }
        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>文字列条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// <remarks>
        /// 長さ(size)の指定が可能なオーバーロードメソッドを利用してください。
        /// </remarks>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="asDbNull">NULLを表す文字列同等に扱う</param>
        [System.Obsolete("【SaaS対応】文字列型のパラメータは長さの指定が必須です。長さ(size)の指定が可能なオーバーロードメソッドを利用してください。")]
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, string value, List<string> coll, bool asDbNull)
        {
            // Same NULL mapping as AppendStringSafe, but it forwards to the obsolete overload that
            // takes no size, so builder calls get no column length.
            switch (op)
            {
                case WhereQueryOperator.Nothing:
                    return;
                case WhereQueryOperator.InCollection:
                case WhereQueryOperator.NotInCollection:
                case WhereQueryOperator.Between:
                    AppendString(whereQuery, op, columnName, value, coll);
                    return;
            }
            // With asDbNull false, every value is sent on. With asDbNull true, null and empty map
            // to AppendNull for Equal and NotEqual and throw for any other operator.
            if (!asDbNull || !string.IsNullOrEmpty(value))
                AppendString(whereQuery, op, columnName, value, coll);
            else
                switch (op)
                {
                    case WhereQueryOperator.Equal:
                        whereQuery.AppendNull(columnName, true);
                        break;
                    case WhereQueryOperator.NotEqual:
                        whereQuery.AppendNull(columnName, false);
                        break;
                    default:
                        throw new TormetoDAException("データベースへのNULL値の指定は、WhereQueryOperator.EqualまたはWhereQueryOperator.NotEqualのみ可能です。");
                }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>文字列条件に使用します。</para>
        /// <para>安全性チェックをします。</para>
        /// <remarks>
        /// 長さ(size)の指定が可能なオーバーロードメソッドを利用してください。
        /// </remarks>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        [System.Obsolete("【SaaS対応】文字列型のパラメータは長さの指定が必須です。長さ(size)の指定が可能なオーバーロードメソッドを利用してください。")]
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, string value)
        {
            // 検索値の一覧なし（In 系の演算子は使えません）
            AppendString(whereQuery, Operator, columnName, value, (List<string>)null);
        }

        /// <summary>
        /// Operator switch behind the obsolete string overloads. It calls builder methods without
        /// size or variable, except that the NotLike pair passes -1 explicitly. Operators with no
        /// case, such as Nothing, add nothing.
        /// </summary>
        [System.Obsolete("【SaaS対応】文字列型のパラメータは長さの指定が必須です。長さ(size)の指定が可能なオーバーロードメソッドを利用してください。")]
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, string value, List<string> Collection)
        {
            var range = new BEStringRangeCondition();
            switch (Operator)
            {
                case WhereQueryOperator.Equal:
                    whereQuery.AppendString(columnName, value, false);
                    break;
                case WhereQueryOperator.NotEqual:
                    whereQuery.AppendString(columnName, value, false, false);
                    break;
                case WhereQueryOperator.Greater:
                    range.From = value;
                    range.EqualFrom = false;
                    whereQuery.AppendStringRange(columnName, range);
                    break;
                case WhereQueryOperator.GreaterOrEqual:
                    range.From = value;
                    whereQuery.AppendStringRange(columnName, range);
                    break;
                case WhereQueryOperator.Less:
                    range.To = value;
                    range.EqualTo = false;
                    whereQuery.AppendStringRange(columnName, range);
                    break;
                case WhereQueryOperator.LessOrEqual:
                    range.To = value;
                    whereQuery.AppendStringRange(columnName, range);
                    break;
                case WhereQueryOperator.Like:
                    // Like passes false and LikeMatchForward passes true, with no size argument.
                    whereQuery.AppendLike(columnName, value, false);
                    break;
                case WhereQueryOperator.LikeMatchForward:
                    whereQuery.AppendLike(columnName, value, true);
                    break;
                case WhereQueryOperator.NotLike:
                    // The NotLike pair passes -1 in the size position, whereas the Like calls
                    // above omit it.
                    whereQuery.AppendNotLike(columnName, value, false, -1);
                    break;
                case WhereQueryOperator.NotLikeMatchForward:
                    whereQuery.AppendNotLike(columnName, value, true, -1);
                    break;
                case WhereQueryOperator.Between:
                    // Between requires exactly two strings, taken as From and To in list order
                    // with the range flags at their initial values.
                    if (Collection == null || Collection.Count != 2)
                        throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");

                    range.From = Collection[0];
                    range.To = Collection[1];
                    whereQuery.AppendStringRange(columnName, range);
                    break;
                // IN here calls AppendStringCollection, which takes no maxPossibleCount argument.
                case WhereQueryOperator.InCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.InCollection は1つ以上のパラメータのみ指定可能です。");

                    whereQuery.AppendStringCollection(columnName, Collection);
                    break;
                case WhereQueryOperator.NotInCollection:
                    if (Collection == null || Collection.Count <= 0)
                        throw new TormetoDAException("WhereQueryOperator.NotInCollection は1つ以上のパラメータのみ指定可能です。");

                    // NotInCollection adds two false arguments compared with InCollection.
                    whereQuery.AppendStringCollection(columnName, Collection, false, false);
                    break;
            }
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。文字列条件に使用します。
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="asDbNull">NULLを表す文字列同等に扱う</param>
        /// <param name="size">文字列型管理文字数</param>
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, string value, List<string> coll, bool asDbNull, int size)
        {
            // Sets variable to true and continues through the eight-argument AppendString, ending
            // in AppendStringSafe with maxPossibleCount -1 and asDbNull mapping intact.
            AppendString(whereQuery, op, columnName, value, coll, asDbNull, size, true);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。文字列条件に使用します。
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="asDbNull">NULLを表す文字列同等に扱う</param>
        /// <param name="size">文字列型管理文字数</param>
        /// <param name="variable">可変長文字列か</param>
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, string value, List<string> coll, bool asDbNull, int size, bool variable)
        {
            // -1 is the documented no-limit value; the asDbNull mapping and the size check path
            // are otherwise unchanged.
            AppendStringSafe(whereQuery, op, columnName, value, coll, -1, asDbNull, size, variable);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。文字列条件に使用します。
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="size">文字列型管理文字数</param>
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, string value, List<string> Collection, int size)
        {
            // Sets variable to true and follows the same route as the overload that takes
            // variable.
            AppendString(whereQuery, Operator, columnName, value, Collection, size, true);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。文字列条件に使用します。<para />
        /// 指定したパラメータから条件を構築します。
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="parameter">条件パラメータ</param>
        public static void AppendString(this WhereQueryBuilder whereQuery, string columnName, TORMETO.BaseFramework.Common.BEConditionString parameter)
        {
            // Passing -1 removes the IN limit; otherwise this is identical to the parameter form
            // of AppendStringSafe.
            AppendStringSafe(whereQuery, columnName, parameter, -1);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。
        /// <para>文字列条件に使用します。</para>
        /// </summary>
        /// <param name="whereQuery">条件文インスタンス</param>
        /// <param name="op">条件演算子</param>
        /// <param name="columnName">テーブルカラム物理名</param>
        /// <param name="value">検索値1</param>
        /// <param name="coll">検索値2</param>
        /// <param name="size">文字列型管理文字数</param>
        /// <param name="variable">可変長文字列か</param>
        public static void AppendString(this WhereQueryBuilder whereQuery, WhereQueryOperator Operator, string columnName, string value, List<string> Collection, int size, bool variable)
        {
            // Final hop for the size-based string wrappers. AppendStringSafe's mapping path also
            // reaches here for non-NULL values, and it loses maxPossibleCount only for operators
            // that never use it.
            AppendStringSafe(whereQuery, Operator, columnName, value, Collection, -1, size, variable);
        }
    }
}
