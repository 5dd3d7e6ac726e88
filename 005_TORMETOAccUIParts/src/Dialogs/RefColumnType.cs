using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログのカラムタイプ
    /// </summary>
    public enum RefColumnType
    {
        /// <summary>
        /// コード
        /// </summary>
        Code,

        /// <summary>
        /// 文字列ID
        /// </summary>
        StringId,

        /// <summary>
        /// 名称
        /// </summary>
        Name,

        /// <summary>
        /// 正式名称
        /// </summary>
        FormalName,

        /// <summary>
        /// カナ
        /// </summary>
        Kana,

        /// <summary>
        /// テキスト1
        /// </summary>
        Text1,

        /// <summary>
        /// テキスト2
        /// </summary>
        Text2,

        /// <summary>
        /// テキスト3
        /// </summary>
        Text3,

        /// <summary>
        /// 日付
        /// </summary>
        Date,

        /// <summary>
        /// 列挙型
        /// </summary>
        Enum,
        // 他の版の名前
        ORDERBY_CODE = Code,
        // 他の版の名前
        Reserve = Date,
        NameColumn = Name,
        // A260 の名前（別名・別の版の値）
        EntityCode = Code,
        // N210 の名前（別名・別の版の値）
        CodeColumn = Code,
    }
}
