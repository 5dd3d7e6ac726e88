/*
 * Reads and writes the public keys stored per system user, keyed by SystemUserId, SID and
 * ComputerId. Each row also carries a key name, the key text and an Excluded flag. Public key text
 * is encrypted on the way in: its UTF-8 bytes go through Rijndael and are stored as a string. On
 * the way out it is decrypted again. If the Rijndael path fails, the stored value is handed to a
 * TripleDES decoder instead. Excluded is kept as a short, 1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;
using System.Text;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザー公開鍵
    /// </summary>
    [ExceptionContextAttribute(Subject, Code + "000900", ServerLayerType.DataAccess), LoggingContextAttribute, SessionContextAttribute(SessionMode.SemiAuto)]
    internal class DACommonSystemUserPublicKey : ContextBoundObject
    {
        #region 定数

        internal const string Subject = "システムユーザー公開鍵";
        internal const string Code = "DASPK";

        #endregion // 定数

        #region メンバ変数

        /// <summary>
        /// ゲートウェイ
        /// </summary>
        private readonly Common_Global_SystemUserPublicKeyGateway m_GlobalGateway;

        #endregion // メンバ変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DACommonSystemUserPublicKey()
            : this(new Common_Global_SystemUserPublicKeyGateway())
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="globalGateway">ゲートウェイ</param>
        internal DACommonSystemUserPublicKey(Common_Global_SystemUserPublicKeyGateway globalGateway)
        {
            // Null is rejected here so that the methods can use the gateway without checking it
            // themselves.
            if (globalGateway == null) throw new ArgumentNullException("globalGateway");

            this.m_GlobalGateway = globalGateway;
        }
        #endregion

        #region SQL発行処理

        #region Select
        /// <summary>
        /// システムユーザー公開鍵 - SELECT から一覧の取得
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>SELECT結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BECommonSystemUserPublicKey> Select(BECommonSystemUserPublicKeyCondition beCondition)
        {
            List<BECommonSystemUserPublicKey> lstBECommonSystemUserPublicKey = new List<BECommonSystemUserPublicKey>();

            // SELECT区
            StringBuilder _sb = new StringBuilder();
            // SelectPhrase defines the column order that the ordinal reads below depend on.
            _sb.Append(this.m_GlobalGateway.SelectPhrase);

            #region Where区

            // The builder wraps _sb, so the conditions added next are written into the same SQL
            // text.
            WhereQueryBuilder _whereQuery = new WhereQueryBuilder(_sb);

            // Filters only on the three key columns; the other fields of beCondition are not used
            // here.
            WhereQueryBuilderHelper.AppendString(_whereQuery, "SystemUserId", beCondition.SystemUserId);
            WhereQueryBuilderHelper.AppendString(_whereQuery, "SID", beCondition.Sid);
            WhereQueryBuilderHelper.AppendString(_whereQuery, "ComputerId", beCondition.ComputerId);

            #endregion //Where区

            // No ORDER BY is added, so the rows come back in whatever order the database returns
            // them.
            using (IDataReader reader = this.m_GlobalGateway.ExecuteReader(_sb, _whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BECommonSystemUserPublicKey beCommonSystemUserPublicKey = new BECommonSystemUserPublicKey();
                    // The ordinals start at 0 for each row and step through six columns:
                    // SystemUserId, Sid, ComputerId, KeyName, PublicKey and Excluded.
                    int ordinal = 0;

                    beCommonSystemUserPublicKey.SystemUserId = TableGateway.FromDBString(reader, ordinal++);
                    beCommonSystemUserPublicKey.Sid = TableGateway.FromDBString(reader, ordinal++);
                    beCommonSystemUserPublicKey.ComputerId = TableGateway.FromDBString(reader, ordinal++);
                    beCommonSystemUserPublicKey.KeyName = TableGateway.FromDBString(reader, ordinal++);
                    // The stored key text is decrypted before it is placed on the entity, so
                    // callers only ever see the plain key.
                    beCommonSystemUserPublicKey.PublicKey = Decrypt(TableGateway.FromDBString(reader, ordinal++));
                    // Only a stored 1 reads as true; 0, or any other value such as 2, reads as
                    // false.
                    beCommonSystemUserPublicKey.Excluded = (reader.GetInt16(ordinal++) == 1);

                    lstBECommonSystemUserPublicKey.Add(beCommonSystemUserPublicKey);
                }
            }
            return lstBECommonSystemUserPublicKey;
        }
        #endregion //Select

        #region Insert
        /// <summary>
        /// システムユーザー公開鍵 - INSERT
        /// </summary>
        /// <param name="beInsert">業務共通 - BECommonSystemUserPublicKey</param>
        /// <returns>業務共通 - BECommonSystemUserPublicKey</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BECommonSystemUserPublicKey Insert(BECommonSystemUserPublicKey beInsert)
        {
            // SQL発行メソッド呼び出し 
            this.m_GlobalGateway.Insert(
                  beInsert.SystemUserId
                , beInsert.Sid
                , beInsert.ComputerId
                , beInsert.KeyName
                , Encrypt(beInsert.PublicKey)
                , (short)(beInsert.Excluded ? 1 : 0));

            // The gateway's return value is dropped, and the same entity is returned.
            return beInsert;
        }
        #endregion // Insert

        #region Update
        /// <summary>
        /// システムユーザー公開鍵 - UPDATE
        /// </summary>
        /// <param name="beUpdate">業務共通 - BECommonSystemUserPublicKey</param>
        /// <returns>業務共通 - BECommonSystemUserPublicKey</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BECommonSystemUserPublicKey Update(BECommonSystemUserPublicKey beUpdate)
        {
            // SQL発行メソッド呼び出し
            this.m_GlobalGateway.Update(
                  beUpdate.SystemUserId
                , beUpdate.Sid
                , beUpdate.ComputerId
                , beUpdate.KeyName
                , Encrypt(beUpdate.PublicKey)
                , (short)(beUpdate.Excluded ? 1 : 0));

            // Updates the row with the same three key values; PublicKey is encrypted again and
            // Excluded is mapped to 1 or 0 as in Insert.
            return beUpdate;
        }
        #endregion // Update

        #region Delete
        /// <summary>
        /// システムユーザー公開鍵 - DELETE
        /// </summary>
        /// <param name="beDelete">業務共通 - BECommonSystemUserPublicKey</param>
        /// <returns>DELETEの結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int Delete(BECommonSystemUserPublicKey beDelete)
        {
            // SQL発行メソッド呼出し
            return this.m_GlobalGateway.Delete(
                  beDelete.SystemUserId
                , beDelete.Sid
                , beDelete.ComputerId);
        }
        #endregion // Delete


        /// <summary>
        /// plainString must not be null: Encoding.UTF8.GetBytes throws ArgumentNullException on
        /// null, so a key with no text cannot be saved.
        /// </summary>
        private string Encrypt(string plainString)
        {
            // UTF-8 bytes, then Tool.EncryptByRijndael, then StringTool.ByteArrayToString; Decrypt
            // runs the same steps in reverse order.
            return StringTool.ByteArrayToString(Tool.EncryptByRijndael(Encoding.UTF8.GetBytes(plainString)));
        }

        private string Decrypt(string encryptedString) {
            // Null and empty values are returned as they are, without any decryption attempt.
            if (string.IsNullOrEmpty(encryptedString)) {
                return encryptedString;
            }
            // First tries the inverse of Encrypt: string to bytes, Rijndael decryption, then UTF-8
            // decoding.
            try {
                byte[] decryptedBytes = Tool.DecryptByRijndael(StringTool.StringToByteArray(encryptedString));
                return Encoding.UTF8.GetString(decryptedBytes);
            } catch { 
                // Any exception from the Rijndael path ends up here, and the stored string is
                // passed unchanged to Tool.DecodeByTripleDES.
                return Tool.DecodeByTripleDES(encryptedString);
            }
        }
        #endregion // SQL発行処理

    }
}
