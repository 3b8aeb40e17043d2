/*
 * Writes the revision list text file one line at a time, opening and closing the file for each
 * write. CreateFile overwrites any existing file with the version line and every other method
 * appends, so CreateFile has to be called first and the caller decides the order of sections:
 * project header, project data, revision header, then rows and blank lines.
 */
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.IO;


namespace AsToFabtrol
{
    class RevisionListExport
    {
        public void CreateFile(string exportPath)
        {
            string versionLine = "# Advance Steel FabTrol Drawing Revision List Version Number : 3.0";

            using (StreamWriter outputFile = new StreamWriter(exportPath))
            {
                outputFile.WriteLine(versionLine);
            }
        }
        public void WriteProjectInfos(string exportPath)
        {
            // Uses the same widths as the data line in WriteProjectData, with "#" in place of a
            // blank, so the header sits over its values.
            string str = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";
            string projectInfos = string.Format(
              str,
              "#",
              "Model Number",              
              "Project Number",
              "Project Name",
              "Date",
              "Time"
            );

            using (StreamWriter outputFile = new StreamWriter(exportPath, true))
            {
                outputFile.WriteLine(projectInfos);
            }
        }
        public void WriteProjectData(string exportPath)
        {
            ProjectData projdata = ProjectDataManager.GetProjectData();
            string projName = projdata.GetProjectName();
            string projNumber = projdata.GetProjectNumber();
                    
            string modelNumber = Path.GetFileNameWithoutExtension(Application.DocumentManager.CurrentDocument.Name);
            // The date follows the current culture's short format; the time comes from a TimeSpan,
            // so it is 24-hour, such as 14:05:09.
            var date = System.DateTime.Now.ToShortDateString();
            var time = System.DateTime.Now.TimeOfDay.ToString(@"hh\:mm\:ss");
            
            string str = "{0} {1,-20};{2,-20};{3,-20};{4,-15};{5,-15}";
            string projectData = string.Format(
              str,
              " ",
              modelNumber,
              projNumber,
              projName,
              date,
              time
            );

            using (StreamWriter outputFile = new StreamWriter(exportPath, true))
            {
                outputFile.WriteLine(projectData);
            }
        }

        public void WriteRevisionListInfoHeader(string exportPath)
        {
            // A "#" and a space plus 23 characters make 25, the same as the rows' 24-character
            // first column plus the space before its semicolon, so the headings line up over the
            // rows.
            string str = "{0} {1,-23};{2,-25};{3,-20};{4,-20};{5,-30};{6,-40};{7, -20}";
            string revisionInfoHeader = String.Format(
            str,
            "#",
            "Drawing Name",
            "Rev Num",
            "Rev Mark",
            "Rev Date",
            "Rev Text 1",
            "Rev Text 2",
            "Rev Text 3"
            );

            using (StreamWriter outputFile = new StreamWriter(exportPath, true))
            {
                outputFile.WriteLine(revisionInfoHeader);
                // Leaves a blank line between the headings and the first row.
                outputFile.WriteLine();
            }
        }

        public void WriteRevisionListInfos(string exportPath, string revisionInfos)
        {
            using (StreamWriter outputFile = new StreamWriter(exportPath, true))
            {
                outputFile.WriteLine(revisionInfos);
            }
        }
        public void WriteEmptyLine(string exportPath)
        {
            using (StreamWriter outputFile = new StreamWriter(exportPath, true))
            {
                outputFile.WriteLine();
            }
        }
    }
}
