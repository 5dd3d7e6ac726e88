/*
 * IMenuNode is implemented as a plain property holder: the name is fixed at construction, while
 * the program ID, caption, assembly name and main form type name are settable.
 */
namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// メニュー設定ファイルの MenuItem 要素、または製品が組み立てる起動用の項目です。
    /// </summary>
    public class MenuItemNode : IMenuNode
    {
        public MenuItemNode(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public string ProgramId { get; set; }

        public string Caption { get; set; }

        public string AssemblyName { get; set; }

        public string MainFormType { get; set; }
    }
}
