using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace AsToFabtrol.Example
{
    /// <summary>
    /// Does the host's part: opens a small drawing in the stand-in, loads the plug-in and runs its
    /// ExportToSFR command, which shows the dialog and writes the ticked lists.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string folder = Path.Combine(Path.GetTempPath(), "AsToFabtrolExample");
            Directory.CreateDirectory(folder);
            OpenDrawing(folder);

            IExtensionApplication plugin = new Plugin();
            plugin.Initialize();
            // Unmarked methods give a null attribute, which the ?. skips. Single throws unless
            // exactly one public method in the assembly carries this global name.
            MethodInfo command = typeof(Plugin).Assembly.GetTypes().SelectMany(type => type.GetMethods())
                .Single(method => method.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == "ExportToSFR");
            // Needs a public parameterless constructor on the declaring type, and runs the command
            // as an instance method with no arguments.
            command.Invoke(Activator.CreateInstance(command.DeclaringType), null);
            plugin.Terminate();
        }

        /// <summary>A main beam with a plate joined to it, and one drawing with one revision.</summary>
        static void OpenDrawing(string folder)
        {
            Document doc = new Document(Path.Combine(folder, "Example.dwg"));
            // Autodesk.AutoCAD's DWGPREFIX is read from this same document, so it gives the temp
            // folder with a trailing separator.
            DocumentManager.SetCurrentDocument(doc);
            OpenDatabase db = doc.CurrentDatabase;
            db.ProjectData.SetData(ProjectData.eID.kName, "Example");
            db.ProjectData.SetData(ProjectData.eID.kProjectNumber, "1");

            Beam beam = new Beam(FilerObject.eObjectType.kStraightBeam, 4500) { ASId = 1, IsMainPart = true, ProfSectionName = "IPE300", MaterialDescription = "S355" };
            beam.SetMainPartPositionNumber("A1");
            beam.SetSinglePartPositionNumber("B1");
            Plate plate = new Plate(FilerObject.eObjectType.kPlate) { ASId = 2, Length = 300, Width = 150, Thickness = 15, MaterialDescription = "S235" };
            plate.SetSinglePartPositionNumber("P1");
            // Add numbers objects in order, so the beam gets id 1 and the plate id 2.
            db.Add(beam);
            db.Add(plate);
            // Connect moves the plate into the beam's assembly list, so both now share the list
            // [beam, plate].
            beam.Connect(plate);

            string drawingFile = Path.Combine(folder, "A1.dwg");
            DerivedDocumentInfo info = new DerivedDocumentInfo("1001", "BOM");
            info.Revisions.Add(new[] { "0", "First issue", "A", DateTime.Today.ToShortDateString() });
            DerivedDocument drawing = new DerivedDocument(DerivedDocument.eDocType.kDrawing, drawingFile, info);
            // Lists A1, the beam's main-part number, as the assembly this drawing details.
            drawing.DerivedObjects.Add(new DerivedObject(new DerivedObjectDetailInfo
            {
                Type = DerivedObjectDetailInfo.DetailType.kAssemblyMembers, MainPartsDetailed = new[] { "A1" }, Date = DateTime.Today.ToShortDateString()
            }));
            db.DerivedDocuments.Add(drawing);

            // Both constructor arguments are ignored here, and SaveAs writes nothing to disk.
            Database file = new Database(true, true);
            BlockTableRecord header = new BlockTableRecord("HYPERSTEELPAGEHEADER");
            // The constructor registers the reference with the header record, so the object itself
            // need not be kept.
            new BlockReference(header, new AttributeReference("DATE_DRAW", DateTime.Today.ToShortDateString()));
            file.BlockTable.Add(header);
            // GetLayoutInfo reads this paper-space record's layout and reports ISO_A3 as the
            // drawing size.
            file.BlockTable.Add(new BlockTableRecord(BlockTableRecord.PaperSpace) { LayoutId = new Layout("ISO_A3").ObjectId });
            file.SaveAs(drawingFile);
        }
    }
}
