/*
 * Chooses the model objects to work on: the current selection when it holds at least one main
 * part, or every member part in the model when nothing is selected. Also reads numbered interface
 * prompts with a fallback text.
 */
using System;
using System.Collections.Generic;


using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.ConstructionTypes;
using DocMan = Autodesk.AdvanceSteel.DocumentManagement;
using AstApi = Autodesk.AdvanceSteel.CADAccess;
using AstBase = Autodesk.AdvanceSteel.CADLink.Database;
using App = Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;

namespace AsToFabtrol
{
    class GetModelObjects
    {
      /// <summary>
      /// With an empty selection the result is all member parts except block reference tags; a
      /// selection without a main part prints a message and returns an empty array; otherwise the
      /// whole selection is returned as is, including any objects that are not main parts.
      /// </summary>
      public AstBase.ObjectId[] getModelObjectsID()
      {
        AstBase.ObjectId[] modelObjectIds = new AstBase.ObjectId[0];
        List<AstBase.ObjectId> pickSetList = AstApi.UserInteraction.getSelectedObjects();

        if (0 == pickSetList.Count)
        {
          AstApi.ClassTypeFilter ctfMP = new AstApi.ClassTypeFilter();
          ctfMP.AppendAcceptedBaseClass(AstApi.FilerObject.eObjectType.kMemberPart);
          ctfMP.AppendRejectedBaseClass(AstApi.FilerObject.eObjectType.kBlockReferenceTag);
          AstApi.DatabaseManager.GetModelObjectIds(out modelObjectIds, ctfMP);
        }
        else
        {
          if (!mpSelection(pickSetList))
          {
            App.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n No MP selected");
            return modelObjectIds;
          }
          modelObjectIds = pickSetList.ToArray();
        }
        return modelObjectIds;
      }

      /// <summary>
      /// Stops at the first id that opens to an atomic element marked as main part; ids that open
      /// to null or to other object types are skipped, and an empty collection gives false.
      /// </summary>
      public bool mpSelection(ICollection<AstBase.ObjectId> selectedObj)
      {
        bool isMP = false;
        foreach (AstBase.ObjectId mp in selectedObj)
        {
          AstApi.FilerObject fo = AstApi.DatabaseManager.Open(mp);
          if (null != fo)
          {
            AtomicElement element = fo as AtomicElement;
            if( (null != element) && element.IsMainPart)
            {
              isMP = true;
              break;
            }
          }
        }
        return isMP;
      }


      /// <summary>
      /// Falls back to strPrompt when the text read contains the prompt number's digits; if reading
      /// or the check throws, null is returned instead.
      /// </summary>
      public static string ReadPrompt(int nPrompt, string strPrompt)
      {
        string prompt = null;
        try
        {
          prompt = AstCrtlDb.Instance.readGUI_PRP(nPrompt);
          if (prompt.Contains(nPrompt.ToString()))
          {
            prompt = strPrompt;
          }
        }
        catch (System.Exception)
        {
        }
        return prompt;
      }

    }
}
