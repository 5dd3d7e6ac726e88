/*
 * Holds one journal search result row: an id, a mgr id, a date, a number and a bu id, plus master
 * lock types for mgr and bu. Validate calls each static Validate* method with throwOnError set,
 * catches TormetoBEException from each in turn, and joins their messages so every failing field is
 * reported at once. GetInvalidMessage then returns that text.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 注記：デザイナからの手動処理について
    //------------------------------------------------------------------------------
    // このコードはツールによって生成されました。
    // ランタイム バージョン:4.0.30319.42000
    //
    // このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
    // コードが再生成されるときに損失したりします。
    //------------------------------------------------------------------------------
    /// <summary>
    /// (仕訳検索結果)
    /// </summary>
    #endregion
    [Serializable]
    public class BEJournalSearchResult : BusinessEntityBase , IMgrMasterLock, IBuMasterLock, IReferenceMgrId, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = "JournalSearchResult";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "仕訳検索結果";


        #region 検証用メソッド

        /// <summary>
        /// 検証処理を実行し、問題があるかどうかを取得します
        /// </summary>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Clearing the message first means a run that passes also removes the message left by
            // an earlier failed run.
            m_InvalidMessage = string.Empty;
            try
            {
                // The value itself is passed as the tag, so any exception raised by
                // EntityValidator carries the value that failed.
                ValidateId( Id, true, Id );
            }
            catch ( TormetoBEException ex )
            {
                // Only TormetoBEException is caught here. Any other exception escapes Validate,
                // and the message built so far is then lost.
                message.AppendLine( ex.Message );
            }
            try
            {
                ValidateMgrId( MgrId, true, MgrId );
            }
            catch ( TormetoBEException ex )
            {
                message.AppendLine( ex.Message );
            }
            try
            {
                ValidateDate( Date, true, Date );
            }
            catch ( TormetoBEException ex )
            {
                message.AppendLine( ex.Message );
            }
            try
            {
                ValidateNumber( Number, true, Number );
            }
            catch ( TormetoBEException ex )
            {
                message.AppendLine( ex.Message );
            }
            try
            {
                ValidateBuId( BuId, true, BuId );
            }
            catch ( TormetoBEException ex )
            {
                message.AppendLine( ex.Message );
            }
            // With at least one line collected, the joined text becomes the invalid message and
            // Validate returns false. For example, Id 0 and Number 0 together give two lines.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        private string m_InvalidMessage = string.Empty;

        #endregion




        /// <summary>
        /// Built at type initialization from TermTool.会計区分, which is why it is static readonly and
        /// not const.
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

        /// <summary>
        /// 伝票ID
        /// </summary>
        public const string IdCaption = "伝票ID";

        private int m_Id;

        /// <summary>
        /// 会計区分ID
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 	伝票日付
        /// </summary>
        public const string DateCaption = "伝票日付";
        private TORMETO.BaseFramework.IntDate m_Date;

        /// <summary>
        /// 伝票番号
        /// </summary>
        public const string NumberCaption = "伝票番号";
        private int m_Number;

        /// <summary>
        /// Built the same way from TermTool.事業, with "取引" in front and "ID" at the end.
        /// </summary>
        public static readonly string BuIdCaption = string.Format("取引{0}ID", TermTool.事業);

        private int m_BuId;

        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Id has to be greater than 0, as checked by EntityValidator.CheckGreater.
            // throwOnError and the lambda are passed to ValidateItemHelper.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(id, 0, IdCaption, tag));
        }
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // Uses the same greater-than-0 check as Id, with the caption built from TermTool.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag));
        }
        public static bool ValidateDate(TORMETO.BaseFramework.IntDate date, bool throwOnError, object tag)
        {
            // CheckDateEmpty is called with true for its second argument and with DateCaption for
            // its messages.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckDateEmpty(date, true, DateCaption, tag));
        }
        public static bool ValidateNumber(int number, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Both bounds run in one lambda, a lower bound of 0 and an upper bound of 99999.
                // Whether each bound is inclusive depends on EntityValidator.
                EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
            });
        }
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            // BuId goes through EntityValidator.CheckNull instead of a range check.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckNull(buId, BuIdCaption, tag));
        }

        /// <summary>
        /// Id
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { m_MgrId = value; }
        }

        /// <summary>
        /// 伝票日付
        /// </summary>
        public TORMETO.BaseFramework.IntDate Date
        {
            get { return this.m_Date; }
            set { this.m_Date = value; }
        }

        /// <summary>
        /// 検索対象会計区分の伝票番号
        /// </summary>
        public int Number
        {
            get { return this.m_Number; }
            set { this.m_Number = value; }
        }


        /// <summary>
        /// 事業ID
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            get { return this.m_BuId; }
            set { m_BuId = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEJournalSearchResult()
        {
        }

        public MasterLockType MgrLockType
        {
            get;
            set;
        }

        public MasterLockType BuLockType
        {
            get;
            set;
        }

        /// <summary>
        /// 識別用の文字列を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always MasterName, so every instance shows the same text.
                StringBuilder disp = new StringBuilder();
                disp.Append(MasterName);
                return disp.ToString();
            }
        }

        /// <summary>
        /// 検証メッセージを取得します。検証処理はされて無い場合や、問題ない場合はEmptyを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Empty until Validate fails, and reset to empty by the next Validate that passes.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したインスタンスに、この値のコピーを行います
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEJournalSearchResult obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスのコピーを生成する
        /// </summary>
        /// <returns></returns>
        public BEJournalSearchResult Clone()
        {
            // Casts the BusinessEntityBase.Clone result back to the search result type.
            return (BEJournalSearchResult)base.Clone();
        }

    }
}
