namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// メニュー設定ファイルの AppModule 要素です。
    /// </summary>
    public class MenuAppModule
    {
        public string Name { get; set; }

        public string Caption { get; set; }
    }
}
