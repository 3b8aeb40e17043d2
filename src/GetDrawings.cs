/*
 * Builds the drawing list rows for the current document: each derived document of drawing type
 * becomes one semicolon-separated, fixed-width line handed to the DrawingListExport passed in. The
 * row's label, date and title come from the drawing's detail information, its name from the
 * drawing file name, and the project column from one project data field. The creation date and
 * size columns are read from _drawingCreateDate and _drawingSize after GetLayoutInfo is called
 * with the drawing's file, so that call has to come before the row is formatted.
 */
using System.IO;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.DerivedDocuments;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Services;
using Autodesk.AdvanceSteel.Topology;
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace AsToFabtrol
{
    partial class GetDrawings
    {
        /// <summary>
        /// Project data field read once per call and written into the same column of every row.
        /// </summary>
        private const ProjectData.eID DrawingListProjectDataId = (ProjectData.eID)9;

        // getDrawings() lists the drawings of the current file
        private string _drawingSize { get; set; }
        private string _drawingCreateDate { get; set; }
        /// <summary>
        /// Writes nothing when there is no current document; otherwise one row per drawing, in the
        /// order GetDerivedDocumentsForDwg returns them.
        /// </summary>
        public void getDrawings(DrawingListExport dl, string exportPath) {
            Document doc = DocumentManager.GetCurrentDocument();
            if (doc != null)
            {
                // Get project data
                OpenDatabase odb = doc.CurrentDatabase;
                ProjectData projdata = ProjectDataManager.GetProjectData(odb);
                string projName = projdata.GetData(DrawingListProjectDataId);

                // Get all drawing ids  
                foreach (DerivedDocument dd in KernelServices.GetDerivedDocumentsForDwg(odb))
                {
                    // Other derived document types produce no row.
                    if (dd.GetType() == DerivedDocument.eDocType.kDrawing)
                    {
                        string fileName = dd.GetFullFileName();

                        // layout informations
                        this.GetLayoutInfo(fileName);

                        // Keeps only the bare name, so "C:\Out\D-101.dwg" gives "D-101".
                        string drawingName = Path.GetFileNameWithoutExtension(fileName);
                        // Stays empty when the drawing has no info, which makes an arbitrary
                        // drawing's label "G []".
                        string drawingNumber = "";

                        DerivedDocumentInfo docInfo = dd.GetInfo();
                        if (docInfo != null)
                        {
                            // BOM Names
                            string bomName = "";
                            // The BOM name is read but not used.
                            docInfo.GetDwgNo(out drawingNumber, out bomName);
                        }

                        string drawingDate = "";
                        string title = "";
                        string assemblyNumber = "";
                        
                        List<DerivedObject> derivedObject = new List<DerivedObject>();
                        derivedObject.AddRange(dd.GetDerivedObjects());
                        // The loop below stops at the first detail info it finds, so reversing
                        // makes the last one in the returned order decide the label, date and
                        // title.
                        derivedObject.Reverse();

                        foreach (DerivedObject derivedObj in derivedObject)
                        {
                            if (derivedObj.GetInfo() is DerivedObjectDetailInfo drInfo)
                            {
                                // The date is taken even when the detail type matches none of the
                                // cases below.
                                drawingDate = drInfo.GetDate();
                                string mainDetailMark = "";
                                
                                // Any other detail type leaves the label and title empty.
                                switch (drInfo.GetDetailType())
                                {
                                    case DerivedObjectDetailInfo.DetailType.kAssemblyMembers:
                                        string[] detailMarkMainMembersArr = drInfo.GetMainPartsDetailed();
                                        if (detailMarkMainMembersArr != null && detailMarkMainMembersArr.Length > 0)
                                        {
                                            mainDetailMark = detailMarkMainMembersArr[0];
                                        }
                                        // Only the first detailed main part names the row; with
                                        // none the label is "A []".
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
                                        // Arbitrary drawings are labelled by drawing number, not
                                        // part mark, and are the only case that fills the title
                                        // column.
                                        assemblyNumber = "G [" + drawingNumber + "]";
                                        title = drInfo.GetTitle();
                                        break;
                                }
                                break;
                            }
                        }
                        
                        // Negative widths left-align and pad, but longer values are not cut, so
                        // they push the later columns right; the first column is followed by a
                        // space, and the third column is always a single blank.
                        string str = "{0,-24} ;{1,-25};{2,-20};{3,-20};{4,-30};{5,-40};{6,-20};{7,-18}";
                        string drawingInfos = string.Format(
                          str,
                          assemblyNumber,
                          drawingName,
                          " ",
                          this._drawingCreateDate,
                          drawingDate,
                          this._drawingSize,
                          projName,
                          title
                        );
                        dl.WriteDrawingListInfos(exportPath, drawingInfos);
                    }
                }
            }
        }
    }
}
