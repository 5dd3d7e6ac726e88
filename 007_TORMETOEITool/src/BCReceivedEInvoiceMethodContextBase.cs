/*
 * Shared base for every received e-invoice method context. It fixes the entity name and the lock
 * name "ReceivedEInvoice", and it narrows the framework's Target, Source and Condition to the
 * received e-invoice types. Retrieve loads the stored row by id into Source, IsUpdate compares
 * Target with Source, and GetLockDetails builds the lock description from Target.
 * RetrieveLogOnUser and RetrieveCollationType record a constraint error and return false when
 * their value cannot be obtained. Subclasses pass their result object and method code to the
 * constructor and override Execute, whose base version throws.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.OutputTools;

namespace TORMETO.EITool
{
	/// <summary>
	/// <para>受信デジタルインボイスのメソッドコンテキスト基底クラスです。</para>
	/// </summary>
	/// <typeparam name="T">メソッドの戻り値となる<see cref="BusinessResult" />派生型。</typeparam>
	public class BCReceivedEInvoiceMethodContextBase<T> : TORMETO.BaseFramework.BusinessComponent.BCMasterMethodContext
	{
		#region メソッドコンテキスト基底クラスから継承したプロパティ

		/// <summary>
		/// エンティティ名を取得します。
		/// </summary>
		public override string EntityName
		{
			get { return "受信デジタルインボイス"; }
		}

		/// <summary>
		/// ロック名を取得します。
		/// </summary>
		public override string LockName
		{
			// This is the same string that BCReceivedEInvoice passes to BCSyncProcess.Lock.
			get { return "ReceivedEInvoice"; }
		}

		#endregion

		#region その他データメンバ

		/// <summary>
		/// 操作対象（予定）の受信デジタルインボイスを取得、または設定します。
		/// </summary>
		public BEReceivedEInvoice Target
		{
			// The cast throws InvalidCastException if the base Target holds a non-null object of
			// another type.
			get { return (BEReceivedEInvoice)base.Target; }
			set { base.Target = value; }
		}
		/// <summary>
		/// 操作対象（現状）の受信デジタルインボイスを取得、または設定します。
		/// </summary>
		public BEReceivedEInvoice Source
		{
			get { return (BEReceivedEInvoice)base.Source; }
			set { base.Source = value; }
		}

		/// <summary>
		/// 受信デジタルインボイスの検索条件を取得、または設定します。
		/// </summary>
		/// <remarks>Conditionは明示的に削除属性を指定する必要があります。</remarks>
		public BEReceivedEInvoiceCondition Condition
		{
			get { return (BEReceivedEInvoiceCondition)base.Condition; }
			set { base.Condition = value; }
		}

		/// <summary>
		/// ログオンユーザの領域ユーザエンティティを取得、または設定します。
		/// </summary>
		public BECommonAreaUser LogOnUser { get; set; }

		/// <summary>
		/// データベース照合順列を取得、または設定します。
		/// </summary>
		public DatabaseCollationType CollationType { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// <para>BCReceivedEInvoiceMethodContextBaseクラスのデフォルトコンストラクタです。</para>
		/// </summary>
		public BCReceivedEInvoiceMethodContextBase()
			: base()
		{
		}

		/// <summary>
		/// <para>BCReceivedEInvoiceMethodContextBaseクラスのコンストラクタです。</para>
		/// </summary>
		/// <param name="result">結果</param>
		public BCReceivedEInvoiceMethodContextBase(BusinessResult result)
			: base(result)
		{
		}

		/// <summary>
		/// メソッドコンテキスト生成時に使用する
		/// </summary>
		/// <param name="result">結果</param>
		/// <param name="methodCode">メソッドコード</param>
		public BCReceivedEInvoiceMethodContextBase(BusinessResult result, string methodCode)
			: base(result)
		{
			// Subclasses read MethodCode later; for example, BatchModify appends "565" to it for
			// its overall error code.
			base.MethodCode = methodCode;
		}
		#endregion

		#region 所定データ取得（メソッドコンテキスト内、内部専用）

		/// <summary>
		/// ログオンユーザに関する情報を領域ユーザーから取得します。
		/// </summary>
		/// <returns>取得の結果を判定。 成功する場合はTrue。</returns>
		/// <remarks>
		/// <para>この処理には、操作者情報の過剰な引引き回しを抑える効果もあります。サーバアプリケーション層とビジネス・コンポーネント間で操作者情報を引き回しすることは、サーバー端末でビジネス・コンポーネントを稼動させる場合と、クライアント端末（RemoteObject.Invoke）で稼動させる場合の影響に違いを出し、異なる動作の原因を生む可能性があり、ビジネスコンポーネント内での不正な造作の原因になる可能性があります。</para>
		/// <para>アプリケーションの不正がビジネスコンポーネントの次元に迄波及するリスクを抑え、アプリケーションの次元での不正を抑止する目的があります。</para>
		/// </remarks>
		public bool RetrieveLogOnUser()
		{
			// When no logon user is found, the error "BCREC900" is recorded and LogOnUser keeps
			// its previous value. Callers must check the return value before using LogOnUser.
			BCCommonAreaUser logic = new BCCommonAreaUser();
			BECommonAreaUser logOnUser = logic.GetLogOnUser_Internal();
			if (logOnUser == null)
			{
				base.SetConstraintError("BCREC900", "現在ログオン中の領域ユーザーを取得できませんでした。");
				return false;
			}
			this.LogOnUser = logOnUser;
			return true;
		}

		/// <summary>
		/// データベース照合順列を取得します。
		/// </summary>
		/// <returns>取得の結果を判定。 成功する場合はTrue。</returns>
		public bool RetrieveCollationType()
		{
			BPContext current = CallContextAccessor.GetBPContext();
			BCDatabaseManager manager = new BCDatabaseManager();
			// The collation is looked up for the database named in the BPContext of the current
			// call context.
			BusinessResult<DatabaseCollationType> brl = manager.GetDatabaseCollation(current.DatabaseName);
			if (brl.Status == BusinessStatus.Error)
			{
				// Only the three characters starting at index 8 of the manager's error code are
				// kept. That code must therefore be at least 11 characters long, or Substring
				// throws ArgumentOutOfRangeException.
				base.SetConstraintError(brl.ErrorCode.Substring(8, 3), brl.ErrorMessage);
				return false;
			}

			this.CollationType = brl.BusinessValue;
			return true;
		}
		/// <summary>
		/// メソッドコンテキストに更新があることを取得します。
		/// </summary>
		/// <returns>更新があるか否か。 更新が存在したら、真。</returns>
		/// <remarks>メソッドコンテキストにTargetとSourceが保持されている場合、更新があるか否かを判定します。</remarks>
		public virtual bool IsUpdate
		{
			get
			{
				// Either side missing counts as no change, for example when Retrieve found nothing
				// and Source is still null.
				if (this.Target == null || this.Source == null)
				{
					return false;
				}

				// Change detection depends entirely on BEReceivedEInvoice.Equals.
				return !this.Target.Equals(this.Source);
			}
		}

		/// <summary>
		/// 対象のIDをもとに受信デジタルインボイスを取得して、メソッドコンテキストに設定します。
		/// </summary>
		/// <param name="id">取得対象となるID</param>
		/// <param name="forUpdate">取得時に更新用のロックを行うか否か。 更新用ロックした場合、真</param>
		/// <returns>取得の結果を判定。 対象となるエンティティが存在する場合は真</returns>
		public override bool Retrieve(int id, bool forUpdate)
		{
			// 指定のIDを持つエンティティを取得する
			BEReceivedEInvoiceCondition condition = new BEReceivedEInvoiceCondition();
			// Only Id is set, so this is a primary-key lookup. forUpdate is passed on to Select.
			condition.Id = id;
			DAReceivedEInvoice data = DAFactory.Instance.CreateDAReceivedEInvoice();
			List<BEReceivedEInvoice> list = data.Select(condition, forUpdate);
			// An empty result returns false and leaves Source as it was. When rows are found, only
			// the first one becomes Source.
			if (list.Count <= 0)
			{
				return false;
			}
			this.Source = list[0];
			return true;
		}

		#endregion

		/// <summary>
		/// ロック詳細情報メッセージを取得します。
		/// </summary>
		/// <returns>ロック詳細情報メッセージ</returns>
		public override string GetLockDetails()
		{
			// This reads Target, not Source, so Target must be set. An empty claim date yields an
			// empty string, and the message then ends with a trailing space.
			string claimDate = Target.ClaimDate.IsEmpty() ? string.Empty : StringConverter.ToDateString("yy/2M/2d|yyyy/2M/2d", default(KoyomiMode), Target.ClaimDate);
			return "受信デジタルインボイス " + Target.SenderBusinessRegistrationNumber + " " + claimDate;
		}

		/// <summary>
		/// 受信デジタルインボイスメソッドコンテキストを実行します。
		/// </summary>
		public virtual T Execute()
		{
			// Every context that is run through Execute overrides this. The Get context does not,
			// so BCReceivedEInvoice.Get reads its values instead of calling it.
			throw new EInvoiceException("機能が未実装です。");
		}

		#region 内部クラス

		/// <summary>受信デジタルインボイス更新制約クラスです。</summary>
		protected sealed class ConstraintUpdateReceivedEInvoice : TORMETO.BaseFramework.BusinessComponent.IBusinessConstraint
		{
			#region IBusinessConstraint メンバ

			/// <summary>
			/// ビジネスコンポーネント内の制約を確認します。
			/// </summary>
			/// <param name="methodContext">メソッドコンテキスト</param>
			public void Check(TORMETO.BaseFramework.BusinessComponent.BCMethodContext methodContext)
			{
				// Both casts assume the framework context holds received e-invoice entities on
				// both sides.
				BEReceivedEInvoice t = (BEReceivedEInvoice)methodContext.Target;
				BEReceivedEInvoice s = (BEReceivedEInvoice)methodContext.Source;

				// データベース格納値の比較
				TimeSpan ts = t.UpdateTime - s.UpdateTime;
				// Target and Source UpdateTime may differ by up to 50 ms either way. For example,
				// a 40 ms gap passes, while a 60 ms gap records error "004" with the
				// update-conflict message.
				if (50 < Math.Abs(ts.TotalMilliseconds))
				{
					methodContext.SetConstraintError("004", EInvoiceErrorMessageConstraint.GetUpdateMessage(BCReceivedEInvoice.Info));
				}
			}

			#endregion
		}

        #endregion

        #region テーブル定義

        /// <summary>
        /// 制約定義
        /// </summary>
        internal static class DbConstraints
        {
            /// <summary>
            /// These names are compared by exact string with
            /// DuplicateKeyConstraintException.Constraint in the Create context, so they must match
            /// the database constraint names.
            /// </summary>
            public const string PK_ReceivedEInvoice = "PK_ReceivedEInvoice";
            public const string UK_ReceivedEInvoice_AccessPointId = "UK_ReceivedEInvoice_AccessPointId";
        }
        #endregion
    }
}
