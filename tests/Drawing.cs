using System.IO;
using Autodesk.AdvanceSteel.DocumentManagement;
using Xunit;

// The stand-in keeps one current drawing for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AsToFabtrol.Tests
{
    static class Drawing
    {
        /// <summary>Makes a new drawing with that .dwg path the current one.</summary>
        public static Document Open(string name)
        {
            Document doc = new Document(name);
            DocumentManager.SetCurrentDocument(doc);
            return doc;
        }

        /// <summary>A new current drawing in a new folder; the exports write beside it.</summary>
        public static Document OpenInNewFolder(out string folder)
        {
            folder = Directory.CreateTempSubdirectory("fabtrol").FullName;
            return Open(folder + "/Model.dwg");
        }
    }
}
