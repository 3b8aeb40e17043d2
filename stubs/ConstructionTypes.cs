// Stand-in for the host CAD system's .NET API (model parts): only what src/ calls, holding the
// values its caller sets.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;

namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    public class AtomicElement : FilerObject
    {
        public enum eAssemblyLocation
        {
            kAny
        }

        private readonly Dictionary<int, string> userAttributes = new Dictionary<int, string>();
        private List<AtomicElement> assembly;
        private string singlePartNumber = "";
        private string mainPartNumber = "";

        public AtomicElement(eObjectType type) : base(type)
        {
            assembly = new List<AtomicElement> { this };
        }

        public long ASId { get; set; }
        public bool IsMainPart { get; set; }
        public string PureRole { get; set; } = "";
        public string PreliminaryPartPrefix { get; set; } = "";
        public string PreliminaryPartNumber { get; set; } = "";
        public string Assembly { get; set; } = "";
        public string Coating { get; set; } = "";
        public string MaterialDescription { get; set; } = "";

        public string GetSinglePartPositionNumber() => singlePartNumber;

        public void SetSinglePartPositionNumber(string number) => singlePartNumber = number;

        public string GetMainPartPositionNumber() => mainPartNumber;

        public void SetMainPartPositionNumber(string number) => mainPartNumber = number;

        public string GetUserAttribute(int index) => userAttributes.TryGetValue(index, out string value) ? value : "";

        public void SetUserAttribute(int index, string value) => userAttributes[index] = value;

        /// <summary>Joins the other part, and all joined to it, into this part's assembly.</summary>
        public void Connect(AtomicElement other)
        {
            foreach (AtomicElement part in other.assembly)
            {
                if (!assembly.Contains(part))
                {
                    assembly.Add(part);
                }
                part.assembly = assembly;
            }
        }

        /// <summary>The ids of all parts in this part's assembly, itself and its main part included.</summary>
        public void GetConnectedObjects(out IEnumerable<ObjectId> ids, eAssemblyLocation location)
        {
            ids = assembly.Select(part => part.Id).ToList();
        }
    }
}
