// Stand-in for the host CAD system's .NET API (the current drawing): only what src/ calls,
// working on the model that its caller sets up.
using System.Collections.Generic;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.Modelling;

namespace Autodesk.AdvanceSteel.DocumentManagement
{
    /// <summary>The one current drawing; the Autodesk.AutoCAD.* side reads the same drawing.</summary>
    public static class DocumentManager
    {
        private static Document current;

        public static Document GetCurrentDocument() => current;

        public static void SetCurrentDocument(Document document) => current = document;

        // One caller at a time uses the stand-in, so a lock has nothing to guard.
        public static void LockCurrentDocument()
        {
        }

        public static void UnlockCurrentDocument()
        {
        }
    }

    public class Document
    {
        /// <param name="name">The drawing's .dwg path.</param>
        public Document(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public OpenDatabase CurrentDatabase { get; } = new OpenDatabase();

        /// <summary>The objects picked before the command; empty unless the caller picks some.</summary>
        public List<ObjectId> PickSet { get; } = new List<ObjectId>();
    }

    /// <summary>The drawing's model: its objects, units, project data and derived documents.</summary>
    public class OpenDatabase
    {
        private readonly Dictionary<ObjectId, FilerObject> objects = new Dictionary<ObjectId, FilerObject>();

        public UnitsSet Units { get; } = new UnitsSet();
        public ProjectData ProjectData { get; } = new ProjectData();
        public List<DerivedDocument> DerivedDocuments { get; } = new List<DerivedDocument>();

        /// <summary>Puts the object into the model and gives it the next id.</summary>
        public ObjectId Add(FilerObject obj)
        {
            obj.Id = new ObjectId(objects.Count + 1);
            objects.Add(obj.Id, obj);
            return obj.Id;
        }

        internal IEnumerable<FilerObject> Objects => objects.Values;

        internal FilerObject Find(ObjectId id) => objects.TryGetValue(id, out FilerObject obj) ? obj : null;
    }
}
