// Stand-in for the host CAD system's .NET API (units): only what src/ calls. Converts a length
// held in millimetres into the model's unit and formats it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AdvanceSteel.DotNetRoots.Units
{
    /// <summary>The model's units, one per unit type; lengths are millimetres until set.</summary>
    public class UnitsSet
    {
        private readonly Dictionary<Unit.eUnitType, Unit> units = new Dictionary<Unit.eUnitType, Unit>
        {
            { Unit.eUnitType.kUTLength, new Unit("mm") }
        };

        public Unit GetUnit(Unit.eUnitType type) => units[type];

        public void SetUnit(Unit.eUnitType type, Unit unit) => units[type] = unit;
    }

    public class Unit
    {
        public enum eUnitType
        {
            kUTLength
        }

        private static readonly Dictionary<string, double> millimetresPer = new Dictionary<string, double>
        {
            { "mm", 1 }, { "cm", 10 }, { "m", 1000 }, { "in.", 25.4 }, { "ft", 304.8 }
        };

        private readonly double factor;

        public Unit(string symbol)
        {
            Symbol = symbol;
            factor = millimetresPer[symbol];
        }

        public string Symbol { get; }

        /// <summary>
        /// Metric units give a plain number in the current culture, "in." inches with the inch mark,
        /// "ft" feet and inches joined by the separator, or inches alone when feetToInches is set.
        /// The flags the stand-in has no display options for are ignored.
        /// </summary>
        public string GetDisplayString(double value, bool flag1, bool flag2, bool feetToInches,
            bool flag4 = false, char separator = ' ', bool flag6 = false, bool flag7 = false)
        {
            if (Symbol == "ft")
            {
                double inches = value / millimetresPer["in."];
                if (feetToInches)
                {
                    return Number(inches) + "\"";
                }
                double feet = Math.Floor(inches / 12);
                return Number(feet) + "'" + separator + Number(inches - feet * 12) + "\"";
            }
            string number = Number(value / factor);
            return Symbol == "in." ? number + "\"" : number;
        }

        private static string Number(double value) => value.ToString("0.###", CultureInfo.CurrentCulture);
    }
}
