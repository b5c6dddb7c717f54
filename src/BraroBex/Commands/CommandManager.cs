/*
 * Keeps a linear undo/redo history of Command objects, with the cursor nextUndo pointing at the
 * most recently applied command. Adding a command first discards every entry after the cursor,
 * then appends the new one and moves the cursor onto it. Undo reverses the command at the cursor
 * and steps back. Redo re-applies the command after the cursor and steps forward. After each undo
 * or redo actually runs, the matching handler list is invoked. GetIntance hands out one lazily
 * created shared instance, although the public constructor also allows separate managers with
 * their own history.
 */
using System.Collections.Generic;

namespace BraroBex.BraroBex.Commands
{
    public class CommandManager
    {
        /// <summary>
        /// Signature shared by the undo and redo notifications; handlers get no arguments and must
        /// query the manager or application themselves.
        /// </summary>
        public delegate void CommandTriggerHandler();
        private CommandTriggerHandler undoCommandTriggerHandler;
        private CommandTriggerHandler redoCommandTriggerHandler;
        private List<Command> historyList;
        /// <summary>
        /// Index of the command Undo would reverse next, kept in the range -1 to Count-1; -1 means
        /// nothing is left to undo.
        /// </summary>
        private int nextUndo;

        private static CommandManager instance;
        public CommandManager()
        {

            // Starts every manager with an empty list and the cursor at -1.
            ClearHistory();
        }

        public static CommandManager GetIntance()
        {
            if (instance == null)
                instance = new CommandManager();
            return instance;
        }

        /// <summary>
        /// The event accessors and the Add/Remove methods below write the same delegate field, so
        /// either style of subscription receives the same calls.
        /// </summary>
        public event CommandTriggerHandler UndoCommandTriggerHandler
        {
            add { this.undoCommandTriggerHandler += value; }
            remove { undoCommandTriggerHandler -= value; }
        }

        public event CommandTriggerHandler RedoCommandTriggerHandler
        {
            add { this.redoCommandTriggerHandler += value; }
            remove { redoCommandTriggerHandler -= value; }
        }

        public void AddUndoCommandHandler(CommandTriggerHandler commandTriggerHandler)
        {
            this.undoCommandTriggerHandler += commandTriggerHandler;
        }

        public void RemoveUndoCommandHandler(CommandTriggerHandler commandTriggerHandler)
        {
            this.undoCommandTriggerHandler -= commandTriggerHandler;
        }

        private void TriggerUndoCommand()
        {
            // Nothing is invoked when no handler is subscribed.
            if (undoCommandTriggerHandler != null)
                undoCommandTriggerHandler();
        }

        public void AddRedoCommandHandler(CommandTriggerHandler commandTriggerHandler)
        {
            this.redoCommandTriggerHandler += commandTriggerHandler;
        }

        public void RemvoeRedoCommandHandler(CommandTriggerHandler commandTriggerHandler)
        {
            this.redoCommandTriggerHandler -= commandTriggerHandler;
        }

        private void TriggerRedoCommand()
        {
            if (redoCommandTriggerHandler != null)
                redoCommandTriggerHandler();
        }

        public void ClearHistory()
        {
            historyList = new List<Command>();
            nextUndo = -1;
        }

        private void TrimHistoryList()
        {

            // Keeps only entries 0..nextUndo, so a new command replaces the redo branch. Example:
            // with 5 commands and nextUndo = 2 after two undos, the loop removes indexes 4 and 3.
            if (historyList.Count == 0) return; //Theres nothing to trim. 
            if (nextUndo == historyList.Count - 1) return; //No need to trim it as its at the end
            // Removes from the end backwards so each RemoveAt index is still valid after the
            // previous removal.
            for (int i = historyList.Count - 1; i > nextUndo; i--)
            {
                historyList.RemoveAt(i);
            }

        }

        public void AddCommandToHistory(Command command)
        {
          
            TrimHistoryList();
            historyList.Add(command);
            // Once trimming is done, the new command sits at index nextUndo + 1, so the cursor
            // moves onto it (2 becomes 3 in the trim example).
            nextUndo += 1;
            Print();
        }

     

        public bool CanUndo()
        {
            // False for an empty history (nextUndo = -1) and after undoing back past the first
            // command.
            if (nextUndo < 0 || nextUndo > historyList.Count - 1)
                return false;
            return true;
        }

        public bool CanRedo()
        {
            // With an empty history both sides are -1, so this returns false; otherwise redo is
            // possible whenever the cursor is before the last entry.
            if (nextUndo == historyList.Count - 1) return false;
            return true;
        }

        public void Undo(BraroBexApplication braroBexApplication)
        {
            if (!CanUndo()) return;
            Command currentToUndo = historyList[nextUndo];
            // The command is reversed before the cursor moves and before handlers run, so handlers
            // already see the undone state and the new cursor.
            currentToUndo.Undo(braroBexApplication);
            nextUndo -= 1;
            TriggerUndoCommand();
        }

        public void Redo(BraroBexApplication braroBexApplication)
        {
            if (!CanRedo()) return;
            // The command to redo is the one just after the cursor, which is the last one undone.
            int target = nextUndo + 1;
            Command currentToRedo = historyList[target];
            currentToRedo.Redo(braroBexApplication);
            nextUndo += 1;
            TriggerRedoCommand();
        }

        public void Print()
        {
            foreach (Command command in historyList)
            {
            }
        }

        /// <summary>
        /// Counts every stored command, including undone ones still available for redo.
        /// </summary>
        public int GetNoOfCommands() { return historyList.Count; }
    }
}
