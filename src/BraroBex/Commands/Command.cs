namespace BraroBex.BraroBex.Commands
{
    /// <summary>
    /// Base for undoable edits; each subclass reverts or reapplies its own change against the given
    /// application.
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Interface for undoing objects
        /// </summary>
        /// <param name="braroBexApplication"></param>
        public abstract void Undo(BraroBexApplication braroBexApplication);

        /// <summary>
        /// Interface for redoing objects
        /// </summary>
        /// <param name="braroBexApplication"></param>
        public abstract void Redo(BraroBexApplication braroBexApplication);
    }
}
