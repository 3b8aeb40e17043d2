/*
 * Runs the drawing list export: it gets the output path, writes the header blocks through
 * DrawingListExport in their required order, then lets GetDrawings append the drawing lines, with
 * no prior check that any objects exist.
 */
namespace AsToFabtrol
{
    internal class ExportDrawingList
    {
        
            public void exportDrawingList(ExportOptions options)
            {

                GetFileName fileName = new GetFileName();

                string exportPath;

                fileName.GetUserFileName(out exportPath, "FabTrol_Drawing_List",options);

                DrawingListExport drawingList = new DrawingListExport();

                drawingList.CreateFile(exportPath);
            drawingList.WriteProjectInfos(exportPath);
            drawingList.WriteProjectData(exportPath);
                drawingList.WriteDrawingListInfoHeader(exportPath);

                GetDrawings getDrawings = new GetDrawings();

                getDrawings.getDrawings(drawingList, exportPath);

            
            }
        
    }
}
