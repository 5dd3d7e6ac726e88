using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 勘定科目展開条件 クラス
    /// </summary>
    [System.Serializable]
    public class KmkExpandCondition : BusinessEntityBase
    {
        #region 【 メンバ変数・プロパティ 】

        /// <summary>
        /// パターンを使用するかを取得・設定します。　true …… パターンを使用する
        /// </summary>
        public bool IsPattern { get; set; }

        /// <summary>
        /// 選択中のパターンIDを取得・設定します。
        /// </summary>
        public int SelectedPatternId { get; set; }

        /// <summary>
        /// 科目ランクを取得・設定します。
        /// </summary>
        public KmkRank KmkRank { get; set; }

        /// <summary>
        /// 仕訳科目グループを印刷するかを取得・設定します。　true …… 印刷する
        /// </summary>
        public bool IsOutputKmkGroup { get; set; }

        /// <summary>
        /// 仕訳科目グループ出力のオプション設定内の「補助項目名称ののみ 」「補助項目コードのみ」「補助項目コードし補助項目名称両方 」どれかのチェックが入ってるかどうか
        /// をチェックしたときに使用
        /// </summary>
        public bool IsOutputHojo { get; set; }

        /// <summary>
        /// 展開を1つの集計項目に限るときの集計項目コード(空のときは限りません)
        /// </summary>
        public string DetailItemCode { get; set; }

        /// <summary>
        /// 勘定科目展開パターンを取得・設定します。
        /// </summary>
        internal BEKmkExpandPattern beKmkExpandPattern { get; set; }

        #endregion

        #region 【 コンストラクタ 】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkExpandCondition() : base()
        {
            // Patterns are off by default, so SelectedPatternId 0 means no pattern is selected.
            this.IsPattern = false;
            this.SelectedPatternId = 0;
            // The default rank is KmkRank.Sho, and group output is on while the 補助 options start
            // off.
            this.KmkRank = KmkRank.Sho;
            this.IsOutputKmkGroup = true;
            this.IsOutputHojo = false;
        }

        #endregion

        #region 【 別インスタンスと同じ内容にする。 】 

        /// <summary>
        /// 別インスタンスと同じ内容にする。 
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo( KmkExpandCondition obj )
        {
            // Delegates to the base copy; the internal beKmkExpandPattern is copied only if the
            // base copy includes it.
            base.CopyTo( obj );
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new KmkExpandCondition Clone()
        {
            return ( KmkExpandCondition )base.Clone();
        }

        #endregion
    }
}
