/*
 * Formats lengths as text using the length unit of the active Advance Steel document, which is
 * looked up again on every call rather than cached. It also classifies a unit as imperial by its
 * symbol.
 */
using Autodesk.AdvanceSteel.DotNetRoots.Units;

namespace AsToFabtrol
{
    class UnitsConvertor
    {
        public Unit GetModelUnits()
        {
            return Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.GetCurrentDocument().CurrentDatabase.Units.GetUnit(Unit.eUnitType.kUTLength);
        }
        public bool IsImperial(Unit unitLen)
        {
            bool bRes = false;
            // Exact, case-sensitive comparison against three symbols; any other symbol gives
            // false.
            if (unitLen.Symbol == "in." || unitLen.Symbol == "ft" || unitLen.Symbol == "ml")
                bRes = true;
            return bRes;
        }
        public string UnitConv(double val)
        {
            return GetModelUnits().GetDisplayString(val, true, true, false, false, '-', false, false);
        }
        public string UnitConvNoSeparator(double val, bool bConvertFeetToInch = false)
        {
            return GetModelUnits().GetDisplayString(val, false, false, bConvertFeetToInch);
        }
    }
}
