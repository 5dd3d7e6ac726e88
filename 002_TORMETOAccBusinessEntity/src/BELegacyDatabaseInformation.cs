/*
 * Carries the description of one legacy database: its physical name, a code, a name and its kana,
 * a start and end date, a number, a data version and a backup date. Every property is marked
 * ToStringParameter. The class has no logic of its own.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 旧旧前年サービスの旧DB情報を表すBusinessEntity
    /// </summary>
    public class BELegacyDatabaseInformation : BusinessEntityBase
    {
        #region フィールド
        //なし
        #endregion //フィールド

        #region プロパティ
        /// <summary>
        /// 旧旧前年データベース物理名
        /// </summary>
        [ToStringParameter]
        public string DatabaseName
        {
            // No defaults are assigned, so DatabaseName and the other string properties are null
            // until a caller sets them.
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年区分コード(旧R3データベースは現行区分コード設定による)
        /// </summary>
        [ToStringParameter]
        public string Code
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年区分名(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年区分名カナ(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public string Kana
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年集計開始年月日(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public IntDate StartDate
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年集計終了年月日(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public IntDate EndDate
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年区分番号(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public short Number
        {
            // Number and DataVersion are short values and read as 0 when never assigned.
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年データバージョン(旧R3データベースは区分なし)
        /// </summary>
        [ToStringParameter]
        public short DataVersion
        {
            get;
            set;
        }
        /// <summary>
        /// 旧旧前年データ退避区画バックアップ作成日時
        /// </summary>
        [ToStringParameter]
        public DateTime BackupDate
        {
            // DateTime is a value type, so an unassigned BackupDate holds DateTime.MinValue rather
            // than null.
            get;
            set;
        }
        #endregion //プロパティ

        #region コンストラクタ・デストラクタ
        //なし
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
    }
}
