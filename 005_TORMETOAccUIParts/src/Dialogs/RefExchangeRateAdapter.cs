/*
 * Feeds exchange rate master records to the shared reference window. It provides the title, the
 * section name for saving screen state, three columns (code, kana index, name), the text of each
 * cell and a row comparison. The comparison begins with the requested column, checks the remaining
 * two text columns in a set order, and finishes with the Id difference, so only equal Ids yield 0.
 * Every text comparison uses the collation chosen in the constructor. ColumnText and Compare both
 * throw a message-less TormetoException for column types other than code, kana and name.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 為替レートマスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefExchangeRateAdapter : IRefEntityAdapter<BEExchangeRate>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private DatabaseCollationType m_CollationType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 為替レートマスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefExchangeRateAdapter(DatabaseCollationType collationType)
        {
            // Assigned once here and never changed; Compare reads it for each StringTool.Compare
            // call, so all three text keys use one collation.
            m_CollationType = collationType;

        }
        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_ExchangeRate"; }
        }

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "為替レート"; }
        }

        /// <summary>
        /// 為替レートマスタ参照ウインドウで入力する場合に追加表示モードかどうかの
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
                // Built anew on each access, so every caller gets its own array; these three types
                // are the set that ColumnText and Compare support.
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
        /// <param name="entity">為替レートマスタオブジェクト</param>
        /// <returns>為替レートマスタの表示文字列</returns>
        public string ColumnText(RefColumn col, BEExchangeRate entity)
        {

            // Picks the entity property matching the column and returns it unchanged.
            switch (col.Type)
            {
                case RefColumnType.Code:		// コード
                    return entity.Code;
                case RefColumnType.Kana:		// ｶﾅ索引
                    return entity.Kana;
                case RefColumnType.Name:		// 名称
                    return entity.Name;
                default:
                    // StringId and any other unlisted type have no display text here.
                    throw new TormetoException();
            }
        }


        /// <summary>
        /// 為替レートマスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="col">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の為替レートマスタオブジェクト</param>
        /// <param name="y">比較対象２の為替レートマスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第３キーまで比較する点が異なる</returns>
        public int Compare(RefColumn col, BEExchangeRate x, BEExchangeRate y)
        {
            int c = 0;
            // Each branch is a cascade: the next key is tried only while c is still 0.
            switch (col.Type)
            {
                case RefColumnType.Code: // 為替レートコード
                    {
                        // Example: equal codes make c 0, so Kana is compared; if the kana values
                        // also match, Name decides.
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
                        // The kana sort uses Code as its second key and Name as its third.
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
                        // The name sort uses Code second and Kana third.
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
                    // No order is given for other column types; the sort stops with an exception.
                    throw new TormetoException();
            }

            // Applies after every branch: when all three text keys tied, the Id difference breaks
            // the tie.
            if (c == 0)
            {
                // Example: Ids 3 and 10 give -7, placing x before y.
                c = x.Id - y.Id;
            }
            return c;

        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の為替レートマスタ</param>
        /// <param name="y">比較対象２の為替レートマスタ</param>
        /// <returns>２つの為替レートマスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEExchangeRate x, BEExchangeRate y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 為替レートマスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        ///  0:通常表示（網掛けしない）
        /// 1:網掛け
        /// </summary>
        /// <param name="entity">為替レートマスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEExchangeRate entity)
        {
            //為替レートマスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }


        #endregion

    }
}
