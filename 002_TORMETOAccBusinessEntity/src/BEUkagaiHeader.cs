using System;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書ヘッダー
    /// </summary>
    [Serializable()]
    public class BEUkagaiHeader : BusinessEntityBase, IReferenceMgrId, IMgrMasterLock
    {
        #region フィールド
            
        /// <summary>
        /// Text built by the most recent Validate or ValidateForAs call: one line per failed check,
        /// or empty when every check passed or neither method has run yet. The class is marked
        /// Serializable and this field has no NonSerialized attribute, so a stored message is part
        /// of the serialized state along with the data fields.
        /// </summary>
        string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>		
        /// <value>各伺書に自動採番された番号</value>
        /// <remarks>必須項目です。</remarks>
        public const string IdCaption = @"伺書ID";
            
        /// <summary>
        /// Backing value for Id. ValidateId passes 0 as its lower bound and no upper bound. Like
        /// every int field here it starts at 0 on a new instance until the caller or the system
        /// assigns it.
        /// </summary>
        int m_Id;
        /// <summary>パターンID</summary>		
        /// <value>参照された伺書パターンID</value>
        /// <remarks>必須項目です。</remarks>
        public const string PatternIdCaption = @"伺書パターンID";
            
        /// <summary>
        /// Backing value for PatternId. Its check passes 1 as the lower bound where Id passes 0, so
        /// the two IDs are not held to the same minimum.
        /// </summary>
        int m_PatternId;
        /// <summary>事業区分ID</summary>		
        /// <value>会計区分ID</value>
        /// <remarks>必須項目です。</remarks>
        public static readonly string MgrIdCaption = string.Format(@"{0}ID", TermTool.会計区分);
 
        /// <summary>
        /// Backing value for MgrId, checked against lower bound 1. Its caption MgrIdCaption,
        /// declared just above, is built with string.Format from a TermTool term when the type is
        /// initialised; a formatted string is not a compile-time constant, so it and BuIdCaption
        /// are static readonly instead of const like the other captions.
        /// </summary>
        int m_MgrId;
        /// <summary>伝票番号</summary>		
        /// <value>サーバーで採番される伝票番号</value>
        /// <remarks>必須項目です。</remarks>
        public const string NumberCaption = @"伝票番号";
            
        /// <summary>
        /// Backing value for Number. ValidateNumber passes 0 and 99999 as its bounds, the same
        /// range the Number property remarks give; there is no length constant because the value is
        /// numeric.
        /// </summary>
        int m_Number;
        /// <summary>伺書番号</summary>		
        /// <value>ユーザーが自由に使用することができる伺書番号</value>
        /// <remarks>必須項目です。</remarks>
        public const string UkagaiNumberCaption = @"伺書番号";
            
        /// <summary>値の最大長</summary>
        public const int UkagaiNumberLength = 20;            
        /// <summary>
        /// Backing value for UkagaiNumber, limited to UkagaiNumberLength (20) characters. The
        /// property setter replaces null with an empty string and trims trailing whitespace before
        /// storing, so setting "A-01   " keeps "A-01" and the length check later measures 4
        /// characters.
        /// </summary>
        string m_UkagaiNumber = string.Empty;
        /// <summary>伺書番号頭文字列</summary>		
        /// <value>伺書番号の頭文字列</value>
        /// <remarks>必須項目です。</remarks>
        public const string UkagaiHeadStringCaption = @"伺書番号頭文字列";
            
        /// <summary>値の最大長</summary>
        public const int UkagaiHeadStringLength = 10;            
        /// <summary>
        /// Backing value for UkagaiHeadString, limited to UkagaiHeadStringLength (10) characters
        /// after the setter's trailing trim.
        /// </summary>
        string m_UkagaiHeadString = string.Empty;
        /// <summary>伺書番号連番桁数</summary>		
        /// <value>伺書番号の連続番号桁数</value>
        /// <remarks>必須項目です。</remarks>
        public const string UkagaiHeadBeamCaption = @"伺書番号連番桁数";
            
        /// <summary>最大値</summary>
        public const short MaxUkagaiHeadBeam = 9;            
        /// <summary>
        /// Backing value for UkagaiHeadBeam, a short. ValidateUkagaiHeadBeam bounds it by 0 and a
        /// literal 9; MaxUkagaiHeadBeam above also holds 9, but the check does not read it, so
        /// changing one does not change the other.
        /// </summary>
        short m_UkagaiHeadBeam;
        /// <summary>伺書番号連番</summary>		
        /// <value>使用する伺書番号の連番</value>
        /// <remarks>必須項目です。</remarks>
        public const string UkagaiSerialNumberCaption = @"伺書番号連番";
            
        /// <summary>
        /// Backing value for UkagaiSerialNumber. Only a lower bound of 0 is checked; no upper bound
        /// is passed for it.
        /// </summary>
        int m_UkagaiSerialNumber;
        /// <summary>作成日付</summary>		
        /// <value>作成申請する日付</value>
        public const string CreateDateCaption = @"作成日付";
            
        /// <summary>
        /// Backing value for CreateDate, the one date whose CheckDateEmpty call passes false as its
        /// second argument; ApprovalDate, EnforceDate and TransDate pass true.
        /// </summary>
        IntDate m_CreateDate;
        /// <summary>承認日付</summary>		
        /// <value>承認を許可した日付</value>
        public const string ApprovalDateCaption = @"承認日付";
            
        /// <summary>
        /// ApprovalDate, EnforceDate and TransDate are each validated the same way and differ only
        /// in the caption named in their messages.
        /// </summary>
        IntDate m_ApprovalDate;
        /// <summary>施行日付</summary>		
        /// <value>作成した伺書を施行した日付</value>
        public const string EnforceDateCaption = @"施行日付";
            
        IntDate m_EnforceDate;
        /// <summary>転送日付</summary>		
        /// <value>作成した伺書を転送した日付</value>
        public const string TransDateCaption = @"転送日付";
            
        IntDate m_TransDate;
        /// <summary>転送先</summary>		
        /// <value>転送予定の伺書システをかを表す。0:別途出力予定、1:財務会計,2:販売・在庫管理,3:固定資産管理,4:原価計算管理,5:給与奉行V,6:就業奉行NX,7:他システム、8:マニュアル</value>
        public const string TransDestinationCaption = @"転送先";
            
        /// <summary>
        /// Backing value for TransDestination. As an enum field it starts at the enum's zero value,
        /// and ValidateTransDestination hands it to CheckEnum together with
        /// typeof(UkagaisyoTransDestination).
        /// </summary>
        UkagaisyoTransDestination m_TransDestination;
        /// <summary>相手先１</summary>		
        /// <value>伺書に関連する連絡先</value>
        public const string MatchString1Caption = @"相手先１";
            
        /// <summary>値の最大長</summary>
        public const int MatchString1Length = 60;            
        /// <summary>
        /// Backing value for MatchString1, limited to 60 characters after trimming; MatchString2
        /// below has the same limit and the same setter rules.
        /// </summary>
        string m_MatchString1 = string.Empty;
        /// <summary>相手先２</summary>		
        /// <value>伺書に関連する連絡先</value>
        public const string MatchString2Caption = @"相手先２";
            
        /// <summary>値の最大長</summary>
        public const int MatchString2Length = 60;            
        string m_MatchString2 = string.Empty;
        /// <summary>件名</summary>		
        public const string RemStringCaption = @"件名";
            
        /// <summary>値の最大長</summary>
        public const int RemStringLength = 110;            
        /// <summary>
        /// Backing value for RemString, limited to RemStringLength (110) characters.
        /// </summary>
        string m_RemString = string.Empty;
        /// <summary>事業ID</summary>		
        /// <value>伺書対象者の拠点に紐付けされたID</value>
        public static readonly string BuIdCaption = string.Format(@"計算対象{0}ID", TermTool.事業);
 
        /// <summary>
        /// Backing value for BuId, lower bound 0. Its caption BuIdCaption, like MgrIdCaption, is
        /// formatted from a TermTool term at type initialisation.
        /// </summary>
        int m_BuId;
        /// <summary>計算対象主科目ID</summary>		
        /// <value>伺書に紐付ける科目情報に登録された科目IDを示す</value>
        public const string KmkIdCaption = @"計算対象主科目ID";
            
        /// <summary>
        /// KmkId, HojoId and ShoId each get a single lower-bound check of 0 and no upper bound.
        /// </summary>
        int m_KmkId;
        /// <summary>計算対象補助・中科目ID</summary>		
        /// <value>伺書に紐付ける科目情報に登録された補助科目IDを示す</value>
        public const string HojoIdCaption = @"計算対象補助・中科目ID";
            
        int m_HojoId;
        /// <summary>計算対象小科目ID</summary>		
        /// <value>伺書に紐付ける科目情報に登録された小科目IDを示す</value>
        public const string ShoIdCaption = @"計算対象小科目ID";
            
        int m_ShoId;
        /// <summary>計算対象税抜金額</summary>		
        /// <value>伺書金額の集計を行う際に使う科目を示す。</value>
        /// <remarks>伺書課長決裁、伺書部長決裁、伺書社長決裁を採用する際に、本機能にて集計を行い承認件数・承認金額の条件指定に用いられる。</remarks>
        public const string NukiMoneyCaption = @"計算対象税抜金額";
            
        /// <summary>
        /// Backing value for NukiMoney. ValidateNukiMoney bounds it below by -99,999,999,999 (11
        /// nines) and above by 999,999,999,999 (12 nines), then runs CheckZeroEnd with 0; TaxMoney
        /// goes through the same three checks.
        /// </summary>
        decimal m_NukiMoney;
        /// <summary>計算対象消費税額</summary>		
        public const string TaxMoneyCaption = @"計算対象消費税額";
            
        decimal m_TaxMoney;
        /// <summary>明細合計金額</summary>		
        public const string SumMoneyCaption = @"明細合計金額";
            
        /// <summary>
        /// Backing value for SumMoney. No Validate* method exists for it, so neither Validate nor
        /// ValidateForAs looks at this amount.
        /// </summary>
        decimal m_SumMoney;
        /// <summary>内訳</summary>		
        /// <remarks>各明細カラムのデータをすべて保存する</remarks>
        public const string ItemsCaption = @"内訳";
            
        /// <summary>値の最大長</summary>
        public const int ItemsLength = 1618;            
        /// <summary>
        /// Backing value for Items, the longest text field here at ItemsLength (1618) characters.
        /// </summary>
        string m_Items = string.Empty;
        /// <summary>予備文字列１</summary>		
        public const string ReserveStr1Caption = @"予備文字列１";
            
        /// <summary>値の最大長</summary>
        public const int ReserveStr1Length = 128;            
        /// <summary>
        /// The five ReserveStr fields share a 128-character limit and the setter's null-to-empty
        /// and trailing-trim rules, and Validate checks all five.
        /// </summary>
        string m_ReserveStr1 = string.Empty;
        /// <summary>予備文字列２</summary>		
        public const string ReserveStr2Caption = @"予備文字列２";
            
        /// <summary>値の最大長</summary>
        public const int ReserveStr2Length = 128;            
        string m_ReserveStr2 = string.Empty;
        /// <summary>予備文字列３</summary>		
        public const string ReserveStr3Caption = @"予備文字列３";
            
        /// <summary>値の最大長</summary>
        public const int ReserveStr3Length = 128;            
        string m_ReserveStr3 = string.Empty;
        /// <summary>予備文字列４</summary>		
        public const string ReserveStr4Caption = @"予備文字列４";
            
        /// <summary>値の最大長</summary>
        public const int ReserveStr4Length = 128;            
        string m_ReserveStr4 = string.Empty;
        /// <summary>予備文字列５</summary>		
        public const string ReserveStr5Caption = @"予備文字列５";
            
        /// <summary>値の最大長</summary>
        public const int ReserveStr5Length = 128;            
        string m_ReserveStr5 = string.Empty;
        /// <summary>予備数字１</summary>		
        public const string ReserveInt1Caption = @"予備数字１";
            
        /// <summary>
        /// ReserveInt1 to ReserveInt5 have no validation method and are examined by neither
        /// Validate nor ValidateForAs.
        /// </summary>
        int m_ReserveInt1;
        /// <summary>予備数字２</summary>		
        public const string ReserveInt2Caption = @"予備数字２";
            
        int m_ReserveInt2;
        /// <summary>予備数字３</summary>		
        public const string ReserveInt3Caption = @"予備数字３";
            
        int m_ReserveInt3;
        /// <summary>予備数字４</summary>		
        public const string ReserveInt4Caption = @"予備数字４";
            
        int m_ReserveInt4;
        /// <summary>予備数字５</summary>		
        public const string ReserveInt5Caption = @"予備数字５";
            
        int m_ReserveInt5;
        /// <summary>予備金額１</summary>		
        public const string ReserveMoney1Caption = @"予備金額１";
            
        /// <summary>
        /// ReserveMoney1 to ReserveMoney5 likewise have no validation method, so no bounds are
        /// applied to these amounts.
        /// </summary>
        decimal m_ReserveMoney1;
        /// <summary>予備金額２</summary>		
        public const string ReserveMoney2Caption = @"予備金額２";
            
        decimal m_ReserveMoney2;
        /// <summary>予備金額３</summary>		
        public const string ReserveMoney3Caption = @"予備金額３";
            
        decimal m_ReserveMoney3;
        /// <summary>予備金額４</summary>		
        public const string ReserveMoney4Caption = @"予備金額４";
            
        decimal m_ReserveMoney4;
        /// <summary>予備金額５</summary>		
        public const string ReserveMoney5Caption = @"予備金額５";
            
        decimal m_ReserveMoney5;
        /// <summary>入力日付時間</summary>		
        /// <value>レコードが入力された日付時間情報</value>
        public const string InputDateTimeCaption = @"入力日付時間";
            
        /// <summary>
        /// Backing value for InputDateTime; neither validation method checks it, and it stays
        /// default(DateTime) until set.
        /// </summary>
        DateTime m_InputDateTime;
        /// <summary>入力ユーザーID</summary>		
        /// <value>レコードを追加したユーザー</value>
        public const string InputAreaUserIdCaption = @"入力ユーザーID";
            
        /// <summary>
        /// Backing value for InputAreaUserId, checked against lower bound 1, while InputUserMgrId
        /// and InputUserBuGroupId use 0. All three are among the seven values ValidateForAs checks.
        /// </summary>
        int m_InputAreaUserId;
        /// <summary>入力事業区分ID</summary>		
        /// <value>レコードの追加が行われた事業単位の入力者の会計情報ID</value>
        public const string InputUserMgrIdCaption = @"入力事業区分ID";
            
        int m_InputUserMgrId;
        /// <summary>入力拠点ID</summary>		
        /// <value>レコードの追加が行われた拠点</value>
        public const string InputUserBuGroupIdCaption = @"入力拠点ID";
            
        int m_InputUserBuGroupId;
        /// <summary>更新日付時間</summary>		
        /// <value>レコードが最後に編集された日付時間</value>
        public const string UpdateTimeCaption = @"更新日付時間";
            
        /// <summary>
        /// Backing value for UpdateTime, which neither validation method checks.
        /// </summary>
        DateTime m_UpdateTime;
        #endregion

        #region リソース定義

        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "UkagaiHeader";
        /// <summary>表示用テーブル名</summary>
        public const string MasterName = "伺書ヘッダー";
        #endregion

        #region 検証メソッド
            
        /// <summary>
        /// IDを検証します。
        /// </summary>
        /// <param name="id">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Runs the check lambda inside ValidateItemHelper with the caller's throwOnError flag.
            // Validate and ValidateForAs pass true on every call and catch TormetoBEException, so
            // a failed check is expected to reach them as that exception. Every static Validate*
            // method below has this same shape.
            return ValidateItemHelper(throwOnError,() =>
            {
                // Lower bound 0 for Id. The caption constant names the field in the message, and
                // tag is handed to the validator unchanged.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                // IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// パターンIDを検証します。
        /// </summary>
        /// <param name="patternId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidatePatternId(int patternId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Lower bound here is 1, not 0 as for Id.
                EntityValidator.CheckGreater(patternId, 1, PatternIdCaption, tag);
                // パターンIDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 事業区分IDを検証します。
        /// </summary>
        /// <param name="mgrId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // MgrId also uses 1 as its lower bound.
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
                // 会計区分IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 伝票番号を検証します。
        /// </summary>
        /// <param name="number">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateNumber(int number, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // The lower bound 0 is checked first, then the upper bound 99999. If the first
                // call throws, the second does not run, so one value gives at most one message.
                EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
            }
            );
        }

        /// <summary>
        /// 伺書番号を検証します。
        /// </summary>
        /// <param name="ukagaiNumber">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateUkagaiNumber(string ukagaiNumber,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                // CheckNull runs before CheckLength. Values read from the property are never null,
                // because the setter stores an empty string instead, so a null only arrives here
                // from a direct call to this static method.
                EntityValidator.CheckNull(ukagaiNumber, UkagaiNumberCaption, tag);
                // The limit is UkagaiNumberLength (20). A value set through the property has
                // already lost its trailing whitespace, so padding does not count toward the
                // limit.
                EntityValidator.CheckLength(ukagaiNumber, UkagaiNumberLength, UkagaiNumberCaption, tag);
            }
            );
        }

        /// <summary>
        /// 伺書番号頭文字列を検証します。
        /// </summary>
        /// <param name="ukagaiHeadString">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateUkagaiHeadString(string ukagaiHeadString,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(ukagaiHeadString, UkagaiHeadStringCaption, tag);
                // Limit is UkagaiHeadStringLength (10).
                EntityValidator.CheckLength(ukagaiHeadString, UkagaiHeadStringLength, UkagaiHeadStringCaption, tag);
            }
            );
        }

        /// <summary>
        /// 伺書番号連番桁数を検証します。
        /// </summary>
        /// <param name="ukagaiHeadBeam">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateUkagaiHeadBeam(short ukagaiHeadBeam, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // The (short) casts give both bounds the same type as ukagaiHeadBeam, so all
                // arguments to each check are shorts.
                EntityValidator.CheckGreater(ukagaiHeadBeam, (short)0, UkagaiHeadBeamCaption, tag);
                EntityValidator.CheckLessThan(ukagaiHeadBeam, (short)9, UkagaiHeadBeamCaption, tag);
            }
            );
        }

        /// <summary>
        /// 伺書番号連番を検証します。
        /// </summary>
        /// <param name="ukagaiSerialNumber">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateUkagaiSerialNumber(int ukagaiSerialNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Only a lower bound is passed, so a very large serial number passes this check.
                EntityValidator.CheckGreater(ukagaiSerialNumber, 0, UkagaiSerialNumberCaption, tag);
            }
            );
        }

        /// <summary>
        /// 作成日付を検証します。
        /// </summary>
        /// <param name="createDate">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateCreateDate(IntDate createDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Passes false as the second argument where the other three date checks pass true;
                // that flag is the only difference between them, and the CreateDate property
                // remarks call this date required.
                EntityValidator.CheckDateEmpty(createDate, false, CreateDateCaption, tag);
            }
            );
        }

        /// <summary>
        /// 承認日付を検証します。
        /// </summary>
        /// <param name="approvalDate">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateApprovalDate(IntDate approvalDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Passes true, as EnforceDate and TransDate do; the ApprovalDate property remarks
                // treat 0 as no data.
                EntityValidator.CheckDateEmpty(approvalDate, true, ApprovalDateCaption, tag);
            }
            );
        }

        /// <summary>
        /// 施行日付を検証します。
        /// </summary>
        /// <param name="enforceDate">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateEnforceDate(IntDate enforceDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                EntityValidator.CheckDateEmpty(enforceDate, true, EnforceDateCaption, tag);
            }
            );
        }

        /// <summary>
        /// 転送日付を検証します。
        /// </summary>
        /// <param name="transDate">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateTransDate(IntDate transDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                EntityValidator.CheckDateEmpty(transDate, true, TransDateCaption, tag);
            }
            );
        }

        /// <summary>
        /// 転送先を検証します。
        /// </summary>
        /// <param name="transDestination">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateTransDestination(UkagaisyoTransDestination transDestination,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                // The enum type is passed explicitly alongside the value, and the value is boxed
                // for the call.
                EntityValidator.CheckEnum(transDestination, typeof(UkagaisyoTransDestination), TransDestinationCaption, tag);
            }
            );
        }

        /// <summary>
        /// 相手先１を検証します。
        /// </summary>
        /// <param name="matchString1">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateMatchString1(string matchString1,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(matchString1, MatchString1Caption, tag);
                // Limit 60 characters; MatchString2 below uses the same limit.
                EntityValidator.CheckLength(matchString1, MatchString1Length, MatchString1Caption, tag);
            }
            );
        }

        /// <summary>
        /// 相手先２を検証します。
        /// </summary>
        /// <param name="matchString2">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateMatchString2(string matchString2,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(matchString2, MatchString2Caption, tag);
                EntityValidator.CheckLength(matchString2, MatchString2Length, MatchString2Caption, tag);
            }
            );
        }

        /// <summary>
        /// 件名を検証します。
        /// </summary>
        /// <param name="remString">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateRemString(string remString,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(remString, RemStringCaption, tag);
                // Limit RemStringLength (110) characters.
                EntityValidator.CheckLength(remString, RemStringLength, RemStringCaption, tag);
            }
            );
        }

        /// <summary>
        /// 事業IDを検証します。
        /// </summary>
        /// <param name="buId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Lower bound 0; the message caption comes from BuIdCaption, which is formatted at
                // type initialisation.
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
                // 事業IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 計算対象主科目IDを検証します。
        /// </summary>
        /// <param name="kmkId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // KmkId, HojoId below and ShoId below all use lower bound 0 and no upper bound.
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                // 計算対象主科目IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 計算対象補助・中科目IDを検証します。
        /// </summary>
        /// <param name="hojoId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                // 計算対象補助・中科目IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 計算対象小科目IDを検証します。
        /// </summary>
        /// <param name="shoId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
                // 計算対象小科目IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 計算対象税抜金額を検証します。
        /// </summary>
        /// <param name="nukiMoney">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateNukiMoney(decimal nukiMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>            {
                // The lower bound -99999999999 has 11 nines; the (decimal) cast converts the
                // integer literal so both arguments are decimals.
                EntityValidator.CheckGreater(nukiMoney, (decimal)-99999999999, NukiMoneyCaption, tag);
                // The upper bound 999999999999 has 12 nines, so the two limits are not equal in
                // size around zero.
                EntityValidator.CheckLessThan(nukiMoney, (decimal)999999999999, NukiMoneyCaption, tag);
                // CheckZeroEnd runs last, with 0 as its second argument, after both range checks.
                EntityValidator.CheckZeroEnd(nukiMoney, 0, NukiMoneyCaption, tag);
                // 計算対象税抜金額は最大長がありません
            }
            );
        }

        /// <summary>
        /// 計算対象消費税額を検証します。
        /// </summary>
        /// <param name="taxMoney">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>            {
                // Same three checks and the same limits as ValidateNukiMoney, with TaxMoneyCaption
                // named in the messages.
                EntityValidator.CheckGreater(taxMoney, (decimal)-99999999999, TaxMoneyCaption, tag);
                EntityValidator.CheckLessThan(taxMoney, (decimal)999999999999, TaxMoneyCaption, tag);
                EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
                // 計算対象消費税額は最大長がありません
            }
            );
        }

        /// <summary>
        /// 内訳を検証します。
        /// </summary>
        /// <param name="items">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateItems(string items,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(items, ItemsCaption, tag);
                // Limit ItemsLength (1618) characters.
                EntityValidator.CheckLength(items, ItemsLength, ItemsCaption, tag);
            }
            );
        }

        /// <summary>
        /// 予備文字列１を検証します。
        /// </summary>
        /// <param name="reserveStr1">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateReserveStr1(string reserveStr1,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);
                // ReserveStr1 to ReserveStr5 each check for null and then the 128-character limit.
                EntityValidator.CheckLength(reserveStr1, ReserveStr1Length, ReserveStr1Caption, tag);
            }
            );
        }

        /// <summary>
        /// 予備文字列２を検証します。
        /// </summary>
        /// <param name="reserveStr2">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateReserveStr2(string reserveStr2,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);
                EntityValidator.CheckLength(reserveStr2, ReserveStr2Length, ReserveStr2Caption, tag);
            }
            );
        }

        /// <summary>
        /// 予備文字列３を検証します。
        /// </summary>
        /// <param name="reserveStr3">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateReserveStr3(string reserveStr3,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);
                EntityValidator.CheckLength(reserveStr3, ReserveStr3Length, ReserveStr3Caption, tag);
            }
            );
        }

        /// <summary>
        /// 予備文字列４を検証します。
        /// </summary>
        /// <param name="reserveStr4">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateReserveStr4(string reserveStr4,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(reserveStr4, ReserveStr4Caption, tag);
                EntityValidator.CheckLength(reserveStr4, ReserveStr4Length, ReserveStr4Caption, tag);
            }
            );
        }

        /// <summary>
        /// 予備文字列５を検証します。
        /// </summary>
        /// <param name="reserveStr5">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateReserveStr5(string reserveStr5,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() => {
                EntityValidator.CheckNull(reserveStr5, ReserveStr5Caption, tag);
                EntityValidator.CheckLength(reserveStr5, ReserveStr5Length, ReserveStr5Caption, tag);
            }
            );
        }

        /// <summary>
        /// 入力ユーザーIDを検証します。
        /// </summary>
        /// <param name="inputAreaUserId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateInputAreaUserId(int inputAreaUserId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // InputAreaUserId uses lower bound 1, unlike the other two input IDs below, which
                // use 0.
                EntityValidator.CheckGreater(inputAreaUserId, 1, InputAreaUserIdCaption, tag);
                // 入力ユーザーIDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 入力事業区分IDを検証します。
        /// </summary>
        /// <param name="inputUserMgrId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateInputUserMgrId(int inputUserMgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                // Lower bound 0, the same as InputUserBuGroupId below.
                EntityValidator.CheckGreater(inputUserMgrId, 0, InputUserMgrIdCaption, tag);
                // 入力事業区分IDは最大長がありません
            }
            );
        }

        /// <summary>
        /// 入力拠点IDを検証します。
        /// </summary>
        /// <param name="inputUserBuGroupId">検証される値。</param>
        /// <param name="throwOnError">検証する値が正しくない場合は、<c>BusinessEntityException</c></param>
        /// <param name="tag">例外でスローするユーザー定義オブジェクト。</param>
        /// <returns>成功した場合は true</returns>
        public static bool ValidateInputUserBuGroupId(int inputUserBuGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,() =>
            {
                EntityValidator.CheckGreater(inputUserBuGroupId, 0, InputUserBuGroupIdCaption, tag);
                // 入力拠点IDは最大長がありません
            }
            );
        }
        /// <summary>
        /// 現在の値の状態を検証します。（値の検証・必須チェックを実行。）
        /// (インスタンス保持しているメッセージは初期化されます。) 
        /// </summary>
        /// <returns>値がすべて有効な場合は true</returns>
        /// <remarks>このメソッドで検証した結果は、<c>GetInvalidMessage</c>プロパティで参照することができます。</remarks>
        public bool Validate()
        {
            // A local buffer, so messages from an earlier call never mix with this one.
            StringBuilder buffer = new StringBuilder();
            // Cleared before any check. If an exception other than TormetoBEException escapes
            // partway through, GetInvalidMessage then returns an empty string, not the previous
            // result.
            m_InvalidMessage = string.Empty;
            // Each check sits in its own try block so that one failing field does not stop the
            // rest. Every TormetoBEException message is appended as its own line, and the caller
            // sees all problems at once.
            try
            {
                // Each call passes true for throwOnError and the property value itself as the tag
                // argument; value-type properties such as Id are boxed for the object parameter.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                // Only TormetoBEException is caught, so any other exception type ends Validate at
                // once and skips the remaining checks.
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidatePatternId(PatternId, true, PatternId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateNumber(Number, true, Number);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiNumber(UkagaiNumber,true, UkagaiNumber);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiHeadString(UkagaiHeadString,true, UkagaiHeadString);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiHeadBeam(UkagaiHeadBeam, true, UkagaiHeadBeam);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiSerialNumber(UkagaiSerialNumber, true, UkagaiSerialNumber);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // The four date checks run in the order CreateDate, ApprovalDate, EnforceDate,
                // TransDate, and their message lines appear in that order.
                ValidateCreateDate(CreateDate, true, CreateDate);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateApprovalDate(ApprovalDate, true, ApprovalDate);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateEnforceDate(EnforceDate, true, EnforceDate);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateTransDate(TransDate, true, TransDate);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // TransDestination is passed both as the value and, boxed as the enum type, as the
                // tag.
                ValidateTransDestination(TransDestination,true, TransDestination);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateMatchString1(MatchString1,true, MatchString1);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateMatchString2(MatchString2,true, MatchString2);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateRemString(RemString,true, RemString);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateShoId(ShoId, true, ShoId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // Of the amounts, only NukiMoney and TaxMoney are checked in this sequence.
                ValidateNukiMoney(NukiMoney, true, NukiMoney);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateTaxMoney(TaxMoney, true, TaxMoney);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateItems(Items,true, Items);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // Next come the reserve strings; the ReserveInt and ReserveMoney fields have no
                // check in this sequence.
                ValidateReserveStr1(ReserveStr1,true, ReserveStr1);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveStr2(ReserveStr2,true, ReserveStr2);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveStr3(ReserveStr3,true, ReserveStr3);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveStr4(ReserveStr4,true, ReserveStr4);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateReserveStr5(ReserveStr5,true, ReserveStr5);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // The three input IDs come last, the same three that end ValidateForAs.
                ValidateInputAreaUserId(InputAreaUserId, true, InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserMgrId(InputUserMgrId, true, InputUserMgrId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserBuGroupId(InputUserBuGroupId, true, InputUserBuGroupId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }

            // Any appended text means at least one check failed. Each message ends with the line
            // break AppendLine adds, so two failures give two lines and the stored text ends with
            // a line break.
            if (0 < buffer.Length)
            {
                // For example, if the UkagaiNumber and RemString checks both fail, the stored text
                // holds the UkagaiNumber line first and the RemString line second, following call
                // order.
                m_InvalidMessage = buffer.ToString();
                return false;
            }
            // Reached only with an empty buffer, so m_InvalidMessage is still the empty string set
            // at the start.
            return true;
        }

        /// <summary>
        /// AS入力用のValidateです。
        /// </summary>
        public bool ValidateForAs()
        {
            // The same collect-and-report pattern as Validate, over seven checks only: Number,
            // UkagaiNumber, UkagaiHeadString, UkagaiHeadBeam and the three input IDs. Id,
            // PatternId, MgrId, the serial number, dates, texts, account IDs and amounts are not
            // looked at, so an instance can pass here and still fail Validate.
            StringBuilder buffer = new StringBuilder();
            // Cleared first, as in Validate, so the stored message reflects only this call.
            m_InvalidMessage = string.Empty;

            try
            {
                // Number is checked first, so its message, if any, is the first line.
                ValidateNumber(Number, true, Number);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiNumber(UkagaiNumber, true, UkagaiNumber);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiHeadString(UkagaiHeadString, true, UkagaiHeadString);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiHeadBeam(UkagaiHeadBeam, true, UkagaiHeadBeam);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                // The input user IDs close the list in the same order as in Validate.
                ValidateInputAreaUserId(InputAreaUserId, true, InputAreaUserId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserMgrId(InputUserMgrId, true, InputUserMgrId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }
            try
            {
                ValidateInputUserBuGroupId(InputUserBuGroupId, true, InputUserBuGroupId);
            }
            catch (TormetoBEException e)
            {
                buffer.AppendLine(e.Message);
            }

            // m_InvalidMessage, cleared at the start, is written only in this failing branch.
            if (buffer.Length > 0)
            {
                m_InvalidMessage = buffer.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// IDを取得、または設定します。
        /// </summary>
        /// <value>各伺書に自動採番された番号</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        [ToStringParameter]          
        public int Id
        {
            get{ return m_Id; }
            // Numeric setters store the value as given with no range check; an out-of-range value
            // comes to light only when Validate or ValidateForAs runs.
            set{ m_Id = value; }
        }

        /// <summary>
        /// パターンIDを取得、または設定します。
        /// </summary>
        /// <value>参照された伺書パターンID</value>
        [ToStringParameter]          
        public int PatternId
        {
            get{ return m_PatternId; }
            set{ m_PatternId = value; }
        }

        /// <summary>
        /// 事業区分IDを取得、または設定します。
        /// </summary>
        /// <value>会計区分ID</value>
        [ToStringParameter]          
        public int MgrId
        {
            get{ return m_MgrId; }
            set{ m_MgrId = value; }
        }

        /// <summary>
        /// 伝票番号を取得、または設定します。
        /// </summary>
        /// <value>サーバーで採番される伝票番号</value>
        /// <remarks>値の範囲：0 ~ 99999</remarks>
        public int Number
        {
            get{ return m_Number; }
            // Stored even outside 0 to 99999; ValidateNumber is where that range is applied.
            set{ m_Number = value; }
        }

        /// <summary>
        /// 伺書番号を取得、または設定します。
        /// </summary>
        /// <value>ユーザーが自由に使用することができる伺書番号</value>
        /// <remarks>値の最大長：20・必須（空文字不可）</remarks>
        public string UkagaiNumber
        {
            get{ return m_UkagaiNumber; }
            // The ?? turns null into an empty string before TrimEnd, which would otherwise throw
            // NullReferenceException on null. Only trailing whitespace is removed and leading
            // spaces are kept.
            set{ m_UkagaiNumber = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 伺書番号頭文字列を取得、または設定します。
        /// </summary>
        /// <value>伺書番号の頭文字列</value>
        /// <remarks>値の最大長：10・必須（空文字不可）</remarks>
        public string UkagaiHeadString
        {
            get{ return m_UkagaiHeadString; }
            // The same normalisation as UkagaiNumber; setting "AB  " stores "AB".
            set{ m_UkagaiHeadString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 伺書番号連番桁数を取得、または設定します。
        /// </summary>
        /// <value>伺書番号の連続番号桁数</value>
        public short UkagaiHeadBeam
        {
            get{ return m_UkagaiHeadBeam; }
            // Any short is stored, negatives and values above 9 included; the range is applied
            // only in validation.
            set{ m_UkagaiHeadBeam = value; }
        }

        /// <summary>
        /// 伺書番号連番を取得、または設定します。
        /// </summary>
        /// <value>使用する伺書番号の連番</value>
        /// <remarks>値の範囲：0 ~ </remarks>
        public int UkagaiSerialNumber
        {
            get{ return m_UkagaiSerialNumber; }
            set{ m_UkagaiSerialNumber = value; }
        }

        /// <summary>
        /// 作成日付を取得、または設定します。
        /// </summary>
        /// <value>作成申請する日付</value>
        /// <remarks>必須（0の場合はデータなし扱い）</remarks>
        public IntDate CreateDate
        {
            get{ return m_CreateDate; }
            // The IntDate is stored as given; whether it counts as empty is decided by
            // CheckDateEmpty during validation.
            set{ m_CreateDate = value; }
        }

        /// <summary>
        /// 承認日付を取得、または設定します。
        /// </summary>
        /// <value>承認を許可した日付</value>
        /// <remarks>0の場合はデータなし</remarks>
        public IntDate ApprovalDate
        {
            get{ return m_ApprovalDate; }
            set{ m_ApprovalDate = value; }
        }

        /// <summary>
        /// 施行日付を取得、または設定します。
        /// </summary>
        /// <value>作成した伺書を施行した日付</value>
        /// <remarks>0の場合はデータなし</remarks>
        public IntDate EnforceDate
        {
            get{ return m_EnforceDate; }
            set{ m_EnforceDate = value; }
        }

        /// <summary>
        /// 転送日付を取得、または設定します。
        /// </summary>
        /// <value>作成した伺書を転送した日付</value>
        /// <remarks>0の場合はデータなし</remarks>
        public IntDate TransDate
        {
            get{ return m_TransDate; }
            set{ m_TransDate = value; }
        }

        /// <summary>
        /// 転送先を取得、または設定します。
        /// </summary>
        /// <value>転送予定の伺書システをかを表す。0:別途出力予定、1:財務会計,2:販売・在庫管理,3:固定資産管理,4:原価計算管理,5:給与奉行V,6:就業奉行NX,7:他システム、8:マニュアル</value>
        public UkagaisyoTransDestination TransDestination
        {
            get{ return m_TransDestination; }
            // Any value cast to UkagaisyoTransDestination is stored here; CheckEnum during
            // validation is where it is examined.
            set{ m_TransDestination = value; }
        }

        /// <summary>
        /// 相手先１を取得、または設定します。
        /// </summary>
        /// <value>伺書に関連する連絡先</value>
        /// <remarks>値の最大長：60・必須（空文字不可）</remarks>
        public string MatchString1
        {
            get{ return m_MatchString1; }
            // Trimmed like the other string properties, so the 60-character limit applies to the
            // text without trailing spaces.
            set{ m_MatchString1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 相手先２を取得、または設定します。
        /// </summary>
        /// <value>伺書に関連する連絡先</value>
        /// <remarks>値の最大長：60・必須（空文字不可）</remarks>
        public string MatchString2
        {
            get{ return m_MatchString2; }
            set{ m_MatchString2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 件名を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：110・必須（空文字不可）</remarks>
        public string RemString
        {
            get{ return m_RemString; }
            set{ m_RemString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 事業IDを取得、または設定します。
        /// </summary>
        /// <value>伺書対象者の拠点に紐付けされたID</value>
        [ToStringParameter]          
        public int BuId
        {
            get{ return m_BuId; }
            set{ m_BuId = value; }
        }

        /// <summary>
        /// 計算対象主科目IDを取得、または設定します。
        /// </summary>
        /// <value>伺書に紐付ける科目情報に登録された科目IDを示す</value>
        [ToStringParameter]          
        public int KmkId
        {
            get{ return m_KmkId; }
            set{ m_KmkId = value; }
        }

        /// <summary>
        /// 計算対象補助・中科目IDを取得、または設定します。
        /// </summary>
        /// <value>伺書に紐付ける科目情報に登録された補助科目IDを示す</value>
        [ToStringParameter]          
        public int HojoId
        {
            get{ return m_HojoId; }
            set{ m_HojoId = value; }
        }

        /// <summary>
        /// 計算対象小科目IDを取得、または設定します。
        /// </summary>
        /// <value>伺書に紐付ける科目情報に登録された小科目IDを示す</value>
        [ToStringParameter]          
        public int ShoId
        {
            get{ return m_ShoId; }
            set{ m_ShoId = value; }
        }

        /// <summary>
        /// 計算対象税抜金額を取得、または設定します。
        /// </summary>
        /// <value>伺書金額の集計を行う際に使う科目を示す。</value>
        /// <remarks>伺書課長決裁、伺書部長決裁、伺書社長決裁を採用する際に、本機能にて集計を行い承認件数・承認金額の条件指定に用いられる。</remarks>
        public decimal NukiMoney
        {
            get{ return m_NukiMoney; }
            set{ m_NukiMoney = value; }
        }

        /// <summary>
        /// 計算対象消費税額を取得、または設定します。
        /// </summary>
        public decimal TaxMoney
        {
            get{ return m_TaxMoney; }
            set{ m_TaxMoney = value; }
        }

        /// <summary>
        /// 明細合計金額を取得、または設定します。
        /// </summary>
        public decimal SumMoney
        {
            get{ return m_SumMoney; }
            // SumMoney is plain storage: it is not computed from NukiMoney and TaxMoney and not
            // checked, so whatever is set is kept.
            set{ m_SumMoney = value; }
        }

        /// <summary>
        /// 内訳を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：1618・必須（空文字不可）</remarks>
        public string Items
        {
            get{ return m_Items; }
            // Items keeps the same null and trim rules; its limit of 1618 is applied in
            // ValidateItems.
            set{ m_Items = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列１を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：128・必須（空文字不可）</remarks>
        public string ReserveStr1
        {
            get{ return m_ReserveStr1; }
            // Each reserve string is normalised the same way as the other text properties before
            // storing.
            set{ m_ReserveStr1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列２を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：128・必須（空文字不可）</remarks>
        public string ReserveStr2
        {
            get{ return m_ReserveStr2; }
            set{ m_ReserveStr2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列３を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：128・必須（空文字不可）</remarks>
        public string ReserveStr3
        {
            get{ return m_ReserveStr3; }
            set{ m_ReserveStr3 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列４を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：128・必須（空文字不可）</remarks>
        public string ReserveStr4
        {
            get{ return m_ReserveStr4; }
            set{ m_ReserveStr4 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列５を取得、または設定します。
        /// </summary>
        /// <remarks>値の最大長：128・必須（空文字不可）</remarks>
        public string ReserveStr5
        {
            get{ return m_ReserveStr5; }
            set{ m_ReserveStr5 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備数字１を取得、または設定します。
        /// </summary>
        public int ReserveInt1
        {
            get{ return m_ReserveInt1; }
            // The reserve numbers and amounts are plain storage with no normalisation and no
            // validation.
            set{ m_ReserveInt1 = value; }
        }

        /// <summary>
        /// 予備数字２を取得、または設定します。
        /// </summary>
        public int ReserveInt2
        {
            get{ return m_ReserveInt2; }
            set{ m_ReserveInt2 = value; }
        }

        /// <summary>
        /// 予備数字３を取得、または設定します。
        /// </summary>
        public int ReserveInt3
        {
            get{ return m_ReserveInt3; }
            set{ m_ReserveInt3 = value; }
        }

        /// <summary>
        /// 予備数字４を取得、または設定します。
        /// </summary>
        public int ReserveInt4
        {
            get{ return m_ReserveInt4; }
            set{ m_ReserveInt4 = value; }
        }

        /// <summary>
        /// 予備数字５を取得、または設定します。
        /// </summary>
        public int ReserveInt5
        {
            get{ return m_ReserveInt5; }
            set{ m_ReserveInt5 = value; }
        }

        /// <summary>
        /// 予備金額１を取得、または設定します。
        /// </summary>
        public decimal ReserveMoney1
        {
            get{ return m_ReserveMoney1; }
            set{ m_ReserveMoney1 = value; }
        }

        /// <summary>
        /// 予備金額２を取得、または設定します。
        /// </summary>
        public decimal ReserveMoney2
        {
            get{ return m_ReserveMoney2; }
            set{ m_ReserveMoney2 = value; }
        }

        /// <summary>
        /// 予備金額３を取得、または設定します。
        /// </summary>
        public decimal ReserveMoney3
        {
            get{ return m_ReserveMoney3; }
            set{ m_ReserveMoney3 = value; }
        }

        /// <summary>
        /// 予備金額４を取得、または設定します。
        /// </summary>
        public decimal ReserveMoney4
        {
            get{ return m_ReserveMoney4; }
            set{ m_ReserveMoney4 = value; }
        }

        /// <summary>
        /// 予備金額５を取得、または設定します。
        /// </summary>
        public decimal ReserveMoney5
        {
            get{ return m_ReserveMoney5; }
            set{ m_ReserveMoney5 = value; }
        }

        /// <summary>
        /// 入力日付時間を取得、または設定します。
        /// </summary>
        /// <value>レコードが入力された日付時間情報</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        public DateTime InputDateTime
        {
            get{ return m_InputDateTime; }
            // InputDateTime is not validated and keeps default(DateTime) until it is set.
            set{ m_InputDateTime = value; }
        }

        /// <summary>
        /// 入力ユーザーIDを取得、または設定します。
        /// </summary>
        /// <value>レコードを追加したユーザー</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        [ToStringParameter]          
        public int InputAreaUserId
        {
            get{ return m_InputAreaUserId; }
            // Stored as given; ValidateInputAreaUserId's lower bound of 1 is applied only during
            // validation.
            set{ m_InputAreaUserId = value; }
        }

        /// <summary>
        /// 入力事業区分IDを取得、または設定します。
        /// </summary>
        /// <value>レコードの追加が行われた事業単位の入力者の会計情報ID</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        [ToStringParameter]          
        public int InputUserMgrId
        {
            get{ return m_InputUserMgrId; }
            set{ m_InputUserMgrId = value; }
        }

        /// <summary>
        /// 入力拠点IDを取得、または設定します。
        /// </summary>
        /// <value>レコードの追加が行われた拠点</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        [ToStringParameter]          
        public int InputUserBuGroupId
        {
            get{ return m_InputUserBuGroupId; }
            set{ m_InputUserBuGroupId = value; }
        }

        /// <summary>
        /// 更新日付時間を取得、または設定します。
        /// </summary>
        /// <value>レコードが最後に編集された日付時間</value>
        /// <remarks>通常、このプロパティ値はシステムが付与するものです。</remarks>
        public DateTime UpdateTime
        {
            get{ return m_UpdateTime; }
            // UpdateTime, like InputDateTime, has no validation.
            set{ m_UpdateTime = value; }
        }
        /// <summary>
        /// Validateメソッドによって保持された不正な値を説明するメッセージを取得します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns what the last Validate or ValidateForAs stored. Both clear it first.
            return m_InvalidMessage;
        }
            
        /// <summary>
        /// 新たに<c>BEUkagaiHeader</c>クラスのインスタンスを作成します。
        /// </summary>
        public BEUkagaiHeader()
        {
        }
        #endregion
        #region メソッド
            
        # region コピー＆クローンメソッド

        /// <summary>
        /// 別のインスタンスに値をコピーします。
        /// <c>PhysicalName</c>が一致する場合に、値をコピーすることができます。
        /// </summary>
        /// <param name="obj">値のコピー先となる<c>BEUkagaiHeader</c>クラスのインスタンス。</param>
        public void CopyTo(BEUkagaiHeader obj)
        {
            // Hands the whole copy to the base class; this overload only narrows the parameter
            // type to BEUkagaiHeader, so no field is copied here by hand.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のインスタンスと等しいインスタンスを新しく作成します。（各プロパティの値は等しくなります。）
        /// </summary>
        /// <returns>現在のインスタンスと等しい<c>BEUkagaiHeader</c>クラスのインスタンス。</returns>
        public BEUkagaiHeader Clone()
        {
            // The base Clone result is cast to BEUkagaiHeader; the cast throws
            // InvalidCastException if the base returns an object of any other type.
            return (BEUkagaiHeader)base.Clone();
        }
        # endregion

        #endregion
            
        #region インターフェース実装
        /// <summary>
        /// Auto-implemented property with a compiler-generated backing field; neither Validate nor
        /// ValidateForAs checks it.
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #region IMasterEntity members

        /// <summary>
        /// 画面に表示するものを返します
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the text from the constant MasterName alone, so every instance shows the
                // same text whatever its field values; the StringBuilder holds a single append.
                StringBuilder buffer = new StringBuilder();
                buffer.Append(BEUkagaiHeader.MasterName);
                return buffer.ToString();
            }
        }
        #endregion

        #endregion
    }
}
