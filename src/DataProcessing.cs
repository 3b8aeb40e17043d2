/*
 * Reorders an assembly's element ids so that a main part comes first, and replaces the caller's
 * sequence with the reordered array.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using System.Collections.Generic;
using System.Linq;

namespace AsToFabtrol
{
    internal class DataProcessing
    {
        public void SortElements(ref IEnumerable<ObjectId> ids)
        {   
            ObjectId[] sorted_ids = ids.ToArray();

            for (int i = 1; i < sorted_ids.Length; i++)
            {
                AtomicElement item = DatabaseManager.Open(sorted_ids[i]) as AtomicElement;
                
                // Any main part after index 0 is swapped into slot 0, so the last one wins: [A,
                // M1, B, M2] becomes [M1, A, B, M2], then [M2, A, B, M1].
                if (item.IsMainPart)
                {
                    ObjectId temp = sorted_ids[0];
                    sorted_ids[0] = sorted_ids[i];
                    sorted_ids[i] = temp;
                }
            }

            ids = sorted_ids;
        }

    }
}
