using System.IO;
using System.Linq;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AutoCAD.DatabaseServices;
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

        /// <summary>The fields of a written row, trimmed of their padding.</summary>
        public static string[] Fields(string row) => row.Split(';').Select(field => field.Trim()).ToArray();

        /// <summary>
        /// Adds a drawing derived from the model, with one detail, and holds its file: a header
        /// block dated dateDrawn and a paper-space layout of that paper size.
        /// </summary>
        public static DerivedDocumentInfo AddDrawing(Document doc, string fileName, string drawingNumber,
            DerivedObjectDetailInfo detail, string dateDrawn, string paperSize)
        {
            DerivedDocumentInfo info = new DerivedDocumentInfo(drawingNumber, "BOM");
            DerivedDocument drawing = new DerivedDocument(DerivedDocument.eDocType.kDrawing, fileName, info);
            drawing.DerivedObjects.Add(new DerivedObject(detail));
            doc.CurrentDatabase.DerivedDocuments.Add(drawing);

            Database file = new Database(true, true);
            BlockTableRecord header = new BlockTableRecord("HYPERSTEELPAGEHEADER");
            new BlockReference(header, new AttributeReference("DWG_NUMBER", drawingNumber), new AttributeReference("DATE_DRAW", dateDrawn));
            file.BlockTable.Add(header);
            file.BlockTable.Add(new BlockTableRecord(BlockTableRecord.PaperSpace) { LayoutId = new Layout(paperSize).ObjectId });
            file.SaveAs(fileName);
            return info;
        }
    }
}
