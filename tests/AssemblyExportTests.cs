/*
 * Builds small models in a fresh folder and runs the assembly export on them. Each test then
 * checks the written .sfr lines field by field, or checks that nothing was written. Expected
 * values are traced from the parts' settings: ids, numbers, roles, units and plate sizes. The
 * third test also captures the command line through Console.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.Modelling;
using Xunit;

namespace AsToFabtrol.Tests
{
    public class AssemblyExportTests
    {
        private static Beam MainBeam(OpenDatabase db)
        {
            Beam beam = new Beam(FilerObject.eObjectType.kStraightBeam, 3000)
            {
                ASId = 1234, IsMainPart = true, ProfSectionName = "HEA200", PreliminaryPartPrefix = "B",
                PreliminaryPartNumber = "7", PureRole = "Column", MaterialDescription = "S355", Coating = "Galvanized"
            };
            beam.SetMainPartPositionNumber("A1");
            beam.SetSinglePartPositionNumber("p1");
            db.Add(beam);
            return beam;
        }

        /// <summary>A plate joined to the main beam; it comes before the beam in the assembly.</summary>
        private static Plate JoinedPlate(OpenDatabase db, Beam mainBeam)
        {
            Plate plate = new Plate(FilerObject.eObjectType.kPlate) { ASId = 56, Length = 300, Width = 200.4, Thickness = 12.7, MaterialDescription = "S235" };
            plate.SetSinglePartPositionNumber("p2");
            plate.SetUserAttribute(0, "cut");
            db.Add(plate);
            // The plate's list gets the beam appended, giving [plate, beam].
            plate.Connect(mainBeam);
            return plate;
        }

        [Fact]
        public void Writes_each_assembly_with_its_parts_and_leaves_out_bracings()
        {
            Document doc = Drawing.OpenInNewFolder(out string folder);
            DateTime created = new DateTime(2025, 3, 4, 13, 5, 9);
            // Creates the drawing file on disk so its creation time can be set, and the header is
            // expected to show that date and time.
            File.WriteAllText(doc.Name, "");
            File.SetCreationTime(doc.Name, created);
            OpenDatabase db = doc.CurrentDatabase;
            db.ProjectData.SetData(ProjectData.eID.kName, "Tower");
            db.ProjectData.SetData(ProjectData.eID.kProjectNumber, "P-17");
            Plate plate = JoinedPlate(db, MainBeam(db));
            Beam bracing = new Beam(FilerObject.eObjectType.kBracing, 1000) { ASId = 99 };
            db.Add(bracing);
            // Appends the bracing to the shared assembly list; the expected output has no row for
            // it.
            plate.Connect(bracing);

            new ExportAssembly().exportAssembly(new ExportOptions { Path = folder, Suffix = "T" });

            // The suffix T is expected to appear as _T before the extension.
            string[] lines = File.ReadAllLines(folder + "\\FabTrol_Assembly_Parts_List_T.sfr");
            Assert.EndsWith("FabTrol Assembly Part List Version Number : 3.0", lines[0]);
            // The date uses the current culture's short format, so this assertion holds in any
            // locale.
            Assert.Equal(new[] { "Model", "P-17", "Tower", created.ToShortDateString(), "13:05:09" }, Drawing.Fields(lines[2]));
            Assert.Equal("GUID", Drawing.Fields(lines[4]).Last());
            Assert.Equal("", lines[5]);
            // The GUID is expected to be the ASId's digits followed by zeros, for example 1234
            // giving 12340000-0000-….
            Assert.Equal(new[] { "ASSEMBLY:A1", "1234", "p1", "Column", "", "", "12340000-0000-0000-0000-000000000000" }, Drawing.Fields(lines[6]));
            string[] beamRow = Drawing.Fields(lines[7]);
            // B7 joins prefix B and number 7. A 1 marks the main part. The length 3000 stays
            // unchanged in the default millimetres.
            Assert.Equal(new[] { "PART:p1", "1234", "B7", "Column", "1", "HEA200", "S355", "Galvanized", "3000" }, beamRow.Take(9));
            Assert.Equal("12340000-0000-0000-0000-000000000000", beamRow[22]);
            string[] plateRow = Drawing.Fields(lines[8]);
            // The plate's row follows the beam's even though the plate is first in the list.
            // Thickness 12.7 and width 200.4 are expected to round to PLT13x200.
            Assert.Equal(new[] { "PART:p2", "56", "", "", "0", "PLT13x200", "S235", "", "300" }, plateRow.Take(9));
            // Field 19 holds user attribute 0 (cut), and field 22 the GUID built from ASId 56.
            Assert.Equal(new[] { "cut", "", "", "56000000-0000-0000-0000-000000000000" }, plateRow.Skip(19));
            Assert.Equal("", lines[9]);
            // Ten lines are expected: five header lines, a blank line, the assembly row, two part
            // rows and a closing blank line.
            Assert.Equal(10, lines.Length);
        }

        [Fact]
        public void Writes_an_imperial_plate_as_PL_thickness_x_width_in_inches()
        {
            Document doc = Drawing.OpenInNewFolder(out string folder);
            // Sets the length unit to feet, so plate sizes are expected in inches.
            doc.CurrentDatabase.Units.SetUnit(Unit.eUnitType.kUTLength, new Unit("ft"));
            JoinedPlate(doc.CurrentDatabase, MainBeam(doc.CurrentDatabase));

            new ExportAssembly().exportAssembly(new ExportOptions { Path = folder, Suffix = "" });

            // An empty suffix is expected to leave no underscore in the file name.
            string[] lines = File.ReadAllLines(folder + "\\FabTrol_Assembly_Parts_List.sfr");
            // 12.7 mm is 0.5 in, and 200.4 mm is 7.88976 in, which shows as 7.89 with no inch mark
            // and the PL prefix.
            Assert.Equal(new[] { "PART:p2", "PL0.5x7.89" }, Drawing.Fields(lines[8]).Where((field, i) => i == 0 || i == 5));
        }

        [Fact]
        public void A_pick_set_without_a_main_part_is_refused_and_writes_no_file()
        {
            Document doc = Drawing.OpenInNewFolder(out string folder);
            Plate plate = JoinedPlate(doc.CurrentDatabase, MainBeam(doc.CurrentDatabase));
            // The pick set holds only the plate, which is not a main part.
            doc.PickSet.Add(plate.Id);
            StringWriter commandLine = new StringWriter();
            TextWriter standardOutput = Console.Out;
            Console.SetOut(commandLine);
            try
            {
                new ExportAssembly().exportAssembly(new ExportOptions { Path = folder, Suffix = "" });
            }
            finally
            {
                // Restored in finally so a throwing export does not leave Console captured for
                // later tests.
                Console.SetOut(standardOutput);
            }

            Assert.Equal("\n No MP selected", commandLine.ToString());
            Assert.False(File.Exists(folder + "\\FabTrol_Assembly_Parts_List.sfr"));
        }
    }
}
