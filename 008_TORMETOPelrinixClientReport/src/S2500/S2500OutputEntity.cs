using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.S2500
{
    /// <summary>
    /// 明細－帳票の帳票出力用エンティティのクラスです。
    /// </summary>
    /// <remarks>
    /// <para>インスタンス作成時点でのBES2500の現在行の値にてプロパティが設定されます。</para>
    /// <para>カンマ付きの文字列プロパティの生成が必要な場合、プロパティで値コピー後に本クラスで
    /// 別名のプロパティに生成するコードを追加してください。</para>
    /// </remarks>
    public class S2500OutputEntity : BES2500, IPelrinixBookMarkOutputEntity
    {
        #region コンストラクタ

        /// <summary>
        /// 帳票のコンストラクタです。
        /// </summary>
        /// <param name="target">明細エンティティクラス</param>
        public S2500OutputEntity(BES2500 target)
        {
            // Copies the source row's values into this instance once, at construction. Later
            // changes to the source row do not reach this entity, so build it only after the
            // source is positioned on the row to print.
            target.CopyTo(this);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 集計欄２見出し
        /// </summary>
        public String Key2Title { get; set; }

        /// <summary>
        /// 集計欄２差引計見出し
        /// </summary>
        public String Key2TotalCaption { get; set; }

        /// <summary>
        /// 集計欄１差引計見出し
        /// </summary>
        public String Key1TotalCaption { get; set; }

        /// <summary>
        /// 集計欄３科目略称
        /// </summary>
        public String Key3CodeMei1 { get; set; }

        /// <summary>
        /// 行タイプ
        /// </summary>
        /// <remarks>
        /// <para>＝未入力です。</para>
        /// <para>詳細帳票では合計行を挿入しますが、合計行と元データの行を判別するための情報を追加
        /// しています。</para>
        /// <para>合計行には「Total」、前残行には「Chiri」、列合計行には「Lineのループ回数」が
        /// 設定されています。</para>
        /// </remarks>
        public String RowType { get; set; }

        #endregion

        /// <summary>
        /// 帳票のマーカー用コードを指定します。<br />
        /// 集計欄１コードを指定。
        /// </summary>
        public String BookMarkCode
        {
            // The bookmark code is the summary column 1 code inherited from BES2500, so rows
            // sharing a Key1Code fall under one bookmark.
            get { return base.Key1Code; }
        }

        /// <summary>
        /// 帳票のマーカー用名称１を指定します。<br />
        /// 集計欄１名称を指定。
        /// </summary>
         public String BookMarkMei1
        {
            get { return base.Key1Mei1; }
        }

        /// <summary>
        /// 帳票のマーカー用名称２を指定します。<br />
        /// 未入力。
        /// </summary>
         public String BookMarkMei2
        {
            // Always null, so bookmarks carry only the code and name 1.
            get { return null; }
        }
    }

}
