/*
 * Helper that creates a database area by name and runs catalog script files against it through an
 * IBCDatabaseManager. The constructor validates and stores the area name and manager. CreateArea
 * creates the area only if it does not exist yet, and CreateByCatalog executes a catalog file
 * against that area. Errors reported by the manager become TormetoBusinessException with codes 426
 * and 427, carrying the manager's result as InnerResult.
 */
using System;
using System.IO;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データベース領域を（スクリプトファイルから）作成する際に使用するヘルパークラスです。
    /// </summary>
    /// <remarks>
    /// カタログスクリプトファイルとデータ・生成データスクリプトファイルの読み込み・構文分析・実行を行います。
    /// </remarks>
    internal class ScriptingAreaCreator
    {
        /// <summary>
        /// 作成するデータベース領域の名前を取得します。
        /// </summary>
        public string AreaName { get; }

        /// <summary>
        /// データベース領域管理を追加するために参照されます。
        /// </summary>
        private IBCDatabaseManager BCDatabaseManager { get; }

        /// <summary>
        /// データベース領域を作成するためのインスタンスを新規作成します。
        /// </summary>
        /// <param name="areaName">作成するデータベース領域の名前を指定します。</param>
        public ScriptingAreaCreator(string areaName)
            : this(areaName, BCCommonFactory.Instance.CreateBCDatabaseManager())
        {
        }

        /// <summary>
        /// データベース領域を作成するためのインスタンスを新規作成します。
        /// </summary>
        /// <param name="areaName">作成するデータベース領域の名前を指定します。</param>
        /// <param name="bcDatabaseManager">データベース領域アクセスのためのインスタンスを指定します。</param>
        public ScriptingAreaCreator(string areaName, IBCDatabaseManager bcDatabaseManager)
        {
            // An empty name is rejected with ArgumentNullException, just like null.
            if (string.IsNullOrEmpty(areaName))
            {
                throw new ArgumentNullException(nameof(areaName));
            }
            // The two-argument constructor lets callers supply the manager; the one-argument form
            // gets it from BCCommonFactory.
            if (bcDatabaseManager == null)
            {
                throw new ArgumentNullException(nameof(bcDatabaseManager));
            }

            AreaName = areaName;
            BCDatabaseManager = bcDatabaseManager;
        }

        /// <summary>
        /// データベース領域を新規作成します。
        /// </summary>
        /// <remarks>
        /// 指定名称のデータベース領域が既に存在している場合、新規作成は行わず正常終了となります。
        /// </remarks>
        public void CreateArea()
        {
            // An existing area returns without error, so calling this twice creates the area once.
            if (BCDatabaseManager.ExistDatabase_Internal(AreaName))
            {
                return; //指定のデータベース領域が存在する場合正常終了
            }

            BEDatabase beDatabase = new BEDatabase
            {
                Name = AreaName
            };
            // Only Name is set on the entity passed to the manager.
            BusinessResult result = BCDatabaseManager.CreateDatabase_Internal(beDatabase);
            if (result.Status == BusinessStatus.Error)
            {
                // Error 426 wraps the manager's failed result so its details stay reachable
                // through InnerResult.
                throw new TormetoBusinessException(
                    new BusinessResult
                    {
                        ErrorCode = "426",
                        ErrorMessage = $"データベース領域 '{AreaName}' の作成に失敗しました。",
                        InnerResult = result
                    }
                );
            }
        }

        /// <summary>
        /// カタログファイルを処理して領域を作成します。
        /// </summary>
        /// <param name="catalogPath">カタログファイルのパスを指定します。</param>
        /// <param name="oldDataVersion">書き換え前のデータバージョンを指定します。</param>
        /// <param name="newDataVersion">書き換え後のデータバージョンを指定します。</param>
        public void CreateByCatalog(string catalogPath, string oldDataVersion = null, string newDataVersion = null)
        {
            if (string.IsNullOrEmpty(catalogPath))
            {
                throw new ArgumentNullException(nameof(catalogPath));
            }
            // Checked here so a missing file fails with FileNotFoundException before the manager
            // is called.
            if (!File.Exists(catalogPath))
            {
                throw new FileNotFoundException($"指定されたカタログファイル '{catalogPath}' が見つかりません。");
            }

            // The optional old and new data versions default to null and are passed through
            // unchanged.
            BusinessResult result = BCDatabaseManager.ExecuteScriptFiles_Internal(AreaName, catalogPath, oldDataVersion, newDataVersion);
            if (result.Status == BusinessStatus.Error)
            {
                throw new TormetoBusinessException(
                    new BusinessResult
                    {
                        ErrorCode = "427",
                        ErrorMessage = $"データベース領域 '{AreaName}' に対するカタログファイル '{catalogPath}' の実行に失敗しました。",
                        InnerResult = result
                    }
                );
            }
        }

    }
}
