/*
 * Undoes and redoes an edit by swapping in whole snapshots. Each stream holds, in order, a
 * serialized diagram followed by the model element, relationship and stereotype dictionaries. Undo
 * restores from the original image and Redo from the new one. Both rewind the stream, replace the
 * diagram under the stored ID, and hand each dictionary to its database's ReplaceDatabase.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Relationships;
using BraroBex.BraroBex.Stereotypes;


namespace BraroBex.BraroBex.Commands
{
    class CommandSnapShotDiagram : Command
    {
        /// <summary>
        /// Snapshot from before the edit. It must hold exactly the four objects in the order Undo
        /// reads them.
        /// </summary>
        Stream originalImage;
        Stream newImage;
        /// <summary>
        /// Only the ID is kept, so the diagram removed is whichever one the database holds under it
        /// at undo or redo time.
        /// </summary>
        UInt32 diagramID;
        
        public CommandSnapShotDiagram(Diagram diagram, Stream originalImage, Stream newImage)
        {
            this.diagramID = diagram.GetID();
            this.originalImage = originalImage;
            this.newImage = newImage;
        }

        public override void Undo(BraroBexApplication braroBexApplication)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Rewinds so that repeated undo/redo cycles read the same snapshot from its start.
            originalImage.Position = 0;

            Diagram diagram = (Diagram)formatter.Deserialize(originalImage);
            Dictionary<uint, ModelElement> mDatabase = (Dictionary<uint, ModelElement>)formatter.Deserialize(originalImage);
            Dictionary<uint, Relationship> rDatabase = (Dictionary<uint, Relationship>)formatter.Deserialize(originalImage);
            Dictionary<uint, Stereotype> sDatabase = (Dictionary<uint, Stereotype>)formatter.Deserialize(originalImage);

            // The existing diagram is removed before the snapshot copy is added, so the copy takes
            // its place.
            DiagramDatabase.GetInstance().RemoveDiagram(diagramID);
            DiagramDatabase.GetInstance().AddDiagram(diagram);

            ModelElementDatabase.GetInstance().ReplaceDatabase(mDatabase);
            RelationshipDatabase.GetInstance().ReplaceDatabase(rDatabase);
            StereotypeDatabase.GetInstance().ReplaceDatabase(sDatabase);
        }
        public override void Redo(BraroBexApplication braroBexApplication)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The same rewind as in Undo, applied to the post-edit image.
            this.newImage.Position = 0;

            Diagram diagram = (Diagram)formatter.Deserialize(newImage);
            Dictionary<uint, ModelElement> mDatabase = (Dictionary<uint, ModelElement>)formatter.Deserialize(newImage);
            Dictionary<uint, Relationship> rDatabase = (Dictionary<uint, Relationship>)formatter.Deserialize(newImage);
            Dictionary<uint, Stereotype> sDatabase = (Dictionary<uint, Stereotype>)formatter.Deserialize(newImage);
           
            DiagramDatabase.GetInstance().RemoveDiagram(diagramID);
            DiagramDatabase.GetInstance().AddDiagram(diagram);

            ModelElementDatabase.GetInstance().ReplaceDatabase(mDatabase);
            RelationshipDatabase.GetInstance().ReplaceDatabase(rDatabase);
            StereotypeDatabase.GetInstance().ReplaceDatabase(sDatabase);


        }
    }
}
