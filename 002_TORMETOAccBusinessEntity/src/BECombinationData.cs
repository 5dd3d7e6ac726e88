/*
 * Holds one combined-amount record and checks it. The record is keyed by type, budget date,
 * number, amount class and data class, and carries accounting division, business, account link,
 * account and sub-account ids plus four debit and credit amounts. Validate runs fourteen field
 * checks, each through a private static helper that passes a lambda to
 * BusinessEntityBase.ValidateItemHelper. It catches the TormetoBEException from any failing check
 * so later checks still run, and joins the messages line by line into m_InvalidMessage.
 * GetInvalidMessage returns that text, which is empty when the last Validate passed. The caption
 * constants name the fields in those messages; CombinationBudgetDate is never checked.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 合算データクラス
    /// </summary>
    [Serializable]
    public class BECombinationData : BusinessEntityBase, IBusinessEntityBase
    {
        #region キャプション
        /// <summary>
        /// ﾃﾞｰﾀ識別子
        /// </summary>
        public const String CombinationTypeCaption = "ﾃﾞｰﾀ識別子";
        /// <summary>
        /// 予算用日付
        /// </summary>
        public const String CombinationBudgetDateCaption = "予算用日付";
        /// <summary>
        /// 合算ﾃﾞｰﾀ番号
        /// </summary>
        public const String CombinationNumberCaption = "合算ﾃﾞｰﾀ番号";
        /// <summary>
        /// 金額区分
        /// </summary>
        public const String CombinationClassCaption = "金額区分";
        /// <summary>
        /// データ区分
        /// </summary>
        public const String CombinationDataClassCaption = "データ区分";
        /// <summary>
        /// 会計区分
        /// </summary>
        public const String MgrIdCaption = "会計区分ID";
        /// <summary>
        /// 事業
        /// </summary>
        public const String BuIdCaption = "事業ID";
        /// <summary>
        /// 科目属性連結番号
        /// </summary>
        public const String KmkAttributeLinkNumberCaption = "科目属性連結番号";
        /// <summary>
        /// 科目
        /// </summary>
        public const String KmkIdCaption = "科目ID";
        /// <summary>
        /// 補助・中科目
        /// </summary>
        public const String HojoIdCaption = "補助・中科目ID";
        /// <summary>
        /// 小科目
        /// </summary>
        public const String ShoIdCaption = "小科目ID";
        /// <summary>
        /// 借方金額
        /// </summary>
        public const String DrMoneyCaption = "借方金額";
        /// <summary>
        /// 借方税額
        /// </summary>
        public const String DrTaxMoneyCaption = "借方税額";
        /// <summary>
        /// 貸方金額
        /// </summary>
        public const String CrMoneyCaption = "貸方金額";
        /// <summary>
        /// 貸方税額
        /// </summary>
        public const String CrTaxMoneyCaption = "貸方税額";
        #endregion

        #region プロパティ
        /// <summary>
        /// 合算データ用種別キー
        /// </summary>
        public CombinationType CombinationType { get; set; }
        /// <summary>
        /// 予算用日付
        /// </summary>
        public IntDate CombinationBudgetDate { get; set; }
        /// <summary>
        /// 合算データ番号
        /// </summary>
        public Int32 CombinationNumber { get; set; }
        /// <summary>
        /// 金額区分
        /// </summary>
        public CombinationClass CombinationClass { get; set; }
        /// <summary>
        /// データ区分
        /// </summary>
        public Int32 CombinationDataClass { get; set; }
        /// <summary>
        /// 会計区分ID
        /// </summary>
        public Int32 MgrId { get; set; }
        /// <summary>
        /// 事業ID
        /// </summary>
        public Int32 BuId { get; set; }
        /// <summary>
        /// 科目属性連結番号
        /// </summary>
        public Int32 KmkAttributeLinkNumber { get; set; }
        /// <summary>
        /// 科目ID
        /// </summary>
        public Int32 KmkId { get; set; }
        /// <summary>
        /// 補助・中科目ID
        /// </summary>
        public Int32 HojoId { get; set; }
        /// <summary>
        /// 小科目ID
        /// </summary>
        public Int32 ShoId { get; set; }
        /// <summary>
        /// 借方金額
        /// </summary>
        public Decimal DrMoney { get; set; }
        /// <summary>
        /// 借方税額
        /// </summary>
        public Decimal DrTaxMoney { get; set; }
        /// <summary>
        /// 貸方金額
        /// </summary>
        public Decimal CrMoney { get; set; }
        /// <summary>
        /// 貸方税額
        /// </summary>
        public Decimal CrTaxMoney { get; set; }
        #endregion

        #region メンバ定義
        /// <summary>
        /// エラー時に通知するメッセージ
        /// </summary>
        private String m_InvalidMessage = string.Empty;
        #endregion
        #region fields
        /// <summary>
        /// ﾃﾞｰﾀ識別子の検証を行います。
        /// </summary>
        private static Boolean ValidateCombinationType(CombinationType combinationType, Boolean throwOnError, Object tag)
        {
            // With throwOnError set, a failed check throws TormetoBEException, and Validate
            // collects that exception's message.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            // CheckEnum gets the enum type so it can test the value against
                            // CombinationType. The caption is fixed inside this helper, while the
                            // number and data-class helpers take it as a parameter.
                            EntityValidator.CheckEnum(
                                combinationType,
                                typeof(CombinationType),
                                CombinationTypeCaption,
                                tag
                            );
                        }
                    );
        }

        /// <summary>
        /// 合算ﾃﾞｰﾀ番号の検証を行います。
        /// </summary>
        private static Boolean ValidateCombinationNumber(Int32 combinationNumber, Boolean throwOnError, String itemName, Object tag)
        {
            // Both bound checks run in one lambda, so a failure in the first ends the lambda
            // before the second runs, and this field yields at most one message.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            // The lower bound 0 here and the upper bound 99 below frame the data
                            // number; whether each end value passes is decided inside
                            // EntityValidator.
                            EntityValidator.CheckGreater(
                                combinationNumber,
                                0,
                                itemName,
                                tag
                            );
                            // Reached only when the lower-bound check has not failed.
                            EntityValidator.CheckLessThan(
                                combinationNumber,
                                99,
                                itemName,
                                tag
                            );
                        }
                    );
        }

        /// <summary>
        /// 金額区分の検証を行います。
        /// </summary>
        private static Boolean ValidateCombinationClass(CombinationClass combinationClass, Boolean throwOnError, Object tag)
        {
            // Same shape as the type check: a fixed caption and the CombinationClass enum type go
            // to CheckEnum.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            EntityValidator.CheckEnum(
                                combinationClass,
                                typeof(CombinationClass),
                                CombinationClassCaption,
                                tag
                            );
                        }
                    );
        }

        /// <summary>
        /// ﾃﾞｰﾀ区分の検証を行います。
        /// </summary>
        private static Boolean ValidateCombinationDataClass(Int32 combinationDataClass, Boolean throwOnError, String itemName, Object tag)
        {
            // Only a lower bound of 0 is given, so this helper sets no upper limit on the data
            // class.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            // The value itself also goes in as the tag, as Validate passes it, so
                            // the validator gets both the caption and the value.
                            EntityValidator.CheckGreater(
                                combinationDataClass,
                                0,
                                itemName,
                                tag
                            );
                        }
                    );
        }

        /// <summary>
        /// IDの検証を行います。
        /// </summary>
        private static Boolean ValidateId(Int32 Id, Boolean requiredItem, Boolean throwOnError, String itemName, Object tag)
        {
            // One helper serves all six id fields; requiredItem picks the floor passed to
            // CheckGreater.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            // Example: MgrId is checked with requiredItem true, so the floor
                            // becomes 1. HojoId and ShoId pass false and keep the floor 0.
                            Int32 minValue = 0;
                            if (requiredItem)
                            {
                                minValue = 1;
                            }
                            // Only a floor is checked; ids have no upper limit here.
                            EntityValidator.CheckGreater(
                                Id,
                                minValue,
                                itemName,
                                tag
                            );
                        }
                    );
        }

        /// <summary>
        /// 金額の検証を行います。
        /// </summary>
        private static Boolean ValidateMoney(Decimal money, Boolean throwOnError, String itemName, Object tag)
        {
            // The same helper and rule apply to all four debit and credit amounts, which differ
            // only in caption and value.
            return BusinessEntityBase.ValidateItemHelper(
                        throwOnError,
                        () =>
                        {
                            // CheckZeroEnd gets the amount with 0 as its second argument; the rule
                            // it applies lives in EntityValidator.
                            EntityValidator.CheckZeroEnd(
                                money,
                                0,
                                itemName,
                                tag
                            );
                        }
                    );
        }
        #endregion
        #region メソッド
        /// <summary>
        /// Typed wrapper over BusinessEntityBase.CopyTo. As a non-virtual member it is chosen by
        /// the static type, so a call through a BusinessEntityBase reference binds to the base
        /// method.
        /// </summary>
        public new void CopyTo(BECombinationData obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// The cast throws InvalidCastException if base.Clone returns something other than a
        /// BECombinationData.
        /// </summary>
        public new BECombinationData Clone()
        {
            return (BECombinationData)base.Clone();
        }
        #endregion

        #region IValidatable メンバ
        /// <summary>
        /// 属性値の検証で見つかったエラーのメッセージを取得します。
        /// </summary>
        /// <returns>エラー通知用のメッセージ</returns>
        /// <remarks>
        /// エラーが無い場合は空文字を返す
        /// </remarks>
        public String GetInvalidMessage()
        {
            // Returns the text built by the most recent Validate. It is empty before any call and
            // after a passing call; otherwise it holds one line per failed field.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 属性値の検証
        /// </summary>
        /// <returns>検証結果</returns>
        /// <remarks>
        /// 属性値の検証に通らなかった場合は、酉のメッセージｍ_InvalidMessegaにキーをセットして、Falseを返す。
        /// BE仕様書より抜粋
        ///  BusinessEntityBaseクラスのメソッドをオーバーライドする場合は「必ず親クラスのメソッドを実装」してください。
        ///  例)データの検証にVerificationクラスでのチェックを追加したい場合は、
        ///  まず親クラスのValidateメソッドを呼出し、true場合でかつ追加したいチェックに通らなかった場合のみ、falsenを返すようにします。
        ///  （BEに準拠した既存コードが該当します）
        ///  Verificationクラスを使わない場合でも、ValidateItemHelperメソッドを使ったItemの検証は記述してください（内部でMessage生成していますので）
        /// </remarks>
        public Boolean Validate()
        {
            // Gathers messages across all checks so a caller sees every bad field at once, not
            // just the first.
            StringBuilder eCollection = new StringBuilder();
            // Reset first so that calling again on corrected data does not keep the earlier
            // failure text.
            m_InvalidMessage = string.Empty;

            // Each check has its own try so one failure does not skip the rest. Only
            // TormetoBEException is caught, so any other exception from a check leaves Validate.
            try
            {
                // The caption for this field is fixed inside the helper, so only the value, true
                // and the tag are passed.
                ValidateCombinationType(CombinationType, true, CombinationType);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // The caption is passed explicitly here; the value doubles as the tag.
                ValidateCombinationNumber(CombinationNumber, true, CombinationNumberCaption, CombinationNumber);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // Like the type check, the caption is fixed inside the helper.
                ValidateCombinationClass(CombinationClass, true, CombinationClass);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // Only a lower bound is checked for the data class.
                ValidateCombinationDataClass(CombinationDataClass, true, CombinationDataClassCaption, CombinationDataClass);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // MgrId, BuId, KmkAttributeLinkNumber and KmkId all pass requiredItem true, so
                // each is checked against a floor of 1.
                ValidateId(MgrId, true, true, MgrIdCaption, MgrId);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateId(BuId, true, true, BuIdCaption, BuId);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateId(KmkAttributeLinkNumber, true, true, KmkAttributeLinkNumberCaption, KmkAttributeLinkNumber);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateId(KmkId, true, true, KmkIdCaption, KmkId);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // HojoId and ShoId are optional: requiredItem is false, so the floor is 0.
                ValidateId(HojoId, false, true, HojoIdCaption, HojoId);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // Last of the id checks; its message, if any, comes after HojoId's in the
                // collected text.
                ValidateId(ShoId, false, true, ShoIdCaption, ShoId);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                // The four amount checks run in debit then credit order, which is also the order
                // of their lines in m_InvalidMessage.
                ValidateMoney(DrMoney, true, DrMoneyCaption, DrMoney);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateMoney(DrTaxMoney, true, DrTaxMoneyCaption, DrTaxMoney);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateMoney(CrMoney, true, CrMoneyCaption, CrMoney);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }
            try
            {
                ValidateMoney(CrTaxMoney, true, CrTaxMoneyCaption, CrTaxMoney);
            }
            catch (TormetoBEException ex)
            {
                // 例外のMessageをコレクションに追加
                eCollection.AppendLine(ex.Message);
            }

            // Example: if KmkId is 0 and DrMoney also fails, two lines are appended, Length is
            // above 0, the joined text is stored and false is returned.
            if (0 < eCollection.Length)
            {
                m_InvalidMessage = eCollection.ToString();
                return false;
            }

            // Reached only when no check appended a message, so m_InvalidMessage is still empty
            // from the reset above.
            return true;
        }
        #endregion
    }
}
