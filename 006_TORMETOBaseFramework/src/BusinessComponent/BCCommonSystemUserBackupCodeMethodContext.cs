/*
 * Holds per-call state for the backup-code component and carries out its data work. It offers
 * typed Target, Source and Condition wrappers over the base context, a user id used when no entity
 * is given, and calls into the backup-code data-access object. Create replaces a user's codes with
 * ten new distinct eight-digit codes drawn from a cryptographic random generator, while Modify,
 * Erase and Find pass straight through to the data layer. Retrieve fills Source from a
 * MultipleKey, and SetOpLogDetail compares that Source with the updated entity for the operation
 * log. Lock release is handed to an exclusive-record component under the same LockName for every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;


namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BCCommonSystemUserBackupCodeのメソッド内操作文脈を管理するクラスです。
    /// 各メソッドで使用する文脈。製品利用者が自由に拡張できる。
    /// </summary>
    internal class BCCommonSystemUserBackupCodeMethodContext : BCMultipleKeyEntityMethodContext
    {
        #region コンストラクタ

        /// <summary>
        /// Default Constructor
        /// </summary>
        public BCCommonSystemUserBackupCodeMethodContext()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="result">　呼び出すメソッドのメソッド実行結果インスタンスを指定します。　</param>
        public BCCommonSystemUserBackupCodeMethodContext(BusinessResult result)
            : base(result)
        {
        }
        #endregion

        #region メソッド内で使用する共通的な参照値・定数定義

        /// <summary>
        /// エンティティ名
        /// </summary>
        public override string EntityName { get { return BCCommonSystemUserBackupCode.Name; } }

        /// <summary>
        /// マスタ名
        /// </summary>
        public string MasterName { get { return BCCommonSystemUserBackupCode.Name; } }

        /// <summary>
        /// ロック名
        /// </summary>
        public override string LockName { get { return "Common_Global_SystemUserBackupCode"; } }
        #endregion

        #region 文脈内エンティティ

        /// <summary>
        /// ターゲットバックアップコードエンティティ
        ///
        /// 書き込み系は<c>Target</c>プロパティを参照。
        /// 配布系は<c>Source</c>プロパティを参照してください。
        ///
        /// Targetプロパティ：
        /// BusinessEntityBaseから派生したエンティティのURI。
        ///
        /// Sourceプロパティ：
        /// <c>Retrieve</c>メソッドを呼ぶと自動設定される。
        /// </summary>
        public BECommonSystemUserBackupCode Target { get => (BECommonSystemUserBackupCode)base.Target; set => base.Target = value; }

        /// <summary>
        /// Retrieveで取得したソースバックアップコードエンティティ
        ///
        /// 書き込み系は<c>Target</c>プロパティを参照。
        /// 配布系は<c>Source</c>プロパティを参照してください。
        ///
        /// Targetプロパティ：
        /// BusinessEntityBaseから派生したエンティティのURI。
        ///
        /// Sourceプロパティ：
        /// <c>Retrieve</c>メソッドを呼ぶと自動設定される。
        /// </summary>
        public BECommonSystemUserBackupCode Source { get => (BECommonSystemUserBackupCode)base.Source; set => base.Source = value; }

        /// <summary>
        /// Findメソッドで使用するタイプド条件エンティティ
        ///
        /// タイプドエンティティ:
        /// キーの値に型を持たせた文字列管理する。
        /// 実装が楽
        /// 拡張が出来ない
        /// </summary>
        public BECommonSystemUserBackupCodeCondition Condition { get => (BECommonSystemUserBackupCodeCondition)base.Condition; set => base.Condition = value; }
        #endregion

        #region 独自項目

        /// <summary>
        /// ターゲットバックアップコードのシステムユーザーID
        /// </summary>
        private string m_TargetUserId;

        /// <summary>
        /// ターゲットバックアップコードのシステムユーザーID
        /// </summary>
        public string TargetUserId
        {
            // Target takes priority when set. Modify and Get supply an entity, so its SystemUserId
            // is used; Create and Erase leave Target null and rely on the value given to this
            // setter.
            get { return Target != null ? Target.SystemUserId : m_TargetUserId; }
            set { m_TargetUserId = value; }
        }
        #endregion

        #region 他コンポーネント

        /// <summary>
        /// operationlogコンポーネントの文脈属性を参照
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        #endregion

        #region データアクセスコンポーネント

        /// <summary>
        /// バックアップコードのデータアクセスコンポーネント。
        /// </summary>
        private BaseFramework.DataAccess.DACommonSystemUserBackupCode m_DataAccess = BaseFramework.DataAccess.DACommonFactory.Instance.CreateDACommonSystemUserBackupCode();
        #endregion

        #region 他コンポーネント

        /// <summary>  
        /// BC.排他スパンコンポーネント
        /// </summary>  
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();
        #endregion

        #region メソッドロジック

        /// <summary>
        /// バックアップコードを作成します
        /// </summary>
        public List<BECommonSystemUserBackupCode> Create()
        {
            // The user's existing codes are deleted first, so after BatchInsert the user holds
            // only the new set.
            m_DataAccess.Delete(this.TargetUserId);

            List<BECommonSystemUserBackupCode> CodeList = new List<BECommonSystemUserBackupCode>();
            using (var rand = RandomNumberGenerator.Create())
            {
                // The loop runs until ten distinct codes are collected. A duplicate draw is
                // discarded and drawn again rather than counted.
                while (CodeList.Count < 10)
                {
                    // NextSecureNumber with 1 and 99999999 returns a value from 1 to 99999998.
                    // Left-padding with zeros then gives eight digits; for example, 42 becomes
                    // "00000042".
                    var newCode = NextSecureNumber(rand, 1, 99999999).ToString().PadLeft(8, '0');

                    // Every element carries the same SystemUserId, so this test in effect compares
                    // only the code strings.
                    if (CodeList.Any(c => c.SystemUserId == this.TargetUserId && c.Code == newCode) == false)
                    {
                        var CodeData = new BECommonSystemUserBackupCode
                        {
                            SystemUserId = this.TargetUserId,
                            Code = newCode,
                            Used = false
                        };

                        CodeList.Add(CodeData);
                    }
                }
            }

            // The caller receives the list that the data layer returns from the insert.
            return m_DataAccess.BatchInsert(CodeList);
        }

        /// <summary>
        /// バックアップコードを修正します
        /// </summary>
        public BECommonSystemUserBackupCode Modify()
        {
            return m_DataAccess.Update(Target);
        }

        /// <summary>
        /// バックアップコードを削除します
        /// </summary>
        public void Erase()
        {
            m_DataAccess.Delete(TargetUserId);
        }

        /// <summary>
        /// バックアップコードを検索します
        /// </summary>
        public List<BECommonSystemUserBackupCode> Find()
        {
            return m_DataAccess.Select(Condition);
        }

        /// <summary>
        /// バックアップコードを取得します。Sourceにデータがバインドされます。
        /// </summary>
        public override bool Retrieve(MultipleKey multipleKey, bool forUpdate)
        {
            // StringKey1 maps to SystemUserId and StringKey2 to Code. Source becomes the first
            // match or null, and the return value tells whether a row was found; forUpdate is not
            // read here.
            var Cond = new BECommonSystemUserBackupCodeCondition();
            Cond.SystemUserId = multipleKey.StringKey1;
            Cond.Code = multipleKey.StringKey2;

            Source = m_DataAccess.Select(Cond).FirstOrDefault();
            
            return Source != null;

        }

        /// <summary>
        /// 占有制約の解放を行います。
        /// </summary>
        public BusinessResult Unlock(int id)
        {
            BEExclusiveRecord ex = new BEExclusiveRecord();
            ex.Id = id;
            // The record to release is identified by the given id plus this context's LockName.
            ex.Name = this.LockName;

            return m_BCExclusiveRecord.Unlock(ex);
        }
        #endregion

        /// <summary>
        /// 操作ログの更新差分をセットします。
        /// </summary>
        /// <param name="beTarget">更新後のエンティティ</param>
        public void SetOpLogDetail(BECommonSystemUserBackupCode beTarget)
        {
            // When nothing was retrieved, this falls back to a new empty entity, so
            // SetDetailsByEntity always receives a non-null source.
            BECommonSystemUserBackupCode beSource = this.Source ?? new BECommonSystemUserBackupCode();
            m_Context.CurrentOpLog.SetDetailsByEntity(beSource, beTarget);
        }

        #region ユーティリティメソッド

        /// <summary>
        /// 暗号論的乱数で minValue 以上 maxValue 未満の整数を得る
        /// </summary>
        private static int NextSecureNumber(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            // minValue must be less than maxValue, because a range of 0 would divide by zero. For
            // Create, range is 99999998 and limit = 4294967295 − (4294967295 % 99999998) =
            // 4294967295 − 94967379 = 4199999916, which is 42 × range. Draws at or above limit are
            // redrawn, so every remainder is equally likely.
            uint range = (uint)(maxValue - minValue);
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);

            // Adding minValue back gives a value from minValue to maxValue − 1, for example 1 to
            // 99999998 for Create.
            return (int)(value % range) + minValue;
        }
        #endregion
    }
}
