/*
 * Supplies the department group master's title, saved-state section name, columns, cell text and
 * sort order to the shared reference window. Compare orders rows first by the requested column,
 * breaks ties with the other two of code, kana index and name in a fixed sequence, and falls back
 * to the Id difference when all text keys match. The collation setting given to the constructor
 * governs every string comparison. ColumnText and Compare both reject column types other than
 * code, kana and name with TormetoException.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 部門グループマスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefBuGroupAdapter : IRefEntityAdapter<BEBuGroup>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private DatabaseCollationType m_CollationType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 部門グループマスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefBuGroupAdapter(DatabaseCollationType collationType)
        {
            // Stored once and read by every StringTool.Compare call in Compare.
            m_CollationType = collationType;
        }

        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "部門グループ"; }
        }

        /// <summary>
        /// 参照ウインドウの表示列
        /// </summary>
        public RefColumn[] Columns
        {
            get
            {
                // Returns a new three-column array on each read; Code, Kana and Name are the only
                // types ColumnText and Compare handle.
                return new RefColumn[]
                {
                    new RefColumn{ Type = RefColumnType.Code, Text = "コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = -2, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn{ Type = RefColumnType.Name, Text = "名称", Width = -2, ImeMode = ImeMode.Hiragana }
                };
            }
        }

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_BuGroup"; }
        }

        /// <summary>
        /// 部門グループマスタ参照ウインドウで入力する場合に追加表示モードかどうかの
        /// IsExMode = true なら入力モード、false なら修正モードで表示する
        /// BusinessEntityの共通データアクセスクラスを行った状態のエンティティが
        /// 代入されている。
        /// 入出力は以下の対応を守ること。
        /// 参照ウインドウ→New入力、search入力→修正、searchで保存失敗したら新規
        /// </summary>
        public bool IsExMode { get; set; }
        

        /// <summary>
        /// 指定列の文字列表現
        /// </summary>
        /// <param name="col">参照ウインドウの列情報</param>
        /// <param name="entity">部門グループマスタオブジェクト</param>
        /// <returns>部門グループマスタの表示文字列</returns>
        public string ColumnText(RefColumn col, BEBuGroup entity)
        {

            // Only the three displayed types have a matching property; the property value is
            // returned unchanged.
            switch (col.Type)
            {
                case RefColumnType.Code:		// コード
                    return entity.Code;
                case RefColumnType.Kana:		// ｶﾅ索引
                    return entity.Kana;
                case RefColumnType.Name:		// 名称
                    return entity.Name;
                default:
                    // Reached for StringId or any other type not listed in Columns.
                    throw new TormetoException("想定外のカラム種類(RefColumnType)が指定されました。");
            }
        }

        /// <summary>
        /// 部門グループマスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="col">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の部門グループマスタオブジェクト</param>
        /// <param name="y">比較対象２の部門グループマスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第３キーまで比較する点が異なる</returns>
        public int Compare(RefColumn col, BEBuGroup x, BEBuGroup y)
        {
            int c = 0;
            // Each branch compares up to three text keys and moves to the next one only while the
            // result so far is 0.
            switch (col.Type)
            {
                case RefColumnType.Code: // 部門グループコード
                    {
                        // Example: with equal codes the kana comparison decides, and Name is
                        // compared only if the kana values also match.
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

                // Kana first, then Code, then Name, so rows sharing a kana index are grouped in
                // code order.
                case RefColumnType.Kana:	//ｶﾅ索引
                    {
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

                // Name first, then Code, then Kana; Kana is the last text key here, whereas it
                // comes second in the code sort.
                case RefColumnType.Name:	//名称
                    {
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

                // Any other column type stops the sort with TormetoException instead of returning
                // an order.
                default:
                    throw new TormetoException("想定外のカラム種類(RefColumnType)が指定されました。");
            }

            // Runs only after every text key tied, so rows with equal code, kana and name still
            // get a definite order by Id.
            if (c == 0)
            {
                // Example: Ids 12 and 15 give -3, so x is placed before y; the result is 0 only
                // when the Ids are equal.
                c = x.Id - y.Id;
            }
            return c;

        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の部門グループマスタ</param>
        /// <param name="y">比較対象２の部門グループマスタ</param>
        /// <returns>２つの部門グループマスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEBuGroup x, BEBuGroup y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 部門グループマスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        /// 0:通常表示（網掛けしない）
        /// 1:網掛け
        /// </summary>
        /// <param name="entity">部門グループマスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEBuGroup entity)
        {
            //部門グループマスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }

        #endregion
    }
}
