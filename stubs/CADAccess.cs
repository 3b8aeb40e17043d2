// Stand-in for the host CAD system's .NET API (model access): only what src/ calls, working on
// the current drawing's model that its caller sets up.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DocumentManagement;

namespace Autodesk.AdvanceSteel.CADAccess
{
    public class FilerObject
    {
        public enum eObjectType
        {
            kMemberPart,
            kBlockReferenceTag,
            kStraightBeam,
            kBentBeam,
            kPlate,
            kFoldedPlate,
            kGrating,
            kBracing
        }

        private static readonly eObjectType[] memberParts =
        {
            eObjectType.kStraightBeam, eObjectType.kBentBeam, eObjectType.kPlate,
            eObjectType.kFoldedPlate, eObjectType.kGrating, eObjectType.kBracing
        };

        private readonly eObjectType type;

        public FilerObject(eObjectType type)
        {
            this.type = type;
        }

        public ObjectId Id { get; internal set; }

        public eObjectType Type() => type;

        /// <summary>True for the object's own kind and for a base class it belongs to.</summary>
        internal bool IsKindOf(eObjectType baseClass) =>
            baseClass == type || (baseClass == eObjectType.kMemberPart && memberParts.Contains(type));
    }

    public class ClassTypeFilter
    {
        private readonly List<FilerObject.eObjectType> accepted = new List<FilerObject.eObjectType>();
        private readonly List<FilerObject.eObjectType> rejected = new List<FilerObject.eObjectType>();

        public void AppendAcceptedBaseClass(FilerObject.eObjectType type) => accepted.Add(type);

        public void AppendRejectedBaseClass(FilerObject.eObjectType type) => rejected.Add(type);

        internal bool Accepts(FilerObject obj) => accepted.Any(obj.IsKindOf) && !rejected.Any(obj.IsKindOf);
    }

    public static class DatabaseManager
    {
        /// <summary>The object of the current drawing with that id, or null.</summary>
        public static FilerObject Open(ObjectId id) => DocumentManager.GetCurrentDocument().CurrentDatabase.Find(id);

        public static void GetModelObjectIds(out ObjectId[] ids, ClassTypeFilter filter)
        {
            ids = DocumentManager.GetCurrentDocument().CurrentDatabase.Objects
                .Where(filter.Accepts).Select(obj => obj.Id).ToArray();
        }
    }

    public static class UserInteraction
    {
        public static List<ObjectId> getSelectedObjects() =>
            new List<ObjectId>(DocumentManager.GetCurrentDocument().PickSet);
    }

    /// <summary>The model is changed in place, so committing has nothing left to write.</summary>
    public class Transaction
    {
        public void Commit()
        {
        }
    }

    public static class TransactionManager
    {
        public static Transaction StartTransaction() => new Transaction();
    }
}
