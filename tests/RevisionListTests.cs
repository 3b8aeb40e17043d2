/*
 * Checks the revision-list export: two drawings are added, one with two revisions, and the written
 * file is read back to confirm each drawing's row is followed by its revision rows and then a
 * blank line.
 */
using System.IO;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DocumentManagement;
using Xunit;

namespace AsToFabtrol.Tests
{
    public class RevisionListTests
    {
        [Fact]
        public void Writes_each_drawing_with_its_revisions_in_order()
        {
            Document doc = Drawing.OpenInNewFolder(out string folder);
            DerivedDocumentInfo revised = Drawing.AddDrawing(doc, folder + "/1001.dwg", "1001",
                new DerivedObjectDetailInfo { Type = DerivedObjectDetailInfo.DetailType.kAssemblyMembers, MainPartsDetailed = new[] { "A1" } },
                "2025-03-01", "ISO_A3");
            // Only the first, third and fourth entries of each revision reach the file; the
            // description in the second is not among the expected fields.
            revised.Revisions.Add(new[] { "A", "first issue", "RM1", "2025-04-01" });
            revised.Revisions.Add(new[] { "B", "holes moved", "RM2", "2025-05-01" });
            Drawing.AddDrawing(doc, folder + "/1002.dwg", "1002",
                new DerivedObjectDetailInfo { Type = DerivedObjectDetailInfo.DetailType.kSingleMembers, SinglePartsDetailed = new[] { "w9" } },
                "2025-03-02", "ISO_A4");

            new ExportRevisionList().exportRevisionList(new ExportOptions { Path = folder, Suffix = "R" });

            string[] lines = File.ReadAllLines(folder + "\\FabTrol_Drawing_Revision_List_R.sfr");
            Assert.EndsWith("FabTrol Drawing Revision List Version Number : 3.0", lines[0]);
            Assert.Equal("", lines[4]);
            // Each drawing opens with revision 0, carrying the date drawn from its header block,
            // before its numbered revisions.
            Assert.Equal(new[] { "A [A1]", "0", "", "2025-03-01", "", "", "" }, Drawing.Fields(lines[5]));
            Assert.Equal(new[] { "", "1", "A", "RM1", "2025-04-01", "", "" }, Drawing.Fields(lines[6]));
            Assert.Equal(new[] { "", "2", "B", "RM2", "2025-05-01", "", "" }, Drawing.Fields(lines[7]));
            Assert.Equal("", lines[8]);
            // A drawing without revisions still gets its 0 row and closing blank line.
            Assert.Equal(new[] { "W [w9]", "0", "", "2025-03-02", "", "", "" }, Drawing.Fields(lines[9]));
            Assert.Equal("", lines[10]);
            Assert.Equal(11, lines.Length);
        }
    }
}
