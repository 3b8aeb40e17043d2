// Stand-in for the host CAD system's .NET API (the Autodesk.AutoCAD.* application side): only
// what src/ calls. Its current document is the same drawing as DocumentManager's current one.
using System;
using Autodesk.AutoCAD.EditorInput;
using SteelDocuments = Autodesk.AdvanceSteel.DocumentManagement;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollection
    {
        public Document CurrentDocument => new Document(SteelDocuments.DocumentManager.GetCurrentDocument());

        public Document MdiActiveDocument => CurrentDocument;
    }

    public class Document
    {
        private readonly SteelDocuments.Document drawing;

        internal Document(SteelDocuments.Document drawing)
        {
            this.drawing = drawing;
        }

        /// <summary>The drawing's .dwg path.</summary>
        public string Name => drawing.Name;

        public Editor Editor { get; } = new Editor();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>DWGPREFIX: the current drawing's folder, with its trailing separator.</summary>
        public static object GetSystemVariable(string name)
        {
            if (name != "DWGPREFIX")
            {
                throw new ArgumentException("The stand-in has no system variable " + name, nameof(name));
            }
            string drawing = DocumentManager.CurrentDocument.Name;
            return drawing.Substring(0, drawing.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>The command line, here standard output.</summary>
    public class Editor
    {
        public void WriteMessage(string message) => Console.Write(message);
    }
}
