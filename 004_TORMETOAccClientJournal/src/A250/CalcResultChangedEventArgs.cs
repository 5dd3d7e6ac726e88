/*
 * Carries the result of a journal calculation to event handlers: the calculated slip list, the
 * total detail-line count and the row index from before the search. The constructor fixes the
 * first three values, while IsSort stays settable so the raiser can set it after construction.
 */
using TORMETO.Acc.BusinessEntity;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 計算結果変更イベント
    /// </summary>
    public class CalcResultChangedEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="calcedInputSlip">算出した引数の仕訳情報の伝票データ</param>
        /// <param name="prevFindTopIndex">検索前行インデックス</param>
        /// <param name="allDetailCount">明細行数</param>
        public CalcResultChangedEventArgs(
            List<BEInputSlip> calcedInputSlip, int prevFindTopIndex, int allDetailCount)
        {
            // The list reference is stored as passed, so the handler and the raiser share one list
            // instance. IsSort is not set here and stays false until someone assigns it.
            CalcedInputSlip = calcedInputSlip;
            AllDetailCount = allDetailCount;
            PrevFindTopIndex = prevFindTopIndex;
        }

        //内部ですべてもつ
        /// <summary>算出した引数の仕訳情報の伝票データ</summary>
        public List<BEInputSlip> CalcedInputSlip { get; private set; }
        /// <summary>全明細行数</summary>
        public int AllDetailCount { get; private set; }
        /// <summary>算出前行ID</summary>
        public int PrevFindTopIndex { get; private set; }
        /// <summary>
        /// 算出後にソートするかどうか
        /// ・検索結果変更ならする
        /// ・明細行編集中なら、していない
        /// </summary>
        public bool IsSort { get; set; }
    }
}
