// Stand-in for the host CAD system's .NET API (drawings and other documents derived from the
// model): only what src/ calls, holding what its caller adds.
using System.Collections.Generic;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.DerivedDocuments;

namespace Autodesk.AdvanceSteel.DerivedDocuments
{
    public class DerivedDocument
    {
        public enum eDocType
        {
            kDrawing,
            kList
        }

        private readonly eDocType type;
        private readonly string fullFileName;
        private readonly DerivedDocumentInfo info;

        public DerivedDocument(eDocType type, string fullFileName, DerivedDocumentInfo info)
        {
            this.type = type;
            this.fullFileName = fullFileName;
            this.info = info;
        }

        public List<DerivedObject> DerivedObjects { get; } = new List<DerivedObject>();

        public new eDocType GetType() => type;

        public string GetFullFileName() => fullFileName;

        public DerivedDocumentInfo GetInfo() => info;

        public IEnumerable<DerivedObject> GetDerivedObjects() => DerivedObjects;
    }

    /// <summary>A drawing's number, BOM name and revisions, each revision an array of its fields.</summary>
    public class DerivedDocumentInfo
    {
        private readonly string drawingNumber;
        private readonly string bomName;

        public DerivedDocumentInfo(string drawingNumber, string bomName)
        {
            this.drawingNumber = drawingNumber;
            this.bomName = bomName;
        }

        public List<string[]> Revisions { get; } = new List<string[]>();

        public void GetDwgNo(out string number, out string bom)
        {
            number = drawingNumber;
            bom = bomName;
        }

        public void GetRevisions(ref string[][] revisions) => revisions = Revisions.ToArray();
    }

    /// <summary>An object of a derived document; its info may be a DerivedObjectDetailInfo.</summary>
    public class DerivedObject
    {
        private readonly object info;

        public DerivedObject(object info)
        {
            this.info = info;
        }

        public object GetInfo() => info;
    }

    public class DerivedObjectDetailInfo
    {
        public enum DetailType
        {
            kAssemblyMembers,
            kSingleMembers,
            kArbitrary
        }

        public DetailType Type { get; set; }
        public string Date { get; set; } = "";
        public string Title { get; set; } = "";
        public string[] MainPartsDetailed { get; set; } = new string[0];
        public string[] SinglePartsDetailed { get; set; } = new string[0];

        public DetailType GetDetailType() => Type;

        public string GetDate() => Date;

        public string GetTitle() => Title;

        public string[] GetMainPartsDetailed() => MainPartsDetailed;

        public string[] GetSinglePartsDetailed() => SinglePartsDetailed;
    }
}

namespace Autodesk.AdvanceSteel.Services
{
    public static class KernelServices
    {
        public static IEnumerable<DerivedDocument> GetDerivedDocumentsForDwg(OpenDatabase database) => database.DerivedDocuments;
    }
}
