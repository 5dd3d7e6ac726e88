/*
 * Pairs a card account fetched from the external source (BEMLCardSource) with the card setting
 * saved in the database (BEMLCardSetting), and either side may be null. Read properties take
 * MLAccountId, Type and Name from the fetched data first. Account IDs, Id and KmkLockType come
 * only from the saved setting. MatchState reports which side is missing, or whether Type and Name
 * differ under the chosen collation. RegistTargetCardSetting yields the setting to store: either
 * the held setting with Type and Name brought in line with the source, or a new one built from the
 * source. When no saved setting exists yet, account IDs given through UpdateCardSetting(kmkId,
 * hojoId, shoId) are kept in the m_Retrieve fields until that new setting is built.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// MoneyLook（カード口座）情報クラスです。
    /// </summary>
    /// <history>
    /// <see>
    /// [SYUSEI_20160922]: MD135506 条件設定毎に管理口座を切り替える対応.
    /// </see>
    /// </history>
    [Serializable]
    public class BEMLCard : BusinessEntityBase, IMasterEntity, IMLAccountId
    {
        #region const
        /// <summary>
        /// マスタ名称を保持する定数
        /// </summary>
        public const string MasterName = "MoneyLookカード口座設定";
        #endregion

        #region field
        /// <summary>MoneyLookカードからの取得情報</summary>
        private BEMLCardSource m_BEMLCardSource = null;
        /// <summary>MoneyLookカードの保存情報</summary>
        private BEMLCardSetting m_BEMLCardSetting = null;

        /// <summary>文字コード</summary>
        private DatabaseCollationType m_Collation;
        /// <summary>補助口座を持つ口座の科目ＩＤ</summary>
        private Int32 m_RetrieveKmkId;
        /// <summary>補助科目ＩＤ</summary>
        private Int32 m_RetrieveHojoId;
        /// <summary>枝番科目ＩＤ</summary>
        private Int32 m_RetrieveShoId;
        /// <summary>Validateメソッドによる検査が失敗した場合のエラーメッセージ</summary>
        private String m_InvalidMessage = string.Empty;
        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public BEMLCard() { }

        /// <summary>
        /// MoneyLookカードからの取得情報と保存情報を指定するコンストラクタ。
        /// </summary>
        /// <param name="beMLCardSource">MoneyLookカードからの取得情報</param>
        /// <param name="beMLCardSetting">MoneyLookカードの保存情報</param>
        /// <param name="collation">文字コード</param>
        public BEMLCard(BEMLCardSource beMLCardSource, BEMLCardSetting beMLCardSetting, DatabaseCollationType collation)
        {
            // Stores the references, not copies. Later writes through UsingJournalReceive,
            // UpdateCardSetting or RegistTargetCardSetting change the caller's BEMLCardSetting
            // object itself.
            m_BEMLCardSource = beMLCardSource;
            m_BEMLCardSetting = beMLCardSetting;
            // Used only by IsMatchMLCardSetting for its string comparisons. The parameterless
            // constructor leaves it at the enum default and both data objects null.
            m_Collation = collation;
        }
        #endregion

        #region IConvertedMLAccount メンバ
        /// <summary>
        /// 連携IDを取得します。
        /// </summary>
        public Int32 Id { get { return m_BEMLCardSetting?.Id ?? 0; } }

        /// <summary>
        /// MoneyLookカードから取得したDTOもしくはDB情報を保持するデータをもとに、<see cref="MLAccountId"/>を取得します。
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="MLAccountId"/>の値の取得(Get)に失敗しました。</exception>
        public MLAccountId MLAccountId
        {
            get
            {
                // The fetched data wins whenever present, so if both sides exist the saved
                // MLAccountId is never returned here.
                if (m_BEMLCardSource != null)
                {
                    return m_BEMLCardSource.MLAccountId;
                }
                else if (m_BEMLCardSetting != null)
                {
                    // Reached only when nothing was fetched, for example a saved setting whose
                    // card no longer appears in the external data.
                    return m_BEMLCardSetting.MLAccountId;
                }
                else
                {
                    //MoneyLookから取得した口座情報とDB情報はどちらか必ず持っている上位層のインスタンスを使用するためここに来ることはない
                    throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                }
            }
        }
        /// <summary>
        /// MoneyLookカードから取得したDTOもしくはDB情報を保持するデータをもとに、<see cref="Type"/>を取得します。
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="Type"/>の値の取得(Get)に失敗しました。</exception>
        public string Type
        {
            get
            {
                // Same precedence as MLAccountId: with a source Type "X" and a saved Type "Y",
                // this returns "X" even while MatchState is NotMatch.
                if (m_BEMLCardSource != null)
                {
                    return m_BEMLCardSource.Type;
                }
                else if (m_BEMLCardSetting != null)
                {
                    return m_BEMLCardSetting.Type;
                }
                else
                {
                    //MoneyLookから取得した口座情報とDB情報はどちらか必ず持っている上位層のインスタンスを使用するためここに来ることはない
                    throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                }
            }
        }

        /// <summary>
        /// MoneyLookカードから取得したDTOもしくはDB情報を保持するデータをもとに、<see cref="Name"/>を取得します。
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="Name"/>の値の取得(Get)に失敗しました。</exception>
        public string Name
        {
            get
            {
                // Name follows the same rule, so a renamed card shows its new name before the
                // saved setting is updated.
                if (m_BEMLCardSource != null)
                {
                    return m_BEMLCardSource.Name;
                }
                else if (m_BEMLCardSetting != null)
                {
                    return m_BEMLCardSetting.Name;
                }
                else
                {
                    //MoneyLookから取得した口座情報とDB情報はどちらか必ず持っている上位層のインスタンスを使用するためここに来ることはない
                    throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                }
            }
        }

        /// <summary>
        /// DB情報を保持するデータをもとに、<see cref="KmkId"/>を取得します。
        /// </summary>
        public Int32 KmkId { get { return m_BEMLCardSetting?.KmkId ?? 0; } }

        /// <summary>
        /// DB情報を保持するデータをもとに、<see cref="HojoId"/>を取得します。
        /// </summary>
        public Int32 HojoId { get { return m_BEMLCardSetting?.HojoId ?? 0; } }

        /// <summary>
        /// DB情報を保持するデータをもとに、<see cref="ShoId"/>を取得します。
        /// </summary>
        public Int32 ShoId { get { return m_BEMLCardSetting?.ShoId ?? 0; } }

        /// <summary>
        /// <see cref="UsingJournalReceive"/>のデフォルト値を保持する変数です。
        /// </summary>
        private Boolean m_UsingJournalReceive = true;

        /// <summary>
        /// DB情報を保持するデータをもとに、<see cref="UsingJournalReceive"/>を取得または設定します。
        /// </summary>
        public Boolean UsingJournalReceive
        {
            get
            {
                // Once a saved setting exists, its value is the only one read. The local field is
                // then ignored.
                if (m_BEMLCardSetting != null)
                {
                    return m_BEMLCardSetting.UsingJournalReceive;
                }
                //「するに設定」を使用するため、DB情報を持っていない場合のデフォルト値
                return m_UsingJournalReceive;
            }
            // Writes go to whichever object is active, so a flag set before a setting exists is
            // later carried into the new setting by RegistTargetCardSetting.
            set
            {
                // Changes the held BEMLCardSetting in place, so the flag is already set on the
                // object that RegistTargetCardSetting or EraseTargetCardSetting hand back.
                if (m_BEMLCardSetting != null)
                {
                    m_BEMLCardSetting.UsingJournalReceive = value;
                }
                else
                {
                    m_UsingJournalReceive = value;
                }
            }
        }
        /// <summary>
        /// <see cref="KmkId"/>のロック状態を取得します。
        /// </summary>
        public MasterLockType KmkLockType { get { return m_BEMLCardSetting?.KmkLockType ?? MasterLockType.None; } }
        #endregion

        #region internal member
        /// <summary>
        /// 登録対象となるBEMLCardSettingインスタンスを取得します。
        /// </summary>
        /// <remarks>
        /// Getでは、取得したMoneyLookの情報を保持するBEMLCardSettingインスタンスの情報をMoneyLookのデータに更新してから返却します。
        /// DBに登録する為、正常な情報でなければならないためです。
        /// </remarks>
        internal BEMLCardSetting RegistTargetCardSetting
        {
            get
            {
                // Both branches read m_BEMLCardSource, so this getter expects fetched data to be
                // present.
                if (m_BEMLCardSetting != null)
                {
                    //取得したMoneyLookの情報を保持するインスタンスの情報をMoneyLookのデータに更新してから返却する
                    //DBに登録する為、正常な情報でなければならないため
                    if (IsMatchMLCardSetting == false)
                    {
                        // Overwrites the saved Type and Name in place with the fetched values.
                        // After this, MatchState for the same instance reports Match.
                        m_BEMLCardSetting.Type = m_BEMLCardSource.Type;
                        m_BEMLCardSetting.Name = m_BEMLCardSource.Name;
                    }

                    // Returns the same object that is held, not a copy, so the caller's changes to
                    // it are seen by this BEMLCard.
                    return m_BEMLCardSetting;
                }
                else
                {
                    // Builds a fresh setting whose Id stays 0. Its account IDs are the retrieve
                    // fields, which are 0 unless UpdateCardSetting(kmkId, hojoId, shoId) ran
                    // first. Its UsingJournalReceive is the local flag, which is true by default.
                    // MLAccountId is rebuilt from IndustryType and SystemId rather than sharing
                    // the source's object.
                    return new BEMLCardSetting()
                    {
                        MLAccountId = new MLAccountId(m_BEMLCardSource.MLAccountId.IndustryType, m_BEMLCardSource.MLAccountId.SystemId)
                        , KmkId = m_RetrieveKmkId
                        , HojoId = m_RetrieveHojoId
                        , ShoId = m_RetrieveShoId
                        , Type = m_BEMLCardSource.Type
                        , Name = m_BEMLCardSource.Name
                        , UsingJournalReceive = m_UsingJournalReceive
                    };
                }
            }
        }

        /// <summary>
        /// 削除対象となるBEMLCardSettingインスタンスを取得します。
        /// </summary>
        internal BEMLCardSetting EraseTargetCardSetting { get { return m_BEMLCardSetting; } }
        #endregion

        #region public member
        /// <summary>MoneyLookカードから取得したデータと内部DBから取得したデータの比較状態を取得します。</summary>
        public ExternalMatchState MatchState
        {
            get
            {
                // The order of these checks decides the result when both are null:
                // NotExistExternal is returned before the setting is examined.
                if (m_BEMLCardSource == null)
                {
                    return ExternalMatchState.NotExistExternal;
                }
                else if (m_BEMLCardSetting == null)
                {
                    // Fetched but not yet saved.
                    return ExternalMatchState.NotExistDB;
                }
                else if (IsMatchMLCardSetting == false)
                {
                    // Only reached with both sides present, which IsMatchMLCardSetting needs
                    // because it reads both.
                    return ExternalMatchState.NotMatch;
                }
                else
                {
                    return ExternalMatchState.Match;
                }
            }
        }

        /// <summary>
        /// MoneyLookカードから取得したデータと内部DBから取得したデータの種別と名称が一致するかを取得します。
        /// </summary>
        private Boolean IsMatchMLCardSetting
        {
            get
            {
                // Both Type and Name must be equal under m_Collation. A difference in either one
                // alone makes the pair NotMatch.
                return StringTool.Equals(m_BEMLCardSource.Type, m_BEMLCardSetting.Type, m_Collation)
                    && StringTool.Equals(m_BEMLCardSource.Name, m_BEMLCardSetting.Name, m_Collation);
            }
        }

        /// <summary>
        /// 「MoneyLookから取得した情報」を保持する「MoneyLookカードの保存情報」で更新します。
        /// </summary>
        internal void UpdateCardSetting(BEMLCardSetting beMLCardSetting)
        {
            // Swaps in a new saved setting without merging anything: IDs held in the retrieve
            // fields and the local UsingJournalReceive flag stop being read.
            m_BEMLCardSetting = beMLCardSetting;
        }

        /// <summary>
        /// 科目IDを外部から更新する。
        /// </summary>
        public void UpdateCardSetting(Int32 kmkId, Int32 hojoId, Int32 shoId)
        {
            // Without a saved setting, there is no object to hold the IDs, so they wait in the
            // retrieve fields for RegistTargetCardSetting to build one.
            if (m_BEMLCardSetting == null)
            {
                //「MoneyLookから取得した情報」インスタンスでは科目IDを保持できないので試行科目IDを更新する
                m_RetrieveKmkId = kmkId;
                m_RetrieveHojoId = hojoId;
                m_RetrieveShoId = shoId;
            }
            else
            {
                // With a saved setting, the IDs are written straight into it, and the retrieve
                // fields are left unchanged.
                m_BEMLCardSetting.KmkId = kmkId;
                m_BEMLCardSetting.HojoId = hojoId;
                m_BEMLCardSetting.ShoId = shoId;
            }
        }
        #endregion

        #region public method
        /// <summary>
        /// 自身のインスタンスの内容を指定したインスタンスへコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public new void CopyTo(BEMLCard obj)
        {
            // Copy and clone delegate entirely to BusinessEntityBase, so this type adds no field
            // handling of its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のインスタンスをディープコピーしたインスタンスを作成します。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCard Clone()
        {
            // The cast narrows the base result to BEMLCard. It throws InvalidCastException if the
            // base returns another type.
            return (BEMLCard)base.Clone();
        }
        #endregion

        #region IMasterEntity メンバ
        /// <summary>
        /// エンティティ名を取得します。
        /// </summary>
        public String DisplayEntity { get { return MasterName; } }

        /// <summary>
        /// エンティティが妥当性検査に失敗した時のエラー内容を取得します。
        /// </summary>
        public String GetInvalidMessage()
        {
            // Holds the text from the most recent Validate call. It is empty before Validate has
            // run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの妥当性を判定します。
        /// </summary>
        public Boolean Validate()
        {
            // Fails only when both sides are missing. One side alone is enough, matching the
            // getters above, which throw only in that case.
            if (m_BEMLCardSource == null && m_BEMLCardSetting == null)
            {
                m_InvalidMessage = String.Format("{0}と{1}がどちらも設定されていません。", "MoneyLookカード口座情報", MasterName);
                return false;
            }
            // Clears any earlier message, so a passing call does not leave stale text behind.
            m_InvalidMessage = string.Empty;
            return true;
        }
        #endregion
    }
}
