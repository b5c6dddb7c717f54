/*
 * Tracks the current diagram file through a lazily created shared instance and coordinates open,
 * new and save with the application. Each of these clears the command history. Open and New raise
 * FileChange, and Open and Save call CommitDirtyData afterwards. A null file name means no file,
 * and Save without one does nothing.
 */
using System;
using System.IO;

namespace BraroBex.BraroBex
{
    class FileManager
    {
        private static FileManager instance;
        private String fileName;
        public delegate void FileChangeHandler();

        public static FileManager GetIntance()
        {
            if (instance == null)
            {
                instance = new FileManager();
            }
            return instance;
        }
        /// <summary>
        /// One multicast delegate backs both the FileChange event and the
        /// Add/RemoveFileChangeHandler methods, so handlers registered either way are invoked
        /// together.
        /// </summary>
        private FileChangeHandler fileChange;
        
        public event FileChangeHandler FileChange 

        {
            add
            {
                this.fileChange += value;

            }

            remove
            {
                this.fileChange -= value;
            }


            
        }

        public void AddFileChangeHandler(FileChangeHandler fileChangeHandler)
        {
            this.fileChange += fileChangeHandler;
        }
        public void RemoveFileChangeHandler(FileChangeHandler fileChangeHandler)
        {
            this.fileChange -= fileChangeHandler;
        }
        public void Open(BraroBexApplication braroBex, String fileName )
        {
         
            // Loads before recording the name. If this throws, the stored name, history and
            // listeners are left untouched.
            braroBex.DeserializeObjectFrom(fileName);

            this.fileName = fileName;
            Commands.CommandManager.GetIntance().ClearHistory();
            this.ChangeFile();
            braroBex.CommitDirtyData();
        }
        /// <summary>
        /// Invokes every registered handler and does nothing when none are registered.
        /// </summary>
        private void ChangeFile()
        {
            if (this.fileChange != null)
            {
                this.fileChange.Invoke();
            }
        }

        public void New(BraroBexApplication braroBex)
        {
            braroBex.Clear();
            Commands.CommandManager.GetIntance().ClearHistory();
            // Listeners are notified before fileName is cleared, so a handler calling HasFile or
            // GetFleName during New still sees the previous file.
            ChangeFile(); 
            fileName = null;
        }
        public bool HasFile()
        {
            if (this.fileName != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Records the new name before writing, and the name stays even if the write then throws.
        /// </summary>
        public void Save(BraroBexApplication braroBex, String fileName)
        {
            this.fileName = fileName;
            this.Save(braroBex);    
        }
        public void Save(BraroBexApplication braroBex)
        {
            if (fileName == null)
            {
                return;
            }
            // File.Create overwrites any existing file at the path.
            FileStream targetFile = File.Create(fileName);
            braroBex.SerializeObjectTo(targetFile);

            targetFile.Close();

            // A successful save also empties the undo history.
            Commands.CommandManager.GetIntance().ClearHistory();

            braroBex.CommitDirtyData();
        }
        public String GetFleName()
        {
            return fileName;
        }
    }
}
