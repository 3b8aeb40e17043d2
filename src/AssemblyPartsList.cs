/*
 * Writes the FabTrol assembly part list as a semicolon-separated text file, one method per block
 * of lines. CreateFile must be called first. It is the only method that opens the path without
 * append, so it truncates any old file and writes the version line. Every other method reopens the
 * same path in append mode, writes its lines and closes the file again. Fields are left-aligned
 * and padded by composite-format widths but never cut, so a long value makes its column wider.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DotNetRoots.Location;
using AsUnit = Autodesk.AdvanceSteel.DotNetRoots.Units.Unit;


namespace AsToFabtrol
{
    internal class AssemblyPartsList
    {
        public void CreateFile(string exportPath)
        {
            string versionLine = "# Advance Steel FabTrol Assembly Part List Version Number : 3.0";
            using (StreamWriter stream = new StreamWriter(exportPath))
            {
                stream.WriteLine(versionLine);
            }
        }

        public void WriteProjectInfos(string exportPath)
        {
            // A negative width pads on the right: "{1,-20}" turns "Model Number" (12 characters)
            // into that text plus 8 spaces, and the semicolon follows.
            string format = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";

            // The first element fills {0}, so the title row starts with "#" and a space, like the
            // version line.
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


            // The model number, date and time all come from the active AutoCAD document's file:
            // its name without extension, and its creation time rather than the time of export.
            string filePath = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Name;
            string modelNumber = Path.GetFileNameWithoutExtension(filePath);
            string date = File.GetCreationTime(filePath).ToShortDateString();
            // HH is the 24-hour clock, as in the other lists' time.
            string time = File.GetCreationTime(filePath).ToString("HH\\:mm\\:ss");

            string format = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";

            // A blank first field keeps this data row aligned under the "#" of the title row.
            var info = new [] { " ", modelNumber, projctNumber, projectName, date, time };

            string formatedText = string.Format(format, info);

            using (StreamWriter stream = new StreamWriter(exportPath, true))
            {
                stream.WriteLine(formatedText);
            }
        }

        public void WriteAssembliesInfoHeader(string exportPath)
        {
            string format1 = "{0} {1,-8}:{2,-15};{3,-12};{4,-15};{5,-15};{6,-18};{7, -18}";
            var info1 = new[] { "#", "ASSEMBLY", "assembly mark", "database id", "main part mark", "name", "phase", "lot number" };
            string formatedTitle1 = string.Format(format1, info1);

            // Alignment 0 in {1,0} adds no padding, so "PART" follows three spaces directly and
            // sits indented under "ASSEMBLY".
            string format2 = "{0}   {1,0}:{2,-15};{3,-12};{4,-15};{5,-15};{6,-18};{7, -18};{8,-10};{9,-14};{10,-14};{11,-20};{12,-20};{13,-20};{14,-20};{15,-20};{16,-20};{17,-20};{18,-20};{19,-20};{20,-20};{21,-20};{22,-20};{23,-20};{24,-20}";
            var info2 = new[] { "#", "PART", "part mark", "database id", "prelim mark", "name", "main_part", "profile", "grade", "finish", "length", "length_gross", "net_weight", "end1_skew", "end1_code", "end1_angle_y", "end1_andgle_z", "end2_skew", "end2_code", "end2_angle_y", "end2_angle_z", "user_define1", "user_define2", "user_define3", "GUID" };
            string formatedTitle2 = string.Format(format2, info2);

            using (StreamWriter streamWriter = new StreamWriter(exportPath, true))
            {
                streamWriter.WriteLine(formatedTitle1);
                streamWriter.WriteLine(formatedTitle2);
                streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// The three texts arrive already formatted. MP set means a main part, which writes its
        /// ASSEMBLY line and then its PART line; any other part writes only partText.
        /// </summary>
        public void WriteAssembliesInfos(string exportPath, string assemblyText, string mainPartText, string partText, bool MP)
        {
            using (StreamWriter sw = new StreamWriter(exportPath, true))
            {
                if (MP)
                {
                    sw.WriteLine(assemblyText);
                    sw.WriteLine(mainPartText);
                }
                else
                {
                    sw.WriteLine(partText);
                }
            }
        }


        public void WriteBlankLine(string exportPath)
        {
            using (StreamWriter stream = new StreamWriter(exportPath, true))
            {
                stream.WriteLine();
            }
        }
    }
}
