/*
 * Returns lists of legacy database information, grouped into seven buckets: five Koeki lists and
 * two Syahuku version lists. The constructor creates every list empty, so a result with no
 * matching databases still holds seven empty lists rather than nulls.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 旧旧前年DB情報取得処理の戻り値を表すビジネスリザルトクラス
    /// </summary>
    [Serializable]
    public class BILegacyDatabasesResult : BusinessResult
    {
        #region フィールド
        //なし
        #endregion //フィールド

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BILegacyDatabasesResult()
        {
            // Creating all seven lists here lets callers add to them or enumerate them without
            // null checks. Because the setters are public, a caller can still replace a list
            // later.
            this.Koeki9 = new List<BELegacyDatabaseInformation>();
            this.Koeki10 = new List<BELegacyDatabaseInformation>();
            this.Koeki11 = new List<BELegacyDatabaseInformation>();
            this.Koeki12 = new List<BELegacyDatabaseInformation>();
            this.Koeki62 = new List<BELegacyDatabaseInformation>();
            // The two Syahuku lists are initialized the same way as the Koeki lists.
            this.SyahukuV4 = new List<BELegacyDatabaseInformation>();
            this.SyahukuV5 = new List<BELegacyDatabaseInformation>();
        }
        #endregion //コンストラクタ・デストラクタ

        #region パブリックメソッド
        //なし
        #endregion //パブリックメソッド

        #region プロテクテッドメソッド
        //なし
        #endregion //プロテクテッドメソッド

        #region プライベートメソッド
        //なし
        #endregion //プライベートメソッド

        #region プロパティ
        /// <summary>
        /// 公益削除済みの旧旧前年DBのリストを取得する
        /// </summary>
        public List<BELegacyDatabaseInformation> Koeki9 { get; set; }

        /// <summary>
        /// 公益削除済みの旧旧前年DBのリストを取得する
        /// </summary>
        public List<BELegacyDatabaseInformation> Koeki10 { get; set; }

        /// <summary>
        /// 公益削除済みの旧旧前年DBのリストを取得する
        /// </summary>
        public List<BELegacyDatabaseInformation> Koeki11 { get; set; }

        /// <summary>
        /// 公益削除済みの旧旧前年DBのリストを取得する
        /// </summary>
        public List<BELegacyDatabaseInformation> Koeki12 { get; set; }

        /// <summary>
        /// 公益削除済みの旧旧前年DBのリストを取得する
        /// </summary>
        public List<BELegacyDatabaseInformation> Koeki62 { get; set; }

        /// <summary>
        /// 社福削除済みの旧旧前年DBのリストを取得する（Ver.4）
        /// </summary>
        public List<BELegacyDatabaseInformation> SyahukuV4 { get; set; }

        /// <summary>
        /// 社福削除済みの旧旧前年DBのリストを取得する（Ver.5）
        /// </summary>
        public List<BELegacyDatabaseInformation> SyahukuV5 { get; set; }

        #endregion //プロパティ

    }
}
