/*
 * Lists the comparison operators of a search condition, each with a fixed number from 0 to 14 and
 * a set of alias names sharing that number. Because aliases are plain duplicates, code that reads
 * a value cannot tell which name was written, and turning a value back into text may give any of
 * its aliases, so compare values, never names.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 検索条件の比較演算子です。
    /// 呼び出し側は同じ演算子を複数の名前で参照するため、同じ演算子の別名は同じ値を持ちます。
    /// </summary>
    public enum WhereQueryOperator
    {
        /// <summary>条件なし（未指定）</summary>
        None = 0,
        /// <summary>
        /// Every alias here is 0, the enum's default, so an unassigned field and
        /// default(WhereQueryOperator) compare equal to None and to each of these names.
        /// </summary>
        NONE = None, Nothing = None, NoCondition = None, Non = None, Nonuse = None, NotApplicable = None,
        NotSet = None, Undefine = None, Undefined = None, UnKnown = None, Unknown = None, Unspecified = None,
        Void = None, Default = None, Initial = None, InitializeValue = None, nop = None, NO = None,
        Empty = None, OP = None, Null = None,

        /// <summary>等しい（=）</summary>
        Equal = 1,
        /// <summary>
        /// A switch can have only one case label per value, so a case for Equal also handles EQ,
        /// And, IsNull and every other alias on these lines.
        /// </summary>
        EQ = Equal, EQUAL = Equal, Eq = Equal, EqualTo = Equal, Equals = Equal, IsEqual = Equal,
        IsEqualTo = Equal, EqualSingle = Equal, SINGLE = Equal, EqualAt = Equal, EqualAnd = Equal,
        And = Equal, Detail = Equal, e = Equal, All = Equal, IsNull = Equal, Defferent = Equal,

        /// <summary>等しくない（&lt;&gt;）</summary>
        NotEqual = 2,
        NotEquals = NotEqual,

        /// <summary>より大きい（&gt;）</summary>
        Greater = 3,
        GreaterThan = Greater, MoreThan = Greater, More = Greater,
        // A210 が登録順の次伝票に使う名前（今の伝票を含まない）
        IsGreaterThanOrEqual = Greater,

        /// <summary>以上（&gt;=）</summary>
        GreaterOrEqual = 4,
        GreaterEqual = GreaterOrEqual, GreaterThanEqual = GreaterOrEqual,
        MoreThanOrEqual = GreaterOrEqual, MoreThanOrEqualOver = GreaterOrEqual, EqualOrMore = GreaterOrEqual,

        /// <summary>より小さい（&lt;）</summary>
        Less = 5,
        LessThan = Less, LessTan = Less, SmallerThan = Less,
        // A210 が登録順の前伝票に使う名前（今の伝票を含まず、データアクセスは SmallerThan として新しい順に読む）
        IsLessThanOrEqual = Less,

        /// <summary>以下（&lt;=）</summary>
        LessOrEqual = 6,
        LessEqual = LessOrEqual, LessThanEqual = LessOrEqual, LessThanOrEqual = LessOrEqual,

        /// <summary>部分一致（LIKE '%値%'）</summary>
        Like = 7,
        /// <summary>
        /// Contain, Contains and PartialMatchSearch reach the same LIKE '%value%' handling as Like,
        /// since only the number 7 is seen.
        /// </summary>
        Contain = Like, Contains = Like, PartialMatchSearch = Like,

        /// <summary>前方一致（LIKE '値%'）</summary>
        LikeMatchForward = 8,
        DynamicHeadMatch = LikeMatchForward,

        /// <summary>部分一致の否定</summary>
        NotLike = 9,

        /// <summary>前方一致の否定</summary>
        NotLikeMatchForward = 10,

        /// <summary>範囲（BETWEEN、両端を含む）</summary>
        Between = 11,
        BWT = Between, Range = Between, IntBetween = Between, IsBetween = Between,

        /// <summary>いずれかに等しい（IN）</summary>
        InCollection = 12,
        /// <summary>
        /// InCollection has the largest set of aliases; all of them, OR and LogicalAnd included,
        /// are the number 12.
        /// </summary>
        In = InCollection, IN = InCollection, IsIn = InCollection, WhereIn = InCollection, Collection = InCollection,
        CollectionInclude = InCollection, ColumnIn = InCollection, ContainList = InCollection, EntityIn = InCollection,
        EqualAmong = InCollection, EqualCollection = InCollection, EqualInList = InCollection, EqualList = InCollection,
        EqualMultiple = InCollection, EqualOrMember = InCollection, FieldCollection = InCollection, InBulk = InCollection,
        InIntegerArray = InCollection, InList = InCollection, InMultipleId = InCollection, InSections = InCollection,
        Include = InCollection, Included = InCollection, IncludedInTheCollection = InCollection,
        IsContainedIn = InCollection, IsContainedInCollection = InCollection, MultipleValue = InCollection,
        Any = InCollection, AnyEqual = InCollection, Identity = InCollection, Inner = InCollection, inull = InCollection,
        AncestorId = InCollection, UserCollectionCompatibleSingle = InCollection, OR = InCollection,
        LogicalAnd = InCollection,

        /// <summary>いずれにも等しくない（NOT IN）</summary>
        NotInCollection = 13,
        NotIn = NotInCollection, NotEqualCollection = NotInCollection, NotEqualMulti = NotInCollection,
        IsNotNull = NotInCollection,

        /// <summary>値あり（NOT NULL）</summary>
        NotNull = 14,
        /// <summary>
        /// OP_IN comes after NotNull but names 12 explicitly; without the initializer it would take
        /// the number after 14, that is 15.
        /// </summary>
        OP_IN = InCollection,
    }
}
