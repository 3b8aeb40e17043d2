/*
 * Turns a list prefix, an optional suffix and a folder into the full path of the .sfr file to
 * write.
 */
using System.Windows.Forms;

using App = Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;
using System;
using Microsoft.Win32;

namespace AsToFabtrol
{
    class GetFileName
    {
        /// <summary>
        /// The suffix, when given, is joined with an underscore, so prefix
        /// "FabTrol_Drawing_Revision_List" and suffix "B" give "FabTrol_Drawing_Revision_List_B"
        /// before the folder and extension are added.
        /// </summary>
        public void GetUserFileName(out string filename, string listPrefix, ExportOptions options)
        {
            filename = "";
            if(String.IsNullOrEmpty(options.Suffix))
            {
                filename = listPrefix;
                ImproveFileName(ref filename, options.Path);
            }
            else
            {
                filename = listPrefix + '_' + options.Suffix;
                ImproveFileName(ref filename, options.Path);
            }
            
        }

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

        /// <summary>
        /// A name containing a colon anywhere is treated as already rooted and gets no folder;
        /// otherwise the folder, or DWGPREFIX when the folder is empty, is joined with exactly one
        /// backslash after trailing ones are trimmed.
        /// </summary>
        private void ImproveFileName(ref string fileName, string path)
        {
            if (!String.IsNullOrEmpty(fileName))
                fileName = fileName.TrimStart('\\');

            if (!String.IsNullOrEmpty(fileName))
            {
                if (!fileName.Contains(':'))
                {
                    string prefix = path;
                    if (String.IsNullOrEmpty(prefix))
                    {
                        prefix = (string)App.Application.GetSystemVariable("DWGPREFIX");
                        prefix = prefix.TrimEnd('\\');
                        fileName = prefix + '\\' + fileName;
                    }
                    else
                    {
                        prefix = prefix.TrimEnd('\\');
                        fileName = prefix + '\\' + fileName;
                    }
                }
                // The extension test is case-sensitive, so a name ending in ".SFR" gets ".sfr"
                // added.
                if (fileName.Substring(fileName.Length - 4) != ".sfr")
                    fileName = fileName + ".sfr";
            }
        }
    }
}
