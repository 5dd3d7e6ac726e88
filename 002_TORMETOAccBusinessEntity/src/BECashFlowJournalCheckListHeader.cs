/*
 * Describes the journal header that a cash-flow check-list detail row points to: slip date, number
 * and class, who entered it and how, reserve fields and update time, each marked with
 * ToStringParameter. It also supplies a shared Empty instance, which
 * BECashFlowJournalCheckListDetailExtension.Join assigns when a row's header id has no match.
 * IsNullOrEmpty tests for either that instance or null. Validation, copy and clone members only
 * delegate to the base class or return fixed results.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Business Entity Auto Code Template
    ///   BECashFlowJournalCheckListHeader
    /// <seealso cref="BECashFlowJournalCheckListDetail"/>
    /// </summary>
    [Serializable]
    public class BECashFlowJournalCheckListHeader : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ -------------------------------------------------

        /// <summary>
        /// 伝票ヘッダID
        /// </summary>
        [ToStringParameter]
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// システム管理ID
        /// </summary>
        [ToStringParameter]
        public int MgrId { get; set; }

        /// <summary>
        /// 伝票日付
        /// </summary>
        [ToStringParameter]
        public IntDate Date { get; set; }

        /// <summary>
        /// 伝票番号
        /// </summary>
        [ToStringParameter]
        public int Number { get; set; }

        /// <summary>
        /// 伝票区分
        /// </summary>
        [ToStringParameter]
        public JournalClass JournalClass { get; set; }

        /// <summary>
        /// 入力日時
        /// </summary>
        [ToStringParameter]
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 入力担当者ID
        /// </summary>
        [ToStringParameter]
        public int InputAreaUserId { get; set; }

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        [ToStringParameter]
        public InputProgramClass InputProgramClass { get; set; }

        /// <summary>
        /// 入力方法
        /// </summary>
        [ToStringParameter]
        public JournalInputMode InputMode { get; set; }

        /// <summary>
        /// 入力モジュール名
        /// </summary>
        [ToStringParameter]
        public String InputModuleName { get; set; }

        /// <summary>
        /// 予備フィールド1
        /// </summary>
        [ToStringParameter]
        public Int32 Reserve1 { get; set; }

        /// <summary>
        /// 予備フィールド2
        /// </summary>
        [ToStringParameter]
        public Int32 Reserve2 { get; set; }

        /// <summary>
        /// 予備フィールド3
        /// </summary>
        [ToStringParameter]
        public Int32 Reserve3 { get; set; }

        /// <summary>
        /// 予備金額フィールド1
        /// </summary>
        [ToStringParameter]
        public Decimal ReserveMoney1 { get; set; }

        /// <summary>
        /// 予備金額フィールド2
        /// </summary>
        [ToStringParameter]
        public Decimal ReserveMoney2 { get; set; }

        /// <summary>
        /// 予備金額フィールド3
        /// </summary>
        [ToStringParameter]
        public Decimal ReserveMoney3 { get; set; }

        /// <summary>
        /// 予備文字列フィールド1
        /// </summary>
        [ToStringParameter]
        public String ReserveString1 { get; set; }

        /// <summary>
        /// 予備文字列フィールド2
        /// </summary>
        [ToStringParameter]
        public String ReserveString2 { get; set; }

        /// <summary>
        /// 予備文字列フィールド3
        /// </summary>
        [ToStringParameter]
        public String ReserveString3 { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        [ToStringParameter]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Holds an object reference rather than a scalar, unlike the other header fields, and is
        /// also included through ToStringParameter.
        /// </summary>
        [ToStringParameter]
        public BEAreaUser InputAreaUser { get; set; }

        #endregion

        #region プロパティ -------------------------------------------------

        #endregion

        #region 妥当性チェック ---------------------------------------------

        /// <summary>
        /// 入力値の妥当性をチェックし、結果を返します。
        /// </summary>
        /// <returns>チェック結果を戻します。</returns>
        /// <remarks>
        /// エラーメッセージはウォーニングメッセージを含む場合があります。
        /// </remarks>
        public string GetInvalidMessage()
        {

            // Returns an empty string whatever the field values are.
            return string.Empty;
        }

        /// <summary>
        /// このオブジェクトが持つデータが正常か検証を行います。
        /// </summary>
        /// <returns>検証OKならtrue、検証NGならfalseを返す。</returns>
        public bool Validate()
        {
            // result is never changed, so every header validates as true.
            var result = true;

            return result;
        }

        #endregion

        #region シリアライズ -----------------------------------------------
            #region シリアライズ指定プロパティ（ToStringParameter属性指定プロパティ）


            #endregion シリアライズ指定プロパティ
        #endregion

        #region 参照 -------------------------------------------------------


        #region BaseEntityで自動処理されるのでフレームクラスのみ--------------
        #endregion

        #region カスタマイズ版マスタクラスの参照内容をコピーする場合-------------
        #endregion

        #endregion

        #region ディープコピー ---------------------------------------------

        /// <summary>
        /// オブジェクト内容を指定オブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">複製場所</param>
        public void CopyTo(BECashFlowJournalCheckListHeader obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身の同じ型のオブジェクトを新たに作成してその中に
        /// メンバーの値を複製したインスタンスを返す
        /// </summary>
        public new BECashFlowJournalCheckListHeader Clone()
        {
            // Throws InvalidCastException unless base.Clone returns an instance of this type or a
            // subclass.
            return (BECashFlowJournalCheckListHeader)base.Clone();
        }

        #endregion ディープコピー

        #region コンストラクタ ---------------------------------------------

        // デフォルトコンストラクタを使用しているので定義なし

        #endregion コンストラクタ

        #region  ToString ----------------------

        #endregion

        internal static new readonly BECashFlowJournalCheckListHeader Empty = new BECashFlowJournalCheckListHeader();


        /// <summary>
        /// A header counts as empty when it is null or when == matches it to the shared Empty
        /// instance. Join hands out that very instance for unmatched ids, so those rows test as
        /// empty. A separately constructed blank header matches only if == for these types compares
        /// more than references.
        /// </summary>
        public static bool IsNullOrEmpty(BECashFlowJournalCheckListHeader beHead)
        {
            return beHead == null || beHead == Empty;
        }
    }
}
