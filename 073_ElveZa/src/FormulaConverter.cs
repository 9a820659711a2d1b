using System.Collections.Generic;
using System.Globalization;

namespace ElveZa
{
    /// <summary>
    /// Turns a compound given as a molecular formula (e.g. "C6H12O6", "Ca(OH)2") into its monoisotopic mass: the sum
    /// of the masses of each element's most abundant isotope. A plain number is taken as the mass itself. A formula
    /// that cannot be read (unknown element, bad bracket) gives 0.
    /// </summary>
    public static class FormulaConverter
    {
        private static readonly Dictionary<string, double> monoisotopicMass = new Dictionary<string, double>
        {
            { "H", 1.00782503207 }, { "D", 2.0141017778 }, { "B", 11.0093054 }, { "C", 12.0 }, { "N", 14.0030740048 },
            { "O", 15.99491461956 }, { "F", 18.99840322 }, { "Na", 22.9897692809 }, { "Mg", 23.985041700 },
            { "Si", 27.9769265325 }, { "P", 30.97376163 }, { "S", 31.97207100 }, { "Cl", 34.96885268 },
            { "K", 38.96370668 }, { "Ca", 39.96259098 }, { "Fe", 55.9349375 }, { "Cu", 62.9295975 },
            { "Zn", 63.9291422 }, { "Se", 79.9165213 }, { "Br", 78.9183371 }, { "I", 126.904473 }, { "Li", 7.01600455 }
        };

        public static double MassForumulaGetMonoisotopicMass(string formula)
        {
            double number;
            if (double.TryParse(formula, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return number;
            int position = 0;
            double mass = ReadGroup(formula.Replace(" ", string.Empty), ref position);
            return (mass < 0 || position != formula.Replace(" ", string.Empty).Length) ? 0 : mass;
        }

        /// <summary>
        /// The mass of the elements and bracketed groups from position up to a closing bracket or the end; -1 when
        /// something cannot be read.
        /// </summary>
        private static double ReadGroup(string formula, ref int position)
        {
            double mass = 0;
            while (position < formula.Length && formula[position] != ')')
            {
                double part;
                if (formula[position] == '(')
                {
                    position++;
                    part = ReadGroup(formula, ref position);
                    if (part < 0 || position >= formula.Length || formula[position] != ')')
                        return -1;
                    position++;
                }
                else if (char.IsUpper(formula[position]))
                {
                    int start = position++;
                    while (position < formula.Length && char.IsLower(formula[position]))
                        position++;
                    if (!monoisotopicMass.TryGetValue(formula.Substring(start, position - start), out part))
                        return -1;
                }
                else
                {
                    return -1;
                }
                int countStart = position;
                while (position < formula.Length && char.IsDigit(formula[position]))
                    position++;
                int count = position > countStart ? int.Parse(formula.Substring(countStart, position - countStart), CultureInfo.InvariantCulture) : 1;
                mass += part * count;
            }
            return mass;
        }
    }
}
