/*
 * Wraps a BEEInvoiceRegistration for an e-invoice registration screen, copying its registration
 * state, contact fields and the product numbers in the constructor. The boolean properties and
 * StateText are all derived from the single stored state and decide which buttons are enabled and
 * what status is shown. The activation code is kept as three hyphen-separated parts and is masked
 * once the registration counts as activated. ReflectValueForApply goes the other way, writing the
 * edited contact fields and product numbers onto a copy for the application request.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    /// <summary>
    /// 表示用エンティティ
    /// </summary>
    public class DisplayEntity
    {
        #region フィールド

        /// <summary>
        /// 申請状態
        /// </summary>
        private BEEInvoiceRegistration.State m_State { get; set; }

        /// <summary>
        /// アクティベーションコード(左)
        /// </summary>
        private string m_ActivationCodeLeft;

        /// <summary>
        /// アクティベーションコード(中)
        /// </summary>
        private string m_ActivationCodeMiddle;

        /// <summary>
        /// アクティベーションコード(右)
        /// </summary>
        private string m_ActivationCodeRight;

        #endregion

        #region プロパティ

        /// <summary>
        /// アクティベートボタン押下可否(アクティベート待ちの場合は押下可能)
        /// </summary>
        public bool CanActivate
        {
            get
            {
                // Activation is offered only while the registration waits for activation
                // (Reception), not before applying or after activating.
                return (m_State == BEEInvoiceRegistration.State.Reception);
            }
        }
        /// <summary>
        /// アクティベート済み判定(アクティベート済み、利用可能の場合にtrue)
        /// </summary>
        public bool Activated
        {
            get
            {
                // Both Activated and Available count as activated, so the activation code is
                // masked in either state.
                return (m_State == BEEInvoiceRegistration.State.Activated) ||
                       (m_State == BEEInvoiceRegistration.State.Available);
            }
        }
        /// <summary>
        /// 削除ボタン押下可否
        /// </summary>
        public bool CanDelete
        {
            get
            {
                // Delete is allowed in every state except Unapplied, including Available.
                return (m_State != BEEInvoiceRegistration.State.Unapplied);
            }
        }
        /// <summary>
        /// 未申請判定
        /// </summary>
        public bool IsUnapplied
        {
            get
            {
                return (m_State == BEEInvoiceRegistration.State.Unapplied);
            }
        }
        /// <summary>
        /// 利用可能判定
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return (m_State == BEEInvoiceRegistration.State.Available);
            }
        }
        /// <summary>
        /// 状態文字列
        /// </summary>
        public string StateText
        {
            get
            {
                // Only the four listed states have display text.
                switch (m_State)
                {
                    case BEEInvoiceRegistration.State.Unapplied:
                        return "未申請";

                    case BEEInvoiceRegistration.State.Reception:
                        return "アクティベート待ち";

                    case BEEInvoiceRegistration.State.Activated:
                        return "アクティベート済";

                    case BEEInvoiceRegistration.State.Available:
                        return "利用可能";

                    default:
                        // Any other state value throws when StateText is read, rather than
                        // yielding blank text.
                        throw new TormetoBEEnumException("申請状態", "想定外値が指定されています。", null);
                }
            }
        }

        /// <summary>
        /// 会社名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 会社名（英）
        /// </summary>
        public string EnglishCompanyName { get; set; }

        /// <summary>
        /// 部署名
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// 担当者名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 担当者名（英）
        /// </summary>
        public string EnglishName { get; set; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string MailAddress { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 製品登録番号
        /// </summary>
        public string ProductRegistrationNumber { get; private set; }

        /// <summary>
        /// 製品法人番号
        /// </summary>
        public string ProductLegalNumber { get; private set; }

        /// <summary>
        /// アクティベーションコード
        /// </summary>
        public string ActivationCode
        {
            get
            {
                List<string> targets = new List<string>
                {
                    m_ActivationCodeLeft,
                    m_ActivationCodeMiddle,
                    m_ActivationCodeRight
                };

                // When every part is null or empty the result is an empty string rather than "--".
                if (targets.All(target => string.IsNullOrEmpty(target)))
                {
                    return string.Empty;
                }

                // A null part concatenates as empty text, so parts "ABCD", null, "EF" give
                // "ABCD--EF".
                return m_ActivationCodeLeft + "-" + m_ActivationCodeMiddle + "-" + m_ActivationCodeRight;
            }
            set
                {
                    // In an activated state the assigned value is ignored and the mask is split
                    // instead, so the real code is never held. The result depends on m_State being
                    // set before this setter runs.
                    List<string> activationCodes = SplitActivationCode(this.Activated ? "****-****-****" : value);

                    // The split value must have at least three hyphen-separated parts; anything
                    // after the third part is not kept.
                    this.m_ActivationCodeLeft = activationCodes[0];
                    this.m_ActivationCodeMiddle = activationCodes[1];
                    this.m_ActivationCodeRight = activationCodes[2];
                }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source">BE</param>
        /// <param name="registrationNumber">製品登録番号</param>
        /// <param name="legalNumber">製品法人番号</param>
        public DisplayEntity(BEEInvoiceRegistration source, string registrationNumber, string legalNumber)
        {
            // A null source is rejected before any field is read.
            if (source == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            // 初期値設定
            this.InitializeValue(source, registrationNumber, legalNumber);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// プロパティ初期化
        /// </summary>
        /// <param name="source">BE</param>
        /// <param name="registrationNumber">製品登録番号</param>
        /// <param name="legalNumber">製品法人番号</param>
        private void InitializeValue(BEEInvoiceRegistration source, string registrationNumber, string legalNumber)
        {
            // State must be assigned first because the Activated check and the ActivationCode
            // setter below both read it.
            this.m_State = source.RegistrationState;
            this.CompanyName = source.CompanyName;
            this.EnglishCompanyName = source.EnglishCompanyName;
            this.Department = source.Department;
            this.Name = source.Name;
            this.EnglishName = source.EnglishName;
            this.MailAddress = source.MailAddress;
            this.Tel = source.Tel;
            this.ProductRegistrationNumber = registrationNumber;
            this.ProductLegalNumber = legalNumber;
            // In Unapplied or Reception state the code parts stay null, so ActivationCode reads
            // back as an empty string.
            if (this.Activated)
            {
                // Because the setter masks in this state, the stored parts become "****" each,
                // whatever source.ActivationCode holds.
                this.ActivationCode = source.ActivationCode;
            }
        }

        /// <summary>
        /// アクティベーションコードを分割してリストに格納して返却
        /// </summary>
        /// <param name="target">アクティベーションコード</param>
        /// <returns>分割したコードリスト</returns>
        private static List<string> SplitActivationCode(string target)
        {
            // Null or empty input falls through to three empty parts, so the setter's indexes 0 to
            // 2 always exist for it.
            if (!string.IsNullOrEmpty(target))
            {
                // Split keeps empty entries, so "AB--CD" gives three parts, the middle one empty.
                return new List<string>(target.Split('-'));
            }

            // Three parts are returned so the setter can read indexes 0 to 2 without checking the
            // count.
            return new List<string> { string.Empty, string.Empty, string.Empty };
        }

        /// <summary>
        /// 入力項目の値を申請用BEにセット
        /// </summary>
        /// <param name="source">BE</param>
        /// <returns>申請用BE</returns>
        public BEEInvoiceRegistration ReflectValueForApply(BEEInvoiceRegistration source)
        {
            // A null source is rejected, since there is nothing to clone.
            if (source == null)
            {
                throw new TormetoArgumentException("想定外の値が指定されています。");
            }

            // Edited values are written onto the object returned by source.Clone(), not onto
            // source itself.
            BEEInvoiceRegistration result = source.Clone();

            result.CompanyName = this.CompanyName;
            result.EnglishCompanyName = this.EnglishCompanyName;
            result.Department = this.Department;
            result.Name = this.Name;
            result.EnglishName = this.EnglishName;
            result.MailAddress = this.MailAddress;
            result.Tel = this.Tel;
            // The product numbers given to the constructor are returned under the request's
            // RegistrationNumber and LegalNumber names.
            result.RegistrationNumber = this.ProductRegistrationNumber;
            result.LegalNumber = this.ProductLegalNumber;
            // TryCount is reset to empty on each apply. State and activation code are not written
            // back and keep whatever the clone holds.
            result.TryCount = string.Empty;

            return result;
        }

        #endregion
    }
}
