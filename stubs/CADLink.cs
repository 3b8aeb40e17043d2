// Stand-in for the host CAD system's .NET API (object ids): only what src/ calls.
namespace Autodesk.AdvanceSteel.CADLink.Database
{
    /// <summary>Identifies a model object within its drawing.</summary>
    public readonly struct ObjectId
    {
        internal ObjectId(long handle)
        {
            Handle = handle;
        }

        internal long Handle { get; }
    }
}
