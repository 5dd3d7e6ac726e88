/*
 * Holds one row of a month-by-month sequential numbering counter: twelve integer counters, one for
 * each calendar month, plus the row's key, kind, owner ids and update time. The int indexer maps
 * months 1 to 12 onto the Month1 to Month12 properties. The constructor, GetNextNubmer,
 * GetMaxNumberInAllMonth and SetNumber all reach the counters through that indexer, so an
 * out-of-range month reads as 0 and a write to it is dropped. GetNextNubmer computes the next
 * number without changing any counter; the number only sticks once it is written back, for example
 * with SetNumber under the same JournalNumberMode. Each static Validate* method checks one field
 * through BusinessEntityBase.ValidateItemHelper. The instance Validate runs all of them in
 * throwing mode, gathers every failure into one text and keeps it for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月別自動付番カウンタ
    /// </summary>
    /// <remarks>
    /// VRコード[ClassName(BEJournalNumber)]
    /// </remarks>
    [Serializable]
    public class BEJournalNumber : BaseFramework.BusinessEntityBase, System.ICloneable, BaseFramework.IBusinessEntityBase, BaseFramework.IMasterEntity, BaseFramework.IEntityId, BaseFramework.IEntityUpdateTime, IReferenceMgrId
    {
        #region 定数定義

        /// <summary>
        /// 最小採番数
        /// </summary>
        public const int MinimumNumber = 1;

        /// <summary>
        /// 最大採番数
        /// </summary>
        public const int MaximumNumber = 99999;

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "JournalNumber";

        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "月別自動付番カウンタ";

        #endregion

        /// <summary>
        /// Text built by the most recent Validate call. Validate clears it on entry and fills it
        /// only when at least one check failed. Before the first call, and after a passing call,
        /// GetInvalidMessage therefore returns an empty string.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Constructor

        /// <summary>
        /// 月別自動付番カウンタ コンストラクタ
        /// </summary>
        public BEJournalNumber()
        {
            // 各項目の規定値を設定する
            this[1] = 0;
            // Like month 1 above, months 2 to 12 are zeroed through the indexer rather than the
            // fields, so each value passes through its MonthN setter. Fields not set here keep
            // their CLR defaults: 0 for the ids, the zero value of MonthNumberType, and
            // DateTime.MinValue for UpdateTime.
            this[2] = 0;
            this[3] = 0;
            this[4] = 0;
            this[5] = 0;
            this[6] = 0;
            this[7] = 0;
            this[8] = 0;
            this[9] = 0;
            this[10] = 0;
            this[11] = 0;
            this[12] = 0;
        }

        #endregion

        #region プロパティ (インデクサ)

        /// <summary>
        /// 月別自動付番カウンタ インデクサ
        /// </summary>
        /// <param name="index">1～12 の月</param>
        /// <returns>指定された月の採番数</returns>
        public int this[int index]
        {
            // Maps a month number onto its MonthN property. GetMaxNumberInAllMonth and
            // GetNextNubmer read the counters only through here, so the switch below fixes which
            // months exist for them.
            get
            {
                switch (index)
                {
                    case 1:
                        return this.Month1;
                    case 2:
                        return this.Month2;
                    case 3:
                        return this.Month3;
                    case 4:
                        return this.Month4;
                    case 5:
                        return this.Month5;
                    case 6:
                        return this.Month6;
                    case 7:
                        return this.Month7;
                    case 8:
                        return this.Month8;
                    case 9:
                        return this.Month9;
                    case 10:
                        return this.Month10;
                    case 11:
                        return this.Month11;
                    case 12:
                        return this.Month12;
                    // Any index outside 1 to 12 (0, 13 or a negative value) yields 0 instead of
                    // throwing. A bad month therefore looks like an unused counter, and
                    // GetNextNubmer in a monthly mode hands out 1 for it.
                    default:
                        return 0;
                }
            }
            // Writes the counter of the given month. SetNumber and the constructor update the
            // counters only through this setter, never through the backing fields.
            set
            {
                switch (index)
                {
                    case 1:
                        this.Month1 = value;
                        break;
                    case 2:
                        this.Month2 = value;
                        break;
                    case 3:
                        this.Month3 = value;
                        break;
                    case 4:
                        this.Month4 = value;
                        break;
                    case 5:
                        this.Month5 = value;
                        break;
                    case 6:
                        this.Month6 = value;
                        break;
                    case 7:
                        this.Month7 = value;
                        break;
                    case 8:
                        this.Month8 = value;
                        break;
                    case 9:
                        this.Month9 = value;
                        break;
                    case 10:
                        this.Month10 = value;
                        break;
                    case 11:
                        this.Month11 = value;
                        break;
                    case 12:
                        this.Month12 = value;
                        break;
                    // An index outside 1 to 12 is ignored without any error, so SetNumber(number,
                    // 13, Monthly) leaves all twelve counters unchanged.
                    default:
                        return;
                }
            }
        }

        #endregion

        #region プロパティ (静的メンバー)

        /// <summary>
        /// 管理ID フィールド キャプション
        /// </summary>
        public static readonly string MgrIdCaption = BusinessEntity.BEMgr.IdCaption;

        /// <summary>
        /// 部門ID フィールド キャプション
        /// </summary>
        public static readonly string BuGroupIdCaption = BusinessEntity.BEBuGroup.IdCaption;

        #endregion

        #region メソッド (静的メンバー)

        /// <summary>
        /// ID フィールドの値を検証します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateId(int id, Boolean throwOnError, Object tag)
        {
            // ValidateItemHelper receives throwOnError together with the check wrapped in a
            // delegate, and its bool is returned unchanged. Validate calls every Validate* method
            // with true and catches TormetoBEException from it.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Id is checked against 0 with CheckGreater and labelled with IdCaption. The tag
                // is forwarded untouched; Validate passes the field value itself as the tag.
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 種別 フィールドの値を検証します。
        /// </summary>
        /// <param name="numberType">種別</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateNumberType(MonthNumberType numberType, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Unlike the other fields, this one is checked against the MonthNumberType type
                // through CheckEnum rather than against numeric bounds. The caption is
                // NumberTypeCaption.
                EntityValidator.CheckEnum(numberType, typeof(MonthNumberType), NumberTypeCaption, tag);
            });
        }

        /// <summary>
        /// 管理ID フィールドの値を検証します。
        /// </summary>
        /// <param name="mgrId">管理ID</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMgrId(int mgrId, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The caption comes from MgrIdCaption, which is read from BEMgr.IdCaption when
                // this type is initialised. Any message here therefore carries the management
                // entity's own id label rather than a constant of this class.
                EntityValidator.CheckGreater<int>(mgrId, 0, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 部門ID フィールドの値を検証します。
        /// </summary>
        /// <param name="buGroupId">部門ID</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateBuGroupId(int buGroupId, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The caption is BuGroupIdCaption, taken from BEBuGroup.IdCaption during type
                // initialisation, in the same way as MgrIdCaption.
                EntityValidator.CheckGreater<int>(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// 領域ユーザーID フィールドの値を検証します。
        /// </summary>
        /// <param name="areaUserId">領域ユーザーID</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateAreaUserId(int areaUserId, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // This is the same lower-bound check against 0 as for the other ids, but
                // AreaUserIdCaption is a constant declared in this class.
                EntityValidator.CheckGreater<int>(areaUserId, 0, AreaUserIdCaption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号１ フィールドの値を検証します。
        /// </summary>
        /// <param name="month1">自動付番番号１</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth1(int month1, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Each month counter gets two checks inside one delegate: a lower bound of 0, then
                // an upper bound. When the checks throw, as they do under Validate, the first
                // failing check ends the delegate, so at most one line per month reaches the
                // combined text.
                EntityValidator.CheckGreater<int>(month1, 0, Month1Caption, tag);
                // The upper bound is the literal 99999, not MaximumNumber. The two hold the same
                // number today, but changing the constant would not move this bound, while
                // GetNextNubmer wraps at MaximumNumber.
                EntityValidator.CheckLessThan<int>(month1, 99999, Month1Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号２ フィールドの値を検証します。
        /// </summary>
        /// <param name="month2">自動付番番号２</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth2(int month2, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // This has the same two bounds as Month1, labelled with Month2Caption.
                EntityValidator.CheckGreater<int>(month2, 0, Month2Caption, tag);
                EntityValidator.CheckLessThan<int>(month2, 99999, Month2Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号３ フィールドの値を検証します。
        /// </summary>
        /// <param name="month3">自動付番番号３</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth3(int month3, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month3, 0, Month3Caption, tag);
                EntityValidator.CheckLessThan<int>(month3, 99999, Month3Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号４ フィールドの値を検証します。
        /// </summary>
        /// <param name="month4">自動付番番号４</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth4(int month4, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month4, 0, Month4Caption, tag);
                EntityValidator.CheckLessThan<int>(month4, 99999, Month4Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号５ フィールドの値を検証します。
        /// </summary>
        /// <param name="month5">自動付番番号５</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth5(int month5, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month5, 0, Month5Caption, tag);
                EntityValidator.CheckLessThan<int>(month5, 99999, Month5Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号６ フィールドの値を検証します。
        /// </summary>
        /// <param name="month6">自動付番番号６</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth6(int month6, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month6, 0, Month6Caption, tag);
                EntityValidator.CheckLessThan<int>(month6, 99999, Month6Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号７ フィールドの値を検証します。
        /// </summary>
        /// <param name="month7">自動付番番号７</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth7(int month7, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month7, 0, Month7Caption, tag);
                EntityValidator.CheckLessThan<int>(month7, 99999, Month7Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号８ フィールドの値を検証します。
        /// </summary>
        /// <param name="month8">自動付番番号８</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth8(int month8, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month8, 0, Month8Caption, tag);
                EntityValidator.CheckLessThan<int>(month8, 99999, Month8Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号９ フィールドの値を検証します。
        /// </summary>
        /// <param name="month9">自動付番番号９</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth9(int month9, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month9, 0, Month9Caption, tag);
                EntityValidator.CheckLessThan<int>(month9, 99999, Month9Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号１０ フィールドの値を検証します。
        /// </summary>
        /// <param name="month10">自動付番番号１０</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth10(int month10, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month10, 0, Month10Caption, tag);
                EntityValidator.CheckLessThan<int>(month10, 99999, Month10Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号１１ フィールドの値を検証します。
        /// </summary>
        /// <param name="month11">自動付番番号１１</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth11(int month11, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater<int>(month11, 0, Month11Caption, tag);
                EntityValidator.CheckLessThan<int>(month11, 99999, Month11Caption, tag);
            });
        }

        /// <summary>
        /// 自動付番番号１２ フィールドの値を検証します。
        /// </summary>
        /// <param name="month12">自動付番番号１２</param>
        /// <param name="throwOnError">エラー時例外を発生させるか？</param>
        /// <param name="tag">識別値</param>
        public static bool ValidateMonth12(int month12, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The twelve ValidateMonthN methods differ only in their parameter and caption, so
                // any change to the month bounds has to be repeated in each of them.
                EntityValidator.CheckGreater<int>(month12, 0, Month12Caption, tag);
                EntityValidator.CheckLessThan<int>(month12, 99999, Month12Caption, tag);
            });
        }
        #endregion

        #region プロパティ (インスタンスメンバー)

        #region Id 

        /// <summary>
        /// ID フィールド キャプション
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// Key of the row, checked by ValidateId. Id, NumberType, MgrId, BuGroupId and AreaUserId
        /// carry the ToStringParameter attribute; the month counters and UpdateTime do not.
        /// </summary>
        private Int32 m_Id;

        /// <summary>
        /// ID キーとして使用される ID フィールド
        /// </summary>
        [BaseFramework.ToStringParameter]
        public Int32 Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }

        #endregion

        #region NumberType 

        /// <summary>
        /// 種別 フィールド キャプション
        /// </summary>
        public const string NumberTypeCaption = "種別";

        /// <summary>
        /// Kind of counter row, typed as MonthNumberType. A new instance starts at that enum's zero
        /// value, since the constructor does not set it.
        /// </summary>
        private TORMETO.Acc.BusinessEntity.MonthNumberType m_NumberType;

        /// <summary>
        /// 種別
        /// </summary>
        [BaseFramework.ToStringParameter]
        public TORMETO.Acc.BusinessEntity.MonthNumberType NumberType
        {
            get
            {
                return this.m_NumberType;
            }
            set
            {
                this.m_NumberType = value;
            }
        }

        #endregion

        #region MgrId 

        /// <summary>
        /// Owning management id. Unlike most fields, it has no caption constant in this class; its
        /// validation message borrows MgrIdCaption from BEMgr.
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 管理ID
        /// </summary>
        [BaseFramework.ToStringParameter]
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
            }
        }

        #endregion

        #region BuGroupId 

        /// <summary>
        /// Department id, validated with the caption borrowed from BEBuGroup.
        /// </summary>
        private int m_BuGroupId;

        /// <summary>
        /// 部門ID
        /// </summary>
        [BaseFramework.ToStringParameter]
        public int BuGroupId
        {
            get
            {
                return this.m_BuGroupId;
            }
            set
            {
                this.m_BuGroupId = value;
            }
        }
        #endregion
        #region AreaUserId 

        /// <summary>
        /// 領域ユーザーID フィールド キャプション
        /// </summary>
        public const string AreaUserIdCaption = "領域ユーザーID";

        /// <summary>
        /// Area user id, the last of the identifying fields that Validate checks before the month
        /// counters.
        /// </summary>
        private int m_AreaUserId;

        /// <summary>
        /// 領域ユーザーID
        /// </summary>
        [BaseFramework.ToStringParameter]
        public int AreaUserId
        {
            get
            {
                return this.m_AreaUserId;
            }
            set
            {
                this.m_AreaUserId = value;
            }
        }

        #endregion

        #region Month1 

        /// <summary>
        /// 自動付番番号１ フィールド キャプション
        /// </summary>
        public const string Month1Caption = "自動付番番号１";

        /// <summary>
        /// Backing store for month 1. The MonthN setters do no checking, so negative values or
        /// values above MaximumNumber are stored as given; only Validate reports them.
        /// </summary>
        private int m_Month1;

        /// <summary>
        /// 自動付番番号１
        /// </summary>
        public int Month1
        {
            get
            {
                return this.m_Month1;
            }
            set
            {
                this.m_Month1 = value;
            }
        }

        #endregion

        #region Month2 

        /// <summary>
        /// 自動付番番号２ フィールド キャプション
        /// </summary>
        public const string Month2Caption = "自動付番番号２";

        private int m_Month2;

        /// <summary>
        /// 自動付番番号２
        /// </summary>
        public int Month2
        {
            get
            {
                return this.m_Month2;
            }
            set
            {
                this.m_Month2 = value;
            }
        }

        #endregion

        #region Month3 

        /// <summary>
        /// 自動付番番号３ フィールド キャプション
        /// </summary>
        public const string Month3Caption = "自動付番番号３";

        private int m_Month3;

        /// <summary>
        /// 自動付番番号３
        /// </summary>
        public int Month3
        {
            get
            {
                return this.m_Month3;
            }
            set
            {
                this.m_Month3 = value;
            }
        }

        #endregion

        #region Month4 

        /// <summary>
        /// 自動付番番号４ フィールド キャプション
        /// </summary>
        public const string Month4Caption = "自動付番番号４";

        private int m_Month4;

        /// <summary>
        /// 自動付番番号４
        /// </summary>
        public int Month4
        {
            get
            {
                return this.m_Month4;
            }
            set
            {
                this.m_Month4 = value;
            }
        }

        #endregion

        #region Month5 

        /// <summary>
        /// 自動付番番号５ フィールド キャプション
        /// </summary>
        public const string Month5Caption = "自動付番番号５";

        private int m_Month5;

        /// <summary>
        /// 自動付番番号５
        /// </summary>
        public int Month5
        {
            get
            {
                return this.m_Month5;
            }
            set
            {
                this.m_Month5 = value;
            }
        }

        #endregion

        #region Month6 

        /// <summary>
        /// 自動付番番号６ フィールド キャプション
        /// </summary>
        public const string Month6Caption = "自動付番番号６";

        private int m_Month6;

        /// <summary>
        /// 自動付番番号６
        /// </summary>
        public int Month6
        {
            get
            {
                return this.m_Month6;
            }
            set
            {
                this.m_Month6 = value;
            }
        }

        #endregion

        #region Month7 

        /// <summary>
        /// 自動付番番号７ フィールド キャプション
        /// </summary>
        public const string Month7Caption = "自動付番番号７";

        private int m_Month7;

        /// <summary>
        /// 自動付番番号７
        /// </summary>
        public int Month7
        {
            get
            {
                return this.m_Month7;
            }
            set
            {
                this.m_Month7 = value;
            }
        }

        #endregion

        #region Month8 

        /// <summary>
        /// 自動付番番号８ フィールド キャプション
        /// </summary>
        public const string Month8Caption = "自動付番番号８";

        private int m_Month8;

        /// <summary>
        /// 自動付番番号８
        /// </summary>
        public int Month8
        {
            get
            {
                return this.m_Month8;
            }
            set
            {
                this.m_Month8 = value;
            }
        }

        #endregion

        #region Month9 

        /// <summary>
        /// 自動付番番号９ フィールド キャプション
        /// </summary>
        public const string Month9Caption = "自動付番番号９";

        private int m_Month9;

        /// <summary>
        /// 自動付番番号９
        /// </summary>
        public int Month9
        {
            get
            {
                return this.m_Month9;
            }
            set
            {
                this.m_Month9 = value;
            }
        }

        #endregion

        #region Month10 

        /// <summary>
        /// 自動付番番号１０ フィールド キャプション
        /// </summary>
        public const string Month10Caption = "自動付番番号１０";

        private int m_Month10;

        /// <summary>
        /// 自動付番番号１０
        /// </summary>
        public int Month10
        {
            get
            {
                return this.m_Month10;
            }
            set
            {
                this.m_Month10 = value;
            }
        }

        #endregion

        #region Month11 

        /// <summary>
        /// 自動付番番号１１ フィールド キャプション
        /// </summary>
        public const string Month11Caption = "自動付番番号１１";

        private int m_Month11;

        /// <summary>
        /// 自動付番番号１１
        /// </summary>
        public int Month11
        {
            get
            {
                return this.m_Month11;
            }
            set
            {
                this.m_Month11 = value;
            }
        }

        #endregion

        #region Month12 

        /// <summary>
        /// 自動付番番号１２ フィールド キャプション
        /// </summary>
        public const string Month12Caption = "自動付番番号１２";

        private int m_Month12;

        /// <summary>
        /// 自動付番番号１２
        /// </summary>
        public int Month12
        {
            get
            {
                return this.m_Month12;
            }
            set
            {
                this.m_Month12 = value;
            }
        }

        #endregion

        #region UpdateTime 

        /// <summary>
        /// 更新日付時間 フィールド キャプション
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Last update time. Nothing in this class sets or checks it apart from its own setter, and
        /// Validate leaves it out.
        /// </summary>
        private System.DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public System.DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                this.m_UpdateTime = value;
            }
        }

        #endregion
        #endregion

        #region メソッド (パブリック関数)
        /// <summary>
        /// エンティティのフィールドにセットされた値を検証します。
        /// </summary>
        public override bool Validate()
        {
            // Collects one line per failing field, in the fixed order Id, NumberType, MgrId,
            // BuGroupId, AreaUserId, then Month1 to Month12.
            StringBuilder invalidMsgBuilder = new StringBuilder();
            // Cleared before any check runs, so a message from an earlier failing call never
            // survives a later passing one.
            this.m_InvalidMessage = String.Empty;

            try
            {
                // Passing true makes each check throw TormetoBEException, which is caught below
                // and turned into one line of the combined message. Any other exception type is
                // not caught and leaves Validate at once.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // Each field has its own try block, so a failure in one field does not stop the
                // checks of the fields after it. For example, three bad months give three lines.
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateNumberType(this.NumberType, true, this.NumberType);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateAreaUserId(this.AreaUserId, true, this.AreaUserId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth1(this.Month1, true, this.Month1);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth2(this.Month2, true, this.Month2);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth3(this.Month3, true, this.Month3);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth4(this.Month4, true, this.Month4);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth5(this.Month5, true, this.Month5);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth6(this.Month6, true, this.Month6);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth7(this.Month7, true, this.Month7);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth8(this.Month8, true, this.Month8);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth9(this.Month9, true, this.Month9);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth10(this.Month10, true, this.Month10);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth11(this.Month11, true, this.Month11);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonth12(this.Month12, true, this.Month12);
            }
            catch (TormetoBEException ex)
            {
                invalidMsgBuilder.AppendLine(ex.Message);
            }

            // AppendLine adds a line break even when an exception message is empty. The builder is
            // therefore non-empty exactly when at least one check threw TormetoBEException.
            if (0 < invalidMsgBuilder.Length)
            {
                // Only a failing run stores text; GetInvalidMessage returns it until the next
                // Validate call.
                this.m_InvalidMessage = invalidMsgBuilder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// エンティティのフィールドにセットされた値を検証したときのエラーメッセージを返します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public override String GetInvalidMessage()
        {
            // Returns whatever the last Validate left behind: an empty string after a pass or
            // before any call, otherwise the failures, one per line.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 次の自動付番番号を取得する
        /// </summary>
        /// <param name="month">月</param>
        /// <returns>自動付番番号</returns>
        public int GetNextNubmer(int month, JournalNumberMode journalNumberMode)
        {
            // Reads the last used number without changing any counter. Two calls with no SetNumber
            // in between return the same value.
            int lastNumber = 0;

            // 伝票番号管理方法
            switch (journalNumberMode)
            {
                // Monthly, Manually and NotUse are handled identically: each continues from the
                // counter of the given month. For example, Month3 = 41 with month 3 gives 42.
                case JournalNumberMode.Monthly:     // 月別
                case JournalNumberMode.Manually:    // 手動
                case JournalNumberMode.NotUse:      // 設定しない
                    lastNumber = this[month];
                    break;
                // Yearly continues from the highest counter of the whole year, whatever month is
                // passed. For example, months holding 5, 17 and 9 give 18.
                case JournalNumberMode.Yearly:      // 年間通し
                    lastNumber = this.GetMaxNumberInAllMonth();
                    break;
                // Any other JournalNumberMode value, such as one cast from an unlisted int, throws
                // TormetoArgumentException before any number is produced.
                default:
                    throw new TormetoArgumentException("不正な伝票番号管理方法が指定されました。");
            }

            // 前回の伝票番号がMaximumNumber(採番可能な最大値)であったならば、初期値に設定
            if (MaximumNumber <= lastNumber)
            {
                // A counter at or above MaximumNumber restarts the sequence. For example, a stored
                // 99999 (or 100000) leads to 1 instead of 100000.
                lastNumber = 0;
            }

            // An out-of-range month reads 0 from the indexer and so yields 1. A negative stored
            // counter passes the check above unchanged, so -5 yields -4.
            return lastNumber + 1;
        }

        /// <summary>
        /// 全月の採番値のうち最大値を返す
        /// </summary>
        /// <returns></returns>
        public int GetMaxNumberInAllMonth()
        {
            // Starts at 0, so when every counter is 0 or negative the result is 0, and
            // GetNextNubmer in Yearly mode then hands out 1.
            int lastNumber = 0;

            // Walks months 1 to 12 through the indexer. For example, counters 3, 12 and 7 with the
            // rest at 0 give 12.
            for (int i = 1; i <= 12; i++)
            {
                // The comparison is strict, so equal values later in the year do not replace the
                // running maximum; the returned number is the same either way.
                if (lastNumber < this[i])
                {
                    lastNumber = this[i];
                }
            }

            return lastNumber;
        }

        /// <summary>
        /// 採番値をセットする（年間通しの場合は全月に設定する）
        /// </summary>
        /// <param name="number">採番値</param>
        /// <param name="month">月</param>
        /// <param name="journalNumberMode">伝票番号方法</param>
        public void SetNumber(int number, int month, JournalNumberMode journalNumberMode)
        {
            // 年間通しの場合は全月を更新する
            if (journalNumberMode == JournalNumberMode.Yearly)
            {
                // Yearly writes the same number into every month and ignores the month argument.
                // For example, SetNumber(18, 3, Yearly) puts 18 into all twelve counters.
                // Afterwards GetMaxNumberInAllMonth returns 18, and a later switch to a monthly
                // mode also continues from 18 in every month.
                for (int i = 1; i <= 12; i++)
                {
                    this[i] = number;
                }
            }
            else
            {
                // Every other mode writes only the given month, including a mode value that
                // GetNextNubmer would reject. A month outside 1 to 12 is silently dropped by the
                // indexer.
                this[month] = number;
            }
        }

        #endregion

        #region メソッド (Publicインスタンスメンバー)
        /// <summary>
        /// エンティティのフィールドの値をを複製した、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="obj">複製元</param>
        public new void CopyTo(BEJournalNumber obj)
        {
            // Hides the base CopyTo with a parameter typed to this class and hands the whole job
            // to the base implementation; which fields get copied is decided there.
            base.CopyTo(obj);
        }

        /// <summary>
        /// エンティティのフィールドの値を複製した、新しいインスタンスを生成します。
        /// </summary>
        /// <returns>エンティティの複製</returns>
        public new BEJournalNumber Clone()
        {
            // The cast throws InvalidCastException if the base Clone returns an object that is not
            // a BEJournalNumber.
            return (BEJournalNumber)base.Clone();
        }
        #endregion

        /// <summary>
        /// エンティティの情報を表します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The text consists of MasterName alone and carries no field value of the row, so
                // every instance displays the same string.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(MasterName);

                return sb.ToString();
            }
        }
    }
}
