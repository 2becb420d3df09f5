/*
 * Defines serializable records for SPSS values, variables and grouped definitions, and turns each
 * definition into text lines for two output files. A varAT is built from an SpssLib variable,
 * copying its format, missing values and value labels. Each defAT names one or more of those
 * variables by name, and its saveJOB and saveVAR methods append lines to caller-owned lists. Every
 * variable lookup searches the shared varAT list by name, ignoring case. The spssColumns and
 * spssCafes dictionaries are passed across saveVAR calls, so definitions processed earlier decide
 * whether later single-choice value lists are printed in full or by reference.
 */
using System;
using System.Collections.Generic;

namespace SPSSConnector
{
    // clase para los valores en el archivo AT
    [Serializable]
    public class valAT
    {
        /// <summary>
        /// Numeric code of the value; saveVAR prints it with double.ToString().
        /// </summary>
        public double key;
        public string label;
        /// <summary>
        /// Leaves both fields at their defaults for callers or serializers that fill them
        /// afterwards.
        /// </summary>
        public valAT()
        {
        }
        /// <summary>
        /// The label is passed through prepareLabel before it is stored.
        /// </summary>
        public valAT(double pKey, string pLabel)
        {
            this.key = pKey;
            this.label = GlobalSettings.helpers.prepareLabel(pLabel);
        }
    }

    // clase para las variables en el archivo AT
    [Serializable]
    public class varAT
    {
        /// <summary>
        /// Caller-supplied flag; nothing in these classes reads it.
        /// </summary>
        public bool used;
        public string name;
        public string label;
        public string type;
        public int fieldWidth;
        public int decimalPlaces;
        public string missingValueType;
        /// <summary>
        /// Always sized for three slots, even when the parameterless constructor is used.
        /// </summary>
        public double[] missingValues = new double[3];
        public List<valAT> valueLabels = new List<valAT>();
        /// <summary>
        /// Only missingValues and valueLabels are pre-allocated; the other fields stay at their
        /// defaults.
        /// </summary>
        public varAT()
        {
        }
        public varAT(SpssLib.SpssDataset.Variable varSPSS, bool varUsed)
        {
            this.used = varUsed;
            // Names are stored in upper case, but every lookup in defAT compares names ignoring
            // case.
            this.name = varSPSS.Name.ToUpper();
            this.label = GlobalSettings.helpers.prepareLabel(varSPSS.Label);
            this.type = varSPSS.Type.ToString();
            this.fieldWidth = varSPSS.WriteFormat.FieldWidth;
            this.decimalPlaces = varSPSS.WriteFormat.DecimalPlaces;
            this.missingValueType = varSPSS.MissingValueType.ToString();
            // Copies exactly three missing-value slots, so the source variable must expose at
            // least three entries.
            this.missingValues[0] = varSPSS.MissingValues[0];
            this.missingValues[1] = varSPSS.MissingValues[1];
            this.missingValues[2] = varSPSS.MissingValues[2];
            // Keeps the source's enumeration order, which saveVAR later uses to print value lists.
            foreach (KeyValuePair<double, string> item in varSPSS.ValueLabels)
            {
                this.valueLabels.Add(new valAT(item.Key, GlobalSettings.helpers.prepareLabel(item.Value)));
            }
        }
    }

