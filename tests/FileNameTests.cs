/*
 * Checks how the export file name is built from a base name, an export folder and a suffix, with
 * the current drawing's folder as fallback.
 */
using Xunit;

namespace AsToFabtrol.Tests
{
    public class FileNameTests
    {
        [Fact]
        public void Names_the_file_in_the_chosen_folder_or_else_the_drawing_folder()
        {
            Drawing.Open(@"C:\Jobs\Tower\Model.dwg");
            GetFileName names = new GetFileName();

            names.GetUserFileName(out string plain, "FabTrol_Drawing_List", new ExportOptions { Path = @"D:\Out", Suffix = "" });
            names.GetUserFileName(out string suffixed, "FabTrol_Drawing_List", new ExportOptions { Path = @"D:\Out\", Suffix = "B2" });
            // An empty path falls back to the folder of the drawing opened above, and a non-empty
            // suffix is joined with an underscore.
            names.GetUserFileName(out string inDrawingFolder, "FabTrol_Drawing_List", new ExportOptions { Path = "", Suffix = "B2" });

            Assert.Equal(@"D:\Out\FabTrol_Drawing_List.sfr", plain);
            Assert.Equal(@"D:\Out\FabTrol_Drawing_List_B2.sfr", suffixed);
            Assert.Equal(@"C:\Jobs\Tower\FabTrol_Drawing_List_B2.sfr", inDrawingFolder);
        }
    }
}
