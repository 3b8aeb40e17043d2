/*
 * Reads a drawing's creation date from the date attribute of the sheet header block, using the
 * transaction the caller supplies. That transaction must stay open for the whole call. It returns
 * the first non-empty date found, or an empty string when the block or attribute is absent.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;

namespace AsToFabtrol
{
    internal class Utils
    {
        internal static string GetDrawingCreationDate(Transaction tr, Database detDwg)
        {
            string dateCreated = "";

            //the date is an attribute on the sheet detail
            const string NAME_SHEETDETAIL = "HYPERSTEELPAGEHEADER";
            const string TAG_ATTRIBUTE_CREATEDATE = "DATE_DRAW";

            BlockTable bt = (BlockTable)tr.GetObject(detDwg.BlockTableId, OpenMode.ForRead);

            // The Has check guards the indexer on the next line, which throws for a name that is
            // not in the table.
            if (bt.Has(NAME_SHEETDETAIL))
            {
                BlockTableRecord blockdef = (BlockTableRecord)tr.GetObject(bt[NAME_SHEETDETAIL], OpenMode.ForRead);


                if (blockdef != null)
                {
                    //search block references
                    foreach (ObjectId objid in blockdef.GetBlockReferenceIds(true, true))
                    {
                        // The as-cast leaves any object that is not a block reference as null, so
                        // it is skipped.
                        BlockReference blkref = tr.GetObject(objid, OpenMode.ForRead, false) as BlockReference;
                        if (blkref != null)
                        {
                            //get the blockreference attribute
                            if (blkref.Name == NAME_SHEETDETAIL)
                            {                                   
                                foreach (ObjectId idAtt in blkref.AttributeCollection)
                                {
                                    AttributeReference attRef = (AttributeReference)tr.GetObject(idAtt, OpenMode.ForRead);
                                    if (attRef.Tag == TAG_ATTRIBUTE_CREATEDATE)
                                    {
                                        dateCreated = attRef.TextString;
                                        break;
                                    }
                                }
                            }
                        }
                        // The search ends at the first reference that gives a non-empty date. An
                        // attribute with empty text does not end it, so later references are still
                        // tried.
                        if(!string.IsNullOrEmpty(dateCreated))
                        {
                            break;
                        }
                    }
                }
            }
            return dateCreated;
        }
    }
}
