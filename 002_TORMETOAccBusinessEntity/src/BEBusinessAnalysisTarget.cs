/*
 * Represents one business-analysis target row: a breakdown pattern ID, an institution type, an
 * analysis expression ID and a decimal target value. Each checked field has a static Validate…
 * method that wraps EntityValidator calls in a delegate handed to ValidateItemHelper.
 * BEBusinessAnalysisTargetCondition also calls these methods, passing a null tag. The instance
 * Validate runs the three checks with throwOnError set to true, gathers the message of each
 * TormetoBEException and stores the combined text for GetInvalidMessage. Target has no check.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 「経営分析目標指数」エンティティクラス
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisTarget : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity
    {
        #region 定数
        /// <summary>
        /// この「経営分析目標指数」エンティティクラスに対応するテーブル名(論理名)
        /// </summary>
        public const String PhysicalTableName = "BusinessAnalysisTarget";

        /// <summary>
        /// 「経営分析目標指数」を表す表示用文字列
        /// </summary>
        public const String MasterName = "経営分析目標指数";

        /// <summary>
        /// 「内訳パターンID」を表す表示用文字列
        /// </summary>
        public const String AnalysisPatternIdCaption = "内訳パターンID";

        /// <summary>
        /// 「施設」を表す表示用文字列
        /// </summary>
        public const String InstitutionCaption = "施設";

        /// <summary>
        /// 「経営分析計算式ID」を表す表示用文字列
        /// </summary>
        public const String BusinessAnalysisExpressionIdCaption = "経営分析計算式ID";

        /// <summary>
        /// 「目標指数」を表す表示用文字列
        /// </summary>
        public const String TargetCaption = "目標指数";
        #endregion

        #region メンバ

        /// <summary>
        /// 「内訳パターンID」メンバ
        /// </summary>
        private Int32 m_AnalysisPatternId;

        /// <summary>
        /// 「施設」メンバ
        /// </summary>
        private InstitutionType m_Institution = InstitutionType.OldPersonsHome;

        /// <summary>
        /// 「経営分析計算式ID」メンバ
        /// </summary>
        private Int32 m_BusinessAnalysisExpressionId;

        /// <summary>
        /// 「目標指数」メンバ
        /// </summary>
        private Decimal m_Target;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private String m_InvalidMessage = String.Empty;
        #endregion

        #region 「内訳パターンID」に関する検査メソッド

        /// <summary>
        /// 引数に指定された、内訳パターンIDの妥当性を検査
        /// </summary>
        /// <param name="analysisPatternId">内訳パターンID</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、内訳パターンIDの妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateAnalysisPatternId(Int32 analysisPatternId, bool throwOnError, object tag)
        {
            // Passing throwOnError as true makes a failure surface as TormetoBEException, which
            // is how Validate collects the message; with false the result is returned as a bool
            // instead.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckGreater(analysisPatternId, 0, AnalysisPatternIdCaption, tag); });
        }
        #endregion

        #region 「施設」に関する検査メソッド

        /// <summary>
        /// 引数に指定された施設の妥当性を検査
        /// </summary>
        /// <param name="institution">施設</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、施設の妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateInstitution(InstitutionType institution, bool throwOnError, object tag)
        {
            // The delegate runs two steps in order: CheckEnum against the InstitutionType type,
            // then an explicit throw for None. None is therefore rejected even though it is a
            // declared member of the enum.
            return ValidateItemHelper(throwOnError, delegate {
                EntityValidator.CheckEnum(institution, typeof(InstitutionType), InstitutionCaption, tag);
                // Throws the enum-specific exception with a message built from InstitutionCaption.
                // tag is passed along so the caller's context travels with the error.
                if (institution == InstitutionType.None) throw new TormetoBEEnumException(InstitutionCaption, string.Format("{0}にInstitutionType.None(指定なし)を設定することはできません。", InstitutionCaption), tag);
            });
        }
        #endregion

        #region 「経営分析計算式ID」に関する検査メソッド

        /// <summary>
        /// 引数に指定された、経営分析計算式IDの妥当性を検査
        /// </summary>
        /// <param name="businessAnalysisExpressionId">経営分析計算式ID</param>
        /// <param name="throwOnError">エラーが検出された場合に、TormetoBEException例外をスローするかどうか</param>
        /// <param name="tag">付加情報</param>
        /// <returns>引数に指定された、経営分析計算式IDの妥当性が正当であればtrue、正当でなければfalse</returns>
        public static bool ValidateBusinessAnalysisExpressionId(Int32 businessAnalysisExpressionId, bool throwOnError, object tag)
        {
            // Has the same form as the breakdown pattern ID check: CheckGreater against 0, this
            // time with BusinessAnalysisExpressionIdCaption.
            return ValidateItemHelper(throwOnError, delegate { EntityValidator.CheckGreater(businessAnalysisExpressionId, 0, BusinessAnalysisExpressionIdCaption, tag); });
        }
        #endregion

        #region 引数に指定されたエンティティオブジェクトの妥当性を検査

        /// <summary>
        ///  引数に指定された、エンティティオブジェクトの属性値が妥当であるかどうかを検査します。
        /// </summary>
        /// <returns>エンティティオブジェクトの属性値が妥当であればtrue、妥当でなければfalse</returns>
        public bool Validate()
        {
            var message = new StringBuilder();
            // Reset first, so a run where every check passes also clears a message left by an
            // earlier failed run.
            m_InvalidMessage = String.Empty;
            // Each check has its own try block, so one failure does not skip the checks after it;
            // each caught message becomes one line.
            try
            {
                // The field's own value is passed as the tag for its check.
                ValidateAnalysisPatternId(this.AnalysisPatternId, true, this.AnalysisPatternId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                // The Institution field starts as OldPersonsHome, so a new entity does not reach
                // the explicit None throw unless None is assigned.
                ValidateInstitution(this.Institution, true, this.Institution);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateBusinessAnalysisExpressionId(this.BusinessAnalysisExpressionId, true, this.BusinessAnalysisExpressionId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            // Any collected text means at least one check threw. For example, if two checks fail,
            // the stored message holds two lines and the method returns false.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 「内訳パターンID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 AnalysisPatternId
        {
            get
            {
                return m_AnalysisPatternId;
            }
            set
            {
                m_AnalysisPatternId = value;
            }
        }

        /// <summary>
        /// 「施設」プロパティ
        /// </summary>
        public InstitutionType Institution
        {
            get
            {
                return m_Institution;
            }
            set
            {
                m_Institution = value;
            }
        }

        /// <summary>
        /// 「経営分析計算式ID」プロパティ
        /// </summary>
        [ToStringParameter()]
        public Int32 BusinessAnalysisExpressionId
        {
            get
            {
                return m_BusinessAnalysisExpressionId;
            }
            set
            {
                m_BusinessAnalysisExpressionId = value;
            }
        }

        /// <summary>
        /// 「目標指数」プロパティ
        /// </summary>
        public Decimal Target
        {
            get
            {
                return m_Target;
            }
            set
            {
                // Validate does not check Target, so any decimal, including zero or a negative
                // value, is stored and kept as given.
                m_Target = value;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Validateメソッド実行後において、エラー発生箇所を取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public String GetInvalidMessage()
        {
            // Holds the text of the last Validate call: empty after a pass or before any call.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 引数に指定されたオブジェクトのメンバをコピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBusinessAnalysisTarget obj)
        {
            // Casting to Object selects the object-typed CopyTo. Without the cast, the call would
            // bind to this overload again and never return.
            this.CopyTo((Object)obj);
        }

        /// <summary>
        /// インスタンスのディープコピーを行います。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEBusinessAnalysisTarget Clone()
        {
            // Uses new to give a typed Clone; the copying is done by base.Clone and the result is
            // only cast here.
            return (BEBusinessAnalysisTarget)base.Clone();
        }
        #endregion

        #region IMasterLockImplementメンバ

        /// <summary>
        /// 「main文字列」プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                return sb.ToString();
            }
        }

        #endregion
    }
}
