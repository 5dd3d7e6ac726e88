using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力情報を構成する複合的な列挙体
    /// </summary>
    /// <remarks>
    /// そのままJPalのStyle属性に投入できる
    /// この列挙値を変更する場合は、NpcReportItemに実装したIntegrateYoshikiメソッドを見直して
    /// それでも問題なければ、呼出し元で使われているフラグの値を確認して、修正してください
    /// </remarks>
    [Flags]
    public enum OutputInfoFlags
    {
        /// <summary> なし </summary>
        None = 0,
        /// <summary> 科目コード </summary>
        DetailsStyleCode = 1,   //Style: CODE_ON           pubStyleCD = 1
        /// <summary> 科目名称 </summary>
        DetailsStyleName = 2,   //Style: CODE_OFF          pubStyleCD = 0
        /// <summary> 5列 </summary>
        FiveColumn = 2097152,   //  pubStyleCD = &H200000&
        /// <summary> 6列 </summary>
        SixColumn = 32,         //Style : YOSHIKI_6Col     pubStyleCD = 3
        /// <summary> 7列 </summary>
        SevenColumn = 4194304,  //  pubStyleCD = &H400000
        /// <summary> 2行 </summary>
        TwoLine = 128,          //Style : YOSHIKI_2行式    pubStyleCD = 7
        /// <summary> 3行 </summary>
        ThreeLine = 256,        //Style : YOSHIKI_3行式    pubStyleCD = 8
        /// <summary> 4行 </summary>
        FourLine = 134217728,   //Style : YOSHIKI_4行式
        /// <summary> 横並び </summary>
        Horizontal = 1024,      //Style: YOSHIKI_横並び   pubStyleCD = 10
        /// <summary> 横並び(回覧) </summary>
        Horizontal_2 = 131072,  //  pubStyleCD = 131072
        /// <summary> 横並び(罫線なし)  </summary>
        NoRuledLine = 2048,     //Style: YOSHIKI_横並び(罫線なし)  pubStyleCD = 11
        /// <summary> 所在地 </summary>
        Location = 8192,
        /// <summary> 回覧 </summary>
        History = 65536,
        /// <summary> 非比率 </summary>
        NoRatio = 262144,       //  pubStyleCD = 262144
        /// <summary> 12区分 </summary>
        Grid12 = 1048576,
        /// <summary> 公益20 </summary>
        Psc20 = 2097152,
        /// <summary> 公益62 </summary>
        Psc62 = 4194304,        //  pubStyleCD = &H400000&
        /// <summary> 社福23 </summary>
        Ssc = 1048576,          //  pubStyleCD = &H100000&
        /// <summary> 承認者印欄</summary>
        ApprovalColumnPrint = 16777216, // pubStyleCD = 16777216
        /// <summary> 1級法人情報出力 1列形式</summary>
        Notes1Column = 33554432,    //pubStyleCD = 33554432
        /// <summary> 1級法人情報出力 2列形式</summary>
        Notes2Column = 67108864,    //pubStyleCD = 67108864
        /// <summary>勘定科目内訳書（貸借対照表・正味財産計算書・収支計算書）</summary>
        AccountForm = 268435456,
        /// <summary>事業報告書等</summary>
        ReportForm = 536870912,
        /// <summary>定款</summary>
        SubmissionForm = 1073741824
    }
}
