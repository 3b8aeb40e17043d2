/*
 * Builds the rows of the assembly part list. getPartData walks the model objects, and for each
 * main part it fetches the connected elements and moves a main part to the front with
 * DataProcessing. It then formats lines for each non-bracing element: a main part gets an ASSEMBLY
 * line and a PART line, any other part gets a PART line, and a blank line closes each group.
 * Profile and length depend on the object type, using unit text from UnitsConvertor with symbols
 * stripped by RemoveSymbol. The file must already hold its header blocks, since every write
 * appends.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DrawingDesign;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.DotNetRoots.Units;

namespace AsToFabtrol
{
    internal class GetPartData
    {
        /// <summary>
        /// Copies input without any character found in symbol; for example, "Ø10" with { 'Ø', '"' }
        /// gives "10". Only symbol arrays of one or two characters are handled; for any other
        /// length no case matches and the result is empty. The buffer is input.Length long, which
        /// is always enough because at most every character is kept.
        /// </summary>
        static string RemoveSymbol(string input, char[] symbol)
        {
            int count = 0;
            char[] letters = new char[input.Length];

            for (int i = 0; i < input.Length; i++)
            {
                switch (symbol.Length)
                {
                    case 1:
                        if (input[i] != symbol[0])
                        {
                            letters[count] = input[i];
                            count++;
                        }
                        break;

                    case 2:
                        if (input[i] != symbol[0] && input[i] != symbol[1])
                        {
                            letters[count] = input[i];
                            count++;
                        }
                        break;
                }
            }

            // Only the first count slots hold kept characters; the rest of the buffer is ignored.
            return new string(letters, 0, count);
        }

        public void getPartData(AssemblyPartsList partsList, string exportPath)
        {
            GetModelObjects get = new GetModelObjects();

            foreach (var id in get.getModelObjectsID())
            {
                // Objects that fail to open, or that are not main-part atomic elements, are
                // skipped, so groups are reached only through main parts.
                FilerObject obj = DatabaseManager.Open(id);
                if (obj != null)
                {
                    AtomicElement atomic = obj as AtomicElement;
                    if (atomic != null && atomic.IsMainPart)
                    {
                        IEnumerable<ObjectId> ids;

                        atomic.GetConnectedObjects(out ids, AtomicElement.eAssemblyLocation.kAny);

                        DataProcessing process = new DataProcessing();

                        // The order matters: WriteAssembliesInfos writes an ASSEMBLY line only for
                        // a main part, and moving one to index 0 puts that line ahead of the other
                        // parts' lines.
                        process.SortElements(ref ids);

                        foreach (var item in ids)
                        {

                            AtomicElement ele = DatabaseManager.Open(item) as AtomicElement;
                            // Bracing elements get no lines at all.
                            if (ele.Type() != FilerObject.eObjectType.kBracing)
                            {

                            string assemblyText, mainPartText, partText;
                            long asID = ele.ASId;
                            string type = ele.Type().ToString();
                            string mainPartmark = ele.GetMainPartPositionNumber();
                            bool main = ele.IsMainPart;
                            // Convert.ToInt32 maps true to 1 and false to 0, the value written in
                            // the main_part column.
                            int isMain = Convert.ToInt32(main);
                            string phase = ele.PureRole;
                            string partmark = ele.GetSinglePartPositionNumber();
                            // Prefix and number are joined directly, so prefix "B" with number 12
                            // gives "B12".
                            string prelimark = ele.PreliminaryPartPrefix + ele.PreliminaryPartNumber;
                            string lotNumb = ele.Assembly;

                            string profil = "";
                            string finish = ele.Coating;
                            string desc = ele.MaterialDescription;

                            // Profile and length are set only for the types handled in the switch
                            // below. Gross length, net weight and the end data are never filled,
                            // so they are written as empty padded columns.
                            string length = "";
                            string length_gross = "";
                            string net_weight = "";
                            string end1_skew = "";
                            string end1_code = "";
                            string end1_angle_y = "";
                            string end1_angle_z = "";
                            string end2_skew = "";
                            string end2_code = "";
                            string end2_angle_y = "";
                            string end2_angle_z = "";
                            string user_def1 = ele.GetUserAttribute(0);
                            string user_def2 = ele.GetUserAttribute(1);
                            string user_def3 = ele.GetUserAttribute(2);
                            // The GUID is the ASId digits padded on the right with zeros to eight
                            // characters: ASId 1234 gives "12340000-0000-0000-0000-000000000000".
                            // An ASId of eight or more digits is used unpadded.
                            int length_gr = ele.ASId.ToString().Length;
                            string guid = ele.ASId.ToString();
                            for (int i = 0; i < 8 - length_gr; i++)
                            {
                                guid += "0";
                            }
                            string guid1 = guid + "-0000-0000-0000-000000000000";

                            UnitsConvertor uc = new UnitsConvertor();

                            // type is the enum name as text, so cases match names such as
                            // "kStraightBeam"; any other type keeps an empty profile and length.
                            switch (type)
                            {
                                    case "kStraightBeam":
                                        Beam beam = (Beam)ele;

                                        string sizeSpecification = beam.ProfSectionName;

                                        // The beam length is converted to text with
                                        // UnitsConvertor, then the Ø and inch marks are stripped
                                        // from it and from the section name.
                                        string saveLenght = uc.UnitConv(beam.GetLength());

                                    char[] tmpsp = { 'Ø', '"' };
                                        profil = RemoveSymbol(sizeSpecification, tmpsp);

                                    char[] tmpln = { 'Ø', '"' };
                                        length = RemoveSymbol(saveLenght, tmpln);

                                    break;

                                    case "kPlate":
                                        Plate plate = (Plate)ele;

                                        string length1 = uc.UnitConv(plate.Length);
                                        string width1 = uc.UnitConvNoSeparator(plate.Width, true);
                                        string depth1 = uc.UnitConvNoSeparator(plate.Thickness, true);
                                        string sizeSpec1 = "";

                                        // Imperial models get "PL" plus thickness and width, with
                                        // foot and inch marks removed. Metric models get "PLT"
                                        // with both values rounded to whole numbers.
                                        if (uc.IsImperial(uc.GetModelUnits()))
                                        {
                                            sizeSpec1 = "PL" + depth1 + "x" + width1;
                                            char[] tmp = { '\'', '"' };
                                            profil = RemoveSymbol(sizeSpec1, tmp);
                                        }
                                        else
                                        {
                                            double d, w;
                                            // If the text is not a number in the current culture,
                                            // TryParse leaves 0, which gives "0" in the size. The
                                            // "0" format rounds, so thickness 12.7 and width 150.4
                                            // give PLT13x150.
                                            double.TryParse(depth1, out d);
                                            double.TryParse(width1, out w);

                                            depth1 = d.ToString("0");
                                            width1 = w.ToString("0");
                                            sizeSpec1 = "PLT" + depth1 + "x" + width1;

                                        profil = sizeSpec1;
                                    }

                                        // Plate length has only the inch mark removed, so any foot
                                        // mark stays.
                                        char[] tmpln1 = { '"' };
                                        length = RemoveSymbol(length1, tmpln1);

                                        break;

                                    // Bent beams follow the same profile and length rules as
                                    // straight beams.
                                    case "kBentBeam":
                                        Beam bentBeam = (Beam)ele;

                                        string sizeSpec2 = bentBeam.ProfSectionName;
                                        string saveLenght1 = uc.UnitConv(bentBeam.GetLength());

                                        char[] tmpsp1 = { 'Ø', '"' };
                                        profil = RemoveSymbol(sizeSpec2, tmpsp1);
                                        char[] tmpln2 = { 'Ø', '"' };
                                        length = RemoveSymbol(saveLenght1, tmpln2);

                                        break;

                                    // Folded plates and gratings repeat the plate sizing rules
                                    // above.
                                    case "kFoldedPlate":
                                        Plate foldedPlate = (Plate)ele;

                                        string length2 = uc.UnitConv(foldedPlate.Length);
                                        string width2 = uc.UnitConvNoSeparator(foldedPlate.Width, true);
                                        string depth2 = uc.UnitConvNoSeparator(foldedPlate.Thickness, true);
                                        string sizeSpec3 = "";

                                        if (uc.IsImperial(uc.GetModelUnits()))
                                        {
                                            sizeSpec3 = "PL" + depth2 + "x" + width2;
                                        char[] tmpSpc = { '\'', '"' };
                                        profil = RemoveSymbol(sizeSpec3, tmpSpc);
                                    }
                                        else
                                        {
                                            double d, w;
                                            double.TryParse(depth2, out d);
                                            double.TryParse(width2, out w);

                                            depth2 = d.ToString("0");
                                            width2 = w.ToString("0");
                                            sizeSpec3 = "PLT" + depth2 + "x" + width2;

                                            profil = sizeSpec3;
                                    }

                                        char[] tmpln3 = { '"' };
                                        length = RemoveSymbol(length2, tmpln3);

                                        break;


                                    case "kGrating":
                                        Grating grating = (Grating)ele;

                                        string length3 = uc.UnitConv(grating.Length);
                                        string width3 = uc.UnitConvNoSeparator(grating.Width, true);
                                        string depth3 = uc.UnitConvNoSeparator(grating.Thickness, true);
                                        string sizeSpec4 = "";

                                        if (uc.IsImperial(uc.GetModelUnits()))
                                        {
                                            sizeSpec4 = "PL" + depth3 + "x" + width3;
                                        char[] tmpSpc = { '\'', '"' };
                                        profil = RemoveSymbol(sizeSpec4, tmpSpc);
                                    }
                                        else
                                        {
                                            double d, w;
                                            double.TryParse(depth3, out d);
                                            double.TryParse(width3, out w);

                                            depth3 = d.ToString("0");
                                            width3 = w.ToString("0");
                                            sizeSpec4 = "PLT" + depth3 + "x" + width3;

                                            profil = sizeSpec4;
                                    }

                                        char[] tmpln4 = { '"' };
                                        length = RemoveSymbol(length3, tmpln4);
                                        break;

                                    default:
                                        break;

                                }

                                // The ASSEMBLY line holds the element's main-part mark, ASId,
                                // single-part mark, role, its Assembly value in two fields, and
                                // the GUID. The second Assembly field is padded to 280 characters.
                                string assemblyFormat = "{0,0}:{1,-15};{2,-12};{3,-15};{4,-15};{5,-18};{6,-280};{7, -10}";

                                var assembleInfo = new object[] { "ASSEMBLY", mainPartmark.ToString(), asID.ToString(), partmark.ToString(), phase, lotNumb, lotNumb, guid1 };

                                assemblyText = string.Format(assemblyFormat, assembleInfo);

                                // Four leading spaces indent PART lines under ASSEMBLY lines. The
                                // main-part text and the ordinary part text use the same format
                                // and values, so a main part's PART line reads like any other
                                // part's.
                                string mainPartFormat = "    {0,0}:{1,-15};{2,-12};{3,-15};{4,-15};{5,-18};{6,-18};{7, -10};{8,-14};{9,-14};{10,-20};{11,-20};{12,-20};{13,-20};{14,-20};{15,-20};{16,-20};{17,-20};{18,-20};{19,-20};{20,-20};{21,-20};{22,-20};{23,-20}";
                                
                                var mainInfo = new object[] { "PART", partmark.ToString(), asID.ToString(), prelimark, phase, isMain.ToString(), profil, desc, finish, length, length_gross, net_weight, end1_skew, end1_code, end1_angle_y, end1_angle_z, end2_skew, end2_code, end2_angle_y, end2_angle_z, user_def1, user_def2, user_def3, guid1 };
                                mainPartText = string.Format(mainPartFormat, mainInfo);

                                string partFormat = "    {0,0}:{1,-15};{2,-12};{3,-15};{4,-15};{5,-18};{6,-18};{7, -10};{8,-14};{9,-14};{10,-20};{11,-20};{12,-20};{13,-20};{14,-20};{15,-20};{16,-20};{17,-20};{18,-20};{19,-20};{20,-20};{21,-20};{22,-20};{23,-20}";
                                var partInfo = new object[] { "PART", partmark.ToString(), asID.ToString(), prelimark, phase, isMain.ToString(), profil, desc, finish, length, length_gross, net_weight, end1_skew, end1_code, end1_angle_y, end1_angle_z, end2_skew, end2_code, end2_angle_y, end2_angle_z, user_def1, user_def2, user_def3, guid1 };
                                partText = string.Format(partFormat, partInfo);


                                // Both texts are built for every element, and main decides which
                                // get written, so each main part among the connected ids produces
                                // an ASSEMBLY line.
                                partsList.WriteAssembliesInfos(exportPath, assemblyText, mainPartText, partText, main);
                            }
                        }

                        // A blank line after each main part's elements separates the groups in the
                        // file.
                        partsList.WriteBlankLine(exportPath);
                    }
                }
            }
        }
    }
}
