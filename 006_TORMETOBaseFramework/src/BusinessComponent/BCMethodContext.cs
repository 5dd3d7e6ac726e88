/*
 * Holds the input, result and lock state of one single-record business operation and passes it to
 * business components. The BusinessResult fixed at construction is the one object that constraint
 * checks, error setters and CertifyForSupport write into and return. Target, TargetId, Source and
 * Condition carry the entity data, and RetrieveHelper uses GetTargetId and the virtual Retrieve to
 * fill Source unless it is already set. Lock stores its outcome in a single LockResult.
 * ExclusiveRecord, ExclusiveLockUser, IsRepeatedLock, SetLockConstraintError and Unlock read that
 * value, so they only report a lock after Lock has run. Derived classes override Retrieve,
 * LockName, GetLockDetails and Unlock to supply entity-specific behaviour.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 単票操作メソッドへの情報を格納し BC に渡すためのコンテキストクラスの派生クラスが実装するインターフェイスを表します。
    /// </summary>
    [Serializable]
    public class BCMethodContext
    {
        #region メンバ変数

        /// <summary>
        /// Readonly and never null, because the constructor rejects null. Every member that returns
        /// a BusinessResult hands back this same instance.
        /// </summary>
        private readonly BusinessResult m_BusinessResult;
        private IBusinessEntityBase m_BETarget;
        private IBusinessEntityBase m_BESource;
        /// <summary>
        /// Zero or less means no explicit ID was given, and GetTargetId then falls back to the
        /// Target entity.
        /// </summary>
        private int m_TargetId;
        private IBusinessEntityBase m_BECondition;

        /// <summary>
        /// ロックの実行結果やロックされているレコードの情報を格納します。
        /// </summary>
        private BIExclusiveRecordResult m_LockResult;

        /// <summary>
        /// BC層にて利用する任意のオブジェクトです。ワンタイムでの利用を想定しています。
        /// </summary>
        private object m_BusinessState;

        #endregion

        /// <summary>
        /// <see cref="BCMethodContext" /> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BCMethodContext()
            : this(new BusinessResult()) { }

        /// <summary>
        /// 指定した BusinessResult オブジェクトを格納するために、<see cref="BCMethodContext" /> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">単票操作メソッドの戻り値となる BusinessResult オブジェクトを指定します。</param>
        public BCMethodContext(BusinessResult result)
        {
            // Rejecting null here lets every other member use BusinessResult without its own null
            // check.
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }
            m_BusinessResult = result;
        }

        /// <summary>
        /// 単票操作メソッドの戻り値となる BusinessResult オブジェクトを取得します。
        /// </summary>
        public BusinessResult BusinessResult
        {
            get { return m_BusinessResult; }
        }

        #region チェック対象に関するプロパティ

        /// <summary>
        /// 派生クラスが情報を格納している単票操作のターゲットとなる情報のエンティティクラスの名前を取得します。
        /// </summary>
        public virtual string EntityName
        {
            get
            {
                // The base reports no entity name; derived classes override this.
                return string.Empty;
            }
        }

        /// <summary>
        /// 呼び出し元にて入力された単票操作のターゲットとなる情報が格納されている情報のエンティティのオブジェクトを取得または設定します。
        /// </summary>
        public IBusinessEntityBase Target
        {
            get { return m_BETarget; }
            set { m_BETarget = value; }
        }

        /// <summary>
        /// 呼び出し元にて入力された単票操作のターゲットとなる情報が格納されている情報のエンティティのバックアップ用のオブジェクトを取得または設定します。
        /// </summary>
        public IBusinessEntityBase Source
        {
            get { return m_BESource; }
            set { m_BESource = value; }
        }

        /// <summary>
        /// 呼び出し元にて入力された目的のエンティティを特定できる参照 ID を取得または設定します。
        /// </summary>
        public int TargetId
        {
            get { return m_TargetId; }
            set { m_TargetId = value; }
        }

        /// <summary>
        /// 派生クラスが情報を格納している単票操作のオペレーションの動作に必要な条件となる情報を格納した情報のエンティティのオブジェクトを取得または設定します。
        /// </summary>
        public IBusinessEntityBase Condition
        {
            get { return m_BECondition; }
            set { m_BECondition = value; }
        }

        /// <summary>
        /// 目的の整数型の参照 ID で特定されたエンティティのオブジェクトのロードを要請し、実際にロードされた場合は true、それ以外の場合は false を返します。
        /// </summary>
        /// <param name="id">Source に読み込む対象のエンティティを特定できる整数型の参照 ID。Id プロパティの値が指定されます。</param>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、ロックを獲得しない場合は false を指定します。</param>
        /// <returns>エンティティのオブジェクトがロードされた場合は true、それ以外の場合は false を返します。</returns>
        public virtual bool Retrieve(int id, bool forUpdate)
        {
            // The base loads nothing and returns false, so RetrieveHelper reports failure unless a
            // derived class overrides this to fill Source.
            return false;
        }

        /// <summary>
        /// TargetId プロパティを値を参照する代わりにエンティティ参照 ID を返すメソッド。
        /// 呼び出し元の開発者がこのメソッドをオーバーライドすることで、
        /// TargetId プロパティに依存せずに TargetId として返す値を自由に制御することができる。
        /// このメソッドはフレームワーク内部で利用されるメソッドのため、開発者は特別な理由がない限り使用を控えるべき。
        /// また、このメソッドが必要となる処理がフレームワーク内部に存在しないため、フレームワーク側でオーバーライドする箇所は存在しない。
        /// </summary>
        /// <returns>自身が情報を格納している単票操作メソッドで参照する目的のエンティティを示す一意な参照 ID。</returns>
        protected internal virtual int GetTargetId()
        {
            // A positive TargetId always wins; otherwise a Target implementing IEntityId supplies
            // the ID. For example, TargetId 0 with a Target whose Id is 42 gives 42, while
            // TargetId 7 gives 7 whatever Target holds. With neither, the non-positive TargetId is
            // returned as is.
            var result = TargetId;

            // エンティティ参照 ID (明示的な ID でない場合)
            if (result <= 0)
            {
                if (Target is IEntityId id)
                {
                    result = id.Id;
                }
            }

            return result;
        }

        /// <summary>
        /// 派生クラスが情報を格納しているエンティティの参照を要請し、実際に正しくデータ格納領域からロードされた場合は true、それ以外の場合は false を返します。
        /// </summary>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、それ以外の場合は false を指定します。</param>
        /// <returns>Target に指定されたエンティティを正しくデータ格納領域からロードできた場合は true。</returns>
        protected internal virtual bool RetrieveHelper(bool forUpdate)
        {
            // An already set Source counts as success. Retrieve, and any lock it would take for
            // forUpdate, is then not requested again.
            if (Source != null)
            {
                return true;
            }

            var id = GetTargetId();
            return Retrieve(id, forUpdate);
        }

        #endregion

        #region Lock & Unlock

        /// <summary>
        /// 目的の情報を格納している単票操作メソッドへの情報を格納するコンテキストクラスの派生クラスのロック処理を行うためのメソッドです。
        ///　戻り値は、排他レコードの情報と、ロック取得の結果とを格納しています。
        /// </summary>
        protected BIExclusiveRecordResult LockResult
        {
            get
            {
                return m_LockResult;
            }
            set
            {
                // The setter is protected so derived contexts, such as the batch one, can store
                // their own lock outcome here. All lock-reading members share this one value.
                m_LockResult = value;
            }
        }

        /// <summary>
        /// 目的の情報を格納している単票操作メソッド毎の名称を取得する
        /// </summary>
        public virtual string LockName
        {
            get
            {
                // Null by default. Lock copies this into the exclusive record's Name, so derived
                // classes override it to name their lock.
                return null;
            }
        }

        /// <summary>
        /// この単票操作にて取得した排他レコードを取得します。
        ///  PermitLock メソッドの呼び出し後に本オブジェクトを参照する事を想定しています。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public virtual BEExclusiveRecord ExclusiveRecord
        {
            get
            {
                // Returns the locked record only when the request succeeded and actually locked.
                // Null covers the not-called, failed and not-locked cases alike.
                if ((m_LockResult == null) || (m_LockResult.Status == BusinessStatus.Fail))
                {
                    return null;
                }

                if (!m_LockResult.IsLocked)
                {
                    return null;
                }

                return m_LockResult.LockedRecord;
            }
        }

        /// <summary>
        /// 排他ロックに失敗した時に、最初にロックを獲得した方のユーザのユーザ ID を取得します。
        /// </summary>
        /// <returns>排他ロックに失敗した時に、最初にロックを獲得した方のユーザのユーザ ID</returns>
        public virtual string ExclusiveLockUser
        {
            get
            {
                // Returns an empty string unless a lock attempt completed without Fail yet did not
                // lock. On that path the user comes from the first entry of ExclusiveRecords, so
                // the list needs at least one entry.
                if (m_LockResult == null || m_LockResult.Status == BusinessStatus.Fail || m_LockResult.IsLocked)
                {
                    return string.Empty;
                }

                return m_LockResult.ExclusiveRecords[0].UserId;
            }
        }

        /// <summary>
        /// 排他ロックに失敗した時に、ロックを獲得した方のユーザのユーザ ID を取得します。
        /// </summary>
        /// <returns>排他ロックに失敗した時に、該当レコードのロックを獲得した方のユーザ ID</returns>
        public virtual string[] ExclusiveLockAllUsers
        {
            get
            {
                List<string> exclusiveLockUsers = new List<string>();

                // Same condition as ExclusiveLockUser, but every entry's UserId is collected in
                // list order. The empty array is returned in all other cases.
                if (m_LockResult == null || m_LockResult.Status == BusinessStatus.Fail || m_LockResult.IsLocked)
                {
                    return exclusiveLockUsers.ToArray();
                }

                m_LockResult.ExclusiveRecords.ForEach(beExclusiveRecord =>
                {
                    exclusiveLockUsers.Add(beExclusiveRecord.UserId);
                });

                return exclusiveLockUsers.ToArray();
            }
        }

        /// <summary>
        /// ロック取得のリクエストが再ロックかどうかを示す値を取得します。
        /// </summary>
        /// <returns>ロック取得のリクエストが再ロックの場合 true、それ以外の場合には false</returns>
        public bool IsRepeatedLock
        {
            get
            {
                if ((m_LockResult == null) || (m_LockResult.Status == BusinessStatus.Fail))
                {
                    return false;
                }

                // A repeat is only reported for a lock that is actually held; an absent or failed
                // request gives false.
                return (m_LockResult.IsLocked && m_LockResult.IsRepeatedLock);
            }
        }

        /// <summary>
        /// ロック取得のリクエストがはねられたかどうかを示す値を取得します。
        /// </summary>
        /// <returns>ロック取得のリクエストがはねられた場合 true、それ以外の場合には false</returns>
        public bool IsLockRequestDenied
        {
            get
            {
                if (m_LockResult == null)
                {
                    return false;
                }

                // Read regardless of Status, so a failed request can still report denial.
                return m_LockResult.IsPermitDenied;
            }
        }

        /// <summary>
        /// ロック獲得要求に失敗した場合に、BCMethodContext オブジェクトにエラー情報を設定しそのオブジェクトを取得します。
        /// </summary>
        /// <returns>エンティティのロック獲得要求に失敗した場合は、BCMethodContext オブジェクトが格納するエラーコードと返すエラーメッセージを返します。</returns>
        public BusinessResult SetLockConstraintError()
        {
            // Throws whenever Status is Success, even if IsLocked is false. It can therefore only
            // be used when a LockResult exists with a non-Success Status.
            if (m_LockResult == null || m_LockResult.Status == BusinessStatus.Success)
            {
                // ロック獲得要求が成功しているときに SetLockConstraintError メソッドを呼び出したことは不正な実装
                throw new InvalidOperationException("ロック獲得要求が成功しているときに SetLockConstraintError メソッドは呼び出せません。");
            }

            // The lock component's code and message overwrite any earlier error in BusinessResult.
            this.BusinessResult.ErrorCode = m_LockResult.ErrorCode;
            this.BusinessResult.ErrorMessage = m_LockResult.ErrorMessage;

            return this.BusinessResult;
        }

        /// <summary>
        /// 目的の整数型の参照 ID の情報を格納している情報のエンティティのオブジェクトのロック処理を行うためのメソッドです。成功した場合は、true を返します。
        /// エンティティ参照 ID に名として自然数の数値を採用しているエンティティを対象にする場合などに利用します。
        /// </summary>
        /// <param name="targetId">ロック処理を行う対象の情報のエンティティを特定できる整数型の参照 ID。</param>
        /// <returns>ロックを獲得できた場合は true、それ以外の場合は false。</returns>
        public virtual bool Lock(int targetId)
        {
            //　ロックを獲得する際に影響をおよぼす変更に関しては、メソッドコードを記載した上で変更のロールバックがないように行う。

            // ロックを取得する対象の排他ロックに必要となる情報の作成
            var target = new BEExclusiveRecord();
            // GetLockDetails is virtual, so the details stored with the lock come from the derived
            // class.
            target.Name = LockName;
            target.TargetId = targetId;
            target.ProgramDetails = GetLockDetails();

            // A new exclusive-record component is created per call; no instance is kept between
            // Lock and Unlock.
            BCCommonFactory factory = BCCommonFactory.Instance;

            // ロックの取得要求
            m_LockResult = factory.CreateBCExclusiveRecord().Lock(target);

            // m_LockResult is replaced on every call, success or not, so a later call forgets the
            // earlier lock. Returning true needs both Success and IsLocked.
            if (m_LockResult.Status == BusinessStatus.Success && m_LockResult.IsLocked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// マルチキーによる単票ロック取得の要求を行います。
        /// </summary>
        /// <param name="targetMultipleKey">ロック対象となるマルチキー</param>
        /// <returns>ロックを獲得できた場合は true、それ以外の場合は false。</returns>
        public virtual bool Lock(MultipleKey targetMultipleKey)
        {
            // ロックを獲得する際に影響をおよぼす変更に関しては、メソッドコードを記載した上で変更のロールバックがないように行う。

            // ロックを取得する対象の排他ロックに必要となる情報の作成
            BEExclusiveRecord target = new BEExclusiveRecord();
            target.Name = LockName;
            // Same flow as Lock(int), but the record is identified by TargetMultipleKey instead of
            // TargetId.
            target.TargetMultipleKey = targetMultipleKey;
            target.ProgramDetails = GetLockDetails();

            BCCommonFactory factory = BCCommonFactory.Instance;

            // ロックの取得要求
            m_LockResult = factory.CreateBCExclusiveRecord().Lock(target);

            if (m_LockResult.Status == BusinessStatus.Success && m_LockResult.IsLocked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 排他レコードに記録するロック対象の詳細情報を取得します。
        /// </summary>
        /// <returns>ロック対象の詳細情報を表す文字列。</returns>
        public virtual string GetLockDetails()
        {
            // Empty by default. Lock stores this value as ProgramDetails unless a derived class
            // overrides it.
            return string.Empty;
        }

        /// <summary>
        /// 単票操作のロックを解除します。
        /// </summary>
        public virtual void Unlock()
        {
            // ロック取得失敗の場合、ロック取得を行っていない場合
            if (m_LockResult == null || m_LockResult.Status == BusinessStatus.Fail)
            {
                return;
            }

            // This base version does not look at IsRepeatedLock, so a repeated lock is released
            // too. The master and multiple-key contexts override this to skip that case.
            if (!m_LockResult.IsLocked)
            {
                return;
            }

            // ロックを解除する対象の排他レコード ID を作成
            BEExclusiveRecord target = new BEExclusiveRecord();
            // Only the Id of the locked record is sent, so the release is by record identity, not
            // by name or key.
            target.Id = LockResult.LockedRecord.Id;

            // ロックの解除要求
            BCCommonFactory.Instance.CreateBCExclusiveRecord().Unlock(target);
        }
        #endregion

        #region チェック用メソッドと例外などで利用

        private string m_MethodCode = string.Empty;
        /// <summary>
        /// 呼び出し元にて入力された実行させる単票操作メソッドのメソッド ID を取得または設定します。
        /// </summary>
        public string MethodCode
        {
            get { return m_MethodCode; }
            set
            {
                // The value is assigned only after EntityValidator's empty check and its length
                // check against 8. Error codes built below start with this value.
                EntityValidator.CheckEmpty(value);
                EntityValidator.CheckEqualLength(value, 8, false);

                m_MethodCode = value;
            }
        }

        /// <summary>
        /// 単票操作のチェックに使用する制約条件の一覧を取得します。
        /// </summary>
        public List<IBusinessConstraint> Constraints { get; } = new List<IBusinessConstraint>();

        /// <summary>
        /// The default constraint code, which ExceptionErrorCode appends to MethodCode when no
        /// other code is set.
        /// </summary>
        private string m_ExceptionConstraintCode = "900";
        /// <summary>
        /// 制約条件違反を示す制約条件コードを取得または設定します。
        /// </summary>
        public string ExceptionConstraintCode
        {
            get { return m_ExceptionConstraintCode; }
            set { EntityValidator.CheckEmpty(value);
                EntityValidator.CheckEqualLength(value, 3, false);

                m_ExceptionConstraintCode = value; }
        }

        /// <summary>
        /// メソッド ID と例外用制約条件コードを連結したエラーコードを取得します。
        /// </summary>
        public string ExceptionErrorCode
        {
            // Plain concatenation: MethodCode "ABCD1234" with the default "900" gives
            // "ABCD1234900". Before MethodCode is set, the result is just "900".
            get { return this.MethodCode + this.ExceptionConstraintCode; }
        }

        /// <summary>
        /// 任意のユーザオブジェクトを Set します。Store はしません。
        /// </summary>
        public object BusinessState
        {
            get { return m_BusinessState; }
            // Held only in memory on this object; nothing here stores it elsewhere.
            set { m_BusinessState = value; }
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BusinessResult CheckConstraints()
        {
            return this.CheckConstraints<BusinessResult>(Constraints);
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// チェック結果のコードと情報は、単票操作固有の結果クラスのインスタンスに格納されます。
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public T CheckConstraints<T>() where T : BusinessResult
        {
            return this.CheckConstraints<T>(this.Constraints);
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// </summary>
        /// <param name="constraints">実行可能な操作の条件を格納したエンティティのオブジェクトをセットします。</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public BusinessResult CheckConstraints(IEnumerable<IBusinessConstraint> constraints)
        {
            return this.CheckConstraints<BusinessResult>(constraints);
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// </summary>
        /// <param name="constraints">実行可能な操作の条件を格納したエンティティのオブジェクトをセットします。</param>
        /// <remarks></remarks>
        /// <returns>目的の単票操作が整合性を損なう場合は、実行結果を格納した BusinessResult クラスの派生クラスのインスタンスが返ります。</returns>
        public T CheckConstraints<T>(IEnumerable<IBusinessConstraint> constraints) where T : BusinessResult
        {
            if (constraints == null)
            {
                throw new ArgumentNullException("constraints");
            }

            foreach (var constraint in constraints)
            {
                // Each constraint reports through this context. The loop stops at the first one
                // that leaves Status as Fail, and later constraints are not run.
                constraint.Check(this);

                if (this.BusinessResult.Status == BusinessStatus.Fail)
                {
                    break;
                }
            }

            // The cast requires the BusinessResult given to the constructor to be a T, otherwise
            // InvalidCastException is thrown. The same object is returned on success and on
            // failure.
            return (T)this.BusinessResult;
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// </summary>
        /// <param name="constraint">実行可能な操作の条件を格納したエンティティのオブジェクトをセットします。</param>
        /// <remarks></remarks>
        /// <returns>目的の単票操作が整合性を損なう場合は、実行結果を格納した BusinessResult クラスの派生クラスのインスタンスが返ります。</returns>
        public BusinessResult CheckConstraint(IBusinessConstraint constraint)
        {
            return this.CheckConstraint<BusinessResult>(constraint);
        }

        /// <summary>
        /// 目的の情報を格納している単票操作のオペレーションが、整合性を保てる動作をしているかどうかをチェックします。
        /// </summary>
        /// <param name="constraint">実行可能な操作の条件を格納したエンティティのオブジェクトをセットします。</param>
        /// <remarks></remarks>
        /// <returns>目的の単票操作が整合性を損なう場合は、実行結果を格納した BusinessResult クラスの派生クラスのインスタンスが返ります。</returns>
        public T CheckConstraint<T>(IBusinessConstraint constraint) where T : BusinessResult
        {
            if (constraint == null)
            {
                throw new ArgumentNullException("constraint");
            }

            // Runs exactly one constraint; the result reflects whatever it wrote into this
            // context.
            constraint.Check(this);
            return (T)this.BusinessResult;
        }

        /// <summary>
        /// チェック結果のコードと情報を格納します。
        /// </summary>
        /// <param name="constraintError">制約条件チェック失敗時の情報を格納した IConstraintError オブジェクト。</param>
        public BusinessResult SetConstraintError(IBusinessConstraintError constraintError)
        {
            if (constraintError == null)
            {
                throw new ArgumentNullException("constraintError");
            }

            // The error object writes its own code and message into this context.
            constraintError.Fail(this);
            return this.BusinessResult;
        }

        /// <summary>
        /// チェック結果のコードと情報を格納します。
        /// </summary>
        /// <param name="constraintCode">制約条件違反の場合の制約条件コード。</param>
        /// <param name="errorMessage">制約条件違反の場合の表示用メッセージ。</param>
        public BusinessResult SetConstraintError(string constraintCode, string errorMessage)
        {
            if (string.IsNullOrEmpty(constraintCode))
            {
                throw new ArgumentException("constraintCodeが null または空の文字列です。");
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
                throw new ArgumentException("errorMessageが null または空の文字列です。");
            }

            // The stored code is MethodCode followed by constraintCode, so "ABCD1234" and "101"
            // give "ABCD1234101".
            this.BusinessResult.ErrorCode = this.MethodCode + constraintCode;
            this.BusinessResult.ErrorMessage = errorMessage;
            return this.BusinessResult;
        }

        /// <summary>
        /// 指定された日付とパスワードが一致しているかをチェックします。
        /// </summary>
        /// <param name="date">検証に使用するパスワード生成用の日付。</param>
        /// <param name="hashedPassword">指定された日付から生成したパスワードのハッシュ値と比較する値。</param>
        /// <param name="constraintCode">比較が一致しなかった場合に設定する制約条件コード。</param>
        /// <returns>指定された日付から生成したパスワードと指定されたパスワードが一致した場合は true、そうでない場合は false。</returns>
        public bool CertifyForSupport(IntDate date, string hashedPassword, string constraintCode)
        {
            // The application ID from the current call context feeds the password derivation
            // below.
            var callContext = CallContextAccessor.GetBPContext();

            // Shared failure path: both rejection branches set the same error code and message and
            // return false.
            System.Func<bool> setResult = () =>
            {
                this.BusinessResult.ErrorCode = this.MethodCode + constraintCode;
                this.BusinessResult.ErrorMessage = "サポート用の日付、またはパスワードが正しくありません。";
                return false;
            };

            // A date outside the range accepted by SecurityUtility is rejected before any password
            // is derived.
            if (!SecurityUtility.ValidateDateRange(date))
            {
                return setResult();
            }

            // The expected password depends on both the application ID and the date.
            var shaPassword = SecurityUtility.FromDate(callContext.AppId, date);

            // An empty derived password always fails. Otherwise its SHA-512 hash from StringTool
            // must equal hashedPassword exactly, using ordinal string comparison.
            if (string.IsNullOrEmpty(shaPassword) || StringTool.ConvertToSHA512Hash(shaPassword) != hashedPassword)
            {
                return setResult();
            }

            // Success leaves BusinessResult untouched.
            return true;
        }
        #endregion
    }
}
