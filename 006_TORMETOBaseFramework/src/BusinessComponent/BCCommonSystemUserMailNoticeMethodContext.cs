/*
 * Method context for system user mail notice settings, whose records are looked up and deleted by
 * the three fields MailId, AppId and NoticeType rather than a single id. It holds Target, Source,
 * Sources and Condition for one call and sends the data work to a mail notice data access object
 * created with the context. RetrieveHelper fills Source from either the Condition or the Target's
 * three key fields and succeeds only on exactly one match. Erase deletes by a condition built from
 * those three fields, while EraseByCondition deletes whatever Condition matches. Unlock(int id)
 * passes an id and the fixed lock name to the exclusive record component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /*
     * ==========================================================================
     * システムユーザーメール通知設定のビジネスロジック作成メソッドコンテキストを管理するクラス
     * ==========================================================================
     */
    internal class BCCommonSystemUserMailNoticeMethodContext : BCMultipleKeyEntityMethodContext, ICollectionMethodContext<BECommonSystemUserMailNotice>
    {
        #region プロパティ定義

        // データアクセスレイヤへの参照
        private DACommonSystemUserMailNotice m_DataAccess = DACommonFactory.Instance.CreateDACommonSystemUserMailNotice();

        // 他BCへの参照
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCCommonSystemUserMailNoticeMethodContext()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ。戻り値領域を指定します。
        /// </summary>
        /// <param name="result">戻り値領域</param>
        public BCCommonSystemUserMailNoticeMethodContext(BusinessResult result)
            : base(result)
        {
        }

        #endregion

        #region オーバーライド

        #region EntityName

        // エンティティ名（エラーメッセージ用）
        public override string EntityName
        {
            get
            {
                return "システムユーザーメール通知設定";
            }
        }

        #endregion

        #region LockName

        // ロック名
        public override string LockName
        {
            get
            {
                // A fixed name shared by every call using this context, the counterpart of
                // Common_Global_SystemUserMailAccount in the mail account context.
                return "Common_Global_SystemUserMailNotice";
            }
        }

        #endregion

        #endregion

        #region 単一エンティティ(Business Entity)

        #region Target

        // 登録・修正・削除対象となる値（登録・修正・削除メソッドにおいてのみ使用可能）
        public new BECommonSystemUserMailNotice Target
        {
            get
            {
                return (BECommonSystemUserMailNotice)base.Target;
            }
            set
            {
                base.Target = value;
            }
        }

        #endregion

        #endregion

        #region エンティティクラス コレクション(BECollection)

        #region Targets

        // 複数件更新対象となる値（複数件登録・修正・削除メソッドにおいてのみ使用可能）
        public List<BECommonSystemUserMailNotice> Targets { get; set; }

        #endregion

        #endregion

        #region 単一エンティティ(Business Entity)

        #region Source

        // Sql Serverから取得した値（取得メソッドにおいてのみ使用可能）
        public new BECommonSystemUserMailNotice Source
        {
            get
            {
                return (BECommonSystemUserMailNotice)base.Source;
            }
            set
            {
                base.Source = value;
            }
        }

        #endregion

        #endregion

        #region エンティティクラス コレクション(BECollection)

        #region Sources

        public List<BECommonSystemUserMailNotice> Sources { get; set; }

        #endregion

        #endregion

        #region エンティティクラス 検索条件(BECondition)

        #region Condition

        // 検索条件
        public new BECommonSystemUserMailNoticeCondition Condition
        {
            get
            {
                return (BECommonSystemUserMailNoticeCondition)base.Condition;
            }
            set
            {
                base.Condition = value;
            }
        }

        #endregion

        #endregion

        #region 動作制御

        #region RetrieveHelper<BECommonSystemUserMailNotice>(bool forUpdate)

        /// <summary>
        /// 要素を取得する
        /// </summary>
        /// <param name="forUpdate">行ロックをかける場合はtrue</param>
        /// <returns>処理が成功すれば、trueを返す。</returns>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            // An already loaded Source short-circuits the lookup, so no query runs while Source is
            // non-null; forUpdate plays no part on this path.
            if (Source != null)
            {
                return true;
            }

            BECommonSystemUserMailNoticeCondition condition;
            if (Condition != null)
            {
                // A Condition set by the caller takes priority over Target, even when both are
                // present.
                condition = Condition;
            }
            else if (Target != null)
            {
                // Without a condition the lookup key is built from Target's MailId, AppId and
                // NoticeType, the same three fields Erase uses.
                condition = new BECommonSystemUserMailNoticeCondition();
                condition.MailId.SetEqual(Target.MailId);
                condition.AppId.SetEqual(Target.AppId);
                condition.NoticeType.SetEqual(Target.NoticeType);
            }
            else
            {
                // With neither Condition nor Target set, the method throws instead of returning
                // false.
                throw new InvalidOperationException();
            }

            List<BECommonSystemUserMailNotice> beList = m_DataAccess.Select(condition);

            // Only a single match counts: zero rows, or two or more, leave Source null, so a
            // Condition matching three settings makes the method return false.
            if (beList.Count == 1)
            {
                Source = beList[0];
            }

            // Source was null on reaching this point, so this is true exactly when the list had
            // one element.
            return (Source != null);
        }

        #endregion

        #region Create()

        /// <summary>
        /// システムユーザーメール通知設定を登録する
        /// </summary>
        /// <returns>登録されたシステムユーザーメール通知設定</returns>
        public BECommonSystemUserMailNotice Create()
        {
            // The entity returned by Insert is what the caller receives, not Target itself.
            return m_DataAccess.Insert(Target);
        }

        #endregion

        #region Erase()

        /// <summary>
        /// システムユーザーメール通知設定を削除する
        /// </summary>
        public void Erase()
        {
            // The delete condition uses equality on all three key fields of Target, so only rows
            // matching that exact combination are removed.
            BECommonSystemUserMailNoticeCondition condition = new BECommonSystemUserMailNoticeCondition();
            condition.MailId.SetEqual(Target.MailId);
            condition.AppId.SetEqual(Target.AppId);
            condition.NoticeType.SetEqual(Target.NoticeType);

            // Conditionでの削除
            m_DataAccess.DeleteByCondition(condition);
        }


        #endregion

        public void EraseByCondition()
        {
            // Deletes every row matching Condition, which may be many or none; Target is not
            // consulted.
            m_DataAccess.DeleteByCondition(Condition);
        }

        #region Find()

        /// <summary>
        /// 検索条件に一致する値を取得する
        /// </summary>
        /// <returns>検索条件に一致したシステムユーザーメール通知設定</returns>
        public List<BECommonSystemUserMailNotice> Find()
        {
            // 条件検索をする
            return m_DataAccess.Select(Condition);
        }

        #endregion

        #region Unlock(int id)

        /// <summary>
        /// 排他解除する
        /// </summary>
        /// <param name="id">取得するシステムユーザーメール通知設定のキー</param>
        public BusinessResult Unlock(int id)
        {
            // ロック情報を使用して、ロック解除
            BEExclusiveRecord beExclusiveRecord = new BEExclusiveRecord();
            // The record passed on carries only the id and this context's fixed lock name.
            beExclusiveRecord.Id = id;
            beExclusiveRecord.Name = this.LockName;

            // The exclusive record component's result is returned unchanged.
            return m_BCExclusiveRecord.Unlock(beExclusiveRecord);
        }

        #endregion

        #endregion
    }
}
