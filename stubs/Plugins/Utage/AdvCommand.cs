// Stand-in for the Utage adventure engine (namespace Utage): a scenario command built from one row
// of the scenario sheet, and the parser hook through which the game creates its own commands.
using System;

namespace Utage
{
    public abstract class AdvCommand
    {
        protected AdvCommand(StringGridRow row)
        {
            RowData = row;
        }

        public StringGridRow RowData { get; private set; }

        public abstract void DoCommand(AdvEngine engine);

        // True while the command keeps the scenario from moving on; most commands don't wait.
        public virtual bool Wait(AdvEngine engine)
        {
            return false;
        }

        protected T ParseCell<T>(AdvColumnName name)
        {
            return RowData.ParseCell<T>(name.QuickToString());
        }

        protected T ParseCellOptional<T>(AdvColumnName name, T defaultValue)
        {
            return RowData.ParseCellOptional(name.QuickToString(), defaultValue);
        }
    }

    public static class AdvCommandParser
    {
        public delegate void CreateCustomCommandFromID(string id, StringGridRow row, AdvSettingDataManager dataManager, ref AdvCommand command);

        public static event CreateCustomCommandFromID OnCreateCustomCommandFromID;

        // Offers the command ID to every registered handler; the first that sets a command wins.
        public static AdvCommand CreateCommand(string id, StringGridRow row, AdvSettingDataManager dataManager)
        {
            AdvCommand command = null;
            if (OnCreateCustomCommandFromID == null)
            {
                return null;
            }
            foreach (CreateCustomCommandFromID handler in OnCreateCustomCommandFromID.GetInvocationList())
            {
                handler(id, row, dataManager, ref command);
                if (command != null)
                {
                    break;
                }
            }
            return command;
        }

        internal static void ClearHandlers()
        {
            OnCreateCustomCommandFromID = null;
        }
    }
}
