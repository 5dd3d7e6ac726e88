/*
 * Method context for update-program distribution records, used by BCCommonUpdateDistribution.
 * Create and Erase correct the module name before touching the data access, and Create deletes
 * before it inserts. Deploy prepares a work folder and passes the data access a file path inside
 * it. It then validates the file at that path and returns the path. Failures are reported through
 * BusinessResult with the method code plus 500 or 501, together with an empty return value. The
 * context also caches the logged-on system user for ILogOnUserFinder.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Updater;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新プログラム配布情報のメソッドコンテキストクラスです。
    /// </summary>
    internal class BCCommonUpdateDistributionMethodContext : BCMethodContext, ILogOnUserFinder
    {
        /// <summary>
        /// 更新プログラムのインストール先ディレクトリ名を取得、または設定します。
        /// </summary>
        /// <remarks>
        /// 未設定の場合は既定の更新プログラムフォルダ名を使用します。
        /// </remarks>
        internal string DeployAppDirectoryName { get; set; }
        /// <summary>
        /// 更新プログラムを操作するためのデータアクセスです。
        /// </summary>
        private readonly BPContext m_BPContext = CallContextAccessor.GetBPContext();
        /// <summary>
        /// Created per method-context instance; Find, Create, Erase and Deploy all go through it.
        /// </summary>
        private readonly DACommonUpdateDistribution m_DataAccess = DACommonFactory.Instance.CreateDACommonUpdateDistribution();

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BCCommonUpdateDistributionMethodContext()
            : base()
        {
        }

        /// <summary>
        /// 結果格納先のBusinessResultオブジェクトを指定するコンストラクタです。
        /// </summary>
        /// <param name="result"></param>
        public BCCommonUpdateDistributionMethodContext(BusinessResult result)
            : base(result)
        {
        }
        #endregion コンストラクタ
        #region プロパティ
        /// <summary>
        /// エンティティ名のプロパティです。
        /// </summary>
        public override string EntityName
        {
            get { return @"更新プログラム配布情報"; }
        }

        /// <summary>
        /// ロック名のプロパティです。
        /// </summary>
        public override string LockName
        {
            get { return ("UpdateDistribution"); }
        }

        /// <summary>
        /// 処理対象の更新プログラムを操作するために使われるプロパティです。
        /// </summary>
        public BECommonUpdateDistribution Target
        {
            // The typed accessors cast the base properties, so a base value of another entity type
            // throws InvalidCastException on read.
            get { return (BECommonUpdateDistribution)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// 処理起点の更新プログラムを操作するために使われるプロパティです。
        /// </summary>
        public BECommonUpdateDistribution Source
        {
            get { return (BECommonUpdateDistribution)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// 更新プログラムの検索条件を操作するために使われるプロパティです。
        /// </summary>
        public BECommonUpdateDistributionCondition Condition
        {
            get { return (BECommonUpdateDistributionCondition)base.Condition; }
            set { base.Condition = value; }
        }

        #endregion プロパティ
        #region メソッド

        /// <summary>
        /// 指定した更新プログラムを検索条件とする更新プログラムを取得します。
        /// </summary>
        /// <returns>更新プログラム配布情報配列</returns>
        public List<BECommonUpdateDistribution> Find()
        {
            //更新プログラムを検索する
            return m_DataAccess.Select(Condition);
        }

        /// <summary>
        /// 指定した更新プログラムを登録します。
        /// パッケージが登録されていない場合はパッケージの登録のみ行います。
        /// </summary>
        public BECommonUpdateDistribution Create()
        {
            // The module name is corrected first, so both the delete and the insert see the
            // corrected value.
            Target.CorrectModuleName();
            m_DataAccess.Delete(Target); // firstRevision以外を削除。DELETE文でエラーは発生しない。レコードにロックがかかるのを防ぐ
            // Package info is set after the delete and before the insert, so the inserted data
            // carries it.
            Target.SetPackageInfo();
            m_DataAccess.Insert(Target);
            // Returns the Target instance itself, now modified, rather than a value read back from
            // the database.
            return Target;
        }

        /// <summary>
        /// 指定した更新プログラムを削除します。
        /// </summary>
        /// <returns>戻り値が0の場合、該当モジュールがない（通常とは異なる）</returns>
        public int Erase()
        {
            // Returns the data access's delete count unchanged; 0 is not treated as an error here.
            Target.CorrectModuleName();
            return m_DataAccess.Delete(Target);
        }

        /// <summary>
        /// 指定した更新プログラムのパックファイルを展開します。
        /// </summary>
        public string Deploy()
        {
            // Assigned inside the lambda, and stays empty if the work-folder step fails.
            string programFilePath = string.Empty;

            // 作業フォルダを作成する
            try
            {
                // The folder work runs inside an aggregating wrapper. Only TormetoFileIOException
                // is caught below, and other exceptions propagate.
                Tool.ActionWithAggregatedException(() =>
                {
                    // 更新プログラムフォルダを取得する
                    string folderName = m_BPContext.AppId + @"\" + UpdaterIntegrator.GetUpdaterFolderName();
                    // A non-empty DeployAppDirectoryName replaces the whole default
                    // AppId-plus-updater-folder name, not just its last part.
                    if (!string.IsNullOrEmpty(DeployAppDirectoryName))
                    {
                        folderName = DeployAppDirectoryName;
                    }
                    string deployDirPath = Tool.GetWorkDirectory(folderName, true);

                    // 作業フォルダ直下は掃除しておく
                    Tool.DeleteDirectoryFiles(deployDirPath, Target.ToZipFileName(), false);

                    // 展開した更新プログラムパッケージファイルの保存先ファイル名
                    programFilePath = Path.Combine(deployDirPath, Target.ToZipFileName());
                });
            }
            catch (TormetoFileIOException ex)
            {
                //エラーを登録してメソッドを終了する
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                // Example: when called from the component's Deploy, MethodCode is BCUPD300, so the
                // code becomes BCUPD300500. The exception text follows on a new line.
                this.BusinessResult.ErrorMessage = "更新プログラムを展開する作業フォルダの作成に失敗しました。"
                    + Environment.NewLine + ex.Message;

                return string.Empty;    //このメソッドから抜ける
            }

            // Corrected after the folder setup and before the data-access call, so the Module
            // passed below is the corrected one.
            Target.CorrectModuleName();

            //[データアクセス]を実行する
            m_DataAccess.Deploy(Target.AppId
                , Target.AppAlias
                , Target.Module
                , Target.InstallMode
                , Target.UpdateProgramType
                , programFilePath);

            //ファイル存在判定
            if (!Target.ValidatePackageFile(programFilePath))
            {
                //文字列にエラーコードをセットする
                this.BusinessResult.ErrorCode = this.MethodCode + "501";
                // The code is the method code plus 501, for example BCUPD300501. Only
                // ValidatePackageFile decides whether the file written to programFilePath counts
                // as deployed.
                this.BusinessResult.ErrorMessage = @"'" + Target.AppName + @"' の更新プログラムが正常に展開されませんでした。";
                return string.Empty;
            }

            // On success, returns the work directory combined with Target.ToZipFileName().
            return programFilePath;
        }
        #endregion メソッド

        #region ログオンユーザーログオン処理
        /// <summary>
        /// アプリケーションへログオン時にログオンしているシステムユーザーを属性として保持します。
        /// </summary>
        public BECommonSystemUser LogOnUser { get; set; }
        /// <summary>
        /// システムユーザーに関する属性を取得します。
        /// </summary>
        /// <returns>true：属性が設定されている / false：属性が設定されていない</returns>
        public bool RetrieveLogOnUser()
        {
            //既に取得済みなら
            if (this.LogOnUser != null)
            {
                // Cached after the first successful lookup. A null lookup result is not cached, so
                // later calls query again.
                return true;
            }

            //取得する
            this.LogOnUser
                = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();
            return (this.LogOnUser != null);
        }
        #endregion

    }
}
