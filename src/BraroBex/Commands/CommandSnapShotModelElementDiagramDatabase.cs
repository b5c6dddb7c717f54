/*
 * Undoable command that swaps the whole model-element and diagram databases between two serialized
 * snapshots. Each stream holds a model-element dictionary followed by a diagram dictionary, and
 * both are read back with BinaryFormatter in that order. Undo rebuilds from the original image and
 * Redo from the new one, each replacing the contents of both singleton databases. The streams are
 * kept for the command's lifetime, so they must stay readable for as long as it can be undone or
 * redone.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Commands
{
    class CommandSnapShotModelElementDiagramDatabase : Command
    {
        private Stream originalImage;
        private Stream newImage;


        public CommandSnapShotModelElementDiagramDatabase(Stream originalImage,Stream newImage)
        {
            this.originalImage = originalImage;
            this.newImage = newImage;
        }

        public override void Undo(BraroBexApplication braroBexApplication)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // Rewinding lets the same snapshot be read again on every Undo, not only the first.
            originalImage.Position = 0;

            //Get the deserialized image
            Dictionary<uint, ModelElement> modelElementsImage = (Dictionary<uint, ModelElement>)binaryFormatter.Deserialize(originalImage);
            // Diagrams come second because the stream must hold them after the model elements.
            Dictionary<uint, Diagram> diagramsImage = (Dictionary<uint, Diagram>)binaryFormatter.Deserialize(originalImage);

            //Replace the databases
            ModelElementDatabase.GetInstance().ReplaceDatabase(modelElementsImage);
            DiagramDatabase.GetInstance().ReplaceDatabase(diagramsImage);


        }

        public override void Redo(BraroBexApplication braroBexApplication)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // Same rewind as in Undo, so Redo can be repeated after later undos.
            newImage.Position = 0;

            //Get the deserialized image
            Dictionary<uint, ModelElement> modelElementsImage = (Dictionary<uint, ModelElement>)binaryFormatter.Deserialize(newImage);
            Dictionary<uint, Diagram> diagramsImage = (Dictionary<uint, Diagram>)binaryFormatter.Deserialize(newImage);

            //Replace the databases
            ModelElementDatabase.GetInstance().ReplaceDatabase(modelElementsImage);
            DiagramDatabase.GetInstance().ReplaceDatabase(diagramsImage);

        }
    }
}
