/*
 * Runs the revision list export: works out the file path from the options, then writes the file's
 * sections in the order RevisionListExport needs, ending with the per-drawing rows from
 * GetRevInfos.
 */
using Microsoft.Win32;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;

using Autodesk.AdvanceSteel.ConstructionTypes;

using DocMan = Autodesk.AdvanceSteel.DocumentManagement;
using AstBase = Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DotNetRoots.Units;

namespace AsToFabtrol
{
    class ExportRevisionList
    {
        public void exportRevisionList(ExportOptions options)
        {
            // get file name
            GetFileName fileName = new GetFileName();
            string exportPath;
            // With suffix "B" and path "C:\Out" this gives
            // "C:\Out\FabTrol_Drawing_Revision_List_B.sfr".
            fileName.GetUserFileName(out exportPath, "FabTrol_Drawing_Revision_List", options);

            RevisionListExport rl = new RevisionListExport();
            //create file
            rl.CreateFile(exportPath);
            //project data
            rl.WriteProjectInfos(exportPath);
            rl.WriteProjectData(exportPath);
            // title rev list
            rl.WriteRevisionListInfoHeader(exportPath);
            
            //rev list general
            GetRevInfos getrev = new GetRevInfos();
            // Rows are appended after the headings, so this call must stay last.
            getrev.getRevs(rl, exportPath);
        }
    }
}
