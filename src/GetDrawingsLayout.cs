using Autodesk.AutoCAD.DatabaseServices;

namespace AsToFabtrol
{
    partial class GetDrawings
    {
        /// <summary>
        /// Reads the drawing file for its creation date and the paper size of its paper-space
        /// layout, for the row being written.
        /// </summary>
        public void GetLayoutInfo(string fileName)
        {
            using (Database pdb = new Database(false, true))
            {
                pdb.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, true, null);
                pdb.CloseInput(true);

                using (Transaction trans = pdb.TransactionManager.StartOpenCloseTransaction())
                {
                    _drawingCreateDate = Utils.GetDrawingCreationDate(trans, pdb);

                    BlockTable bt = (BlockTable)trans.GetObject(pdb.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord paperSpace = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForRead);
                    Layout layout = (Layout)trans.GetObject(paperSpace.LayoutId, OpenMode.ForRead);
                    _drawingSize = layout.CanonicalMediaName;
                }
            }
        }
    }
}
