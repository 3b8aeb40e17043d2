/*
 * Extension methods that read the project name and project number fields from project data, used
 * for the revision list's project line.
 */
using Autodesk.AdvanceSteel.Modelling;


namespace AsToFabtrol
{
    static class ProjectDataExtension
    {
        public static string GetProjectName(this ProjectData pd)
        { return pd.GetData(ProjectData.eID.kName); }
        public static string GetProjectNumber(this ProjectData pd)
        { return pd.GetData(ProjectData.eID.kProjectNumber); }
    }
}
