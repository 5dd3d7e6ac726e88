/*
 * Holds a periodic-submission header together with its list of BEPeriodicPapersData rows and
 * checks them as one unit. The constructor sets default enum values and an empty row list.
 * Validate runs each static ValidateXxx check with throwOnError true, catches each
 * TormetoBEException on its own and joins the messages for GetInvalidMessage. Row checking is
 * delegated: ValidatePeriodicPapersDataList calls each row's own Validate and turns the first
 * failing row's messages into one exception. The two lock-type properties are carried along but
 * take no part in validation.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <remarks>定期提出書類</remarks>
    [Serializable]
    public class BEPeriodicPapers : BusinessEntityBase, IBuMasterLock, IMgrMasterLock
    {
        /// <summary>定期提出書類(事業別表・剰余金計算書・活動計算書を除く)データ</summary>
        public const string PeriodicPapersDataListCaption = "定期提出書類データ";
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "PeriodicPapers";

        /// <summary>マスタ名</summary>
        public const string MasterName = "定期提出書類";

        /// <summary>ID</summary>
        public const string IdCaption = "ID";
        private int m_Id = default(int);

        /// <summary>法人コード</summary>
        public const string CompCodeCaption = "法人コード";

        /// <summary>法人コード長</summary>
        public const int CompCodeLength = 9;
        /// <summary>
        /// Starts as an empty string rather than null, which matches what the CompCode setter
        /// stores when given null.
        /// </summary>
        private string m_CompCode = string.Empty;

        /// <summary>開始日</summary>
        public const string StartDateCaption = "開始日";
        private IntDate m_StartDate;

        /// <summary>終了日</summary>
        public const string EndDateCaption = "終了日";
        private IntDate m_EndDate;

        /// <summary>定期提出書類タイプ</summary>
        public const string PeriodicPapersTypeCaption = "定期提出書類タイプ";
        /// <summary>
        /// This field has no initializer; the constructor assigns PublicPaper, replacing the
        /// field's default.
        /// </summary>
        private PeriodicPapersType m_PeriodicPapersType;

        /// <summary>収益事業等の利益額</summary>
        public const string PeriodicPapersProfitTypeCaption = "収益事業等の利益額";
        /// <summary>
        /// The constructor assigns Under50, replacing the field's default.
        /// </summary>
        private PeriodicPapersProfitType m_PeriodicPapersProfitType;

        /// <summary>更新日付時間</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Validate does not check UpdateTime.
        /// </summary>
        private DateTime m_UpdateTime = default(DateTime);
        /// <summary>
        /// 定期提出書類(申告別表を除く)データ
        /// </summary>
        public System.Collections.Generic.List<BEPeriodicPapersData> PeriodicPapersDataList { get; set; }
        /// <summary>
        /// Holds the text from the latest Validate call, which GetInvalidMessage returns.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 事業グループマスタロックフラグ
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 会計区分マスタロックフラグ
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// Sets the starting enum values and gives the header an empty, non-null row list, so
        /// callers can add rows without a null check.
        /// </summary>
        public BEPeriodicPapers()
        {
            PeriodicPapersType = PeriodicPapersType.PublicPaper;
            PeriodicPapersProfitType = PeriodicPapersProfitType.Under50;
            PeriodicPapersDataList = new System.Collections.Generic.List<BEPeriodicPapersData>();
        }

        #region バリデーション関連
        
        /// <summary>
        /// 入力チェック : ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                EntityValidator.CheckLessThan(id, 1, IdCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 法人コード
        /// </summary>
        /// <param name="compCode">法人コード</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateCompCode(string compCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null reaches this check only from direct callers, because the CompCode setter
                // stores "" instead of null. There is no empty check, so "" goes through only the
                // length, half-width and space checks.
                EntityValidator.CheckNull(compCode, CompCodeCaption, tag);
                // CompCodeLength is 9, and the setter has already trimmed the end of the value.
                // For example, "123456789 " is checked as nine characters.
                EntityValidator.CheckLength(compCode, CompCodeLength, CompCodeCaption, tag);
                EntityValidator.CheckHarfCharacters(compCode, CompCodeCaption, tag);
                AccEntityValidator.CheckSpace(compCode, CompCodeCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 開始日
        /// </summary>
        /// <param name="startDate">開始日</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateStartDate(IntDate startDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // StartDate and EndDate go through the same two checks with the same bounds,
                // IntDate.MinDate and IntDate.MaxDate. Each date is checked on its own.
                EntityValidator.CheckDateEmpty(startDate, false, StartDateCaption, tag);
                EntityValidator.CheckDateRange(startDate, IntDate.MinDate, IntDate.MaxDate, false, StartDateCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 終了日
        /// </summary>
        /// <param name="endDate">終了日</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateEndDate(IntDate endDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty(endDate, false, EndDateCaption, tag);
                EntityValidator.CheckDateRange(endDate, IntDate.MinDate, IntDate.MaxDate, false, EndDateCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 定期提出書類タイプ
        /// </summary>
        /// <param name="periodicPapersType">定期提出書類タイプ</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePeriodicPapersType(PeriodicPapersType periodicPapersType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(periodicPapersType, typeof(PeriodicPapersType), PeriodicPapersTypeCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 収益事業等の利益額
        /// </summary>
        /// <param name="periodicPapersProfitType">収益事業等の利益額</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePeriodicPapersProfitType(PeriodicPapersProfitType periodicPapersProfitType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(periodicPapersProfitType, typeof(PeriodicPapersProfitType), PeriodicPapersProfitTypeCaption, tag);
            });
        }
        /// <summary>
        /// 定期提出書類(事業別表・剰余金計算書・活動計算書を除く)のチェック
        /// </summary>
        /// <param name="periodicPapersDataList">定期提出書類(事業別表・剰余金計算書・活動計算書を除く)データ</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePeriodicPapersDataList(System.Collections.Generic.List<BEPeriodicPapersData> periodicPapersDataList, bool throwOnError)
        {
            // A null list counts as valid and returns true, even when throwOnError is true,
            // without going through ValidateItemHelper. An empty list also passes because the loop
            // has nothing to check.
            if (periodicPapersDataList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, () =>
            {
                // Rows are checked in list order, and the loop ends at the first row whose
                // Validate returns false, so only that row's messages surface. If rows 1 and 3 are
                // both invalid, only row 1 is reported. Each row's Validate also updates that
                // row's own invalid message.
                foreach (BEPeriodicPapersData periodicPapers in periodicPapersDataList)
                {
                    if (!periodicPapers.Validate())
                    {
                        // The row's messages can span several lines. They become the exception
                        // message, which the header's Validate appends as one more block.
                        throw new TormetoBEException(periodicPapers.GetInvalidMessage());
                    }
                }
            });
        }

        /// <summary>
        /// <see cref="BEPeriodicPapers"/>が妥当かどうかを返す
        /// </summary>
        /// <include path='doc/item[@name="Validate"]/*' />
        public bool Validate()
        {
            // Collects messages rather than stopping at the first failure. Each check has its own
            // try, so a bad CompCode does not keep the dates, enums or rows from being checked.
            StringBuilder invalid = new StringBuilder();
            // The message is reset first, so a later call that finds no errors leaves
            // GetInvalidMessage empty.
            m_InvalidMessage = string.Empty;

            // Each property value is passed as tag. Only TormetoBEException is caught, so other
            // exceptions leave Validate.
            try { ValidateId(this.Id, true, this.Id); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateCompCode(this.CompCode, true, this.CompCode); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateStartDate(this.StartDate, true, this.StartDate); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateEndDate(this.EndDate, true, this.EndDate); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidatePeriodicPapersType(this.PeriodicPapersType, true, this.PeriodicPapersType); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidatePeriodicPapersProfitType(this.PeriodicPapersProfitType, true, this.PeriodicPapersProfitType); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            // The row list takes no tag, and its checks run last, after all the header fields.
            try { ValidatePeriodicPapersDataList(this.PeriodicPapersDataList, true); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            // Any message, from the header or from a row, makes the result false and is kept for
            // GetInvalidMessage.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region プロパティ

        /// <summary>I定期提出書類を取得または設定します</summary>
        [ToStringParameterAttribute]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>法人コードを取得または設定します</summary>
        /// <remarks>法人コード</remarks>
        [ToStringParameterAttribute]
        public string CompCode
        {
            get { return m_CompCode; }
            // Null becomes "" and trailing whitespace is dropped before the value is stored, so
            // the CompCode checks see the trimmed text.
            set { m_CompCode = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>開始日を取得または設定します</summary>
        /// <remarks>開始日</remarks>
        public IntDate StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>終了日を取得または設定します</summary>
        /// <remarks>終了日</remarks>
        public IntDate EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        /// <summary>定期提出書類タイプを取得または設定します</summary>
        /// <remarks>定期提出書類タイプ</remarks>
        [ToStringParameterAttribute]
        public PeriodicPapersType PeriodicPapersType
        {
            get { return m_PeriodicPapersType; }
            set { m_PeriodicPapersType = value; }
        }

        /// <summary>収益事業等の利益額を取得または設定します</summary>
        /// <remarks>収益事業等の利益額</remarks>
        [ToStringParameterAttribute]
        public PeriodicPapersProfitType PeriodicPapersProfitType
        {
            get { return m_PeriodicPapersProfitType; }
            set { m_PeriodicPapersProfitType = value; }
        }

        /// <summary>更新日付時間を取得または設定します</summary>
        /// <remarks>更新日付時間</remarks>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion

        #region メソッド

        /// <include path='doc/item[@name="GetInvalidMessage"]/*' />
        public string GetInvalidMessage()
        {
            // Returns the joined messages from the last Validate call, including the messages of
            // the first invalid row.
            return m_InvalidMessage;
        }

        /// <include path='doc/item[@name="CopyTo"]/*' />
        public void CopyTo(BEPeriodicPapers obj)
        {
            // The copying is done entirely by BusinessEntityBase.CopyTo; this overload only
            // narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <include path='doc/item[@name="Clone"]/*' />
        public new BEPeriodicPapers Clone()
        {
            // Hides the base Clone and returns a typed result. The cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEPeriodicPapers)base.Clone();
        }
        #endregion

        /// <summary>表示エンティティを取得する</summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder disp = new StringBuilder();
                return disp.ToString();
            }
        }

    }
}
