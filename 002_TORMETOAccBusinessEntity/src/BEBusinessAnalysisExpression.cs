/*
 * Holds one business-analysis formula record and checks it against its field rules. The record
 * covers institution, code, name, formula text, unit, digit settings, display and input modes, a
 * parent link and an update time. Each static per-item validator puts its EntityValidator checks
 * in a lambda and hands it to BusinessEntityBase.ValidateItemHelper, so one value can be checked
 * on its own. The instance Validate runs all of those validators in turn and gathers their
 * messages. The result of the latest Validate call is kept in m_InvalidMessage for
 * GetInvalidMessage, so Validate has to run first for that message to mean anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 業務分析計算式クラス
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisExpression
        : BusinessEntityBase
        , IMasterCodeAndName
        , ICloneable
    {
        #region 定数

        /// <summary>
        /// 整数部の最小桁数値
        /// </summary>
        public const short IntegerDigitMinValue = 0;

        /// <summary>
        /// 整数部の最大桁数値
        /// </summary>
        public const short IntegerDigitMaxValue = 9;

        /// <summary>
        /// 小数部の最小桁数値
        /// </summary>
        public const short DecimalDigitMinValue = 0;

        /// <summary>
        /// 小数部の最大桁数値
        /// </summary>
        public const short DecimalDigitMaxValue = 2;

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "BusinessAnalysisExpression";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "経営分析計算式";

        /// <summary>
        /// ID
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// 施設
        /// </summary>
        public const string InstitutionCaption = "施設";

        /// <summary>
        /// 名称
        /// </summary>
        public const string NameCaption = "名称";

        /// <summary>
        /// 計算式コード
        /// </summary>
        public const string CodeCaption = "計算式コード";

        /// <summary>
        /// 指標区分
        /// </summary>
        public const string IndexTypeCaption = "指標区分";

        /// <summary>
        /// 親ID
        /// </summary>
        public const string ParentIdCaption = "親ID";

        /// <summary>
        /// 出力順位
        /// </summary>
        public const string OrderNumberCaption = "出力順位";

        /// <summary>
        /// 計算式
        /// </summary>
        public const string ExpressionCaption = "計算式";

        /// <summary>
        /// 単位
        /// </summary>
        public const string UnitCaption = "単位";

        /// <summary>
        /// 整数桁
        /// </summary>
        public const string IntegerDigitCaption = "整数桁";

        /// <summary>
        /// 小数桁
        /// </summary>
        public const string DecimalDigitCaption = "小数桁";

        /// <summary>
        /// 使用区分
        /// </summary>
        public const string UseModeCaption = "使用区分";

        /// <summary>
        /// 目標指数入力画面への出力
        /// </summary>
        public const string TargetDisplayCaption = "目標指数入力画面への出力";

        /// <summary>
        /// 目標指数の入力
        /// </summary>
        public const string TargetInputCaption = "目標指数の入力";

        /// <summary>
        /// 解説
        /// </summary>
        public const string TextCaption = "解説";

        /// <summary>
        /// 入所/通所
        /// </summary>
        public const string EnterDayCareCaption = "入所/通所";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 名称（フィールドサイズ）
        /// </summary>
        public const int NameLength = 46;

        /// <summary>
        /// コード（フィールドサイズ）
        /// </summary>
        public const int CodeLength = 3;

        /// <summary>
        /// 計算式（フィールドサイズ）
        /// </summary>
        public const int ExpressionLength = 256;

        /// <summary>
        /// 単位（フィールドサイズ）
        /// </summary>
        public const int UnitLength = 6;

        /// <summary>
        /// 解説（フィールドサイズ）
        /// </summary>
        public const int TextLength = 1024;
        #endregion 定数

        #region バリデート
        /// <summary>
        /// バリデートID
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">true:失敗した場合は例外</param>
        /// <param name="tag">例外に付与する情報</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateIdによるバリデートエラー</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks run in order inside one lambda that is passed with throwOnError to
            // ValidateItemHelper. Validate passes true and catches TormetoBEException, so a failed
            // check reaches it as that exception. If a check throws, the checks after it in the
            // lambda do not run, so one call reports only the first rule this value breaks.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(id, BEBusinessAnalysisExpression.IdCaption, tag);
                // The Id is compared with 0 through CheckGreater, the same lower bound used for
                // ParentId and OrderNumber. Whether 0 itself passes is decided by how CheckGreater
                // compares, not here.
                EntityValidator.CheckGreater(id, 0, BEBusinessAnalysisExpression.IdCaption, tag);
            });
        }

        /// <summary>
        /// 施設バリデートチェック
        /// </summary>
        /// <param name="institution">施設</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateInstitutionによるバリデートエラー</exception>
        public static bool ValidateInstitution(InstitutionType institution, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(institution, BEBusinessAnalysisExpression.InstitutionCaption, tag);
                // CheckEnum is given typeof(InstitutionType), so the value is judged against that
                // enum's definition rather than against a fixed list in this class.
                // ValidateIndexType, ValidateTargetDisplay, ValidateTargetInput and
                // ValidateEnterDayCare follow the same two-step pattern with their own enum types.
                EntityValidator.CheckEnum(institution, typeof(InstitutionType), BEBusinessAnalysisExpression.InstitutionCaption, tag);
            });
        }

        /// <summary>
        /// 名称バリデートチェック
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateNameによるバリデートエラー</exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // The Name setter has already turned null into an empty string and trimmed
                // trailing whitespace, so a value read from the property arrives here trimmed. For
                // example, a 44-character name typed with three trailing spaces is measured as 44
                // characters against NameLength (46).
                EntityValidator.CheckNull(name, BEBusinessAnalysisExpression.NameCaption, tag);
                EntityValidator.CheckLength(name, BEBusinessAnalysisExpression.NameLength, BEBusinessAnalysisExpression.NameCaption, tag);
                // CheckEmpty comes after CheckLength, so an over-long name is reported for its
                // length and the emptiness check is not reached for it.
                EntityValidator.CheckEmpty(name, BEBusinessAnalysisExpression.NameCaption, tag);
            });
        }

        /// <summary>
        /// コードバリデートチェック
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateCodeによるバリデートエラー</exception>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(code, BEBusinessAnalysisExpression.CodeCaption, tag);
                // CodeLength is 3, and the setter has removed trailing spaces first, so "01 " is
                // stored and checked as "01".
                EntityValidator.CheckLength(code, BEBusinessAnalysisExpression.CodeLength, BEBusinessAnalysisExpression.CodeCaption, tag);
                EntityValidator.CheckEmpty(code, BEBusinessAnalysisExpression.CodeCaption, tag);
                // The half-width character check runs last, so it only sees codes that already
                // passed the null, length and empty checks.
                EntityValidator.CheckHarfCharacters(code, BEBusinessAnalysisExpression.CodeCaption, tag);
            });
        }

        /// <summary>
        /// 指標区分バリデートチェック
        /// </summary>
        /// <param name="indexType">指標区分</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateIndexTypeによるバリデートエラー</exception>
        public static bool ValidateIndexType(IndexType indexType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // IndexType has no initializer on its field, so an entity whose IndexType was
                // never set reaches this check with the enum's zero value.
                EntityValidator.CheckNull(indexType, BEBusinessAnalysisExpression.IndexTypeCaption, tag);
                EntityValidator.CheckEnum(indexType, typeof(IndexType), BEBusinessAnalysisExpression.IndexTypeCaption, tag);
            });
        }

        /// <summary>
        /// 親IDバリデートチェック
        /// </summary>
        /// <param name="parentId">親ID</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateParentIdによるバリデートエラー</exception>
        public static bool ValidateParentId(int parentId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(parentId, BEBusinessAnalysisExpression.ParentIdCaption, tag);
                // A ParentId of 0 is what OrderByInstitution_ParentId_OrderNumber treats as a
                // top-level record. Whether 0 passes here depends on CheckGreater's comparison.
                EntityValidator.CheckGreater(parentId, 0, BEBusinessAnalysisExpression.ParentIdCaption, tag);
            });
        }

        /// <summary>
        /// 出力順位バリデートチェック
        /// </summary>
        /// <param name="orderNumber">出力順位</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateOrderNumberによるバリデートエラー</exception>
        public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(orderNumber, BEBusinessAnalysisExpression.OrderNumberCaption, tag);
                // OrderNumber is the sort key among sibling records in
                // OrderByInstitution_ParentId_OrderNumber. This check only bounds it from below at
                // 0 and does not look at duplicates.
                EntityValidator.CheckGreater(orderNumber, 0, BEBusinessAnalysisExpression.OrderNumberCaption, tag);
            });
        }

        /// <summary>
        /// 計算式バリデートチェック
        /// </summary>
        /// <param name="expression">計算式</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateExpressionによるバリデートエラー</exception>
        public static bool ValidateExpression(string expression, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(expression, BEBusinessAnalysisExpression.ExpressionCaption, tag);
                // ExpressionLength is 256. Unlike Name and Code, no CheckEmpty call is made, so
                // emptiness is not tested as its own rule for the formula.
                EntityValidator.CheckLength(expression, BEBusinessAnalysisExpression.ExpressionLength, BEBusinessAnalysisExpression.ExpressionCaption, tag);
                // The formula text goes through the same half-width character check as Code, after
                // the length check.
                EntityValidator.CheckHarfCharacters(expression, BEBusinessAnalysisExpression.ExpressionCaption, tag);
            });
        }

        /// <summary>
        /// 単位バリデートチェック
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateUnitによるバリデートエラー</exception>
        public static bool ValidateUnit(string unit, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(unit, BEBusinessAnalysisExpression.UnitCaption, tag);
                // Unit gets only the null and length checks (UnitLength, 6). No CheckEmpty or
                // character-width rule is applied.
                EntityValidator.CheckLength(unit, BEBusinessAnalysisExpression.UnitLength, BEBusinessAnalysisExpression.UnitCaption, tag);
            });
        }

        /// <summary>
        /// 整数桁バリデートチェック
        /// </summary>
        /// <param name="integerDigit">整数桁</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateIntegerDigitによるバリデートエラー</exception>
        public static bool ValidateIntegerDigit(short integerDigit, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(integerDigit, BEBusinessAnalysisExpression.IntegerDigitCaption, tag);
                // The bounds are IntegerDigitMinValue (0) and IntegerDigitMaxValue (9). Whether
                // the bounds themselves are accepted is decided inside CheckGreater and
                // CheckLessThan.
                EntityValidator.CheckGreater(integerDigit, BEBusinessAnalysisExpression.IntegerDigitMinValue, BEBusinessAnalysisExpression.IntegerDigitCaption, tag);
                // The upper bound is checked only when the lower-bound check did not throw, so a
                // value failing both reports only the lower bound.
                EntityValidator.CheckLessThan(integerDigit, BEBusinessAnalysisExpression.IntegerDigitMaxValue, BEBusinessAnalysisExpression.IntegerDigitCaption, tag);
            });
        }

        /// <summary>
        /// 小数桁バリデートチェック
        /// </summary>
        /// <param name="decimalDigit">小数桁</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateDecimalDigitによるバリデートエラー</exception>
        public static bool ValidateDecimalDigit(short decimalDigit, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(decimalDigit, BEBusinessAnalysisExpression.DecimalDigitCaption, tag);
                // The same range pattern as the integer digits applies, with DecimalDigitMinValue
                // (0) and DecimalDigitMaxValue (2) as the bounds.
                EntityValidator.CheckGreater(decimalDigit, BEBusinessAnalysisExpression.DecimalDigitMinValue, BEBusinessAnalysisExpression.DecimalDigitCaption, tag);
                EntityValidator.CheckLessThan(decimalDigit, BEBusinessAnalysisExpression.DecimalDigitMaxValue, BEBusinessAnalysisExpression.DecimalDigitCaption, tag);
            });
        }

        /// <summary>
        /// 使用区分バリデートチェック
        /// </summary>
        /// <param name="useMode">使用区分</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateUseModeによるバリデートエラー</exception>
        public static bool ValidateUseMode(bool useMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // UseMode has no range or enum rule. CheckNull is its only check.
                EntityValidator.CheckNull(useMode, BEBusinessAnalysisExpression.UseModeCaption, tag);
            });
        }

        /// <summary>
        /// 目標指数入力画面への出力バリデートチェック
        /// </summary>
        /// <param name="targetDisplay">目標指数入力画面への出力</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateTargetDisplayによるバリデートエラー</exception>
        public static bool ValidateTargetDisplay(DisplayMode targetDisplay, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(targetDisplay, BEBusinessAnalysisExpression.TargetDisplayCaption, tag);
                // TargetDisplay starts as DisplayMode.Output on a new entity, so it passes through
                // this check with that value unless reassigned.
                EntityValidator.CheckEnum(targetDisplay, typeof(DisplayMode), BEBusinessAnalysisExpression.TargetDisplayCaption, tag);
            });
        }

        /// <summary>
        /// 目標指数の入力バリデートチェック
        /// </summary>
        /// <param name="targetInput">目標指数の入力</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateTargetInputによるバリデートエラー</exception>
        public static bool ValidateTargetInput(TargetInputMode targetInput, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(targetInput, BEBusinessAnalysisExpression.TargetInputCaption, tag);
                // TargetInput starts as TargetInputMode.Input on a new entity and is checked
                // against the TargetInputMode definition.
                EntityValidator.CheckEnum(targetInput, typeof(TargetInputMode), BEBusinessAnalysisExpression.TargetInputCaption, tag);
            });
        }

        /// <summary>
        /// 解説バリデートチェック
        /// </summary>
        /// <param name="text">解説</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateTextによるバリデートエラー</exception>
        public static bool ValidateText(string text, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(text, BEBusinessAnalysisExpression.TextCaption, tag);
                // TextLength is 1024. No CheckEmpty call is made, so the explanation text is
                // bounded only in length here.
                EntityValidator.CheckLength(text, BEBusinessAnalysisExpression.TextLength, BEBusinessAnalysisExpression.TextCaption, tag);
            });
        }

        /// <summary>
        /// 入所/通所バリデートチェック
        /// </summary>
        /// <param name="enterDayCare">入所/通所</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TormetoBEException">ValidateEnterDayCareによるバリデートエラー</exception>
        public static bool ValidateEnterDayCare(BusinessAnalysisEnterDayCareType enterDayCare, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(enterDayCare, BEBusinessAnalysisExpression.EnterDayCareCaption, tag);
                // m_EnterDayCare has no initializer, so a never-assigned entity is checked here
                // with the enum's zero value.
                EntityValidator.CheckEnum(enterDayCare, typeof(BusinessAnalysisEnterDayCareType), BEBusinessAnalysisExpression.EnterDayCareCaption, tag);
            });
        }

        /// <summary>
        /// 更新日付時間バリデートチェック
        /// </summary>
        /// <param name="updateTime">更新日付時間</param>
        /// <param name="throwOnError">True:失敗した場合は例外。False・・・失敗した場合はfalseを返却</param>
        /// <param name="tag">例外に付与する情報（通常、エラーとなった項目への参照）</param>
        /// <returns>処理結果 True:正常データ False:不正</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">ValidateUpdateTimeによるバリデートエラー</exception>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Only CheckNull is applied. A never-assigned UpdateTime holds DateTime's default
                // value and is passed to that check unchanged.
                EntityValidator.CheckNull(updateTime, BEBusinessAnalysisExpression.UpdateTimeCaption, tag);
            });
        }
        /// <summary>
        /// Entityの内容が妥当かどうかを検証する
        /// </summary>
        /// <returns>不正な場合はfalseを返す</returns>
        public bool Validate()
        {
            // 戻り値用のエンティティマスタ情報異常文字列
            StringBuilder errBuilder = new StringBuilder();

            // エンティティマスタ情報異常メッセージはリセットする
            m_InvalidMessage = string.Empty;

            // ID
            try { BEBusinessAnalysisExpression.ValidateId(this.Id, true, this.Id); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                // Each item validator is called with throwOnError true and the property value
                // itself as the tag. Its TormetoBEException is caught so that the items after a
                // failure are still checked, and each message becomes one line in errBuilder. Only
                // TormetoBEException is caught; any other exception leaves Validate with
                // m_InvalidMessage already reset to empty.
                errBuilder.AppendLine(ex.Message);
            }
            // 施設
            try { BEBusinessAnalysisExpression.ValidateInstitution(this.Institution, true, this.Institution); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 名称
            try { BEBusinessAnalysisExpression.ValidateName(this.Name, true, this.Name); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 計算式コード
            try { BEBusinessAnalysisExpression.ValidateCode(this.Code, true, this.Code); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                // Because the Code property is already trimmed, a failure reported here concerns
                // the stored, trimmed code and not the text as first typed.
                errBuilder.AppendLine(ex.Message);
            }
            // 指標区分
            try { BEBusinessAnalysisExpression.ValidateIndexType(this.IndexType, true, this.IndexType); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 親ID
            try { BEBusinessAnalysisExpression.ValidateParentId(this.ParentId, true, this.ParentId); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                // ParentId is validated on its own value only. Nothing here checks that another
                // record with that Id exists.
                errBuilder.AppendLine(ex.Message);
            }
            // 出力順位
            try { BEBusinessAnalysisExpression.ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 計算式
            try { BEBusinessAnalysisExpression.ValidateExpression(this.Expression, true, this.Expression); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 単位
            try { BEBusinessAnalysisExpression.ValidateUnit(this.Unit, true, this.Unit); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 整数桁
            try { BEBusinessAnalysisExpression.ValidateIntegerDigit(this.IntegerDigit, true, this.IntegerDigit); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 小数桁
            try { BEBusinessAnalysisExpression.ValidateDecimalDigit(this.DecimalDigit, true, this.DecimalDigit); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 使用区分
            try { BEBusinessAnalysisExpression.ValidateUseMode(this.UseMode, true, this.UseMode); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 目標指数入力画面への出力
            try { BEBusinessAnalysisExpression.ValidateTargetDisplay(this.TargetDisplay, true, this.TargetDisplay); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 目標指数の入力
            try { BEBusinessAnalysisExpression.ValidateTargetInput(this.TargetInput, true, this.TargetInput); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 解説
            try { BEBusinessAnalysisExpression.ValidateText(this.Text, true, this.Text); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 入所/通所
            try { BEBusinessAnalysisExpression.ValidateEnterDayCare(this.EnterDayCare, true, this.EnterDayCare); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                errBuilder.AppendLine(ex.Message);
            }
            // 更新日付時間
            try { BEBusinessAnalysisExpression.ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime); }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                // UpdateTime is the last item checked, so its message, if any, is the last line of
                // the gathered text.
                errBuilder.AppendLine(ex.Message);
            }

            // 戻り値用のエンティティマスタ情報異常文字列
            if (0 < errBuilder.Length)
            {
                // For example, an empty Name and a four-character Code give two caught messages,
                // so errBuilder holds two lines. Both are stored together and false is returned,
                // and GetInvalidMessage then yields both lines.
                m_InvalidMessage = errBuilder.ToString();
                return false;
            }

            // No item failed, so m_InvalidMessage keeps the empty string set at the start of this
            // call, and a message from an earlier failing call is not left behind.
            return true;
        }
        #endregion バリデート

        #region 表示用のデータの作成
        /// <summary>
        /// 表示用データ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The text is rebuilt on every read and not cached, so it always reflects the
                // current Institution, Code and Name.
                StringBuilder buf = new StringBuilder();
                // 計算式[ 施設名 コード 名称 ]
                buf.Append(BEBusinessAnalysisExpression.MasterName);
                // The format places the institution's enum text, the code and the name inside one
                // pair of brackets, separated by single spaces. For example, Code "001" and Name
                // "Ratio" give 経営分析計算式[<institution text> 001 Ratio], where the institution text
                // is whatever Tool.GetEnumFieldText returns for Institution.
                buf.AppendFormat("[{0} {1} {2}]",
                        TORMETO.BaseFramework.Tool.GetEnumFieldText(this.Institution),
                        Code,
                        Name);
                return buf.ToString();
            }
        }
        #endregion 表示用のデータの作成

        #region プロパティ
        /// <summary>
        /// id
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute()]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        private int m_Id;

        /// <summary>
        /// 施設
        /// </summary>
        public InstitutionType Institution
        {
            get { return this.m_Institution; }
            set { this.m_Institution = value; }
        }
        /// <summary>
        /// A new entity starts with InstitutionType.OldPersonsHome until Institution is assigned.
        /// </summary>
        private InstitutionType m_Institution = InstitutionType.OldPersonsHome;

        /// <summary>
        /// 名称
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute()]
        public string Name
        {
            get { return this.m_Name; }
            // A null value becomes an empty string and trailing whitespace is removed, so the
            // getter does not return null for values set through it. Leading spaces are kept: "  A
            // " is stored as "  A". Code, Expression, Unit and Text use the same rule.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Name = string.Empty;

        /// <summary>
        /// 計算式コード
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute()]
        public string Code
        {
            get { return this.m_Code; }
            // DisplayEntity reads this trimmed value, so trailing spaces never show in the display
            // text.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Code = string.Empty;

        /// <summary>
        /// 指標区分
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute()]
        public IndexType IndexType
        {
            get { return this.m_IndexType; }
            set { this.m_IndexType = value; }
        }
        /// <summary>
        /// There is no initializer, so the value is the enum's zero member until it is assigned.
        /// </summary>
        private IndexType m_IndexType;

        /// <summary>
        /// 親ID
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameterAttribute()]
        public int ParentId
        {
            get { return this.m_ParentId; }
            set { this.m_ParentId = value; }
        }
        /// <summary>
        /// A value of 0 marks a top-level record for OrderByInstitution_ParentId_OrderNumber. Any
        /// other value is matched against the Id of other records in the same list.
        /// </summary>
        private int m_ParentId;

        /// <summary>
        /// 出力順位
        /// </summary>
        public int OrderNumber
        {
            get { return this.m_OrderNumber; }
            set { this.m_OrderNumber = value; }
        }
        /// <summary>
        /// OrderByInstitution_ParentId_OrderNumber sorts top-level records within an institution,
        /// and the children under each parent, by this value.
        /// </summary>
        private int m_OrderNumber;

        /// <summary>
        /// 計算式
        /// </summary>
        public string Expression
        {
            get { return this.m_Expression; }
            set { this.m_Expression = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Expression = string.Empty;

        /// <summary>
        /// 単位
        /// </summary>
        public string Unit
        {
            get { return this.m_Unit; }
            set { this.m_Unit = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Unit = string.Empty;

        /// <summary>
        /// 整数桁
        /// </summary>
        public short IntegerDigit
        {
            get { return this.m_IntegerDigit; }
            set { this.m_IntegerDigit = value; }
        }
        /// <summary>
        /// The value starts at 0 and is checked against IntegerDigitMinValue and
        /// IntegerDigitMaxValue only when ValidateIntegerDigit or Validate runs.
        /// </summary>
        private short m_IntegerDigit;

        /// <summary>
        /// 小数桁
        /// </summary>
        public short DecimalDigit
        {
            get { return this.m_DecimalDigit; }
            set { this.m_DecimalDigit = value; }
        }
        /// <summary>
        /// The value starts at 0 and is checked against DecimalDigitMinValue and
        /// DecimalDigitMaxValue only when ValidateDecimalDigit or Validate runs.
        /// </summary>
        private short m_DecimalDigit;

        /// <summary>
        /// 使用区分
        /// </summary>
        public bool UseMode
        {
            get { return this.m_UseMode; }
            set { this.m_UseMode = value; }
        }
        /// <summary>
        /// A new record starts with UseMode set to true.
        /// </summary>
        private bool m_UseMode = true;

        /// <summary>
        /// 目標指数入力画面への出力
        /// </summary>
        public DisplayMode TargetDisplay
        {
            get { return this.m_TargetDisplay; }
            set { this.m_TargetDisplay = value; }
        }
        private DisplayMode m_TargetDisplay = DisplayMode.Output;

        /// <summary>
        /// 目標指数の入力
        /// </summary>
        public TargetInputMode TargetInput
        {
            get { return this.m_TargetInput; }
            set { this.m_TargetInput = value; }
        }
        private TargetInputMode m_TargetInput = TargetInputMode.Input;

        /// <summary>
        /// 解説
        /// </summary>
        public string Text
        {
            get { return this.m_Text; }
            set { this.m_Text = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Text = string.Empty;

        /// <summary>
        /// 入所/通所
        /// </summary>
        public BusinessAnalysisEnterDayCareType EnterDayCare
        {
            get { return this.m_EnterDayCare; }
            set { this.m_EnterDayCare = value; }
        }
        private BusinessAnalysisEnterDayCareType m_EnterDayCare;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        private DateTime m_UpdateTime;
        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEBusinessAnalysisExpression()
            : base()
        {
        }
        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// エンティティマスタ情報異常メッセージを取得する
        /// </summary>
        /// <returns>エンティティマスタ情報異常メッセージを返す</returns>
        public string GetInvalidMessage()
        {
            // This is the message from the most recent Validate call. It is empty before any call
            // and after a call in which every item passed.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティマスタ情報異常メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// オブジェクトの複製をしたものを返却する
        /// </summary>
        /// <param name="obj">コピー先エンティティ</param>
        public void CopyTo(BEBusinessAnalysisExpression obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type. Clone below likewise returns base.Clone() cast to this type, so
            // which fields a copy carries is decided in the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製をしたものを返却する
        /// </summary>
        /// <returns>エンティティマスタ情報</returns>
        public new BEBusinessAnalysisExpression Clone()
        {
            // 返却用オブジェクトに自分自身をコピーする
            BEBusinessAnalysisExpression cloneEntity
                = (BEBusinessAnalysisExpression)base.Clone();

            // 返却用オブジェクトを返す
            return cloneEntity;
        }

        #endregion メソッド
    }
}
