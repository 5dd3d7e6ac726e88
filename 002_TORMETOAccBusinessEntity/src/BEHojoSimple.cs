/*
 * Holds a lightweight sub-account master record: identity, parent account ids, code, names, tax
 * settings, invoice-issuer data and lock type. It implements the master-entity interfaces listed
 * on the class. Every string property runs its value through the same rule: null becomes an empty
 * string, then trailing whitespace is removed. Fields start as empty strings, so reads never
 * return null. The constructor and field initializers supply defaults for the debit/credit mode,
 * the tax and invoice settings, and the invoice-issuer type. Copying, cloning and deep-copy work
 * are handed to BusinessEntityBase. A shared Empty instance acts as the marker that IsNullOrEmpty
 * tests for.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助科目ビジネスエンティティ
    /// </summary>
    [Serializable]
    public class BEHojoSimple : BusinessEntityBase, IStandardMasterEntity, IMasterEntity, IEntityId,
        IMasterIntId, IMasterCode, IMasterExtendedCode,
        IEntityUpdateTime, IKmkMasterLock, IMasterCodeAndName, IMasterName,
        IMasterKana
    {
        /// <summary>
        /// 事業者区分のキャプション
        /// </summary>
        public const string InvoiceIssuerTypeCaption = "事業者区分";
        /// <summary>
        /// 適格請求書発行事業者の登録番号のキャプション
        /// </summary>
        public const string RegistrationNumberCaption = "適格請求書発行事業者の登録番号";

        /// <summary>
        /// 適格請求書発行事業者登録番号の最大桁数
        /// </summary>
        public const int RegistrationNumberLength = 14;
        /// <summary>
        /// デジタルインボイス受信モードのキャプション
        /// </summary>
        public const string EInvoiceReceiveModeCaption = "デジタルインボイス受信";

        #region フィールド
        /// <summary>
        /// These backing fields start as string.Empty, not null, so each getter returns a string
        /// even if its setter never ran.
        /// </summary>
        private string m_Code = string.Empty;
        private string m_ExtendedCode = string.Empty;
        private string m_Kana = string.Empty;
        private string m_Name = string.Empty;
        private string m_FormalName = string.Empty;
        /// <summary>課税計算モード</summary>
        private TaxCalcMode m_TaxCalcMode = TaxCalcMode.Low;
        /// <summary>課税丸めモード</summary>
        private TaxRoundType m_TaxRoundMode = TaxRoundType.Low;
        /// <summary>
        /// A new record starts with the invoice issuer type set to Other, an empty registration
        /// number and e-invoice receiving turned off.
        /// </summary>
        private TORMETO.Acc.BusinessEntity.InvoiceIssuerType m_InvoiceIssuerType = InvoiceIssuerType.Other;
        private string m_RegistrationNumber = string.Empty;
        private bool m_EInvoiceReceiveMode = false;
        #endregion
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public BEHojoSimple()
        {
            // 挿入でよく使われる値の初期値
            this.DrCrMode = DrCrMode.Dr;
        }
        #region メンバ
        /// <summary>
        /// 妥当性を検証します。
        /// </summary>
        /// <returns>妥当ならtrue、妥当でなければfalse</returns>
        public virtual bool Validate()
        {
            // The base version accepts every instance. It is virtual so a derived entity can add
            // checks, paired with GetInvalidMessage for the error text.
            return true;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public virtual string GetInvalidMessage()
        {
            // Returns an empty string to match the base Validate, which reports no error.
            return string.Empty;
        }

        #endregion

        #region プロパティ(IEntityId メンバ)
        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameterAttribute]
        public int Id { get; set; }
        #endregion

        #region プロパティ(IMasterIntId メンバ)
        /// <summary>
        /// 補助科目種別を取得します。
        /// </summary>
        [ToStringParameterAttribute]
        public HojoType HojoType { get; set; }
        #endregion

        #region プロパティ(IMasterCode メンバ)
        /// <summary>
        /// コードを取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string Code
        {
            get { return m_Code; }
            // Null is turned into an empty string before TrimEnd, so assigning null never throws.
            // Only trailing whitespace goes: " 101  " is stored as " 101", and a leading space
            // stays part of the code.
            set { m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region プロパティ(IMasterExtendedCode メンバ)
        /// <summary>
        /// 拡張コードを取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public string ExtendedCode
        {
            get { return m_ExtendedCode; }
            // Same rule as Code. XmlIgnore keeps ExtendedCode out of XmlSerializer output, so it
            // is lost when the entity travels as XML.
            set { m_ExtendedCode = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region プロパティ(IKmkMasterLock メンバ)
        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int KmkId { get; set; }
        /// <summary>
        /// 中科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CyuId { get; set; }
        #endregion

        #region プロパティ(IHojWithCyu)
        /// <summary>
        /// 借方貸方モード
        /// </summary>
        public DrCrMode DrCrMode { get; set; }
        /// <summary>
        /// 補助科目結合ID
        /// </summary>
        public int HojoUnionId { get; set; }
        #endregion

        #region プロパティ(IMasterKana メンバ)
        /// <summary>
        /// カナを取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string Kana
        {
            get { return m_Kana; }
            // Same null-to-empty and TrimEnd rule as Code. For example, "ｶﾝｼﾞｮｳ " is stored
            // without its trailing space.
            set { m_Kana = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region プロパティ(IMasterName メンバ)
        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string Name
        {
            get { return m_Name; }
            // Same null-to-empty and TrimEnd rule as Code.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region プロパティ(IStandardMasterEntity メンバ)
        /// <summary>
        /// 正式名称を取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string FormalName
        {
            get { return m_FormalName; }
            // Same null-to-empty and TrimEnd rule as Code.
            set { m_FormalName = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 借方課税IDを取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public int DrTaxClassId { get; set; }
        /// <summary>
        /// 貸方課税IDを取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public int CrTaxClassId { get; set; }
        /// <summary>
        /// 課税計算モードを取得または設定します
        /// </summary>
        public TaxCalcMode TaxCalcMode
        {
            get { return m_TaxCalcMode; }
            // The setter stores the value as given, with no normalization, unlike the string
            // properties.
            set { m_TaxCalcMode = value; }
        }
        /// <summary>
        /// 課税丸めモードを取得または設定します。
        /// </summary>
        public TaxRoundType TaxRoundMode
        {
            get { return m_TaxRoundMode; }
            set { m_TaxRoundMode = value; }
        }
        /// <summary>
        /// 予備1
        /// </summary>
        [ToStringParameterAttribute]
        public int Reserve1 { get; set; }
        /// <summary>
        /// 予備2
        /// </summary>
        [ToStringParameterAttribute]
        public int Reserve2 { get; set; }
        /// <summary>
        /// 予備3
        /// </summary>
        [ToStringParameterAttribute]
        public int Reserve3 { get; set; }
        #endregion

        #region プロパティ(IEntityUpdateTime メンバ)
        /// <summary>
        /// 更新日。通信ログ等で使用。
        /// </summary>
        public DateTime UpdateTime { get; set; }
        #endregion

        #region プロパティ
        /// <summary>
        /// 小科目件数(クライアント側のみ)。
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ShoCount { get; set; }
        #endregion
        #region プロパティ
        /// <summary>科目メモ情報</summary>
        [System.Xml.Serialization.XmlIgnore]
        public BEKmkMemo Memo { get; set; }
        #endregion
        #region プロパティ
        /// <summary>
        /// 適格請求書発行事業者登録区分を取得または設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public InvoiceIssuerType InvoiceIssuerType
        {
            get {
                return this.m_InvoiceIssuerType;
            }
            set {
                // Any InvoiceIssuerType value is accepted as given; the default Other applies only
                // until this setter runs.
                this.m_InvoiceIssuerType = value;
            }
        }
        /// <summary>
        /// 適格請求書発行事業者登録番号を取得または設定します
        /// </summary>
        public string RegistrationNumber
        {
            get
            {
                return m_RegistrationNumber;
            }
            set
            {
                // Uses the same null-to-empty and TrimEnd rule as Code. A value longer than
                // RegistrationNumberLength is still stored as given.
                m_RegistrationNumber = (value ?? string.Empty).TrimEnd();
            }
        }
        /// <summary>
        /// デジタルインボイス受信モードを取得または設定します
        /// </summary>
        public bool EInvoiceReceiveMode
        {
            get
            {
                return m_EInvoiceReceiveMode;
            }
            set
            {
                // The flag is stored as given. XML serialization includes it because, unlike
                // ShoCount and Memo, it carries no XmlIgnore.
                m_EInvoiceReceiveMode = value;
            }
        }

        /// <summary>
        /// マスタロックタイプ
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 空白のエンティティ
        /// </summary>
        internal static BEHojoSimple Empty = new BEHojoSimple();
        #endregion

        #region メソッド (共通)
        /// <summary>
        /// エンティティのディープコピー値を返します。
        /// </summary>
        /// <param name="obj">ディープコピー先のエンティティ</param>
        public void CopyTo(BEHojoSimple obj)
        {
            // Hands the whole copy to BusinessEntityBase.CopyTo. This overload only narrows the
            // parameter type to BEHojoSimple.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスのディープコピー クローンを作成します。
        /// </summary>
        /// <returns></returns>
        public new BEHojoSimple Clone()
        {
            // new hides the base Clone, so the typed result is seen only through a BEHojoSimple
            // reference. The cast throws InvalidCastException if the base ever returns another
            // type.
            return (BEHojoSimple)base.Clone();
        }

        /// <summary>
        /// 指定したインスタンスが Null か空白であるかを調べます。
        /// </summary>
        /// <returns></returns>
        public static bool IsNullOrEmpty(BEHojoSimple beHojoSimple)
        {
            // True for null or for the object held in Empty, compared with ==. A separately
            // constructed blank BEHojoSimple is a different object, so it does not count as empty.
            return beHojoSimple == null || beHojoSimple == Empty;
        }
        #endregion

        #region メソッド (IEntity 実装メンバ)
        /// <summary>
        /// 表示用の文字列を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the label as a fixed prefix, then Code, a space and Name inside brackets.
                // For example, Code "101" and Name "Cash" give "補助中小科目 [101 Cash]". With an empty
                // Code the result is "補助中小科目 [ Cash]", since the space is always appended.
                StringBuilder builder = new StringBuilder();
                builder.Append("補助中小科目 [");
                builder.Append(this.Code);
                builder.Append(" ");
                builder.Append(this.Name);
                builder.Append("]");
                return builder.ToString();
            }
        }
        #endregion
    }
}
