// Stand-in for the host CAD system's .NET API (beams, plates, gratings, project data): only what
// src/ calls, holding the values its caller sets. Lengths are in millimetres.
using System.Collections.Generic;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;

namespace Autodesk.AdvanceSteel.Modelling
{
    /// <summary>A straight or bent beam, or a bracing.</summary>
    public class Beam : AtomicElement
    {
        private readonly double length;

        public Beam(eObjectType type, double length) : base(type)
        {
            this.length = length;
        }

        public string ProfSectionName { get; set; } = "";

        public double GetLength() => length;
    }

    /// <summary>A plate or folded plate.</summary>
    public class Plate : AtomicElement
    {
        public Plate(eObjectType type) : base(type)
        {
        }

        public double Length { get; set; }
        public double Width { get; set; }
        public double Thickness { get; set; }
    }

    public class Grating : AtomicElement
    {
        public Grating() : base(eObjectType.kGrating)
        {
        }

        public double Length { get; set; }
        public double Width { get; set; }
        public double Thickness { get; set; }
    }

    public class ProjectData
    {
        public enum eID
        {
            kName,
            kProjectNumber
        }

        private readonly Dictionary<eID, string> entries = new Dictionary<eID, string>();

        /// <summary>The entry set for that id, or an empty string.</summary>
        public string GetData(eID id) => entries.TryGetValue(id, out string value) ? value : "";

        public void SetData(eID id, string value) => entries[id] = value;
    }

    public static class ProjectDataManager
    {
        public static ProjectData GetProjectData() => GetProjectData(DocumentManager.GetCurrentDocument().CurrentDatabase);

        public static ProjectData GetProjectData(OpenDatabase database) => database.ProjectData;
    }
}
