using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// バックグラウンドの登録に失敗した伝票を、仕訳の画面をもう一度起動して直させるために渡します。
    /// </summary>
    [Serializable]
    public class KickInfoJournalError
    {
        /// <summary>登録前の（読み込んだ）伝票</summary>
        public BEInputSlip SelectedInputSlip { get; set; }

        /// <summary>登録に失敗した入力中の伝票</summary>
        public BEInputSlip ErrorInputSlip { get; set; }

        /// <summary>登録の結果（エラー）</summary>
        public BusinessResult ErrorResult { get; set; }

        /// <summary>伝票の排他ロック</summary>
        public BEExclusiveRecord JournalLockRecord { get; set; }

        /// <summary>定型仕訳の排他ロック</summary>
        public BEExclusiveRecord ReserveLockRecord { get; set; }

        /// <summary>変更した証憑</summary>
        public List<DocumentItem> ModifiedDocumentItemList { get; set; }

        /// <summary>伝票に付けた証憑（仕訳の画面の証憑の一覧）</summary>
        public object JournalEDocItems { get; set; }
    }
}
