/*
 * Writes the FabTrol drawing list text file. CreateFile creates or truncates the file and writes
 * the version line. The other methods reopen it in append mode to add the title row, the project
 * row, the column titles and then each drawing line, which the caller formats. Each method opens
 * and closes the file itself, so the calls must follow that order on one path.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DrawingDesign;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DotNetRoots.Location;
using AsUnit = Autodesk.AdvanceSteel.DotNetRoots.Units.Unit;


namespace AsToFabtrol
{
    internal class DrawingListExport
    {

        public void CreateFile(string exportPath)
        {
            string versionLine = "# Advance Steel FabTrol Drawing List Version Number : 3.0";
            using (StreamWriter stream = new StreamWriter(exportPath))
            {
                stream.WriteLine(versionLine);
            }
        }

        public void WriteProjectInfos(string exportPath)
        {
            string format = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";
            var info = new [] { "#", "Model Number", "Project Number", "Project Name", "Date", "Time" };
            string formatedText = string.Format(format, info);

            using (StreamWriter stream = new StreamWriter(exportPath, true))
            {
                stream.WriteLine(formatedText);
            }
        }

        public void WriteProjectData(string exportPath)
        {

            ProjectData project = ProjectDataManager.GetProjectData();

            string projectName = project.GetProjectName();
            string projctNumber = project.GetProjectNumber();
            string date, time;

            string modelNumber = Path.GetFileNameWithoutExtension(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Name);

            // Date and time here come from the local clock at export, not from the drawing file.
            date = DateTime.Now.ToShortDateString();
            // TimeOfDay is a TimeSpan, and its custom formats need the colons escaped; "hh" there
            // is the hours part, from 00 to 23.
            time = DateTime.Now.TimeOfDay.ToString("hh\\:mm\\:ss");

            string format = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";
            var info = new [] { " ", modelNumber, projctNumber, projectName, date, time };
            string formatedText = string.Format(format, info);

            using (StreamWriter stream = new StreamWriter(exportPath, true))
            {
                stream.WriteLine(formatedText);
            }
        }

        public void WriteDrawingListInfoHeader(string exportPath)
        {

            // The ninth field is preceded by "; " with a space, unlike the other separators.
            string format = "{0} {1,-23};{2,-25};{3,-20};{4,-20};{5,-30};{6,-40};{7, -20}; {8, -18}";
            var info = new[] { "#", "Drawing Name", "Drawing Title", "Drawing width*height", "Create Date", "Modify date", "Drawing size", "Drawn by", "Title" };

            string formatedTitle = string.Format(format, info);

            using (StreamWriter streamWriter = new StreamWriter(exportPath, true))
            {
                streamWriter.WriteLine(formatedTitle);
                streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// drawingInfos is appended verbatim as one line.
        /// </summary>
        public void WriteDrawingListInfos(string exportPath, string drawingInfos)
        {
            using (StreamWriter streamWriter = new StreamWriter(exportPath, true))
            {
                streamWriter.WriteLine(drawingInfos);
            }
        }




    }





}
