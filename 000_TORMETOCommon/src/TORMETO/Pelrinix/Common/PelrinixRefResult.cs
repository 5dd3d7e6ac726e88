using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 参照画面（コードの検索画面）の結果です。Target は選んだマスター（選ばなかったときは null）、Status は読み込みの結果です。
    /// </summary>
    /// <typeparam name="T">選んだマスターのビジネスエンティティの型</typeparam>
    public class PelrinixRefResult<T> : BusinessEntityResult<T>
    {
        /// <summary>参照画面の閉じ方</summary>
        public DialogResult DialogStatus { get; set; }
    }
}