    // clase para las definiciones en el archivo AT
    [Serializable]
    public class defAT
    {
        public string id;
        public string type;
        public string label;
        public bool enabled;
        /// <summary>
        /// Variable names in this definition; single-variable types read only the first entry.
        /// </summary>
        public List<string> varsIdAT = new List<string>();
        public defAT()
        {
        }
        public defAT(string id, string label, string type, bool enabled, List<string> vars)
        {
            this.id = id;
            this.label = GlobalSettings.helpers.prepareLabel(label);
            this.type = type;
            this.enabled = enabled;
            // Stores the caller's list reference, so later changes to that list show up here.
            this.varsIdAT = vars;
        }
        /// <summary>
        /// Adds at most one CROFF line for an enabled definition of a known type; any other type
        /// adds nothing.
        /// </summary>
        public void saveJOB(List<string> linesList, List<varAT> varsATx)
        {
            // definiciones deshabilitadas
            if (!this.enabled)
                return;
            // marcar el CROFF para mostrar o no la variable
            switch (this.type)
            {
                // SINGLE
                case "SNG":
                    // A single-choice variable with no value labels gets a line starting with
                    // "**", which marks it off, while one with labels gets an active line. Dots in
                    // the id become underscores, so "P1.a" becomes "P1_a".
                    if (varsATx.Find(x => x.name.Equals(this.varsIdAT[0], StringComparison.OrdinalIgnoreCase)).valueLabels.Count == 0)
                        linesList.Add(string.Concat("**!CROFF ", this.id.Replace(".", "_")));
                    else
                        linesList.Add(string.Concat("!CROFF ", this.id.Replace(".", "_")));
                    break;
                // WITH TEXT
                case "TEK":
                    linesList.Add(string.Concat("**!CROFF ", this.id.Replace(".", "_")));
                    break;
                // MULTI MENTION
                case "MVM":
                    linesList.Add(string.Concat("!CROFF ", this.id.Replace(".", "_")));
                    break;
                // MULTI SCALE
                case "MVS":
                    linesList.Add(string.Concat("!CROFF ", this.id.Replace(".", "_")));
                    break;
            }
        }
        /// <summary>
        /// Writes a header and any value lines for an enabled definition, then a blank separator.
        /// When saveColumns is true, each spssColumns entry is read as start column, width and
        /// decimals.
        /// </summary>
        public void saveVAR(List<string> linesList, List<varAT> varsATx, Dictionary<string, int[]> spssColumns, Dictionary<string, string> spssCafes, bool saveColumns)
        {
            if (!this.enabled)
                return;
            string columnString;
            varAT varTemp;
            switch (this.type)
            {
                // SINGLE
                case "SNG":
                    if (saveColumns)
                    {
                        // With decimals, the width loses the decimal digits: start 5, width 6 and
                        // decimals 2 give "5L4.2". Without decimals it gives "5L6".
                        if (spssColumns[this.varsIdAT[0]][2] != 0)
                            columnString = string.Concat(spssColumns[this.varsIdAT[0]][0], "L", spssColumns[this.varsIdAT[0]][1] - spssColumns[this.varsIdAT[0]][2], ".", spssColumns[this.varsIdAT[0]][2]);
                        else
                            columnString = string.Concat(spssColumns[this.varsIdAT[0]][0], "L", spssColumns[this.varsIdAT[0]][1]);
                        linesList.Add(string.Format("*{0} {3} [SPSS:{1}]: {2}", this.id, this.varsIdAT[0], this.label, columnString));
                    }
                    else
                        linesList.Add(string.Format("*{0} [SPSS:{1}]: {2}", this.id, this.varsIdAT[0], this.label));
                    string valuesString = string.Empty;
                    // Find returns null when no name matches, so the referenced variable must
                    // exist in varsATx.
                    varTemp = varsATx.Find(x => x.name.Equals(this.varsIdAT[0], StringComparison.OrdinalIgnoreCase));
                    foreach (valAT item in varTemp.valueLabels)
                    {
                        // Builds the whole value list as one newline-joined string, so it can
                        // serve as a dictionary key.
                        valuesString += valuesString == string.Empty ? string.Format("{0}: {1}", item.key.ToString(), item.label) : "\n" + string.Format("{0}: {1}", item.key.ToString(), item.label);
                    }
                    if (valuesString != string.Empty)
                    {
                        // An identical list seen before is written as "=" plus the id recorded
                        // first. Otherwise this id becomes the reference for later definitions,
                        // and the values are listed in full.
                        if (spssCafes.ContainsKey(valuesString))
                            linesList.Add(string.Format("={0}", spssCafes[valuesString]));
                        else
                        {
                            spssCafes[valuesString] = this.id.Replace(".", "_");
                            foreach (valAT item in varTemp.valueLabels)
                            {
                                linesList.Add(string.Format("{0}: {1}", item.key.ToString(), item.label));
                            }
                        }
                    }
                    break;
                // WITH TEXT
                case "TEK":
                    if (saveColumns)
                    {
                        columnString = string.Concat(spssColumns[this.varsIdAT[0]][0], "L", spssColumns[this.varsIdAT[0]][1]);
                        linesList.Add(string.Format("*{0} *TEK {3} [SPSS:{1}]: {2}", this.id, this.varsIdAT[0], this.label, columnString));
                    }
                    else
                        linesList.Add(string.Format("*{0} *TEK [SPSS:{1}]: {2}", this.id, this.varsIdAT[0], this.label));
                    break;
                // MULTI MENTION
                case "MVM":
                    if (saveColumns)
                    {
                        // Zero means not yet set, so the first variable seeds both bounds.
                        int colStart = 0, colEnd = 0;
                        foreach (var item in this.varsIdAT)
                        {
                            colStart = colStart == 0 ? spssColumns[item][0] : Math.Min(colStart, spssColumns[item][0]);
                            // For variables at start 10 and 12, each of width 2: the first pass
                            // gives colEnd 11. The second gives max(11, 12) + 2 - 1 = 13, so the
                            // range is "10-13".
                            colEnd = colEnd == 0 ? spssColumns[item][0] + spssColumns[item][1] - 1 : Math.Max(colEnd, spssColumns[item][0]) + spssColumns[item][1] - 1;
                        }
                        columnString = string.Concat(colStart, "-", colEnd);
                        linesList.Add(string.Format("*{0} *MULTI {2}: {1}", this.id, GlobalSettings.helpers.prepareLabelTrimEndChar(this.label), columnString));
                        foreach (string myVarIdAT in this.varsIdAT)
                        {
                            varTemp = varsATx.Find(x => x.name.Equals(myVarIdAT, StringComparison.OrdinalIgnoreCase));
                            // The number in front is start plus width minus colStart: 2 for the
                            // first variable above and 4 for the second. The definition's label is
                            // removed from the front of the variable label when it appears there.
                            linesList.Add(string.Format("{2}[SPSS:{0}]: {1}", myVarIdAT, varTemp.label.StartsWith(label) ? varTemp.label.Remove(0, label.Length) : varTemp.label, spssColumns[myVarIdAT][0] + spssColumns[myVarIdAT][1] - colStart));
                        }
                    }
                    else
                    {
                        linesList.Add(string.Format("*{0} *MULTI: {1}", this.id, GlobalSettings.helpers.prepareLabelTrimEndChar(this.label)));
                        foreach (string myVarIdAT in this.varsIdAT)
                        {
                            varTemp = varsATx.Find(x => x.name.Equals(myVarIdAT, StringComparison.OrdinalIgnoreCase));
                            linesList.Add(string.Format("[SPSS:{0}]: {1}", myVarIdAT, varTemp.label.StartsWith(label) ? varTemp.label.Remove(0, label.Length) : varTemp.label));
                        }
                    }
                    break;
                // MULTI SCALE
                case "MVS":
                    // Keys are value codes turned into text. The first label added for a code
                    // wins, and later duplicates are skipped.
                    Dictionary<string, string> mvsValues = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    if (saveColumns)
                    {
                        int colStart = 0, colEnd = 0;
                        foreach (var item in this.varsIdAT)
                        {
                            colStart = colStart == 0 ? spssColumns[item][0] : Math.Min(colStart, spssColumns[item][0]);
                            colEnd = colEnd == 0 ? spssColumns[item][0] + spssColumns[item][1] - 1 : Math.Max(colEnd, spssColumns[item][0]) + spssColumns[item][1] - 1;
                        }
                        varTemp = varsATx.Find(x => x.name.Equals(this.varsIdAT[0], StringComparison.OrdinalIgnoreCase));
                        // With the bounds 10 and 13, this gives "10L4S" followed by the first
                        // variable's field width.
                        columnString = string.Format("{0}L{1}S{2}", colStart, colEnd - colStart + 1, varTemp.fieldWidth);
                        linesList.Add(string.Format("*{0} *MULTI {2}: {1}", this.id, GlobalSettings.helpers.prepareLabelTrimEndChar(this.label), columnString));
                        // With columns, only the first variable's value labels are gathered.
                        foreach (valAT item in varTemp.valueLabels)
                        {
                            if (!mvsValues.ContainsKey(item.key.ToString()))
                                mvsValues.Add(item.key.ToString(), item.label);
                        }
                    }
                    else
                    {
                        string varsCommaSeparated = string.Empty;
                        foreach (string item in this.varsIdAT)
                        {
                            varsCommaSeparated += "," + item;
                        }
                        // Removes the leading comma. This needs at least one variable, because
                        // Substring(1) throws on an empty string.
                        varsCommaSeparated = varsCommaSeparated.Substring(1);
                        linesList.Add(string.Format("*{0} *MULTI [SPSS:{2}]: {1}", this.id, GlobalSettings.helpers.prepareLabelTrimEndChar(this.label), varsCommaSeparated));
                        // Without columns, value labels from every variable are merged, in the
                        // order of the definition's variables.
                        foreach (string myVarIdAT in this.varsIdAT)
                        {
                            varTemp = varsATx.Find(x => x.name.Equals(myVarIdAT, StringComparison.OrdinalIgnoreCase));
                            foreach (valAT item in varTemp.valueLabels)
                            {
                                if (!mvsValues.ContainsKey(item.key.ToString()))
                                    mvsValues.Add(item.key.ToString(), item.label);
                            }
                        }
                    }
                    foreach (KeyValuePair<string, string> item in mvsValues)
                    {
                        linesList.Add(string.Format("{0}: {1}", item.Key, item.Value));
                    }
                    break;
            }
            // Every enabled definition ends with a blank line, including one whose type matched no
            // case.
            linesList.Add(string.Empty);
        }
    }
}
