/*
 * Stores and retrieves named objects for a caller, either in the current AppDomain's data slots
 * or, serialized with BinaryFormatter, as rows handled by the DACache data access object. The Type
 * property picks the target for each call, and CallerKey scopes the entries: memory slot names are
 * built from the key and the object name, and database rows are addressed by the key and name
 * pair. SetData, GetData and Free each check their arguments and then branch on Type. Their
 * database branches first make sure the current BP context has an open session. Type and CallerKey
 * can change between calls, so an entry is found again only with the same pair of settings it was
 * stored with.
 */
#region using ...
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using TORMETO.BaseFramework.DataAccess;
#endregion

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// キャッシュ機能を提供するビジネスコンポーネントクラスです。
	/// </summary>
    [ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
	[SessionContext(SessionMode.SemiAuto)]
	[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
	public class BCCache : ContextBoundObject
	{
		#region フィールド
        /// <summary>
        /// Passed together with Code to the ExceptionContext attribute on this class.
        /// </summary>
        internal const string Name = "キャッシュオブジェクト";
        internal const string Code = "BCCAC";

		// ■キャッシュ先
		private CacheType m_Type;
		// ■キー
		private Guid m_Key = Guid.Empty;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		public BCCache()
		{
			// Only this constructor sets the memory target explicitly; BCCache(Guid) leaves m_Type
			// at the default value of CacheType.
			m_Type = CacheType.Memory;
		}
		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		/// <param name="callerKey">呼び出し元インスタンスを識別するためのＧＵＩＤキー</param>
		public BCCache(Guid callerKey)
		{
			m_Key = callerKey;
		}
		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		/// <param name="callerKey">呼び出し元インスタンスを識別するためのＧＵＩＤキー</param>
		public BCCache(Guid callerKey,CacheType type)
		{
			m_Key = callerKey;
			m_Type = type;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 呼び出し元インスタンスを識別するためのＧＵＩＤキーを取得または設定します。
		/// </summary>
		public Guid CallerKey
		{
			get { return m_Key; }
			set { m_Key = value; }
		}
		/// <summary>
		/// キャッシュ先を取得または設定します。
		/// </summary>
		public CacheType Type
		{
			get { return m_Type; }
			set{ m_Type = value;}
		}
		#endregion

		#region メソッド
        /// <summary>
        /// オブジェクトをキャッシュします。
        /// </summary>
        /// <param name="objectName">名前</param>
        /// <param name="target">オブジェクト</param>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public void SetData(string objectName, object target)
        {
            #region チェック
            // A null target is rejected, so SetData never writes null into a memory slot; only
            // Free clears one.
            if (string.IsNullOrEmpty(objectName) || target == null)
            {
                throw new TormetoBCException("名前や設定するオブジェクトをnullにすることはできません。");
            }
            // キャッシュ先がデータベースで、呼び出し元キーがない場合
            if (Type == CacheType.Database && CallerKey == Guid.Empty)
            {
                throw new TormetoBCException("データベースへキャッシュする場合は、呼び出し元インスタンスを識別するためのＧＵＩＤキーを設定する必要があります。");
            } 
            #endregion

            // キャッシュ先がデータベースの場合
            if(Type == CacheType.Database)
            {
                // The row carries the caller key, the name and the object as bytes.
                // SerializeBinary throws for non-serializable objects before any session is
                // opened.
                BECache bean = new BECache();
                bean.Key = CallerKey;
                bean.Name = objectName;
                bean.Data = SerializeBinary(target);

                // The session is opened only after serialization has succeeded.
                OpenSession();
                DACommonFactory.Instance.CreateDACache().Insert(bean);
            }
            else
            {
                // The slot lives in the current AppDomain, so every BCCache there that builds the
                // same key name sees it. A second SetData under that name replaces the earlier
                // value.
                AppDomain.CurrentDomain.SetData(MakeKeyName(objectName), target);
            }
        }

        /// <summary>
        /// キャッシュしたオブジェクトを取得します。
        /// </summary>
        /// <param name="objectName">名前</param>
        /// <returns>キャッシュしたオブジェクト</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public object GetData(string objectName)
        {
            #region チェック
            if (string.IsNullOrEmpty(objectName))
            {
                throw new TormetoBCException("名前をnullにすることはできません。");
            }
            // キャッシュ先がデータベースで、呼び出し元キーがない場合
            if (Type == CacheType.Database && CallerKey == Guid.Empty)
            {
                throw new TormetoBCException("データベースからキャッシュを取得する場合は、呼び出し元インスタンスを識別するためのＧＵＩＤキーを設定する必要があります。");
            } 
            #endregion

            // Stays null when nothing is found, so a null result does not tell a missing row from
            // a row without data.
            object data = null;
            
            // キャッシュ先がデータベースの場合
            if (Type == CacheType.Database)
            {
                OpenSession();

                BECache entity = DACommonFactory.Instance.CreateDACache().Select(CallerKey, objectName);
                if (entity != null && entity.Data != null)
                {
                    // Each call rebuilds a new object graph from the stored bytes.
                    data = DeserializeBinary(entity.Data);
                }
            }
            else
            {
                // Returns null when the slot was never set or has been cleared by Free.
                data = AppDomain.CurrentDomain.GetData(MakeKeyName(objectName));
            }
            return data;
        }

        /// <summary>
        /// キャッシュしたオブジェクトを解放します。
        /// </summary>
        /// <param name="objectName">名前</param>
        [MethodException(ExceptionVerbType.Erase)]
        [TransactionSupport(TransactionMode.Supported)]
        public void Free(string objectName)
        {
            #region チェック
            if (string.IsNullOrEmpty(objectName))
            {
                throw new TormetoBCException("名前をnullにすることはできません。");
            } 
            #endregion
            // キャッシュ先がデータベースの場合
            if (Type == CacheType.Database)
            {
                // Unlike SetData and GetData, Free does not reject an empty CallerKey; Delete
                // receives whatever key is set.
                OpenSession();

                DACommonFactory.Instance.CreateDACache().Delete(CallerKey, objectName);
            }
            else
            {
                AppDomain d = AppDomain.CurrentDomain;

                string key = MakeKeyName(objectName);
                // Clearing means writing null into the slot; a slot that is already unset is left
                // alone.
                if (d.GetData(key) != null)
                {
                    d.SetData(key, null);
                }
            }
        }

        /// <summary>
        /// Opens a session on the BP context of the current call only when it is not already
        /// connected, so a surrounding connection is reused.
        /// </summary>
        private static void OpenSession()
        {
            BPContext bpContext = CallContextAccessor.GetBPContext();

            if (!bpContext.IsInConnection)
            {
                bpContext.OpenSession();
            }
        }

        /// <summary>
        /// Builds the AppDomain slot name. With an empty CallerKey the name is used as is;
        /// otherwise the key is prefixed, e.g. key g and name "List" give "g.List". Callers with
        /// different keys therefore never share a slot.
        /// </summary>
        private string MakeKeyName(string objectName)
        {
            string key;
            if (CallerKey == Guid.Empty)
            {
                key = string.Format("{0}", objectName);
            }
            else
            {
                key = string.Format("{0}.{1}", CallerKey, objectName);
            }
            return key;
        }

        /// <summary>
        /// Serializes the whole object graph into a MemoryStream and returns its contents as a byte
        /// array. BinaryFormatter throws for types not marked serializable.
        /// </summary>
        private static byte[] SerializeBinary(object objectGraph)
        {
            byte[] serializedObject = null;
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectGraph);
                serializedObject = stream.ToArray();
            }
            return serializedObject;
        }

        /// <summary>
        /// Inverse of SerializeBinary. The bytes must be a BinaryFormatter stream, and the result
        /// has whatever type was stored.
        /// </summary>
        private static object DeserializeBinary(byte[] serializedObject)
        {
            object objectGraph = null;
            using (MemoryStream stream = new MemoryStream(serializedObject))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                objectGraph = formatter.Deserialize(stream);
            }
            return objectGraph;
        }
        #endregion
	}
}
