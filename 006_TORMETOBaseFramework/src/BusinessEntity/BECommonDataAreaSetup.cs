/*
 * Bundles the settings for creating one data area: the BECommonDataArea to create, the table and
 * initial-data catalog files, and flags that choose empty creation, status keeping and add-in data
 * handling. Of its strings, only ComputerName is length-checked.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域を作るときの指定です。
    /// </summary>
    [Serializable]
    public class BECommonDataAreaSetup : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>アプリケーション {0} のデータ領域のテーブルの目録ファイル（アプリケーションのスクリプトのディレクトリ config/{0} からの相対パス）。</summary>
        public const string TableCatalogFileNameFormat = "DataArea.catalog";

        /// <summary>アプリケーション {0} のデータ領域の初期データ（管理者の処理レベルなど）の目録ファイル（config/{0} からの相対パス）。</summary>
        public const string InitialDataCatalogFileNameFormat = "DataAreaInitialData.catalog";

        /// <summary>作るデータ領域。</summary>
        public BECommonDataArea DataArea { get; set; }

        /// <summary>テーブルだけを作り、初期データを入れないとき true。</summary>
        public bool EmptyArea { get; set; }

        /// <summary>テーブルの目録ファイル。</summary>
        public string TableCatalogFile { get; set; }

        /// <summary>初期データの目録ファイル。</summary>
        public string InitialDataCatalogFile { get; set; }

        /// <summary>作成後もデータ領域の状態を変えないとき true。</summary>
        public bool KeepDataAreaStatus { get; set; }

        /// <summary>アドインのデータを変換するとき true。</summary>
        public bool AddinDataConvert { get; set; }

        /// <summary>アドインのデータだけの領域のとき true。</summary>
        public bool AddinDataOnlyArea { get; set; }

        /// <summary>作成を実行するコンピューター。</summary>
        public string ComputerName { get; set; }
        public string ConvertTriggerDataArea { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // ComputerName may be up to 63 characters. A null ComputerName passes, so this check
            // does not require the value to be set.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
