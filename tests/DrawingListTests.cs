/*
 * Checks the drawing-list export: a model in a temporary folder gets two drawings and a list
 * document, the export writes a semicolon-separated file beside it, and each row is read back and
 * compared field by field.
 */
using System.IO;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Xunit;

namespace AsToFabtrol.Tests
{
    public class DrawingListTests
    {
        [Fact]
        public void Writes_one_row_per_drawing_and_none_for_other_documents()
        {
            Document doc = Drawing.OpenInNewFolder(out string folder);
            // The value stored under this project-data id is expected in the seventh field of
            // every drawing row.
            doc.CurrentDatabase.ProjectData.SetData((ProjectData.eID)9, "Site 4");
            Drawing.AddDrawing(doc, folder + "/1001.dwg", "1001",
                new DerivedObjectDetailInfo { Type = DerivedObjectDetailInfo.DetailType.kSingleMembers, SinglePartsDetailed = new[] { "w9" } },
                "2025-03-01", "ISO_A3");
            // The drawing's last detail gives the mark; an object without detail info is passed over.
            DerivedDocument assemblyDrawing = doc.CurrentDatabase.DerivedDocuments[0];
            assemblyDrawing.DerivedObjects.Add(new DerivedObject(new DerivedObjectDetailInfo
            {
                Type = DerivedObjectDetailInfo.DetailType.kAssemblyMembers, MainPartsDetailed = new[] { "A1", "A2" }, Date = "2025-03-05"
            }));
            assemblyDrawing.DerivedObjects.Add(new DerivedObject("view"));
            // The second field comes from the file name, not the drawing number: this drawing's
            // row shows 1002 there, while G-12 appears only inside the bracketed mark.
            Drawing.AddDrawing(doc, folder + "/1002.dwg", "G-12",
                new DerivedObjectDetailInfo { Type = DerivedObjectDetailInfo.DetailType.kArbitrary, Date = "2025-03-06", Title = "Stairs" },
                "2025-03-02", "ANSI_B");
            // A list document must yield no row, or the seven-line count below fails.
            doc.CurrentDatabase.DerivedDocuments.Add(new DerivedDocument(DerivedDocument.eDocType.kList, folder + "/List.xls", null));

            new ExportDrawingList().exportDrawingList(new ExportOptions { Path = folder, Suffix = "" });

            string[] lines = File.ReadAllLines(folder + "\\FabTrol_Drawing_List.sfr");
            Assert.EndsWith("FabTrol Drawing List Version Number : 3.0", lines[0]);
            Assert.Equal("", lines[4]);
            // The fourth and fifth fields are the header block's date and the last detail's date.
            Assert.Equal(new[] { "A [A1]", "1001", "", "2025-03-01", "2025-03-05", "ISO_A3", "Site 4", "" },
                Drawing.Fields(lines[5]));
            Assert.Equal(new[] { "G [G-12]", "1002", "", "2025-03-02", "2025-03-06", "ANSI_B", "Site 4", "Stairs" },
                Drawing.Fields(lines[6]));
            Assert.Equal(7, lines.Length);
        }
    }
}
