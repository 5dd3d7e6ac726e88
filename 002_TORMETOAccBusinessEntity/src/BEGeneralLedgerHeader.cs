using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region タイムテーブル「総勘定元帳ヘッダ」を定義しているクラスです。
    /// <summary>
    /// タイムテーブル「総勘定元帳ヘッダ」を定義しているクラスです。
    /// </summary>
    [Serializable]
    public class BEGeneralLedgerHeader : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 不正な値を含む入力値の説明を取得します。
        /// </summary>
        /// <returns>説明</returns>
        public String GetInvalidMessage()
        {
            // Always empty, because Validate never finds an error.
            return String.Empty;
        }

        /// <summary>
        /// エンティティの全プロパティ値を評価します。
        /// </summary>
        /// <returns>評価の結果</returns>
        public Boolean Validate()
        {
            // Always valid; this header carries no property rules.
            return true;
        }
        #endregion

        #region メソッドの定義

        /// <summary>
        /// プロパティ値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンスです。</param>
        public void CopyTo(BEGeneralLedgerHeader obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        new public BEGeneralLedgerHeader Clone()
        {
            // The cast holds because base.Clone copies this instance's own runtime type.
            return (BEGeneralLedgerHeader)base.Clone();
        }
        #endregion

        #region プロパティの定義

        /// <summary>
        /// 仕訳ＩＤを取得／設定します。
        /// </summary>
        public Int32 JournalHeaderId { set; get; }

        /// <summary>
        /// 発生日を取得／設定します。
        /// </summary>
        /// <remarks>データベースからは、長整型で取得されます。</remarks>
        public IntDate Date { set; get; }

        /// <summary>
        /// 伝票番号を取得／設定します。
        /// </summary>
        public Int32 Number { set; get; }

        /// <summary>
        /// 票区分を取得／設定します。
        /// </summary>
        public JournalClass JournalClass { set; get; }

        /// <summary>
        /// 伝票状態を取得／設定します。
        /// </summary>
        public JournalState State { set; get; }

        /// <summary>
        /// 入力日時を取得／設定します。
        /// </summary>
        public DateTime InputDateTime { set; get; }

        /// <summary>
        /// 削除日時を取得／設定します。
        /// </summary>
        public DateTime DeleteDateTime { set; get; }

        /// <summary>
        /// 入力プロ区分を取得／設定します。
        /// </summary>
        public InputProgramClass InputProgramClass { set; get; }

        /// <summary>
        /// 入力モードを取得／設定します。
        /// </summary>
        public JournalInputMode InputMode { set; get; }

        /// <summary>
        /// 入力モジュール名を取得／設定します。
        /// </summary>
        public String InputModuleName { set; get; }

        /// <summary>
        /// 随意データ１を取得／設定します。
        /// </summary>
        public Int32 Reserve1 { set; get; }

        /// <summary>
        /// 随意データ２を取得／設定します。
        /// </summary>
        public Int32 Reserve2 { set; get; }

        /// <summary>
        /// 随意データ３を取得／設定します。
        /// </summary>
        public Int32 Reserve3 { set; get; }

        /// <summary>
        /// 随意金額１を取得／設定します。
        /// </summary>
        public Decimal ReserveMoney1 { set; get; }

        /// <summary>
        /// 随意金額２を取得／設定します。
        /// </summary>
        public Decimal ReserveMoney2 { set; get; }

        /// <summary>
        /// 随意金額３を取得／設定します。
        /// </summary>
        public Decimal ReserveMoney3 { set; get; }

        /// <summary>
        /// 随意文字列１を取得／設定します。
        /// </summary>
        public String ReserveString1 { set; get; }

        /// <summary>
        /// 随意文字列２を取得／設定します。
        /// </summary>
        public String ReserveString2 { set; get; }

        /// <summary>
        /// 随意文字列３を取得／設定します。
        /// </summary>
        public String ReserveString3 { set; get; }

        /// <summary>
        /// 更新日時を取得／設定します。
        /// </summary>
        public DateTime UpdateTime { set; get; }

        /// <summary>
        /// 前期データを取得／設定します。
        /// </summary>
        public Boolean Previous { set; get; }

        /// <summary>
        /// 総勘定元帳データ獲得元を取得／設定します。
        /// </summary>
        public GeneralLedgerSourceType SourceType { set; get; }
        #endregion

    }
    #endregion
}
