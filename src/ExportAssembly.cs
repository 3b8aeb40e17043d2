/*
 * Runs the assembly part list export. When the model yields at least one object id, it asks for
 * the output path and writes the file's header blocks in the order AssemblyPartsList needs. It
 * then hands the path to GetPartData, which appends one block per assembly. With no objects, no
 * path is requested and nothing is written.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using System;
using System.Linq;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace AsToFabtrol
{
    internal class ExportAssembly
    {
        public void exportAssembly(ExportOptions options)
        {
            GetModelObjects getModelObjects = new GetModelObjects();

            if (getModelObjects.getModelObjectsID().Count() != 0)
            {
                GetFileName fileName = new GetFileName();

                string exportPath;

                fileName.GetUserFileName(out exportPath, "FabTrol_Assembly_Parts_List", options);

                AssemblyPartsList partsList = new AssemblyPartsList();

                partsList.CreateFile(exportPath);
                partsList.WriteProjectInfos(exportPath);
                partsList.WriteProjectData(exportPath);
                partsList.WriteAssembliesInfoHeader(exportPath);

                GetPartData partsdata = new GetPartData();

                partsdata.getPartData(partsList, exportPath);
            }
        }
    }
}
