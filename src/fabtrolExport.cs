/*
 * Defines the ExportToSFR command: it locks the current document, starts a transaction, shows the
 * export dialog and, if the user confirms, runs each checked export in the fixed order assembly
 * list, drawing list, revision list, all with the dialog's folder and suffix. Afterwards the
 * transaction is committed and the document unlocked.
 */
using System.IO;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AutoCAD.EditorInput;

using Microsoft.Win32;

using AstApi = Autodesk.AdvanceSteel.CADAccess;
using AstRun = Autodesk.AdvanceSteel.Runtime;

using As = Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.Services;
using Autodesk.AdvanceSteel.Topology;
using Autodesk.AutoCAD.DatabaseServices;


namespace AsToFabtrol
{
    [System.Runtime.Versioning.SupportedOSPlatform("Windows")]
    public class FabTrolExport
    {
        [AstRun.CommandMethod("FabTrol", "ExportToSFR", "exportToSFR", AstRun.CommandFlags.UsePickSet | AstRun.CommandFlags.RedrawAfter | AstRun.CommandFlags.Modal)]

        public void ExportToFabTrol()
        {
            DocumentManager.LockCurrentDocument();
            As.Transaction trans = As.TransactionManager.StartTransaction();
            try
            {
                FabTrolDlg fabTrolDlg = new FabTrolDlg();
                // ShowDialog returns a nullable bool, so only an explicit true runs the exports.
                if (fabTrolDlg.ShowDialog() == true)
                {
                    // Each check box is tested on its own, so any combination of lists can be
                    // produced; an exception in one export skips the ones after it.
                    if (fabTrolDlg.chkAssemblyList.IsChecked == true)
                    {
                        ExportAssembly ea = new ExportAssembly();
                        ExportOptions options = new ExportOptions() { Path = fabTrolDlg.Path, Suffix = fabTrolDlg.ListSuffix};
                        ea.exportAssembly(options);
                    }

                    if (fabTrolDlg.chkDrawingList.IsChecked == true)
                    {
                        ExportDrawingList ed = new ExportDrawingList();
                        ExportOptions options = new ExportOptions() { Path = fabTrolDlg.Path, Suffix = fabTrolDlg.ListSuffix};
                        ed.exportDrawingList(options);
                    }

                    if (fabTrolDlg.chkRevList.IsChecked == true)
                    {
                        ExportRevisionList er = new ExportRevisionList();
                        ExportOptions options = new ExportOptions() { Path = fabTrolDlg.Path, Suffix = fabTrolDlg.ListSuffix};
                        er.exportRevisionList(options);
                    }
                }
            }
            finally
            {
                // Reached whether the dialog was confirmed or cancelled, and when an export throws.
                trans.Commit();
                DocumentManager.UnlockCurrentDocument();
            }
        }
    }
    /// <summary>
    /// Carries the dialog's folder and file name suffix to an export; GetFileName falls back to the
    /// drawing folder when Path is empty and leaves the suffix out when Suffix is empty.
    /// </summary>
    public class ExportOptions
    {
        public string Path { get; set; }
        public string Suffix { get; set; }
    }
}
