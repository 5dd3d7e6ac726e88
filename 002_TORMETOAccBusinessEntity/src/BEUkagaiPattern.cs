/*
 * Holds one 伺書パターン master record: a set of header fields plus a list of BEUkagaiPatternEntry
 * detail rows, and the rules that check them. Every string setter turns null into an empty string
 * and trims trailing whitespace, so values set through the properties reach the checks already
 * normalized. Each static ValidateXxx method wraps one or more EntityValidator calls in a delegate
 * and hands it, with the caller's throwOnError flag, to BusinessEntityBase.ValidateItemHelper. The
 * instance Validate runs those checks in throwing mode one after another and gathers their
 * messages. It then asks the detail rows to validate themselves and leaves the outcome in a
 * message that GetInvalidMessage reads back.
 */
namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Data.SqlTypes;
    using TORMETO.BaseFramework;

    /// <summary>
    ///伺書パターン
    /// </summary>
    [Serializable]
    public class BEUkagaiPattern : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, IMasterCodeAndName, Interfaces.IMasterKana, IReferenceMgrId, IStandardMasterEntity
    {
        /// <summary>
        /// Backing list for DataList, created empty so a new pattern starts with no detail rows and
        /// SetLineNumber and Validate can walk it straight away. The attribute attaches the
        /// ICustomClonable type to this field for whatever reads CustomClonableEntityItems.
        /// </summary>
        [CustomClonableEntityItems(typeof(ICustomClonable))]
        private List<BEUkagaiPatternEntry> m_DataList = new List<BEUkagaiPatternEntry>();
        /// <summary>テーブル名称</summary>
        public const string PhysicalTableName = ("UkagaiPattern");
        /// <summary>DataListの明細行数上限</summary>
        public const int MaxDataCount = 999;
        /// <summary>伺書番号連番桁数の上限</summary>
        public const short MaxUkagaiHeadBeam = 9;

        /// <summary>明細データ</summary>
        public List<BEUkagaiPatternEntry> DataList
        {
            // Returns the live list, not a copy, so rows a caller adds or removes through it
            // become part of this entity and are seen by later SetLineNumber and Validate calls.
            get { return m_DataList; }
            // Stores the passed reference as it is, so afterwards the caller and this entity share
            // one list and a change made through either is seen by both.
            set { m_DataList = value; }
        }

        #region 明細データの行番号を設定
        /// <summary>
        /// 明細行の行番号を設定します。
        /// </summary>
        public void SetLineNumber()
        {
            // Numbering starts at 1, so for three rows the lambda assigns 1, 2 and 3 in list
            // order; an empty list gives the lambda nothing to run on and leaves the counter
            // unused.
            int number = 1;
            // ForEach walks the rows in their current index order, so any reordering of DataList
            // has to happen before this call for the numbers to follow it. The lambda captures the
            // local counter, so the count carries over from one row to the next.
            DataList.ForEach((data) =>
            {
                // Post-increment hands the current value to this row and then raises the counter,
                // so the first row gets 1 and the second gets 2. Whatever LineNumber a row held
                // before is overwritten.
                data.LineNumber = number++;
            });
        }
        #endregion

        #region Validateメソッド
        /// <summary>
        /// マスタ名称
        /// </summary>
        public const string MasterName = ("伺書パターン");
        /// <summary>
        /// Built with string.Format from TermTool.会計区分 followed by "ID" when the type is
        /// initialized. A const cannot hold the result of a method call, so this caption is static
        /// readonly while the other captions are const. ValidateMgrId passes it to EntityValidator
        /// as the caption for the management id.
        /// </summary>
        public readonly static string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>
        /// データID(検索キー)のValidateチェック
        /// </summary>
        /// <param name="id">データID(検索キー)</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag = null)
        {
            // The id check sits inside an anonymous delegate so that ValidateItemHelper, given
            // throwOnError, decides how a failure inside it reaches the caller; this method
            // returns whatever the helper returns. Validate calls it with throwOnError true and
            // passes the id value itself as the tag.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // CheckGreater gets 0 as the bound and IdCaption (パターンID) as the caption. The m_Id
                // field starts at 0, so a pattern whose Id was never set is compared against that
                // same bound of 0.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }
        /// <summary>
        /// コードのValidateチェック
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateCode(string code, bool throwOnError, object tag = null)
        {
            // All three code checks share one delegate, so the helper produces a single result for
            // the code as a whole rather than one per check.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The null check is placed ahead of the length and digit checks, which read the
                // string. The Code setter already turns null into an empty string, so a null
                // normally reaches here only when a caller passes one straight to this static
                // method.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                // CodeLength, which is 3, is the length the code is compared with, and the false
                // argument is passed through as it stands. Because the setter trims trailing
                // whitespace, a value set as "01 " arrives here as "01", two characters long.
                EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
                // The digit check comes last and reports under the same コード caption and tag as the
                // null and length checks, so every code message names the same field.
                EntityValidator.CheckNumber(code, CodeCaption, tag);
            });
        }
        /// <summary>
        /// パターン名のValidateチェック
        /// </summary>
        /// <param name="name">パターン名</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateName(string name, bool throwOnError, object tag = null)
        {
            // Name checks run in the order null, length, empty, all inside one delegate handed to
            // the helper with throwOnError.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                // NameLength is 40. The setter trims trailing whitespace, so a name entered as 38
                // characters followed by four spaces is stored and measured as 38 characters.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                // The emptiness check follows the length check. A name made only of spaces has
                // already been turned into an empty string by the setter before it gets here, so a
                // blank name is compared as "" rather than as spaces.
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }
        /// <summary>
        /// ｶﾅ索引のValidateチェック
        /// </summary>
        /// <param name="kana">ｶﾅ索引</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateKana(string kana, bool throwOnError, object tag = null)
        {
            // Kana goes through null, length and character-width checks in one delegate, with
            // KanaCaption (ｶﾅ索引) labelling any message it produces.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                // KanaLength (5) is the limit passed to CheckLength. Trailing spaces are trimmed
                // by the Kana setter, so they don't add to the length of a value set through the
                // property.
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                // The character check is applied after the length check, to the same trimmed value
                // and under the same caption and tag.
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }
        /// <summary>
        /// 伺書レイアウトのValidateチェック
        /// </summary>
        /// <param name="designHeaderId">伺書レイアウト</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateDesignHeaderId(int designHeaderId, bool throwOnError, object tag = null)
        {
            // Only the layout id for the first page is checked here; the layout id for later pages
            // has its own method, ValidatePages2DesignHeaderId.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // m_DesignHeaderId starts at 0, so a pattern created without a layout id is handed
                // to CheckGreater with 0 as both the value and the bound.
                EntityValidator.CheckGreater(designHeaderId, 0, DesignHeaderIdCaption, tag);
            });
        }
        /// <summary>
        /// 作成日付名のValidateチェック
        /// </summary>
        /// <param name="createDateFormalName">作成日付名</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateCreateDateFormalName(string createDateFormalName, bool throwOnError, object tag)
        {
            // The creation date's formal name gets only a null check and a length check. Unlike
            // ValidateName there is no emptiness check, so an empty string is passed to the length
            // check alone.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(createDateFormalName, CreateDateFormalNameCaption, tag);
                // CreateDateFormalNameLength is 10. With trailing spaces trimmed by the setter, a
                // value set as "作成日   " is measured as three characters.
                EntityValidator.CheckLength(createDateFormalName, CreateDateFormalNameLength, CreateDateFormalNameCaption, tag);
            });
        }
        /// <summary>
        /// 作成日付略称のValidateチェック
        /// </summary>
        /// <param name="createDateName">作成日付略称</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateCreateDateName(string createDateName, bool throwOnError, object tag)
        {
            // The creation date's short name also gets only null and length checks; an empty value
            // is passed on to CheckLength like any other string.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(createDateName, CreateDateNameCaption, tag);
                // CreateDateNameLength is 4, well below the 10 allowed for the formal name, so the
                // formal and short forms of the same date are held to different limits.
                EntityValidator.CheckLength(createDateName, CreateDateNameLength, CreateDateNameCaption, tag);
            });
        }
        /// <summary>
        /// 承認日付名のValidateチェック
        /// </summary>
        /// <param name="approvalDateFormalName">承認日付名</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateApprovalDateFormalName(string approvalDateFormalName, bool throwOnError, object tag)
        {
            // The same null-then-length pair as the creation date names, applied to the approval
            // date's formal name under ApprovalDateFormalNameCaption.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(approvalDateFormalName, ApprovalDateFormalNameCaption, tag);
                // ApprovalDateFormalNameLength is 10, the same limit the creation and enforcement
                // formal names use.
                EntityValidator.CheckLength(approvalDateFormalName, ApprovalDateFormalNameLength, ApprovalDateFormalNameCaption, tag);
            });
        }
        /// <summary>
        /// 承認日付略称のValidateチェック
        /// </summary>
        /// <param name="approvalDateName">承認日付略称</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateApprovalDateName(string approvalDateName, bool throwOnError, object tag)
        {
            // The approval date's short name is checked for null and length only; the boolean
            // ApprovalDateInput stored next to it has no check method in this class.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(approvalDateName, ApprovalDateNameCaption, tag);
                // ApprovalDateNameLength is 4, matching the limit for the creation and enforcement
                // short names.
                EntityValidator.CheckLength(approvalDateName, ApprovalDateNameLength, ApprovalDateNameCaption, tag);
            });
        }
        /// <summary>
        /// 施行日付名のValidateチェック
        /// </summary>
        /// <param name="enforceDateFormalName">施行日付名</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateEnforceDateFormalName(string enforceDateFormalName, bool throwOnError, object tag)
        {
            // The enforcement date's formal name follows the same null-then-length rule as the
            // other two formal date names, under its own caption.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(enforceDateFormalName, EnforceDateFormalNameCaption, tag);
                // EnforceDateFormalNameLength (10) is the limit. A value set through the property
                // arrives trimmed of trailing whitespace, so trailing spaces do not count toward
                // it.
                EntityValidator.CheckLength(enforceDateFormalName, EnforceDateFormalNameLength, EnforceDateFormalNameCaption, tag);
            });
        }
        /// <summary>
        /// 施行日付略称のValidateチェック
        /// </summary>
        /// <param name="enforceDateName">施行日付略称</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateEnforceDateName(string enforceDateName, bool throwOnError, object tag)
        {
            // The enforcement date's short name gets the same two checks as the other short date
            // names, and the messages carry the 施行日付略称 caption.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(enforceDateName, EnforceDateNameCaption, tag);
                // EnforceDateNameLength is 4, so all three short date names share one limit, just
                // as all three formal names share 10.
                EntityValidator.CheckLength(enforceDateName, EnforceDateNameLength, EnforceDateNameCaption, tag);
            });
        }
        /// <summary>
        /// 伝票日付区分のValidateチェック
        /// </summary>
        /// <param name="dateType">伝票日付区分</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateDateType(UkagaisyoDateType dateType, bool throwOnError, object tag)
        {
            // The date type check has two stages inside one delegate: a general check against the
            // enum type, then a rule that applies only to patterns.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // CheckEnum receives both the value and typeof(UkagaisyoDateType). In C# an enum
                // variable can hold any number of its underlying type, so a value that matches no
                // declared member can still be passed in here.
                EntityValidator.CheckEnum(dateType, typeof(UkagaisyoDateType), DateTypeCaption, tag);

                // Transfer is a declared member of UkagaisyoDateType, yet a pattern may not use
                // it; this comparison rejects it separately from the enum check above.
                if (dateType == UkagaisyoDateType.Transfer)
                {
                    // The exception carries the caption, a message naming
                    // UkagaisyoDateType.Transfer, and the tag. It is thrown inside the delegate,
                    // so ValidateItemHelper handles it in the same way as a failure raised by an
                    // EntityValidator call.
                    throw new TormetoBEEnumException(DateTypeCaption, string.Format("{0}に UkagaisyoDateType.Transfer を設定することはできません。", DateTypeCaption), tag);
                }
            });
        }
        /// <summary>
        /// 伺書番号頭文字のValidateチェック
        /// </summary>
        /// <param name="ukagaiHeadString">伺書番号頭文字</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateUkagaiHeadString(string ukagaiHeadString, bool throwOnError, object tag)
        {
            // The number prefix gets a null check and a length check; no emptiness check is made,
            // so an empty prefix is handled by CheckLength alone.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(ukagaiHeadString, UkagaiHeadStringCaption, tag);
                // UkagaiHeadStringLength is 20. The setter trims only at the end, so leading
                // spaces in the prefix remain and count toward this limit.
                EntityValidator.CheckLength(ukagaiHeadString, UkagaiHeadStringLength, UkagaiHeadStringCaption, tag);
            });
        }
        /// <summary>
        /// 伺書番号頭文字連番桁数のValidateチェック
        /// </summary>
        /// <param name="ukagaiHeadBeam">伺書番号頭文字連番桁数</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateUkagaiHeadBeam(short ukagaiHeadBeam, bool throwOnError, object tag)
        {
            // The digit count is bounded on both sides inside one delegate: first against 0, then
            // against MaxUkagaiHeadBeam.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The literal is cast to short so that both arguments to CheckGreater have the
                // short type of ukagaiHeadBeam. m_UkagaiHeadBeam starts at 0, so a pattern whose
                // count was never set is compared against this lower bound.
                EntityValidator.CheckGreater(ukagaiHeadBeam, (short)0, UkagaiHeadBeamCaption, tag);
                // MaxUkagaiHeadBeam (9) is the upper bound handed to CheckLessThan, with the same
                // caption and tag as the lower-bound check, so both messages name 伺書番号連番桁数.
                EntityValidator.CheckLessThan(ukagaiHeadBeam, (short)MaxUkagaiHeadBeam, UkagaiHeadBeamCaption, tag);
            });
        }
        /// <summary>
        /// 引継元管理IDのValidateチェック
        /// </summary>
        /// <param name="mgrId">引継元管理ID</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag = null)
        {
            // The management id check uses MgrIdCaption, which is the one caption here built at
            // run time from TermTool rather than written as a literal.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // m_MgrId starts at 0, so a pattern that never had MgrId set reaches CheckGreater
                // with 0 as the value and 0 as the bound.
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }
        /// <summary>
        /// 検印欄１のValidateチェック
        /// </summary>
        /// <param name="seal1">検印欄１</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal1(string seal1, bool throwOnError, object tag)
        {
            // Each of the eight stamp fields, Seal1 to Seal8, has its own method with the same two
            // checks, so a change to the seal rule has to be repeated in all eight methods.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal1, Seal1Caption, tag);
                // Seal1Length is 10, and every seal from 1 to 8 uses a limit of 10.
                EntityValidator.CheckLength(seal1, Seal1Length, Seal1Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄２のValidateチェック
        /// </summary>
        /// <param name="seal2">検印欄２</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal2(string seal2, bool throwOnError, object tag)
        {
            // Seal2 is checked the same way as Seal1: null first, then length against Seal2Length
            // (10).
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal2, Seal2Caption, tag);
                EntityValidator.CheckLength(seal2, Seal2Length, Seal2Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄３のValidateチェック
        /// </summary>
        /// <param name="seal3">検印欄３</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal3(string seal3, bool throwOnError, object tag)
        {
            // Seal3 uses the same null-then-length pair with its own caption, so any message names
            // 検印欄３.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal3, Seal3Caption, tag);
                EntityValidator.CheckLength(seal3, Seal3Length, Seal3Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄４のValidateチェック
        /// </summary>
        /// <param name="seal4">検印欄４</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal4(string seal4, bool throwOnError, object tag)
        {
            // Seal4 follows the Seal1 pattern, and its limit Seal4Length is also 10.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal4, Seal4Caption, tag);
                EntityValidator.CheckLength(seal4, Seal4Length, Seal4Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄５のValidateチェック
        /// </summary>
        /// <param name="seal5">検印欄５</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal5(string seal5, bool throwOnError, object tag)
        {
            // Seal5 follows the same pattern, and Seal5Caption labels any message it raises.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal5, Seal5Caption, tag);
                EntityValidator.CheckLength(seal5, Seal5Length, Seal5Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄６のValidateチェック
        /// </summary>
        /// <param name="seal6">検印欄６</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal6(string seal6, bool throwOnError, object tag)
        {
            // Seal6 is checked for null, then for length against Seal6Length (10).
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal6, Seal6Caption, tag);
                EntityValidator.CheckLength(seal6, Seal6Length, Seal6Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄７のValidateチェック
        /// </summary>
        /// <param name="seal7">検印欄７</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal7(string seal7, bool throwOnError, object tag)
        {
            // Seal7 gets the same two checks, captioned 検印欄７.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal7, Seal7Caption, tag);
                EntityValidator.CheckLength(seal7, Seal7Length, Seal7Caption, tag);
            });
        }
        /// <summary>
        /// 検印欄８のValidateチェック
        /// </summary>
        /// <param name="seal8">検印欄８</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateSeal8(string seal8, bool throwOnError, object tag)
        {
            // Seal8 is the last of the stamp fields. Validate calls the eight seal checks in order
            // from 1 to 8, so their messages appear in that order.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(seal8, Seal8Caption, tag);
                EntityValidator.CheckLength(seal8, Seal8Length, Seal8Caption, tag);
            });
        }
        /// <summary>
        /// 相手先１のValidateチェック
        /// </summary>
        /// <param name="matchString1">相手先１</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateMatchString1(string matchString1, bool throwOnError, object tag)
        {
            // Counterparty 1 may hold up to 60 characters (MatchString1Length), checked after the
            // null test; the setter's trim means trailing spaces do not count.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(matchString1, MatchString1Caption, tag);
                EntityValidator.CheckLength(matchString1, MatchString1Length, MatchString1Caption, tag);
            });
        }
        /// <summary>
        /// 相手先２のValidateチェック
        /// </summary>
        /// <param name="matchString2">相手先２</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateMatchString2(string matchString2, bool throwOnError, object tag)
        {
            // Counterparty 2 has the same 60-character limit and the same two checks as
            // counterparty 1, each under its own caption.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(matchString2, MatchString2Caption, tag);
                EntityValidator.CheckLength(matchString2, MatchString2Length, MatchString2Caption, tag);
            });
        }
        /// <summary>
        /// 件名のValidateチェック
        /// </summary>
        /// <param name="remString">件名</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateRemString(string remString, bool throwOnError, object tag)
        {
            // The subject is held to RemStringLength, which is 110; among the fields that are not
            // reserve strings, this is the largest length limit.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(remString, RemStringCaption, tag);
                EntityValidator.CheckLength(remString, RemStringLength, RemStringCaption, tag);
            });
        }
        /// <summary>
        /// 予備文字列１のValidateチェック
        /// </summary>
        /// <param name="reserveStr1">予備文字列１</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateReserveStr1(string reserveStr1, bool throwOnError, object tag)
        {
            // Each of the five reserve strings allows 128 characters and is checked for null, then
            // length. The reserve integers, reserve amounts and the update time have no check
            // methods in this class.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);
                EntityValidator.CheckLength(reserveStr1, ReserveStr1Length, ReserveStr1Caption, tag);
            });
        }
        /// <summary>
        /// 予備文字列２のValidateチェック
        /// </summary>
        /// <param name="reserveStr2">予備文字列２</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateReserveStr2(string reserveStr2, bool throwOnError, object tag)
        {
            // Reserve string 2 follows the same null-then-length rule with a limit of 128.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);
                EntityValidator.CheckLength(reserveStr2, ReserveStr2Length, ReserveStr2Caption, tag);
            });
        }
        /// <summary>
        /// 予備文字列３のValidateチェック
        /// </summary>
        /// <param name="reserveStr3">予備文字列３</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateReserveStr3(string reserveStr3, bool throwOnError, object tag)
        {
            // Reserve string 3 follows the same rule with a limit of 128.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);
                EntityValidator.CheckLength(reserveStr3, ReserveStr3Length, ReserveStr3Caption, tag);
            });
        }
        /// <summary>
        /// 予備文字列４のValidateチェック
        /// </summary>
        /// <param name="reserveStr4">予備文字列４</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateReserveStr4(string reserveStr4, bool throwOnError, object tag)
        {
            // Reserve string 4 follows the same rule with a limit of 128.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(reserveStr4, ReserveStr4Caption, tag);
                EntityValidator.CheckLength(reserveStr4, ReserveStr4Length, ReserveStr4Caption, tag);
            });
        }
        /// <summary>
        /// 予備文字列５のValidateチェック
        /// </summary>
        /// <param name="reserveStr5">予備文字列５</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateReserveStr5(string reserveStr5, bool throwOnError, object tag)
        {
            // Reserve string 5 follows the same rule with a limit of 128; it is the last reserve
            // string Validate checks.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(reserveStr5, ReserveStr5Caption, tag);
                EntityValidator.CheckLength(reserveStr5, ReserveStr5Length, ReserveStr5Caption, tag);
            });
        }
        /// <summary>
        /// 分類のValidateチェック
        /// </summary>
        /// <param name="groupName">分類</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidateGroupName(string groupName, bool throwOnError, object tag = null)
        {
            // GroupName is checked for null and against GroupNameLength (20). Its tag defaults to
            // null, as in ValidateId, ValidateCode, ValidateName, ValidateKana,
            // ValidateDesignHeaderId and ValidateMgrId, so callers of these methods may leave it
            // out.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(groupName, GroupNameCaption, tag);
                EntityValidator.CheckLength(groupName, GroupNameLength, GroupNameCaption, tag);
            });
        }
        /// <summary>
        /// 伺書レイアウト2ページ目以降IDのValidateチェック
        /// </summary>
        /// <param name="pages2DesignHeaderId">伺書レイアウト2ページ目以降ID</param>
        /// <param name="throwOnError">falseの場合InvalidBizExceptionを送出せず、falseを返します。</param>
        /// <param name="tag">エクセプション送出時に持たせておくタグ。</param>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        /// <exception cref="InvalidBizException">入力エラーが存在した場合にスローされます。</exception>
        public static bool ValidatePages2DesignHeaderId(int pages2DesignHeaderId, bool throwOnError, object tag)
        {
            // The layout id for pages after the first is held to the same bound of 0 as
            // DesignHeaderId, and its field also starts at 0.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(pages2DesignHeaderId, 0, Pages2DesignHeaderIdCaption, tag);
            });
        }

        /// <summary>
        /// インスタンスのValidateチェック
        /// </summary>
        /// <returns>true:チェックOK,false:Validate結果NG</returns>
        public bool Validate()
        {
            // Collects one line per failed field check; at the end, the builder's length is the
            // only thing that tells whether any header check failed.
            StringBuilder tormetoBEMessage = new StringBuilder();
            // Cleared first so that a message left by an earlier call does not survive a call in
            // which everything passes.
            m_InvalidMessage = string.Empty;

            // Each check is called with throwOnError true inside its own try, so a caught failure
            // is recorded and the next check still runs. All 33 header checks therefore run, and
            // each call adds at most one line. Only TormetoBEException is caught; an exception of
            // any other type leaves Validate. The field's own value is passed as the tag.
            try { ValidateId(this.Id, true, Id); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // Code is checked as the setter stored it, already trimmed, so trailing spaces typed
            // by a user never count toward the length of 3.
            try { ValidateCode(this.Code, true, Code); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // A name made only of spaces and set through the property arrives here as an empty
            // string, because the setter trimmed it.
            try { ValidateName(this.Name, true, Name); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, Kana); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateDesignHeaderId(this.DesignHeaderId, true, DesignHeaderId); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // The six date-name checks run in pairs (creation, approval, enforcement), formal name
            // first, so their messages appear in that order.
            try { ValidateCreateDateFormalName(this.CreateDateFormalName, true, CreateDateFormalName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateCreateDateName(this.CreateDateName, true, CreateDateName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateApprovalDateFormalName(this.ApprovalDateFormalName, true, ApprovalDateFormalName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateApprovalDateName(this.ApprovalDateName, true, ApprovalDateName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateEnforceDateFormalName(this.EnforceDateFormalName, true, EnforceDateFormalName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateEnforceDateName(this.EnforceDateName, true, EnforceDateName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // A Transfer value is rejected here even though it is a member of the enum; its
            // message is recorded like any other and does not stop the checks that follow.
            try { ValidateDateType(this.DateType, true, DateType); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateUkagaiHeadString(this.UkagaiHeadString, true, UkagaiHeadString); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // A digit count that was never set is 0 and meets the lower bound here, so a fresh
            // pattern yields a message for this field unless the count is filled in.
            try { ValidateUkagaiHeadBeam(this.UkagaiHeadBeam, true, UkagaiHeadBeam); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // The management id is checked along with the other header fields, under the caption
            // built from TermTool.
            try { ValidateMgrId(this.MgrId, true, MgrId); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // The eight seal checks run in order from 1 to 8, each under its own try.
            try { ValidateSeal1(this.Seal1, true, Seal1); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal2(this.Seal2, true, Seal2); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal3(this.Seal3, true, Seal3); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal4(this.Seal4, true, Seal4); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal5(this.Seal5, true, Seal5); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal6(this.Seal6, true, Seal6); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal7(this.Seal7, true, Seal7); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateSeal8(this.Seal8, true, Seal8); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // The two counterparty strings and the subject follow the seals, in that order.
            try { ValidateMatchString1(this.MatchString1, true, MatchString1); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateMatchString2(this.MatchString2, true, MatchString2); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateRemString(this.RemString, true, RemString); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // The five reserve strings are checked in order from 1 to 5; the reserve integers and
            // amounts are not included in this run.
            try { ValidateReserveStr1(this.ReserveStr1, true, ReserveStr1); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateReserveStr2(this.ReserveStr2, true, ReserveStr2); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateReserveStr3(this.ReserveStr3, true, ReserveStr3); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateReserveStr4(this.ReserveStr4, true, ReserveStr4); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            try { ValidateReserveStr5(this.ReserveStr5, true, ReserveStr5); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // GroupName is passed its own value as the tag, like every other call in this run.
            try { ValidateGroupName(this.GroupName, true, GroupName); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }
            // This is the last header check. The three boolean date-input flags, the reserve
            // integers and amounts, UpdateTime and the three lock types are not checked anywhere
            // in this method.
            try { ValidatePages2DesignHeaderId(this.Pages2DesignHeaderId, true, Pages2DesignHeaderId); }
            catch (TormetoBEException ex) { tormetoBEMessage.AppendLine(ex.Message); }

            // FirstOrDefault calls each row's Validate one at a time and stops at the first row
            // that returns false, so rows after it are not validated in this call. With rows A, B
            // and C where B fails, C's Validate never runs. An empty list gives null.
            var firstData = this.DataList.FirstOrDefault(data => data.Validate() == false);
            if (firstData != null)
            {
                // Only the failing row's own message is kept; row messages are not combined the
                // way the header messages are.
                m_InvalidMessage = firstData.GetInvalidMessage();
            }

            // エラーが存在する場合はfalseを返す
            if (0 < tormetoBEMessage.Length)
            {
                // Header errors replace the row message set just above, so when the header and a
                // row both fail, only the header lines are reported.
                m_InvalidMessage = tormetoBEMessage.ToString();
                // Returns false as soon as any header check has failed, whatever state the rows
                // are in.
                return false;
            }
            // Reached only when there are no header errors. It returns true when no row failed,
            // and false when one did, leaving that row's message in m_InvalidMessage.
            return firstData == null;
        }
        #endregion

        #region プロパティ
        /// <summary>マスタロックフラグ</summary>
        
        
        public MasterLockType MgrLockType { get; set; }
        
        /// <summary>部門ロックフラグ</summary>
        
        
        public MasterLockType BuLockType { get; set; }
        
        /// <summary>科目ロックフラグ</summary>
        
        
        public MasterLockType KmkLockType { get; set; }
        
        
        #region 主キー
        
        /// <summary>データID(検索キー)</summary>
        [ToStringParameter]
        public int Id
        {
            // Plain read of the id field, which is 0 until something sets it.
            get { return m_Id; }
            // Stored as given with no range check; ValidateId is what compares the id against 0.
            set { m_Id = value; }
        }
        /// <summary>コード</summary>
        [ToStringParameter]
        public string Code
        {
            // Never returns null: the field starts as an empty string and the setter never stores
            // null.
            get { return m_Code; }
            // Null becomes an empty string and trailing whitespace is removed, so "001  " is
            // stored as "001". Leading spaces are kept, so " 01" stays three characters long.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion
        /// <summary>パターン名</summary>
        [ToStringParameter]
        public string Name
        {
            get { return m_Name; }
            // Same normalization as Code; a name made only of spaces is stored as an empty string.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>ｶﾅ索引</summary>
        public string Kana
        {
            get { return m_Kana; }
            // Trimmed like the other strings, so trailing spaces don't count toward the
            // 5-character KanaLength.
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>伺書レイアウト</summary>
        [ToStringParameter]
        public int DesignHeaderId
        {
            get { return m_DesignHeaderId; }
            // Stored without any check; ValidateDesignHeaderId compares it against 0.
            set { m_DesignHeaderId = value; }
        }
        /// <summary>作成日付名</summary>
        [ToStringParameter]
        public string CreateDateFormalName
        {
            get { return m_CreateDateFormalName; }
            // Null-to-empty and trailing trim, as for every string property in this class.
            set { m_CreateDateFormalName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>作成日付略称</summary>
        [ToStringParameter]
        public string CreateDateName
        {
            get { return m_CreateDateName; }
            // Trimmed in the same way, so the 4-character limit in ValidateCreateDateName applies
            // to the trimmed text.
            set { m_CreateDateName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>作成日付入力</summary>
        public bool CreateDateInput
        {
            // The field behind this starts as true, while ApprovalDateInput and EnforceDateInput
            // start as false, so a new pattern has only creation-date input turned on.
            get { return m_CreateDateInput; }
            // Stored as given; no method in this class checks this flag.
            set { m_CreateDateInput = value; }
        }
        /// <summary>承認日付名</summary>
        [ToStringParameter]
        public string ApprovalDateFormalName
        {
            get { return m_ApprovalDateFormalName; }
            // Trimmed at the end only, so leading spaces count toward the 10-character limit.
            set { m_ApprovalDateFormalName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>承認日付略称</summary>
        [ToStringParameter]
        public string ApprovalDateName
        {
            get { return m_ApprovalDateName; }
            // Normalized the same way as the other short date names.
            set { m_ApprovalDateName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>承認日付入力</summary>
        public bool ApprovalDateInput
        {
            get { return m_ApprovalDateInput; }
            // Starts as false; stored as given.
            set { m_ApprovalDateInput = value; }
        }
        /// <summary>施行日付名</summary>
        [ToStringParameter]
        public string EnforceDateFormalName
        {
            get { return m_EnforceDateFormalName; }
            // Normalized like the other formal date names.
            set { m_EnforceDateFormalName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>施行日付略称</summary>
        [ToStringParameter]
        public string EnforceDateName
        {
            get { return m_EnforceDateName; }
            // Normalized like the other short date names.
            set { m_EnforceDateName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>施行日付入力</summary>
        public bool EnforceDateInput
        {
            get { return m_EnforceDateInput; }
            // Starts as false; stored as given.
            set { m_EnforceDateInput = value; }
        }
        /// <summary>伝票日付区分</summary>
        [ToStringParameter]
        public UkagaisyoDateType DateType
        {
            get { return m_DateType; }
            // Any value can be stored here, Transfer included; only ValidateDateType rejects
            // Transfer.
            set { m_DateType = value; }
        }
        /// <summary>伺書番号頭文字</summary>
        public string UkagaiHeadString
        {
            get { return m_UkagaiHeadString; }
            // Trimmed at the end only, so a prefix with leading spaces keeps them, and they count
            // toward the 20-character limit.
            set { m_UkagaiHeadString = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>伺書番号頭文字連番桁数</summary>
        
        public short UkagaiHeadBeam
        {
            get { return m_UkagaiHeadBeam; }
            // Any short can be stored, including negatives or values above 9; the bounds of 0 and
            // MaxUkagaiHeadBeam are applied by ValidateUkagaiHeadBeam, not here.
            set { m_UkagaiHeadBeam = value; }
        }
        
        /// <summary>引継元管理</summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return m_MgrId; }
            // Stored without a check; ValidateMgrId compares it against 0.
            set { m_MgrId = value; }
        }
        /// <summary>検印欄１</summary>
        public string Seal1
        {
            get { return m_Seal1; }
            // As with every string property here, null is stored as an empty string, so the getter
            // never returns null.
            set { m_Seal1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄２</summary>
        public string Seal2
        {
            get { return m_Seal2; }
            set { m_Seal2 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄３</summary>
        public string Seal3
        {
            get { return m_Seal3; }
            set { m_Seal3 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄４</summary>
        public string Seal4
        {
            get { return m_Seal4; }
            set { m_Seal4 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄５</summary>
        public string Seal5
        {
            get { return m_Seal5; }
            set { m_Seal5 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄６</summary>
        public string Seal6
        {
            get { return m_Seal6; }
            set { m_Seal6 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄７</summary>
        public string Seal7
        {
            get { return m_Seal7; }
            set { m_Seal7 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>検印欄８</summary>
        public string Seal8
        {
            get { return m_Seal8; }
            set { m_Seal8 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>相手先１</summary>
        public string MatchString1
        {
            get { return m_MatchString1; }
            // Trimmed at the end, so trailing spaces don't count toward the 60-character limit.
            set { m_MatchString1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>相手先２</summary>
        public string MatchString2
        {
            get { return m_MatchString2; }
            set { m_MatchString2 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>件名</summary>
        public string RemString
        {
            get { return m_RemString; }
            // Trimmed at the end, so trailing spaces don't count toward the 110-character limit.
            set { m_RemString = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備文字列１</summary>
        public string ReserveStr1
        {
            get { return m_ReserveStr1; }
            // Each reserve string is normalized the same way before its 128-character check.
            set { m_ReserveStr1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備文字列２</summary>
        public string ReserveStr2
        {
            get { return m_ReserveStr2; }
            set { m_ReserveStr2 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備文字列３</summary>
        public string ReserveStr3
        {
            get { return m_ReserveStr3; }
            set { m_ReserveStr3 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備文字列４</summary>
        public string ReserveStr4
        {
            get { return m_ReserveStr4; }
            set { m_ReserveStr4 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備文字列５</summary>
        public string ReserveStr5
        {
            get { return m_ReserveStr5; }
            set { m_ReserveStr5 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>予備数字１</summary>
        public int ReserveInt1
        {
            // The reserve integers are stored as given; no validation method covers them.
            get { return m_ReserveInt1; }
            set { m_ReserveInt1 = value; }
        }
        /// <summary>予備数字２</summary>
        public int ReserveInt2
        {
            get { return m_ReserveInt2; }
            set { m_ReserveInt2 = value; }
        }
        /// <summary>予備数字３</summary>
        public int ReserveInt3
        {
            get { return m_ReserveInt3; }
            set { m_ReserveInt3 = value; }
        }
        /// <summary>予備数字４</summary>
        public int ReserveInt4
        {
            get { return m_ReserveInt4; }
            set { m_ReserveInt4 = value; }
        }
        /// <summary>予備数字５</summary>
        public int ReserveInt5
        {
            get { return m_ReserveInt5; }
            set { m_ReserveInt5 = value; }
        }
        /// <summary>予備金額１</summary>
        public decimal ReserveMoney1
        {
            // The reserve amounts are decimal and are also stored as given, without checks.
            get { return m_ReserveMoney1; }
            set { m_ReserveMoney1 = value; }
        }
        /// <summary>予備金額２</summary>
        public decimal ReserveMoney2
        {
            get { return m_ReserveMoney2; }
            set { m_ReserveMoney2 = value; }
        }
        /// <summary>予備金額３</summary>
        public decimal ReserveMoney3
        {
            get { return m_ReserveMoney3; }
            set { m_ReserveMoney3 = value; }
        }
        /// <summary>予備金額４</summary>
        public decimal ReserveMoney4
        {
            get { return m_ReserveMoney4; }
            set { m_ReserveMoney4 = value; }
        }
        /// <summary>予備金額５</summary>
        public decimal ReserveMoney5
        {
            get { return m_ReserveMoney5; }
            set { m_ReserveMoney5 = value; }
        }
        /// <summary>更新日付時間</summary>
        public System.DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            // Starts at default(DateTime); no code in this class sets or compares it.
            set { m_UpdateTime = value; }
        }
        /// <summary>分類</summary>
        [ToStringParameter]
        public string GroupName
        {
            get { return m_GroupName; }
            // Trimmed at the end, so trailing spaces don't count toward the 20-character limit.
            set { m_GroupName = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>伺書レイアウト2ページ目以降ID</summary>
        [ToStringParameter]
        public int Pages2DesignHeaderId
        {
            get { return m_Pages2DesignHeaderId; }
            // Stored as given; ValidatePages2DesignHeaderId compares it against 0.
            set { m_Pages2DesignHeaderId = value; }
        }

        #endregion

        /// <summary>
        /// データID(検索キー)の項目名
        /// </summary>
        public const string IdCaption = ("パターンID");

        /// <summary>データID(検索キー)</summary>
        private int m_Id = 0;

        /// <summary>
        /// コードの項目名
        /// </summary>
        public const string CodeCaption = ("コード");
        /// <summary>
        /// コードのサイズ(3)
        /// </summary>
        public const int CodeLength = 3;
        /// <summary>コード</summary>
        private string m_Code = string.Empty;

        /// <summary>
        /// パターン名の項目名
        /// </summary>
        public const string NameCaption = ("パターン名");
        /// <summary>
        /// パターン名のサイズ(40)
        /// </summary>
        public const int NameLength = 40;
        /// <summary>パターン名</summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// ｶﾅ索引の項目名
        /// </summary>
        public const string KanaCaption = ("ｶﾅ索引");
        /// <summary>
        /// ｶﾅ索引のサイズ(5)
        /// </summary>
        public const int KanaLength = 5;
        /// <summary>ｶﾅ索引</summary>
        private string m_Kana = string.Empty;

        /// <summary>
        /// 伺書レイアウトの項目名
        /// </summary>
        public const string DesignHeaderIdCaption = ("伺書レイアウトID");
        /// <summary>伺書レイアウト</summary>
        private int m_DesignHeaderId = 0;

        /// <summary>
        /// 作成日付名の項目名
        /// </summary>
        public const string CreateDateFormalNameCaption = ("作成日付名");
        /// <summary>
        /// 作成日付名のサイズ(10)
        /// </summary>
        public const int CreateDateFormalNameLength = 10;
        /// <summary>作成日付名</summary>
        private string m_CreateDateFormalName = string.Empty;

        /// <summary>
        /// 作成日付略称の項目名
        /// </summary>
        public const string CreateDateNameCaption = ("作成日付略称");
        /// <summary>
        /// 作成日付略称のサイズ(4)
        /// </summary>
        public const int CreateDateNameLength = 4;
        /// <summary>作成日付略称</summary>
        private string m_CreateDateName = string.Empty;

        /// <summary>
        /// 作成日付入力の項目名
        /// </summary>
        public const string CreateDateInputCaption = ("作成日付入力");
        /// <summary>作成日付入力</summary>
        private bool m_CreateDateInput = true;

        /// <summary>
        /// 承認日付名の項目名
        /// </summary>
        public const string ApprovalDateFormalNameCaption = ("承認日付名");
        /// <summary>
        /// 承認日付名のサイズ(10)
        /// </summary>
        public const int ApprovalDateFormalNameLength = 10;
        /// <summary>承認日付名</summary>
        private string m_ApprovalDateFormalName = string.Empty;

        /// <summary>
        /// 承認日付略称の項目名
        /// </summary>
        public const string ApprovalDateNameCaption = ("承認日付略称");
        /// <summary>
        /// 承認日付略称のサイズ(4)
        /// </summary>
        public const int ApprovalDateNameLength = 4;
        /// <summary>承認日付略称</summary>
        private string m_ApprovalDateName = string.Empty;

        /// <summary>
        /// 承認日付入力の項目名
        /// </summary>
        public const string ApprovalDateInputCaption = ("承認日付入力");
        /// <summary>承認日付入力</summary>
        private bool m_ApprovalDateInput = false;

        /// <summary>
        /// 施行日付名の項目名
        /// </summary>
        public const string EnforceDateFormalNameCaption = ("施行日付名");
        /// <summary>
        /// 施行日付名のサイズ(10)
        /// </summary>
        public const int EnforceDateFormalNameLength = 10;
        /// <summary>施行日付名</summary>
        private string m_EnforceDateFormalName = string.Empty;

        /// <summary>
        /// 施行日付略称の項目名
        /// </summary>
        public const string EnforceDateNameCaption = ("施行日付略称");
        /// <summary>
        /// 施行日付略称のサイズ(4)
        /// </summary>
        public const int EnforceDateNameLength = 4;
        /// <summary>施行日付略称</summary>
        private string m_EnforceDateName = string.Empty;

        /// <summary>
        /// 施行日付入力の項目名
        /// </summary>
        public const string EnforceDateInputCaption = ("施行日付入力");
        /// <summary>施行日付入力</summary>
        private bool m_EnforceDateInput = false;

        /// <summary>
        /// 伝票日付区分の項目名
        /// </summary>
        public const string DateTypeCaption = ("伝票日付区分");
        /// <summary>伝票日付区分</summary>
        private UkagaisyoDateType m_DateType = 0;

        /// <summary>
        /// 伺書番号頭文字の項目名
        /// </summary>
        public const string UkagaiHeadStringCaption = ("伺書番号頭文字");
        /// <summary>
        /// 伺書番号頭文字のサイズ(20)
        /// </summary>
        public const int UkagaiHeadStringLength = 20;
        /// <summary>伺書番号頭文字</summary>
        private string m_UkagaiHeadString = string.Empty;

        /// <summary>
        /// 伺書番号頭文字連番桁数の項目名
        /// </summary>
        public const string UkagaiHeadBeamCaption = ("伺書番号連番桁数");
        
        /// <summary>伺書番号頭文字連番桁数</summary>
        private short m_UkagaiHeadBeam = 0;
        
        /// <summary>引継元管理ID</summary>
        private int m_MgrId = 0;

        /// <summary>
        /// 検印欄１の項目名
        /// </summary>
        public const string Seal1Caption = ("検印欄１");
        /// <summary>
        /// 検印欄１のサイズ(10)
        /// </summary>
        public const int Seal1Length = 10;
        /// <summary>検印欄１</summary>
        private string m_Seal1 = string.Empty;

        /// <summary>
        /// 検印欄２の項目名
        /// </summary>
        public const string Seal2Caption = ("検印欄２");
        /// <summary>
        /// 検印欄２のサイズ(10)
        /// </summary>
        public const int Seal2Length = 10;
        /// <summary>検印欄２</summary>
        private string m_Seal2 = string.Empty;

        /// <summary>
        /// 検印欄３の項目名
        /// </summary>
        public const string Seal3Caption = ("検印欄３");
        /// <summary>
        /// 検印欄３のサイズ(10)
        /// </summary>
        public const int Seal3Length = 10;
        /// <summary>検印欄３</summary>
        private string m_Seal3 = string.Empty;

        /// <summary>
        /// 検印欄４の項目名
        /// </summary>
        public const string Seal4Caption = ("検印欄４");
        /// <summary>
        /// 検印欄４のサイズ(10)
        /// </summary>
        public const int Seal4Length = 10;
        /// <summary>検印欄４</summary>
        private string m_Seal4 = string.Empty;

        /// <summary>
        /// 検印欄５の項目名
        /// </summary>
        public const string Seal5Caption = ("検印欄５");
        /// <summary>
        /// 検印欄５のサイズ(10)
        /// </summary>
        public const int Seal5Length = 10;
        /// <summary>検印欄５</summary>
        private string m_Seal5 = string.Empty;

        /// <summary>
        /// 検印欄６の項目名
        /// </summary>
        public const string Seal6Caption = ("検印欄６");
        /// <summary>
        /// 検印欄６のサイズ(10)
        /// </summary>
        public const int Seal6Length = 10;
        /// <summary>検印欄６</summary>
        private string m_Seal6 = string.Empty;

        /// <summary>
        /// 検印欄７の項目名
        /// </summary>
        public const string Seal7Caption = ("検印欄７");
        /// <summary>
        /// 検印欄７のサイズ(10)
        /// </summary>
        public const int Seal7Length = 10;
        /// <summary>検印欄７</summary>
        private string m_Seal7 = string.Empty;

        /// <summary>
        /// 検印欄８の項目名
        /// </summary>
        public const string Seal8Caption = ("検印欄８");
        /// <summary>
        /// 検印欄８のサイズ(10)
        /// </summary>
        public const int Seal8Length = 10;
        /// <summary>検印欄８</summary>
        private string m_Seal8 = string.Empty;

        /// <summary>
        /// 相手先１の項目名
        /// </summary>
        public const string MatchString1Caption = ("相手先１");
        /// <summary>
        /// 相手先１のサイズ(60)
        /// </summary>
        public const int MatchString1Length = 60;
        /// <summary>相手先１</summary>
        private string m_MatchString1 = string.Empty;

        /// <summary>
        /// 相手先２の項目名
        /// </summary>
        public const string MatchString2Caption = ("相手先２");
        /// <summary>
        /// 相手先２のサイズ(60)
        /// </summary>
        public const int MatchString2Length = 60;
        /// <summary>相手先２</summary>
        private string m_MatchString2 = string.Empty;

        /// <summary>
        /// 件名の項目名
        /// </summary>
        public const string RemStringCaption = ("件名");
        /// <summary>
        /// 件名のサイズ(110)
        /// </summary>
        public const int RemStringLength = 110;
        /// <summary>件名</summary>
        private string m_RemString = string.Empty;

        /// <summary>
        /// 予備文字列１の項目名
        /// </summary>
        public const string ReserveStr1Caption = ("予備文字列１");
        /// <summary>
        /// 予備文字列１のサイズ(128)
        /// </summary>
        public const int ReserveStr1Length = 128;
        /// <summary>予備文字列１</summary>
        private string m_ReserveStr1 = string.Empty;

        /// <summary>
        /// 予備文字列２の項目名
        /// </summary>
        public const string ReserveStr2Caption = ("予備文字列２");
        /// <summary>
        /// 予備文字列２のサイズ(128)
        /// </summary>
        public const int ReserveStr2Length = 128;
        /// <summary>予備文字列２</summary>
        private string m_ReserveStr2 = string.Empty;

        /// <summary>
        /// 予備文字列３の項目名
        /// </summary>
        public const string ReserveStr3Caption = ("予備文字列３");
        /// <summary>
        /// 予備文字列３のサイズ(128)
        /// </summary>
        public const int ReserveStr3Length = 128;
        /// <summary>予備文字列３</summary>
        private string m_ReserveStr3 = string.Empty;

        /// <summary>
        /// 予備文字列４の項目名
        /// </summary>
        public const string ReserveStr4Caption = ("予備文字列４");
        /// <summary>
        /// 予備文字列４のサイズ(128)
        /// </summary>
        public const int ReserveStr4Length = 128;
        /// <summary>予備文字列４</summary>
        private string m_ReserveStr4 = string.Empty;

        /// <summary>
        /// 予備文字列５の項目名
        /// </summary>
        public const string ReserveStr5Caption = ("予備文字列５");
        /// <summary>
        /// 予備文字列５のサイズ(128)
        /// </summary>
        public const int ReserveStr5Length = 128;
        /// <summary>予備文字列５</summary>
        private string m_ReserveStr5 = string.Empty;

        /// <summary>
        /// 予備数字１の項目名
        /// </summary>
        public const string ReserveInt1Caption = ("予備数字１");
        /// <summary>予備数字１</summary>
        private int m_ReserveInt1 = 0;

        /// <summary>
        /// 予備数字２の項目名
        /// </summary>
        public const string ReserveInt2Caption = ("予備数字２");
        /// <summary>予備数字２</summary>
        private int m_ReserveInt2 = 0;

        /// <summary>
        /// 予備数字３の項目名
        /// </summary>
        public const string ReserveInt3Caption = ("予備数字３");
        /// <summary>予備数字３</summary>
        private int m_ReserveInt3 = 0;

        /// <summary>
        /// 予備数字４の項目名
        /// </summary>
        public const string ReserveInt4Caption = ("予備数字４");
        /// <summary>予備数字４</summary>
        private int m_ReserveInt4 = 0;

        /// <summary>
        /// 予備数字５の項目名
        /// </summary>
        public const string ReserveInt5Caption = ("予備数字５");
        /// <summary>予備数字５</summary>
        private int m_ReserveInt5 = 0;

        /// <summary>
        /// 予備金額１の項目名
        /// </summary>
        public const string ReserveMoney1Caption = ("予備金額１");
        /// <summary>予備金額１</summary>
        private decimal m_ReserveMoney1 = 0;

        /// <summary>
        /// 予備金額２の項目名
        /// </summary>
        public const string ReserveMoney2Caption = ("予備金額２");
        /// <summary>予備金額２</summary>
        private decimal m_ReserveMoney2 = 0;

        /// <summary>
        /// 予備金額３の項目名
        /// </summary>
        public const string ReserveMoney3Caption = ("予備金額３");
        /// <summary>予備金額３</summary>
        private decimal m_ReserveMoney3 = 0;

        /// <summary>
        /// 予備金額４の項目名
        /// </summary>
        public const string ReserveMoney4Caption = ("予備金額４");
        /// <summary>予備金額４</summary>
        private decimal m_ReserveMoney4 = 0;

        /// <summary>
        /// 予備金額５の項目名
        /// </summary>
        public const string ReserveMoney5Caption = ("予備金額５");
        /// <summary>予備金額５</summary>
        private decimal m_ReserveMoney5 = 0;

        /// <summary>
        /// 更新日付時間の項目名
        /// </summary>
        public const string UpdateTimeCaption = ("更新日付時間");
        /// <summary>更新日付時間</summary>
        private System.DateTime m_UpdateTime = default(DateTime);

        /// <summary>
        /// 分類の項目名
        /// </summary>
        public const string GroupNameCaption = ("分類");
        /// <summary>
        /// 分類のサイズ(20)
        /// </summary>
        public const int GroupNameLength = 20;
        /// <summary>分類</summary>
        private string m_GroupName = string.Empty;

        /// <summary>
        /// 伺書レイアウト2ページ目以降IDの項目名
        /// </summary>
        public const string Pages2DesignHeaderIdCaption = ("伺書レイアウト2ページ目以降ID");
        /// <summary>伺書レイアウト2ページ目以降ID</summary>
        private int m_Pages2DesignHeaderId = 0;

        #region DBから取得したValidateメッセージ保持
        /// <summary>入力エラーメッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        ///入力エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the message from the most recent Validate call. That is either the header
            // messages, one per line, or the first failing row's message. It is an empty string
            // when that call passed or when Validate has never been called.
            return this.m_InvalidMessage;
        }
        #endregion

        #region Clone メソッド・CopyTo メソッド

        /// <summary>
        /// このインスタンスの値を引数のインスタンスへコピーします。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEUkagaiPattern obj)
        {
            // Only the base CopyTo runs; no code here copies this class's own fields, so what
            // reaches obj depends wholly on the base implementation.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 値と独立して同期するオブジェクトを新たに作成し、それを返します。(同期するコレクションのみ)
        /// </summary>
        /// <returns>新規に作成されたオブジェクト</returns>
        public new BEUkagaiPattern Clone()
        {
            // The new modifier hides the base Clone, so callers holding a BEUkagaiPattern get that
            // type back without a cast of their own. The cast here throws InvalidCastException if
            // the base returns an object of another type.
            return (BEUkagaiPattern) base.Clone();
        }

        #endregion Clone メソッド・CopyTo メソッド
        #region 画面表示用プロパティ
        /// <summary>
        /// レポート表示用のデータ内容を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the label as "伺書パターン [", then Code, a space, Name and "]". For example,
                // Code "001" and Name "Sample" give "伺書パターン [001 Sample]".
                StringBuilder report = new StringBuilder();
                report.Append("伺書パターン [");
                // Code and Name are read through their properties, so they are already trimmed and
                // never null.
                report.Append(this.Code);
                // A single space separates the code from the name; with an empty name the text
                // reads "伺書パターン [001 ]".
                report.Append(" ");
                report.Append(this.Name);
                report.Append("]");
                return report.ToString();
            }
        }
        #endregion 画面表示用プロパティ
    }
}
