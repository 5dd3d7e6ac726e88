/*
 * Enumeration of operation verbs, from Select to SyncCache, each carrying a Japanese text label
 * through EnumFieldText.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// Every member has an explicit number, running without gaps from 0 (Select) to 32 (SyncCache),
    /// so the numeric values stay fixed if members are reordered, and a new member needs the next
    /// free number, 33. The EnumFieldText label repeats the summary text, so both should be changed
    /// together. Some labels are broader than the member name suggests: Calc is labelled as
    /// aggregation, Exclude as truncation, SyncCache as synchronisation, and LogOn and LogOff as
    /// selecting and releasing a data area.
    /// </summary>
    public enum ExceptionVerbType
    {
        /// <summary>選択</summary>
        [EnumFieldText("選択")]
        Select = 0,
        /// <summary>挿入</summary>
        [EnumFieldText("挿入")]
        Insert = 1,
        /// <summary>更新</summary>
        [EnumFieldText("更新")]
        Update = 2,
        /// <summary>削除</summary>
        [EnumFieldText("削除")]
        Delete = 3,
        /// <summary>取得</summary>
        [EnumFieldText("取得")]
        Get = 4,
        /// <summary>検索</summary>
        [EnumFieldText("検索")]
        Find = 5,
        /// <summary>作成</summary>
        [EnumFieldText("作成")]
        Create = 6,
        /// <summary>修正</summary>
        [EnumFieldText("修正")]
        Modify = 7,
        /// <summary>消去</summary>
        [EnumFieldText("消去")]
        Erase = 8,
        /// <summary>変更</summary>
        [EnumFieldText("変更")]
        Change = 9,
        /// <summary>集計</summary>
        [EnumFieldText("集計")]
        Calc = 10,
        /// <summary>後処理</summary>
        [EnumFieldText("後処理")]
        Dispose = 11,
        /// <summary>確認</summary>
        [EnumFieldText("確認")]
        Check = 12,
        /// <summary>開始</summary>
        [EnumFieldText("開始")]
        Begin = 13,
        /// <summary>終了</summary>
        [EnumFieldText("終了")]
        End = 14,
        /// <summary>承認</summary>
        [EnumFieldText("承認")]
        Approve = 15,
        /// <summary>取消</summary>
        [EnumFieldText("取消")]
        Cancel = 16,
        /// <summary>記録</summary>
        [EnumFieldText("記録")]
        Entry = 17,
        /// <summary>切捨</summary>
        [EnumFieldText("切捨")]
        Exclude = 18,
        /// <summary>一時データベースへ書き込み</summary>
        [EnumFieldText("一時データベースへ書き込み")]
        SelectIntoTempDatabase = 19,
        /// <summary>一時データベースから読み込み</summary>
        [EnumFieldText("一時データベースから読み込み")]
        SelectTempDatabase = 20,
        /// <summary>一時データベースから削除</summary>
        [EnumFieldText("一時データベースから削除")]
        DropTempDatabase = 21,
        /// <summary>データ領域選択</summary>
        [EnumFieldText("データ領域選択")]
        LogOn = 22,
        /// <summary>データ領域選択解除</summary>
        [EnumFieldText("データ領域選択解除")]
        LogOff = 23,
        /// <summary>データ領域変更</summary>
        [EnumFieldText("データ領域変更")]
        LogOnChange = 24,
        /// <summary>排他ロック</summary>
        [EnumFieldText("排他ロック")]
        TableLockX = 25,
        /// <summary>実行</summary>
        [EnumFieldText("実行")]
        Execute = 26,
        /// <summary>転送</summary>
        [EnumFieldText("転送")]
        Transfer = 27,
        /// <summary>ロック獲得</summary>
        [EnumFieldText("ロック獲得")]
        Lock = 28,
        /// <summary>ロック開放</summary>
        [EnumFieldText("ロック開放")]
        Unlock = 29,
        /// <summary>一括修正</summary>
        [EnumFieldText("一括修正")]
        BatchModify = 30,
        /// <summary>DDL実行</summary>
        [EnumFieldText("DDL実行")]
        DDLExecute = 31,
        /// <summary>同期</summary>
        [EnumFieldText("同期")]
        SyncCache = 32,
    }
}
