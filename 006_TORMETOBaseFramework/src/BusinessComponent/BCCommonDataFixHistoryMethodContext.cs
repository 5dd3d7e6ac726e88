/*
 * Method context for data fix history. Create stamps the record with the logon user id and a
 * computer name, then inserts it. FindAcrossDataArea starts from the available data areas and
 * narrows them in three steps: by the condition's area list, optionally by the latest data
 * version, and by whether the history table exists in each database. It then reads the records
 * from all remaining areas in one SelectUnions call. ReadVersionSettings loads the version
 * settings file once and keeps it for reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// <para>データ修復履歴情報に関する BCXXX.cs 用メソッドコンテキストクラスです。</para>
    /// </summary>
    internal class BCCommonDataFixHistoryMethodContext : BCMethodContext
    {
        /// <summary>
        /// <para>インスタンスを保持する変数です。</para>
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// <para>アクセスクラスを保持する変数です。</para>
        /// </summary>
        private TORMETO.BaseFramework.DataAccess.DACommonDataFixHistory m_DataAccess = TORMETO.BaseFramework.DataAccess.DACommonFactory.Instance.CreateDACommonDataFixHistory();

        /// <summary>
        /// <para>
        /// <c>BCMethodContext</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        public BCCommonDataFixHistoryMethodContext()
        {
        }

        /// <summary>
        /// <para>
        /// 指定された業務完了結果を保持する
        /// <c>BCMethodContext</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        /// <param name="result">業務完了結果です。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="result" /> が <c>null</c> です。
        /// </exception>
        public BCCommonDataFixHistoryMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// <para>登録、修正、削除、キャッシュリセットなどの処理対象です。</para>
        /// </summary>
        public new BECommonDataFixHistory Target
        {
            // The cast throws InvalidCastException if the base target holds another type.
            get { return (BECommonDataFixHistory)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// <para>修正の基になるバックアップです。</para>
        /// </summary>
        public new BECommonDataFixHistory Source
        {
            get { return (BECommonDataFixHistory)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// <para>検索条件です。</para>
        /// </summary>
        public new BECommonDataFixHistoryCondition Condition
        {
            get { return (BECommonDataFixHistoryCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// <para>サーバーの版数情報を保持するプロパティです。</para>
        /// </summary>
        private VersionSettings VersionSettings { get; set; }

        /// <summary>
        /// <para>現在導入しているデータ領域の版数情報を保持している<see cref="VersionSettings"/>を取得して保持する処理です。</para>
        /// </summary>
        /// <returns>取得に成功した時は<c>true</c>、<c>false</c>を返すと取引が業務エラーによって中止となります。</returns>
        public bool ReadVersionSettings()
        {
            // A successful read is kept. A failed read stays null, so the file is checked again on
            // the next call.
            if (this.VersionSettings != null) return true;

            if (TORMETO.BaseFramework.VersionSettings.Exists())
            {
                // Loaded only when the settings file exists. Otherwise the property stays null and
                // the method returns false.
                this.VersionSettings = TORMETO.BaseFramework.VersionSettings.FromFile();
            }

            return (this.VersionSettings != null);
        }

        /// <summary>
        /// <para>指定されたデータ領域の内容を条件に、一致する情報を作成してエンティティを返却します。</para>
        /// </summary>
        /// <returns>データ修復履歴情報のエンティティです。</returns>
        public BECommonDataFixHistory Create()
        {
            // Parsed before the fields are set, because a computer name in the caller id overrides
            // the session's.
            CallerIdSettings callerId = CallerIdSettings.Parse(m_Context.Session.CallerId);

            // ユーザ ID の設定（ログオン情報のユーザ ID ）
            Target.UserId = this.m_Context.LogOnUserId;

            // コンピュータ名の設定（呼出元情報に含まれていれば、そちらを優先）
            Target.ComputerName = m_Context.Session.ComputerName;
            // Example: the session names PC1 and the caller id carries ComputerName=PC2, so PC2 is
            // stored.
            if (callerId.ContainsKey("ComputerName"))
            {
                Target.ComputerName = callerId["ComputerName"];
            }

            // データ修復履歴情報を挿入
            m_DataAccess.Insert(this.m_Context.AppId, Target);
            // Target is changed in place, so the returned entity is the same instance the caller
            // passed in.
            return Target;
        }

        /// <summary>
        /// <para>指定された条件を比較して満たす情報を、利用可能なデータ領域を跨いで取得して返却します。</para>
        /// </summary>
        /// <returns>条件を満たすデータ修復履歴情報の一覧です。</returns>
        public List<BECommonDataFixHistory> FindAcrossDataArea()
        {
            // データ領域情報（利用可能なもの）
            List<string> beDataAreaNames = new List<string>();
            // Only data areas with Available status are considered.
            List<BECommonDataArea> beDataAreaList = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Available);

            IEnumerable<BECommonDataArea> filteredByName;
            // A null condition or an empty area list applies no name filter. Example: list {A, C}
            // with available areas {A, B, C} keeps A and C. Listed names that are not available
            // are ignored.
            if (this.Condition != null &&
                this.Condition.DataAreaList != null &&
                0 < this.Condition.DataAreaList.Count)
            {
                filteredByName = beDataAreaList.Where(x => this.Condition.DataAreaList.Any(y => x.Name == y));
            }
            else
            {
                filteredByName = beDataAreaList;
            }

            IEnumerable<BECommonDataArea> filteredByVersion;
            // If the flag is set but the settings file cannot be read, the version filter is
            // skipped and every area that passed the name filter is kept.
            if (this.Condition != null &&
                this.Condition.LatestDataAreaVersionOnly &&
                this.ReadVersionSettings())
            {
                string latestDataVersion = this.VersionSettings.AreaDataVersion;
                // Keeps only areas whose data version compares equal to the installed area data
                // version.
                filteredByVersion = filteredByName.Where(x => VersionSettings.Compare(x.DataVersion, latestDataVersion) == 0);
            }
            else
            {
                filteredByVersion = filteredByName;
            }

            // The deferred filters run here, once.
            beDataAreaNames.AddRange(filteredByVersion.Select(x => x.Name));

            List<BECommonDataFixHistory> beList = new List<BECommonDataFixHistory>();
            // With no areas left, an empty list is returned without any further database calls.
            if (beDataAreaNames.Any())
            {
                // データベース修復情報で、存在しているテーブルの絞込み
                string repairTableName = new Common_App_DataFixHistoryGateway().TableName;
                // Databases that lack the history table are dropped. This can leave the list
                // empty.
                beDataAreaNames = new BCDatabaseManager().ExistTableInDatabases_Internal(repairTableName, beDataAreaNames);

                // 履歴の取得
                if (beDataAreaNames.Any())
                {
                    // Condition may still be null here. It is passed as is.
                    beList = this.m_DataAccess.SelectUnions(this.m_Context.AppId, beDataAreaNames, this.Condition);
                }
            }

            return beList;
        }
    }
}
