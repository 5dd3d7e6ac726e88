/*
 * Describes one row of a page as an account, a sub-account or an aggregation item code, with
 * exactly one of the three expected to be set. Static Validate methods check each field alone and
 * then the one-of-three rule. Each wraps its checks in ValidateItemHelper, so the caller chooses
 * between an exception and a boolean. The instance Validate runs every check on the current values
 * and collects the messages of all that fail rather than stopping at the first. It stores those
 * messages for GetInvalidMessage.
 */
using System;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ページ内容
    /// </summary>
    [Serializable()]
    public class KmkCalculationRowEntry : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region 科目・集計行内容
        public const string Caption = "科目行・集計行内容";
        public const string KmkIdCaption = "主科目ID";
        public const string HojoIdCaption = "補助中小科目ID";
        public const string CalculationCodeCaption = "集計項目コード";
        /// <summary>
        /// Upper limit handed to the length check of CalculationCode. It is measured after the
        /// setter has trimmed trailing whitespace.
        /// </summary>
        public const int CalculationCodeLength = 5;

        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>
        /// 補助中小科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>
        /// 集計項目コード
        /// </summary>
        private string m_CalculationCode = string.Empty;
        [ToStringParameter]
        public string CalculationCode
        {
            get { return this.m_CalculationCode; }
            // Null is stored as an empty string and trailing whitespace is cut, so "AB   " becomes
            // "AB" and the getter never returns null. Leading spaces are kept.
            set { this.m_CalculationCode = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 科目IDの値を検査する。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="throwOnError">値が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、値が不正 → false、値が正常 → true</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // The check is passed as a lambda, so ValidateItemHelper decides whether an
            // EntityValidator failure is thrown or turned into the boolean result.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 補助中小科目IDの値を検査する。
        /// </summary>
        /// <param name="hojoId">補助中小科目ID</param>
        /// <param name="throwOnError">値が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、値が不正 → false、値が正常 → true</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                });
        }

        /// <summary>
        /// 集計項目コードが不正な場合は例外。
        /// </summary>
        /// <param name="calculationCode">集計項目コード</param>
        /// <param name="throwOnError">集計項目コードが不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、集計項目コードが不正 → false、集計項目コードが正常 → true</returns>
        public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null is tested first, then the 5-character limit.
                    EntityValidator.CheckNull(calculationCode, CalculationCodeCaption, tag);
                    EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
                });
        }

        /// <summary>
        /// 科目ID、補助中小科目ID、集計項目コード の値を検査する。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助中小科目ID</param>
        /// <param name="calculationCode">集計項目コード</param>
        /// <param name="throwOnError">値が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、値が不正 → false、値が正常 → true</returns>
        public static bool ValidateKmkIdHojoIdCalculationCode(int kmkId, int hojoId, string calculationCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The single-field checks run with throwOnError true, so the one-of-three rule
                    // below is reached only when each field passes on its own.
                    ValidateKmkId(kmkId, true, tag);
                    ValidateHojoId(hojoId, true, tag);
                    ValidateCalculationCode(calculationCode, true, tag);

                    // Exactly one of the three must be set. With an empty code, the two ID tests
                    // must differ: (5, 0, "") passes, while (5, 3, "") and (0, 0, "") throw. With
                    // a code, both IDs must be zero or less: (0, 0, "A1") passes and (5, 0, "A1")
                    // throws.
                    if (
                        ((string.IsNullOrEmpty(calculationCode)) && ((kmkId > 0) == (hojoId > 0)))
                        ||
                        ((!string.IsNullOrEmpty(calculationCode)) && ((kmkId > 0) || (hojoId > 0)))
                       )
                    {
                        // The field-name argument joins all three captions, because the error
                        // belongs to the combination rather than to one field.
                        throw new TormetoBEException(
                            string.Join(
                                ", ",
                                new string[] { KmkIdCaption, HojoIdCaption, CalculationCodeCaption }
                            ),
                            "主科目ID、補助中小科目ID、集計項目コードいずれか１つを設定してください。",
                            tag
                        );
                    }
                });
        }
        #endregion 科目・集計行内容


        #region Clone
        /// <summary>
        /// インスタンスの複製を生成する
        /// </summary>
        /// <returns>インスタンスの複製</returns>
        public new KmkCalculationRowEntry Clone()
        {
            return (KmkCalculationRowEntry)base.Clone();
        }
        #endregion

        #region Validateメソッド

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Empty until Validate finds a problem, and reflects only the most recent Validate
            // call.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 作成したエンティティが登録可能な状態かどうか判定する。
        /// </summary>
        public bool Validate()
        {
            // The builder and the message start empty on each call, so a message from an earlier
            // failed run does not survive a later passing one.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each check has its own try, so one failure does not hide the others. Each caught
            // message ends with a newline.
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            try
            {
                ValidateCalculationCode(this.CalculationCode, true, this.CalculationCode);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }
            
            try
            {
                // The combined check gets all three values as its tag, where the single checks
                // above each pass their own value.
                ValidateKmkIdHojoIdCalculationCode(this.KmkId, this.HojoId, this.CalculationCode, true, PTuple.Create(this.KmkId, this.HojoId, this.CalculationCode));
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            if (sb.Length > 0)
            {
                m_InvalidMessage = sb.ToString();
            }

            // True only when no check added a message.
            return sb.Length <= 0;
        }
        #endregion

        #region シリアライズ・逆シリアライズ

        /// <summary>
        /// 数値項目に何を入力したか画面で確認が行えるよう、
        /// 項目の値ではなく、この項目の値から算出した内容を表示する。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always the fixed caption, whatever the field values.
                return Caption;
            }
        }

        #endregion

        #region 内部メンバ変数

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion
    }
}
