/*
 * Lets derived dialogs rename a check list item by key, passing the call to the list.
 */
namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    public partial class PelrinixItemSelectDialog
    {
        /// <summary>キーの項目の名称を変えます。</summary>
        protected void UpdateItem(string key, string name)
        {
            this.pelrinixCheckedListBox1.UpdateItem(key, name);
        }
    }
}
