// Stand-in for the host CAD system's .NET API (the prompt table): only what src/ calls.
namespace Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// The host's prompt table. The stand-in holds no prompts, so every id comes back as the text
    /// the host gives for an id it doesn't hold: text holding the id.
    /// </summary>
    public class AstCrtlDb
    {
        public static AstCrtlDb Instance { get; } = new AstCrtlDb();

        public string readUPS_PRP(int id) => NotHeld(id);

        public string readGUI_PRP(int id) => NotHeld(id);

        private static string NotHeld(int id) => "<prompt " + id + ">";
    }
}
