/*
 * Wraps one MoneyLook bank account seen from two sides: the account data read from MoneyLook
 * (m_BEMLBankSource) and the stored link setting that ties it to accounting subjects
 * (m_BEMLBankSetting). Either side may be null, but Validate rejects the state where both are. The
 * bank-detail getters prefer the MoneyLook side and fall back to the setting. The link-only values
 * come from the setting and default to 0 or None while unlinked. MatchState compares the two sides
 * under the given collation. RegistTargetBankSetting and EraseTargetBankSetting hand out the
 * setting to register or delete, and subject IDs given before a setting exists are held here until
 * RegistTargetBankSetting builds one.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Diagnostics.CodeAnalysis;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// MoneyLook銀行口座クラスで使用するビジネスエンティティです。
    /// </summary>
    [Serializable()]
    public class BEMLBank : BusinessEntityBase, IMasterEntity, IMLAccountId {

        /// <summary>
        /// ビジネスエンティティの名称を取得します。
        /// </summary>
        public const String MasterName = "MoneyLook銀行口座設定";

        /// <summary>
        /// Account data read from MoneyLook. It is null when the account exists only in the stored
        /// settings, which MatchState reports as NotExistExternal.
        /// </summary>
        private BEMLBankSource m_BEMLBankSource;

        /// <summary>
        /// Stored link setting, or null while the account is unlinked. Only the constructor and the
        /// internal UpdateBankSetting overload replace it.
        /// </summary>
        private BEMLBankSetting m_BEMLBankSetting;

        /// <summary>
        /// Collation that IsMatchMLBankSetting uses for every string comparison. The parameterless
        /// constructor leaves it at its default.
        /// </summary>
        private DatabaseCollationType m_Collation;

        /// <summary>
        /// Journal flag used only while no setting is attached. It defaults to true and is copied
        /// into the setting that RegistTargetBankSetting builds.
        /// </summary>
        private Boolean m_UsingJournalReceive = true;

        /// <summary>
        /// Subject ID held by UpdateBankSetting(int, int, int) while no setting exists, together
        /// with m_RetrieveHojoId and m_RetrieveShoId. They are read only when
        /// RegistTargetBankSetting builds a new setting.
        /// </summary>
        private int m_RetrieveKmkId;

        private int m_RetrieveHojoId;

        private int m_RetrieveShoId;

        /// <summary>
        /// MLAccountを一意に管理するIDを参照します。
        /// </summary>
        public int Id {
            get {
                // An unlinked account has no stored ID, so 0 is returned instead of throwing.
                if (m_BEMLBankSetting == null) {
                    return 0;
                }

                return m_BEMLBankSetting.Id;
            }
        }

        /// <summary>
        /// MoneyLookと連携するシステム情報のIDを参照します。
        /// </summary>
        public MLAccountId MLAccountId {
            get {
                // The MoneyLook side wins when both sides exist, so a changed server value shows
                // here before it is written back into the setting.
                if (m_BEMLBankSource != null) {
                    return m_BEMLBankSource.MLAccountId;
                }

                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.MLAccountId;
                }

                // Reached only when both sides are null, which is the same state Validate rejects.
                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty); // ここに来ることはない
            }
        }

        /// <summary>
        /// 銀行名を参照します。
        /// </summary>
        public String BankName {
            get {
                // Follows the same order as MLAccountId: MoneyLook first, then the setting.
                // BranchName, DepositType and Number below do the same.
                if (m_BEMLBankSource != null) {
                    return m_BEMLBankSource.BankName;
                }

                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.BankName;
                }

                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty); // ここに来ることはない
            }
        }

        /// <summary>
        /// 支店名を参照します。
        /// </summary>
        public String BranchName {
            get {
                if (m_BEMLBankSource != null) {
                    return m_BEMLBankSource.BranchName;
                }

                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.BranchName;
                }

                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty); // ここに来ることはない
            }
        }

        /// <summary>
        /// 預金種目を参照します。
        /// </summary>
        public AccountKind DepositType {
            get {
                if (m_BEMLBankSource != null) {
                    return m_BEMLBankSource.DepositType;
                }

                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.DepositType;
                }

                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty); // ここに来ることはない
            }
        }

        /// <summary>
        /// 口座番号を参照します。
        /// </summary>
        public String Number {
            get {
                if (m_BEMLBankSource != null) {
                    return m_BEMLBankSource.Number;
                }

                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.Number;
                }

                throw AccExceptionFactory.CreateInvalidOperationException(String.Empty); // ここに来ることはない
            }
        }

        /// <summary>
        /// 取込対象のMLAccountに対応する科目IDを参照します。
        /// </summary>
        public int KmkId {
            get {
                // The subject link exists only in the setting, so 0 means no subject is assigned,
                // which includes the unlinked case. HojoId and ShoId follow the same rule.
                if (m_BEMLBankSetting == null) {
                    return 0;
                }

                return m_BEMLBankSetting.KmkId;
            }
        }

        /// <summary>
        /// 取込対象のMLAccountに対応する補助科目IDを参照します。
        /// </summary>
        public int HojoId {
            get {
                if (m_BEMLBankSetting == null) {
                    return 0;
                }

                return m_BEMLBankSetting.HojoId;
            }
        }

        /// <summary>
        /// 取込対象のMLAccountに対応する小口科目IDを参照します。
        /// </summary>
        public int ShoId {
            get {
                if (m_BEMLBankSetting == null) {
                    return 0;
                }

                return m_BEMLBankSetting.ShoId;
            }
        }

        /// <summary>
        /// 振替伝票登録済で取り込むか参照または設定します。
        /// <para>true：する、false：しない</para>
        /// </summary>
        public Boolean UsingJournalReceive {
            set {
                // When a setting is attached the value goes into it, so the object that gets
                // registered carries the change. Otherwise it waits in m_UsingJournalReceive.
                if (m_BEMLBankSetting != null) {
                    m_BEMLBankSetting.UsingJournalReceive = value;
                } else {
                    m_UsingJournalReceive = value;
                }
            }
            get {
                // Reads from the same place the setter writes to. Once
                // UpdateBankSetting(BEMLBankSetting) attaches a setting, a value stored earlier in
                // the field is no longer returned.
                if (m_BEMLBankSetting != null) {
                    return m_BEMLBankSetting.UsingJournalReceive;
                }

                return m_UsingJournalReceive;
            }
        }

        /// <summary>
        /// 取込対象のMLAccountに対応する科目のロック状態を参照します。
        /// </summary>
        public MasterLockType KmkLockType {
            get {
                if (m_BEMLBankSetting == null) {
                    return MasterLockType.None;
                }

                return m_BEMLBankSetting.KmkLockType;
            }
        }

        /// <summary>
        /// 紐付けを行う場合の対象となるMLAccountSettingオブジェクト、
        /// 未紐付け状態の場合にMLAccountSettingを作成して参照します。
        /// </summary>
        internal BEMLBankSetting RegistTargetBankSetting {
            get {
                // Linked case: the attached setting itself is returned, not a copy.
                if (m_BEMLBankSetting != null) {
                    // 突合状態が一致していない場合はサーバから取得したデータで更新しておく
                    // ※更新はされないかもしれないので注意(クライアント上在更新はされる)
                    if (m_BEMLBankSource != null && this.IsMatchMLBankSetting == false) {
                        // Overwrites the bank details of the attached setting in place with the
                        // MoneyLook values. Subject IDs and the journal flag are kept.
                        m_BEMLBankSetting.BankName = m_BEMLBankSource.BankName;
                        m_BEMLBankSetting.BranchName = m_BEMLBankSource.BranchName;
                        m_BEMLBankSetting.DepositType = m_BEMLBankSource.DepositType;
                        m_BEMLBankSetting.Number = m_BEMLBankSource.Number;
                    }
                    return m_BEMLBankSetting;
                } else {
                    // Unlinked case: a new setting is built from the MoneyLook data, which must be
                    // non-null here, plus the subject IDs and journal flag held on this object.
                    // The result is not stored in m_BEMLBankSetting, so each read builds a fresh
                    // instance.
                    BEMLBankSetting beMLAccountSetting = new BEMLBankSetting();
                    // A new MLAccountId is built from the source's industry type and system ID
                    // instead of reusing the source's instance.
                    beMLAccountSetting.MLAccountId = new MLAccountId(m_BEMLBankSource.MLAccountId.IndustryType, m_BEMLBankSource.MLAccountId.SystemId);
                    beMLAccountSetting.KmkId = m_RetrieveKmkId;
                    beMLAccountSetting.HojoId = m_RetrieveHojoId;
                    beMLAccountSetting.ShoId = m_RetrieveShoId;
                    beMLAccountSetting.BankName = m_BEMLBankSource.BankName;
                    beMLAccountSetting.BranchName = m_BEMLBankSource.BranchName;
                    beMLAccountSetting.DepositType = m_BEMLBankSource.DepositType;
                    beMLAccountSetting.Number = m_BEMLBankSource.Number;
                    beMLAccountSetting.UsingJournalReceive = m_UsingJournalReceive;

                    return beMLAccountSetting;
                }
            }
        }

        /// <summary>
        /// 削除を行う場合の対象となるMLAccountSettingオブジェクト、
        /// 未紐付けの場合はnullを参照します。
        /// </summary>
        internal BEMLBankSetting EraseTargetBankSetting {
            get {
                // Returns the attached setting unchanged. For an unlinked account this is null,
                // meaning there is nothing to delete.
                return m_BEMLBankSetting;
            }
        }

        /// <summary>
        /// サーバとクライアントの突合状態を参照します。
        /// </summary>
        public ExternalMatchState MatchState {
            get {
                // The checks run in a fixed order: missing MoneyLook data, then a missing setting,
                // then a field comparison. An account absent on both sides therefore reports
                // NotExistExternal.
                if (m_BEMLBankSource == null) {
                    return ExternalMatchState.NotExistExternal;
                }
                if (m_BEMLBankSetting == null) {
                    return ExternalMatchState.NotExistDB;
                }
                if (this.IsMatchMLBankSetting == false) {
                    return ExternalMatchState.NotMatch;
                }
                return ExternalMatchState.Match;
            }
        }

        /// <summary>
        /// 銀行情報の突合を行う場合の対象となるMLAccountSourceとMLAccountSettingのどちらも存在する場合に突合したかどうかを参照します。
        /// </summary>
        private Boolean IsMatchMLBankSetting {
            // Its callers reach it only after checking that both sides are non-null, and it reads
            // both without null checks. Bank name, branch name, deposit type and number must all
            // agree; for example, the same bank and number with a different branch gives false.
            get {
                // 銀行名と支店が一致しているか
                if (StringTool.Equals(m_BEMLBankSource.BankName, m_BEMLBankSetting.BankName, m_Collation) &&
                    StringTool.Equals(m_BEMLBankSource.BranchName, m_BEMLBankSetting.BranchName, m_Collation)) {
                    // 預金種目と口座番号が一致しているか
                    if (m_BEMLBankSource.DepositType.Equals(m_BEMLBankSetting.DepositType) &&
                        StringTool.Equals(m_BEMLBankSource.Number, m_BEMLBankSetting.Number, m_Collation)) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// BEMLBankクラスの新しいインスタンスを作成します。
        /// </summary>
        public BEMLBank() {
        }

        /// <summary>
        /// BEMLBankクラスの新しいインスタンスを作成します。
        /// </summary>
        /// <param name="beMLBankSource">MoneyLookの銀行口座情報。</param>
        /// <param name="beMLBankSetting">銀行口座の紐付け情報。</param>
        /// <param name="collation">照合順序。</param>
        public BEMLBank(BEMLBankSource beMLBankSource, BEMLBankSetting beMLBankSetting, DatabaseCollationType collation) {
            // The references are kept as given, so changes made to the setting through this entity
            // also appear in the caller's object.
            m_BEMLBankSource = beMLBankSource;
            m_BEMLBankSetting = beMLBankSetting;
            m_Collation = collation;
        }

        /// <summary>
        /// MoneyLookの銀行口座情報を更新します。
        /// </summary>
        /// <param name="beMLBankSetting">銀行口座の紐付け情報。</param>
        internal void UpdateBankSetting(BEMLBankSetting beMLBankSetting) {
            // Replaces the attached setting, for example with one saved from
            // RegistTargetBankSetting. IDs held by the other overload are not moved into it.
            m_BEMLBankSetting = beMLBankSetting;
        }

        /// <summary>
        /// MoneyLookの銀行口座情報の科目情報を更新します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="hojoId">補助科目ID。</param>
        /// <param name="shoId">小口科目ID。</param>
        public void UpdateBankSetting(int kmkId, int hojoId, int shoId) {
            // Without a setting the IDs are held for RegistTargetBankSetting. With one they are
            // written straight into it and nothing is held.
            if (m_BEMLBankSetting == null) {
                // 検索の際に科目情報を設定しているが、検索を行わない場合の対応として取っておく
                m_RetrieveKmkId = kmkId;
                m_RetrieveHojoId = hojoId;
                m_RetrieveShoId = shoId;
                return;
            }

            m_BEMLBankSetting.KmkId = kmkId;
            m_BEMLBankSetting.HojoId = hojoId;
            m_BEMLBankSetting.ShoId = shoId;
        }

        /// <summary>
        /// 現在のビジネスエンティティのメンバーを、対象のビジネスエンティティにコピーします。
        /// </summary>
        /// <param name="obj">コピー先となる対象のビジネスエンティティ。</param>
        public void CopyTo(BEMLBank obj) {
            // Copying is left entirely to BusinessEntityBase.CopyTo; no field of this class is
            // handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のビジネスエンティティと同じデータを持つ、
        /// 新しいBEMLBankインスタンスを作成します。
        /// </summary>
        /// <returns>作成したBEMLBankインスタンス。</returns>
        public new BEMLBank Clone() {
            // Typed wrapper that hides the base Clone with new, so callers get a BEMLBank without
            // casting.
            return (BEMLBank)(base.Clone());
        }

        /// <summary>
        /// エラーメッセージ等に表示するエンティティの説明を表します。
        /// </summary>
        public string DisplayEntity {
            get {
                return MasterName;
            }
        }

        /// <summary>
        /// Message from the last Validate call; it is empty until Validate fails.
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// 入力情報の整合性がとれていない場合に、
        /// Validate() メソッド で検出したエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが1件も無い場合は空文字。</returns>
        public String GetInvalidMessage() {
            return m_InvalidMessage;
        }

        /// <summary>
        /// このビジネスエンティティの整合性を検証します。
        /// </summary>
        /// <returns>true：このビジネスエンティティの整合性を検証した結果、整合性がとれている場合
        /// false：整合性がとれていない場合</returns>
        public Boolean Validate() {
            // Only the both-null state is rejected, since then every bank-detail getter would
            // throw; either side alone is valid. The message names both sides, the MoneyLook
            // account data and MasterName.
            if (m_BEMLBankSource == null && m_BEMLBankSetting == null) {
                m_InvalidMessage = String.Format("{0}と{1}がどちらも設定されていません。", "MoneyLook銀行口座情報", MasterName);
                return false;
            }

            // Cleared on success so that a message from an earlier failed call does not linger.
            m_InvalidMessage = String.Empty;
            return true;
        }
    }
}
