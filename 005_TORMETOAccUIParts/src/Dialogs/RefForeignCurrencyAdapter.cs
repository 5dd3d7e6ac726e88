/*
 * Adapts foreign currency master records to the shared reference window with four columns: code,
 * kana index, ISO currency code (carried in the Text1 column type) and name. Compare sorts on the
 * requested column and then works through the other three in a fixed sequence for each column. It
 * uses the collation setting from the constructor before falling back to the Id difference.
 * ColumnText and Compare throw TormetoException for any type outside those four. UnspecifiedItem
 * offers an extra "unspecified" entry that is built fresh on each read.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 外貨マスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefForeignCurrencyAdapter : IRefEntityAdapter<BEForeignCurrency>, IRefEntityAdapterUnspecifiedItem<BEForeignCurrency>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private DatabaseCollationType m_CollationType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 外貨マスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefForeignCurrencyAdapter(DatabaseCollationType collationType)
        {
            // Fixed at construction; every string comparison in Compare, including the ISO code
            // comparison, uses it.
            m_CollationType = collationType;

        }

        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_ForeignCurrency"; }
        }

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "外貨"; }
        }

        /// <summary>
        /// 外貨マスタ参照ウインドウで入力する場合に追加表示モードかどうかの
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
                // A new array is built on each read. Text1 is the generic column type this adapter
                // uses for the ISO currency code, and these four types are the only ones the other
                // members accept.
                return new RefColumn[]
                {
                    new RefColumn{ Type = RefColumnType.Code, Text = "コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = -2, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn{ Type = RefColumnType.Text1, Text = "ISO通貨コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Name, Text = "名称", Width = -2, ImeMode = ImeMode.Hiragana }
                };
            }
        }

        /// <summary>
        /// 指定列の文字列表現
        /// </summary>
        /// <param name="col">参照ウインドウの列情報</param>
        /// <param name="entity">外貨マスタオブジェクト</param>
        /// <returns>外貨マスタの表示文字列</returns>
        public string ColumnText(RefColumn col, BEForeignCurrency entity)
        {

            // Each listed type maps to one entity property, which is returned as stored.
            switch (col.Type)
            {
                case RefColumnType.Code:		// コード
                    return entity.Code;
                case RefColumnType.Kana:		// ｶﾅ索引
                    return entity.Kana;
                // Text1 maps to ISOCurrencyCode, tying the third displayed column to that
                // property.
                case RefColumnType.Text1:       //ISO通貨コード
                    return entity.ISOCurrencyCode;
                case RefColumnType.Name:		// 名称
                    return entity.Name;
                default:
                    // StringId and any other type not in Columns get no text and throw.
                    throw new TormetoException();
            }
        }


        /// <summary>
        /// 外貨マスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="col">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の外貨マスタオブジェクト</param>
        /// <param name="y">比較対象２の外貨マスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第４キーまで比較する点が異なる</returns>
        public int Compare(RefColumn col, BEForeignCurrency x, BEForeignCurrency y)
        {
            int c = 0;
            // Every branch compares up to four text keys and moves on only while c is still 0;
            // then the shared Id fallback below applies.
            switch (col.Type)
            {
                case RefColumnType.Code: // 外貨コード
                    {
                        // Code sort order: Code, Kana, ISO code, Name.
                        c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        // 同点の場合の第２項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }

                        // 同点の場合の第３項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.ISOCurrencyCode, y.ISOCurrencyCode, m_CollationType);
                        }

                        //同点の場合の第４項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                    }
                    break;

                case RefColumnType.Kana:	//ｶﾅ索引
                    {
                        // Kana sort order: Kana, Code, ISO code, Name.
                        c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        // 同点の場合の第２項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }

                        // 同点の場合の第３項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.ISOCurrencyCode, y.ISOCurrencyCode, m_CollationType);
                        }
                        //同点の場合の第４項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                    }
                    break;

                case RefColumnType.Text1:	//ISO通貨コード
                    {
                        // The ISO code sort falls back to Code, Kana, then Name. Example: two rows
                        // with the same ISO code are ordered by their codes, and by kana and name
                        // only when those match too.
                        c = StringTool.Compare(x.ISOCurrencyCode, y.ISOCurrencyCode, m_CollationType);
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        }

                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        }

                        if (c == 0)
                        {
                            c = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        }
                    }
                    break;

                case RefColumnType.Name:	//名称
                    {
                        // The name sort falls back to Code, then Kana, and last the ISO code, so
                        // here the ISO code is the final text key.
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

                        // 同点の場合の第４項目
                        if (c == 0)
                        {
                            c = StringTool.Compare(x.ISOCurrencyCode, y.ISOCurrencyCode, m_CollationType);
                        }
                    }
                    break;

                default:
                    // Unsupported column types throw rather than returning an order.
                    throw new TormetoException();
            }

            // Reached only when all four text keys tied, leaving Id as the last tiebreak.
            if (c == 0)
            {
                // Example: Ids 20 and 6 give 14, so x is placed after y; only equal Ids produce 0.
                c = x.Id - y.Id;
            }
            return c;
        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の外貨マスタ</param>
        /// <param name="y">比較対象２の外貨マスタ</param>
        /// <returns>２つの外貨マスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEForeignCurrency x, BEForeignCurrency y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 外貨マスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        /// 0:通常表示（網掛けしない）
        /// 1:網掛け
        /// </summary>
        /// <param name="entity">外貨マスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEForeignCurrency entity)
        {
            //外貨マスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }

        /// <summary>
        /// 指定なしデータ
        /// </summary>
        public BEForeignCurrency UnspecifiedItem
        {
            // Creates a new entity on every read with only Name set to the "unspecified" label;
            // callers get a separate object each time, so changing one does not alter the next.
            get { return new BEForeignCurrency { Name = "指定なし" }; }
        }

        #endregion

    }
}
