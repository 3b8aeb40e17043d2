/*
 * Writes the revision list rows for every drawing of the current document. For each drawing,
 * getRevs reads the creation date through GetLayoutInfo, which stores it in _drawingCreateDate,
 * picks a label from the drawing's detail information, writes one summary row and then calls
 * revInfos, which, when the drawing has info, adds one row per stored revision and a closing blank
 * line. _drawingCreateDate is overwritten for each drawing, so it must be set before that
 * drawing's summary row is formatted.
 */
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Services;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;

namespace AsToFabtrol
{
    class GetRevInfos
    {
        // revInfos(DerivedDocumentInfo, RevisionListExport, string) writes all rev infos in the text file
        private string _drawingCreateDate { get; set; }
        /// <summary>
        /// Writes nothing at all, not even the blank line, when the drawing has no info.
        /// </summary>
        public void revInfos(DerivedDocumentInfo docInfo, RevisionListExport rl, string exportPath) {
            if (docInfo != null)
            {
                string[][] arrRevision = new string[0][];
                // If GetRevisions leaves the empty array in place, no revision rows are written
                // but the blank line still is.
                docInfo.GetRevisions(ref arrRevision);
                for (int i = 0; i < arrRevision.Length; i++)
                {
                    // rev list: 1, 2, 3, ...
                    int revViewNumber = i + 1;

                    string revNumber = "";
                    string revMark = "";
                    string revDate = "";
                    // Index 0 is the number, 2 the mark, 3 the date, and index 1 is ignored.
                    for (int j = 0; j < arrRevision[i].Length; j++)
                    {
                        // Inner arrays shorter than four leave the missing fields empty; an array
                        // of length 1 fills only the number.
                        switch (j)
                        {
                            case 0:
                                revNumber = arrRevision[i][j];
                                break;
                            case 2:
                                revMark = arrRevision[i][j];
                                break;
                            case 3:
                                revDate = arrRevision[i][j];
                                break;
                        }
                    }

                    // Same layout as the summary row; the empty first column sets revisions under
                    // their drawing, and the second column holds the 1-based position, e.g. 2 for
                    // the second revision.
                    string str = "{0,-24} ;{1,-25};{2,-20};{3,-20};{4,-30};{5,-40};{6,-20}";
                    string revisionInfos = String.Format(
                    str,
                    "",
                    revViewNumber,
                    revNumber,
                    revMark,
                    revDate,
                    "",
                    ""
                    );
                    rl.WriteRevisionListInfos(exportPath, revisionInfos);
                }             
                // Separates this drawing's block from the next.
                rl.WriteEmptyLine(exportPath);
            }
        }

        /// <summary>
        /// Reads the drawing file into a separate database without a document, in shared read mode,
        /// and closes its input so the file is fully loaded before the creation date is read; both
        /// the database and the transaction are disposed on leaving.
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
                }
            }
        }
        // getRevs() lists the rev infos of the current file
        public void getRevs(RevisionListExport rl, string exportPath)
        {
            // Writes nothing without a current document; drawings are handled in the order
            // GetDerivedDocumentsForDwg returns them and other derived documents are skipped.
            Document doc = DocumentManager.GetCurrentDocument();
            if (doc != null)
            {
                // Get all drawing ids  
                foreach (DerivedDocument dd in KernelServices.GetDerivedDocumentsForDwg(doc.CurrentDatabase))
                {
                    if (dd.GetType() == DerivedDocument.eDocType.kDrawing)
                    {
                        // layout informations
                        string fileName = dd.GetFullFileName();
                        // Must run before the summary row is formatted, since it sets the creation
                        // date that row uses.
                        this.GetLayoutInfo(fileName);

                        string drawingNumber = "";
                       
                        string assemblyNumber = "";

                        DerivedDocumentInfo docInfo = dd.GetInfo();
                        if (docInfo != null)
                        {
                            // BOM Names
                            string bomName = "";
                            docInfo.GetDwgNo(out drawingNumber, out bomName);
                        }

                        List<DerivedObject> derivedObject = new List<DerivedObject>();
                        derivedObject.AddRange(dd.GetDerivedObjects());
                        // The loop stops at the first detail info, so after reversing, the last
                        // one in the returned order sets the label.
                        derivedObject.Reverse();

                        foreach (DerivedObject derivedObj in derivedObject)
                        {
                            if (derivedObj.GetInfo() is DerivedObjectDetailInfo drInfo)
                            {
                                string mainDetailMark = "";

                                switch (drInfo.GetDetailType())
                                {
                                    case DerivedObjectDetailInfo.DetailType.kAssemblyMembers:
                                        string[] detailMarkMainMembersArr = drInfo.GetMainPartsDetailed();
                                        if (detailMarkMainMembersArr != null && detailMarkMainMembersArr.Length > 0)
                                        {
                                            mainDetailMark = detailMarkMainMembersArr[0];
                                        }
                                        // With no detailed main part the label is "A []".
                                        assemblyNumber = "A [" + mainDetailMark + "]";

                                        break;
                                    case DerivedObjectDetailInfo.DetailType.kSingleMembers:
                                        string[] detailMarkSingleMembersArr = drInfo.GetSinglePartsDetailed();
                                        if (detailMarkSingleMembersArr != null && detailMarkSingleMembersArr.Length > 0)
                                        {
                                            mainDetailMark = detailMarkSingleMembersArr[0];
                                        }
                                        assemblyNumber = "W [" + mainDetailMark + "]";

                                        break;
                                    case DerivedObjectDetailInfo.DetailType.kArbitrary:
                                        // Uses the drawing number, which is empty when the drawing
                                        // has no info.
                                        assemblyNumber = "G [" + drawingNumber + "]";

                                        break;
                                }
                                break;
                            }
                        }
                        
                        // Summary row: the label under Drawing Name, "0" under Rev Num, a blank
                        // under Rev Mark and the creation date under Rev Date.
                        string str = "{0,-24} ;{1,-25};{2,-20};{3,-20};{4,-30};{5,-40};{6,-20}";
                        string revisionInfos = String.Format(
                          str, 
                          assemblyNumber,
                          "0",
                          " ",
                          this._drawingCreateDate,
                          "",
                          "",
                          ""
                        );
                        rl.WriteRevisionListInfos(exportPath, revisionInfos);
                        // Revision rows follow directly under their drawing's summary row.
                        this.revInfos(docInfo, rl, exportPath);
                    }
                }
            }
        }

    }
}
