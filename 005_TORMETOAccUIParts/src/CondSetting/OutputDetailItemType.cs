/*
 * Lists the output-detail options, with a Japanese display label attached to each member through
 * EnumFieldText. No member has an explicit value, so each one's number comes from its position.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public enum OutputDetailItemType
    {
        /// <summary>
        /// IsCompanyName is 0 and each later member adds 1; its label asks for the company name to
        /// be printed.
        /// </summary>
        [EnumFieldText("会社名を出力する")]
        IsCompanyName,
        [EnumFieldText("ページ番号を出力する")]
        IsPageNum,
        [EnumFieldText("印刷日付を出力する")]
        IsOutputDate,
        [EnumFieldText("印刷者情報を出力する")]
        IsOutputUser,
        /// <summary>
        /// IsCollect is 4; its label asks that journal entries with the same date and slip number
        /// be combined.
        /// </summary>
        [EnumFieldText("同一日付・同一伝番の仕訳をまとめる")]
        IsCollect,
        [EnumFieldText("入力日付を出力する")]
        IsInputDate,
        [EnumFieldText("フセンを出力する")]
        IsLabel,
        [EnumFieldText("入力担当者を出力する")]
        IsInputUser,
        /// <summary>
        /// IsOutput0Yen is 8; its label asks that accounts with a zero-yen amount be printed as
        /// well.
        /// </summary>
        [EnumFieldText("０円の科目も出力する")]
        IsOutput0Yen,
        [EnumFieldText("摘要を省略して出力する")]
        IsOmitRem,
        [EnumFieldText("補助を省略して出力する")]
        IsOmitHojo,
        [EnumFieldText("金種表を出力する")]
        IsMoneyList,
        [EnumFieldText("総合計を出力する")]
        IsTotal,
        [EnumFieldText("合計行を出力する")]
        IsTotalLine,
        [EnumFieldText("伝票枚数を出力する")]
        IsJournalCount,
        [EnumFieldText("月ごとに改ページする")]
        IsChangingPageByMonthly,
        [EnumFieldText("科目ごとに改ページする")]
        IsChangingPageByKmk,
        [EnumFieldText("科目を省略して出力する")]
        IsOmitKmk,
        [EnumFieldText("項目名を出力する")]
        IsTitle,
        [EnumFieldText("バージョンを出力する")]
        IsVersion,
        [EnumFieldText("承認印を出力する")]
        IsApprove,
        [EnumFieldText("エラー行を出力する")]
        IsError,
        [EnumFieldText("比率を出力する")]
        IsRatio,
        /// <summary>
        /// IsCollectedPage is 23; its label asks that the output go into a single file.
        /// </summary>
        [EnumFieldText("１つのファイルで出力する")]
        IsCollectedPage,
         /// <summary>
         /// IsBSReferenceDate, the 25th member, is 24; its label asks that the balance sheet be
         /// output as of the reference date.
         /// </summary>
         [EnumFieldText("貸借対照表は基準日で出力する")]
        IsBSReferenceDate
    }

}
