using System;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 仕訳入力の参照・入力設定です（利用者ごとにプロファイルへ保存される）。
    /// </summary>
    [Serializable]
    public class RefAndInputSetting
    {
        /// <summary>勘定科目の参照ダイアログを自動表示する</summary>
        public bool IsKmkRefDialogShowAuto { get; set; }

        /// <summary>補助科目の参照ダイアログを自動表示する</summary>
        public bool IsHojoRefDialogShowAuto { get; set; }

        /// <summary>中科目の参照ダイアログを自動表示する</summary>
        public bool IsCyuKmkRefDialogShowAuto { get; set; }

        /// <summary>小科目の参照ダイアログを自動表示する</summary>
        public bool IsShoKmkRefDialogShowAuto { get; set; }

        /// <summary>部門の参照ダイアログを自動表示する</summary>
        public bool IsBuRefDialogShowAuto { get; set; }

        /// <summary>税区分の参照ダイアログを自動表示する</summary>
        public bool IsTaxClassRefDialogShowAuto { get; set; }

        /// <summary>摘要の参照ダイアログを自動表示する</summary>
        public bool IsRemRefDialogShowAuto { get; set; }

        /// <summary>自動仕訳の参照ダイアログを自動表示する</summary>
        public bool IsAutoRefDialogShowAuto { get; set; }

        /// <summary>会計区分の参照ダイアログを自動表示する</summary>
        public bool IsMgrRefDialogShowAuto { get; set; }

        /// <summary>税区分の入力を飛ばす</summary>
        public bool IsSkipTaxClass { get; set; }

        /// <summary>税区分を飛ばすのは前へ進むときだけ</summary>
        public bool OnlyForwardSkipTaxClass { get; set; }

        /// <summary>摘要をコードで入力する</summary>
        public bool IsInputRemByCode { get; set; }

        /// <summary>相手部門に部門を複写する</summary>
        public bool IsMatchBuCopy { get; set; }

        /// <summary>番号の入力を飛ばす</summary>
        public bool IsSkipNumbers { get; set; }

        /// <summary>残高ジャンプを使う</summary>
        public bool IsUseBalanceJump { get; set; }

        /// <summary>摘要を複写する</summary>
        public bool IsRemCopy { get; set; }

        /// <summary>内部取引を自動設定する</summary>
        public bool IsAutoInTran { get; set; }

        /// <summary>税額を修正できる</summary>
        public bool CanEditTaxMoney { get; set; }

        /// <summary>日付の初期値を今日にする</summary>
        public bool IsDefaultDateToday { get; set; }

        /// <summary>他モジュールのメッセージを抑止する</summary>
        public bool SuppressionOtherModulesMessage { get; set; }

        /// <summary>フセンの初期値（フセンID）</summary>
        public int InitLabel { get; set; }

        /// <summary>部門の初期値（部門ID）</summary>
        public int DefaultBuId { get; set; }
    }
}
