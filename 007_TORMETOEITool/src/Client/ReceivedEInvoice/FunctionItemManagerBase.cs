/*
 * Builds the function-key commands for the received e-invoice screen and links each one, by name,
 * to a command item of a TormetoCommandManager. Create takes the definitions from the overridable
 * CreateCore and turns each into a new TormetoFunctionCommand. It then binds that command to the
 * manager's item whose CommandName matches. A definition with no name, or no matching item, still
 * yields a command, only unbound. The nested classes each override properties such as text, key,
 * modifier and command name.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Controls;

namespace TORMETO.EITool.Client.ReceivedEInvoice
  {
  public class FunctionItemManagerBase
    {
    /// <summary>
    /// Source of the command items looked up by name; the same manager also performs the binding.
    /// </summary>
    private readonly TormetoCommandManager m_CommandManager;
    public FunctionItemManagerBase(TormetoCommandManager commandManager)
      {
      m_CommandManager = commandManager;
      }

    public IEnumerable<TormetoFunctionCommand> Create()
      {
      // The returned commands keep CreateCore's order.
      var itemDefinisions = this.CreateCore();
      var items = new List<TormetoFunctionCommand>();
      foreach (var itemDefinision in itemDefinisions)
        {
        // Each call creates a new command, so two calls to Create return separate command objects
        // for the same definitions.
        var item = itemDefinision.Create();
        this.SetCommandItem(item, itemDefinision.CommandName);
        items.Add(item);
        }
      return items;
      }

    /// <summary>
    /// Subclasses can override this to change the set or order; the default has twelve entries.
    /// Keys repeat only with different modifiers: F6 for 詳細 and Shift+F6 for 受信, and F9 for ｺﾒﾝﾄ
    /// and Shift+F9 for 削除実行.
    /// </summary>
    protected virtual List<FunctionItemBase> CreateCore()
      {
      return new List<FunctionItemBase>
        {
        new Help(),
        new Recount(),
        new EIDetail(),
        new Condition(),
        new Close(),
        new Menu(),
        new Receive(),
        new Import(),
        new Export(),
        new Delete(),
        new EDoc(),
        new Comment(),
        };
      }
    private void SetCommandItem(System.ComponentModel.Component target, string commandName)
      {
      // Null, empty or whitespace-only names skip the binding.
      if (string.IsNullOrWhiteSpace(commandName))
        {
        return;
        }
      var commandItem = this.GetCommandItem(commandName);
      if (commandItem == null)
        {
        return;
        }
      m_CommandManager.SetCommandItem(target, commandItem);
      }

    private TormetoCommandItem GetCommandItem(string name)
      {
      // Returns the first item whose CommandName equals the name exactly (ordinal and
      // case-sensitive), or null if none matches.
      return m_CommandManager.CommandItems.FirstOrDefault(command => command.CommandName == name);
      }
    /// <summary>
    /// Each subclass describes one function-key command. Text, key and modifier are copied into a
    /// new TormetoFunctionCommand every time Create is called.
    /// </summary>
    protected abstract class FunctionItemBase
      {
      /// <summary>
      /// By default there is no text and no command name, no key or modifier, and the item is
      /// visible. ToolTipText follows Text unless overridden.
      /// </summary>
      public virtual string Text => null;
      public virtual string ToolTipText => Text;
      public virtual string CommandName => null;
      public virtual FunctionKey FunctionKey => FunctionKey.None;
      public virtual FunctionModifierKeys ModifierKeys => FunctionModifierKeys.None;
      public virtual bool Visible => true;
      public virtual TormetoFunctionCommand Create()
        {
        return new TormetoFunctionCommand
          {
          Text = this.Text,
          ToolTipText = this.ToolTipText,
          FunctionKey = this.FunctionKey,
          ModifierKeys = this.ModifierKeys,
          Visible = this.Visible,
          };
        }
      }
    protected class Help : FunctionItemBase
      {
      public override string Text => "ﾍﾙﾌﾟ";
      public override string CommandName => "HelpContents";
      public override FunctionKey FunctionKey => FunctionKey.F1;
      }
    protected class Recount : FunctionItemBase
      {
      public override string Text => "再集計";
      public override string CommandName => "Recount";
      public override FunctionKey FunctionKey => FunctionKey.F5;
      }
    protected class EIDetail : FunctionItemBase
      {
      public override string Text => "詳細";
      public override string CommandName => "EIDetail";
      public override FunctionKey FunctionKey => FunctionKey.F6;
      }
    protected class Condition : FunctionItemBase
      {
      public override string Text => "表示条件";
      public override string CommandName => "Condition";
      public override FunctionKey FunctionKey => FunctionKey.F7;
      }

    protected class Close : FunctionItemBase
      {
      public override string Text => "閉じる";
      public override string CommandName => "Close";
      public override FunctionKey FunctionKey => FunctionKey.F12;
      }
    protected class Menu : FunctionItemBase
      {
      public override string Text => "ﾒﾆｭｰ";
      public override string CommandName => "Menu";
      public override FunctionKey FunctionKey => FunctionKey.F4;
      /// <summary>
      /// Bound to Shift+F4.
      /// </summary>
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class Receive : FunctionItemBase
      {
      public override string Text => "受信";
      public override string CommandName => "Receive";
      public override FunctionKey FunctionKey => FunctionKey.F6;
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class Import : FunctionItemBase
      {
      public override string Text => "ｲﾝﾎﾟｰﾄ";
      public override string CommandName => "Import";
      public override FunctionKey FunctionKey => FunctionKey.F7;
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class Export : FunctionItemBase
      {
      public override string Text => "ｴｸｽﾎﾟｰﾄ";
      public override string CommandName => "Export";
      public override FunctionKey FunctionKey => FunctionKey.F8;
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class Delete : FunctionItemBase
      {
      public override string Text => "削除実行";
      public override string CommandName => "Delete";
      public override FunctionKey FunctionKey => FunctionKey.F9;
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class EDoc : FunctionItemBase
      {
      public override string Text => "ｱｯﾌﾟﾛｰﾄﾞ";
      public override string CommandName => "eDoc";
      public override FunctionKey FunctionKey => FunctionKey.F11;
      public override FunctionModifierKeys ModifierKeys => FunctionModifierKeys.Shift;
      }
    protected class Comment : FunctionItemBase
      {
      public override string Text => "ｺﾒﾝﾄ";
      /// <summary>
      /// Binds to the command item named Memo, which differs from this class's name.
      /// </summary>
      public override string CommandName => "Memo";
      public override FunctionKey FunctionKey => FunctionKey.F9;
      }
    }
  }
