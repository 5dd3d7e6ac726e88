/*
 * Presents exchange conversion pattern master records in the common reference window. It supplies
 * the title, the section name for saved screen state, the code, kana index and name columns, the
 * text of each cell and the order of rows. Compare sorts on the requested column, breaks ties on
 * the other two text columns in a fixed order, and compares Ids last, so rows with different Ids
 * never compare as 0. String keys are compared under the collation setting passed to the
 * constructor. Unsupported column types raise a TormetoException without a message in both
 * ColumnText and Compare.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 為替換算パターンマスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefExchangePatternAdapter : IRefEntityAdapter<BEExchangePattern>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private DatabaseCollationType m_CollationType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 為替換算パターンマスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefExchangePatternAdapter(DatabaseCollationType collationType)
        {
            // Kept unchanged after construction and passed to each string comparison in Compare.
            m_CollationType = collationType;
        }

        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_ExchangePattern"; }
        }

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "為替換算パターン"; }
        }

        /// <summary>
        /// 為替換算パターンマスタ参照ウインドウで入力する場合に追加表示モードかどうかの
        /// IsExMode = true なら入力モード、false なら修正モードで表示する
        /// </summary>
        public bool IsExMode { get; set; }

        /// <summary>
        /// 参照ウインドウの表示列
        /// </summary>
        public RefColumn[] Columns
        {
            get
            {
                // A fresh array is built on every read; only the Code, Kana and Name types listed
                // here are understood by ColumnText and Compare.
                return new RefColumn[]
                {
                    new RefColumn{ Type = RefColumnType.Code, Text = "コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = -2, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn{ Type = RefColumnType.Name, Text = "名称", Width = -2, ImeMode = ImeMode.Hiragana }
                };

            }
        }

        /// <summary>
        /// 指定列の文字列表現
        /// </summary>
        /// <param name="col">参照ウインドウの列情報</param>
        /// <param name="entity">為替換算パターンマスタオブジェクト</param>
        /// <returns>為替換算パターンマスタの表示文字列</returns>
        public string ColumnText(RefColumn col, BEExchangePattern entity)
        {

            // Returns the property matching the column type, as it is stored on the entity.
            switch (col.Type)
            {
                case RefColumnType.Code:		// コード
                    return entity.Code;
                case RefColumnType.Kana:		// ｶﾅ索引
                    return entity.Kana;
                case RefColumnType.Name:		// 名称
                    return entity.Name;
                default:
                    // Thrown with no message for StringId or any type not among the displayed
                    // columns.
                    throw new TormetoException();
            }
        }


        /// <summary>
        /// 為替換算パターンマスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="col">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の為替換算パターンマスタオブジェクト</param>
        /// <param name="y">比較対象２の為替換算パターンマスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第３キーまで比較する点が異なる</returns>
        public int Compare(RefColumn col, BEExchangePattern x, BEExchangePattern y)
        {
            int c = 0;
            // Within each branch, a later key is compared only while every earlier key returned 0.
            switch (col.Type)
            {
                case RefColumnType.Code: // 為替換算パターンコード
                    {
                        // Example: when sorting by code and the two codes differ, that result is
                        // returned directly and Kana and Name are never read.
                        c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        // 同点の場合の第２項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }

                        // 同点の場合の第３項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                    }
                    break;

                case RefColumnType.Kana:	//ｶﾅ索引
                    {
                        // The second key is Code rather than Name, so rows sharing a kana index
                        // are grouped in code order.
                        c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        // 同点の場合の第２項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }
                        //同点の場合の第３項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                    }
                    break;

                case RefColumnType.Name:	//名称
                    {
                        // Rows with identical names are ordered by code, and by kana only when the
                        // codes match too.
                        c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        // 同点の場合の第２項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }

                        // 同点の場合の第３項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }
                    }
                    break;

                default:
                    // Other column types end the sort with an exception instead of a result.
                    throw new TormetoException();
            }

            // Reached for every column type when all three text keys tied, giving a definite order
            // by Id.
            if (c == 0)
            {
                // Example: Ids 9 and 2 give 7, so x is placed after y.
                c = x.Id - y.Id;
            }
            return c;

        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の為替換算パターンマスタ</param>
        /// <param name="y">比較対象２の為替換算パターンマスタ</param>
        /// <returns>２つの為替換算パターンマスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEExchangePattern x, BEExchangePattern y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 為替換算パターンマスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        /// 0:通常表示（網掛けしない）
        ///  1:網掛け
        /// </summary>
        /// <param name="entity">為替換算パターンマスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEExchangePattern entity)
        {
            //為替換算パターンマスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }

        #endregion
    }
}
