/*
 * Converts an SPSS .sav data file into fixed-width text records and rewrites a variable-definition
 * script so that its [SPSS:...] placeholders become column positions within those records.
 * parseVAR drives the flow: it dry-runs the script with testVAR, and when a referenced variable
 * has no column or the SAV stamp has changed, it rebuilds varsAT from the SAV, writes the .dat
 * through saveDAT and persists state with saveXML. setColumns fills the shared spssColumns map,
 * which testVAR, parseVAR and saveVAR all read, so it has to be rebuilt after varsAT changes.
 * saveJOB and saveVAR write further script files by handing each defAT the shared lists. Errors
 * are shown in message boxes and end with an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using DevExpress.XtraEditors;
using SpssLib.DataReader;
using SpssLib.SpssDataset;

namespace SPSSConnector
{
    /// <summary>
    /// Holds the connector state that saveXML persists, plus the column layout and the scratch
    /// lists rebuilt on each parse; the instance is stateful, so calls on it depend on what earlier
    /// calls left in these fields.
    /// </summary>
    public class SPSSConnectorClass
    {
        /// <summary>
        /// SAV file name, resolved against the VAR file's directory; parseVAR fills it from the VAR
        /// file name when it is empty.
        /// </summary>
        public string savName = string.Empty;
        /// <summary>
        /// Stamp last read by extractSPSSSavDate; parseVAR compares it with the SAV file's current
        /// stamp to decide whether the data must be converted again.
        /// </summary>
        public string savDate = string.Empty;
        /// <summary>
        /// Variables in output column order; setColumns and saveDAT only lay out and write entries
        /// whose used flag is set.
        /// </summary>
        public List<varAT> varsAT = new List<varAT>();
        /// <summary>
        /// Definitions that saveJOB and saveVAR walk in list order, each one appending its own
        /// lines.
        /// </summary>
        public List<defAT> defsAT = new List<defAT>();
        /// <summary>
        /// Last column covered by the laid-out variables, i.e. the total record width; not
        /// serialized, so it is only valid after setColumns runs.
        /// </summary>
        [XmlIgnore]
        public int spssColumnsCount = 0;
        /// <summary>
        /// Maps a variable name, case-insensitively, to {1-based start column, field width, decimal
        /// places}; the case-insensitivity matters because names read from the script are
        /// upper-cased.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int[]> spssColumns = new Dictionary<string, int[]>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Case-insensitive map that is only passed on to each defAT's saveVAR together with the
        /// column map.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> spssCafes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// List returned by parseVAR, so every call hands back the same instance and clears it at
        /// its start; an empty list signals failure, and a success holds the VAR path and the
        /// rewritten text.
        /// </summary>
        [XmlIgnore]
        private List<string> _result = new List<string>();
        /// <summary>
        /// Names collected by testVAR in script order, or the single entry "!ERR" after a fatal
        /// script error, which parseVAR checks before rebuilding varsAT.
        /// </summary>
        [XmlIgnore]
        private List<string> _resultTest = new List<string>();

        /// <summary>
        /// Replaces every case-insensitive occurrence of pattern, which lets callers search with an
        /// upper-cased tag taken from a trimmed line while the original line keeps its own casing
        /// and indentation.
        /// </summary>
        private static string ReplaceEx(string original, string pattern, string replacement)
        {
            int count, position0, position1;
            count = position0 = position1 = 0;
            string upperString = original.ToUpper();
            string upperPattern = pattern.ToUpper();
            // Upper bound for growth: at most Length/pattern.Length matches, each adding the
            // length difference; e.g. a 20-char line, a 9-char pattern and a 12-char replacement
            // give 2*3=6 extra chars, while a shorter replacement adds nothing.
            int inc = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + Math.Max(0, inc)];
            while ((position0 = upperString.IndexOf(upperPattern, position1)) != -1)
            {
                for (int i = position1; i < position0; ++i) chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i) chars[count++] = replacement[i];
                position1 = position0 + pattern.Length;
            }
            // No match leaves position1 at zero, so the input string is returned unchanged; a
            // match at index 0 still moves position1 past it.
            if (position1 == 0) return original;
            for (int i = position1; i < original.Length; ++i) chars[count++] = original[i];
            return new string(chars, 0, count);
        }       

        /// <summary>
        /// Returns the tag with its brackets, from "[SPSS:" up to the first "]" after it, e.g.
        /// "[SPSS: Q1, Q2]" from "*Q1 [SPSS: Q1, Q2] TEXT".
        /// </summary>
        private string extractSPSSVarText(string sText)
        {
            int startPos = 0;
            int endPos = 0;

            startPos = sText.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase);
            endPos = sText.IndexOf("]", startPos + 6);
            return sText.Substring(startPos, (endPos - startPos) + 1);
        }

        /// <summary>
        /// Drops the 6-character "[SPSS:" prefix and the closing bracket and removes spaces, so
        /// "[SPSS: Q1, Q2]" becomes "Q1,Q2", ready to split on commas.
        /// </summary>
        private string extractSPSSVarName(string sText)
        {
            return sText.Substring(6, sText.Length - 7).Replace(" ", string.Empty);
        }

        /// <summary>
        /// Reads 17 bytes from byte offset 92 of the SAV file as ASCII text; the result is only
        /// compared for equality with savDate, never parsed.
        /// </summary>
        public string extractSPSSSavDate (string sSAVFileName)
        {
            String result = string.Empty;

            byte[] readAuxil = new byte[17];

            // ReadWrite sharing lets the file be opened even while another process holds it open
            // for writing.
            using (BinaryReader reader = new BinaryReader(new FileStream(sSAVFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                reader.BaseStream.Seek(92, SeekOrigin.Begin);
                reader.Read(readAuxil, 0, 17);
                result = System.Text.Encoding.ASCII.GetString(readAuxil, 0, readAuxil.Length);
            }
            
            return result;
        }

        /// <summary>
        /// Serializes the public, non-ignored fields (savName, savDate, varsAT, defsAT) through
        /// XmlSerializer, then re-saves the document with an .xml extension whatever extension
        /// outFile has; the column maps are not saved and come back through setColumns.
        /// </summary>
        public void saveXML(string outFile)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(SPSSConnectorClass));
                xs.Serialize(ms, this);
                ms.Position = 0;
                XmlDocument doc = new XmlDocument();
                doc.Load(ms);
                String xml = doc.InnerXml;
                doc.Save(Path.ChangeExtension(outFile, ".xml"));
                ms.Close();
            }
        }

        /// <summary>
        /// Writes a script with fixed header text, macros and settings, then lets each defAT append
        /// its own table lines to the same list.
        /// </summary>
        public void saveJOB(string outFile)
        {
            String varName = string.Empty;

            foreach (defAT myDefAT in defsAT)
            {
                // An SNG definition whose first variable has value labels wins and ends the
                // search; an MVM or MVS one is only kept as a fallback, and a later labelled SNG
                // still replaces it.
                if (myDefAT.type == "SNG")
                {
                    if (varsAT.Find(x => x.name.Equals(myDefAT.varsIdAT[0], StringComparison.OrdinalIgnoreCase)).valueLabels.Count > 0)
                    {
                        varName = myDefAT.id.Replace(".", "_");
                        break;
                    }
                } else
                {
                    // Only the first MVM or MVS definition met before any labelled SNG is taken as
                    // the fallback header variable.
                    if (varName == string.Empty)
                    {
                        if (myDefAT.type == "MVM" || myDefAT.type == "MVS")
                        {
                            varName = myDefAT.id.Replace(".", "_");
                        }
                    }
                }
            }

            if (varName == string.Empty)
            {
                varName = "put_1st_header_variable_here";
            }

            var txt = new List<string>();

            // The description line uses the output file name without its extension.
            txt.Add("DE " + Path.GetFileNameWithoutExtension(outFile));
            txt.Add(string.Empty);
            txt.Add("** sample of macro definitions for table header");
            txt.Add("** cross with average statistics under table turned OFF");
            txt.Add("MACRO CROFF");
            txt.Add("HP");
            txt.Add("CR " + varName + "*?0");
            txt.Add("#HP");
            txt.Add("** optionaly 2nd, 3rd, ... header variable (below lines needs to be uncommented then)");
            txt.Add("**KH/CR put_2nd_header_variable_here*?0");
            txt.Add("**KH/CR put_3rd_header_variable_here*?0");
            txt.Add("MACEND");
            txt.Add(string.Empty);
            txt.Add("** cross with average statistics under table turned ON");
            txt.Add("MACRO CRON");
            txt.Add("RM.2");
            txt.Add("!CROFF ?0");
            txt.Add("#RM");
            txt.Add("MACEND");

            txt.Add(string.Empty);
            txt.Add("** set percentage decimal precision to 2");
            txt.Add("DP.2");

            txt.Add("** turn on significance tests");
            txt.Add("SIGZ");

            txt.Add(string.Empty);
            txt.Add("** tables");
            txt.Add(string.Empty);
            txt.Add("** TABLEEXPORT FORMAT=Excel; TYPE=Open; SHEET=SingleSheet; SIG=OnlyColors");
            txt.Add("** TABLEEXPORT FORMAT=Excel; TYPE=Save; FILE=out_tables; SHEET=SingleSheet; SIG=OnlyColors");
            txt.Add(string.Empty);

            // Definitions append in defsAT order after the shared header lines.
            foreach (var myDefAT in defsAT)
            {
                myDefAT.saveJOB(txt, varsAT);
            }

            txt.Add(string.Empty);
            // Encoding.Default is the system ANSI code page on .NET Framework, so non-ASCII labels
            // depend on the machine's locale.
            File.WriteAllLines(outFile, txt, Encoding.Default);
        }

        /// <summary>
        /// Each definition appends its lines using the current column map, so setColumns (run by
        /// testVAR or parseVAR) should come before this; saveColumns is passed through unchanged.
        /// </summary>
        public void saveVAR(string outFile, bool saveColumns)
        {
            var txt = new List<string>();

            foreach (var item in defsAT)
            {
                item.saveVAR(txt, varsAT, spssColumns, spssCafes, saveColumns);
            }

            File.WriteAllLines(outFile, txt, Encoding.Default);
        }

        /// <summary>
        /// Lays used variables side by side from column 1 in varsAT order; e.g. widths 3, 8 and 2
        /// give starts 1, 4 and 12 and a count of 13, matching the order and widths saveDAT writes
        /// as long as each fieldWidth equals the width written for that variable.
        /// </summary>
        public void setColumns()
        {
            int count = 1;

            foreach (var item in varsAT)
            {
                if (item.used)
                {
                    spssColumns[item.name] = new int[] { count, item.fieldWidth, item.decimalPlaces };
                    count += item.fieldWidth;
                }
            }

            // count has moved one past the last column, so 1 is subtracted to get the record
            // width.
            spssColumnsCount = count - 1;
        }

        /// <summary>
        /// Dry run over the script: it collects each referenced SPSS name and returns false when
        /// any of them lacks a column, so parseVAR knows it must rebuild varsAT. A structural error
        /// returns false at once with "!ERR".
        /// </summary>
        public bool testVAR(string sVarFileName, string sVarContents, Helpers.VarModes mode = Helpers.VarModes.file)
        {
            var result = true;

            _resultTest.Clear();

            // Refreshes the column map from the current varsAT so the presence checks below see
            // the current layout.
            setColumns();

            string[] lines = new string[0];
            switch (mode)
            {
                case Helpers.VarModes.file:
                    lines = File.ReadAllLines(sVarFileName);
                    break;
                case Helpers.VarModes.text:
                    // Text mode splits only on Environment.NewLine, so on Windows a buffer using
                    // bare "\n" stays one line.
                    lines = sVarContents.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    break;
            }
            string myLine, myVarText;

            var varIsMulti = false;

            for (var i = 0; i < lines.Length; i++)
            {
                // Lines are trimmed and upper-cased, so the collected names are upper-case; lines
                // starting with "**" are comments, lines starting with "*" are question headers,
                // and other lines are option lines.
                myLine = lines[i].Trim().ToUpper();
                if (!myLine.StartsWith("**"))
                {
                    if (myLine.StartsWith("*"))
                    {
                        // "*MV" or "*MULTI" anywhere in a header marks a multi-choice question;
                        // with a tag on the header every listed name is checked, and without one
                        // the options below carry the tags.
                        if (myLine.IndexOf("*MV", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                            myLine.IndexOf("*MULTI", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                myVarText = extractSPSSVarText(myLine);
                                var myVars = extractSPSSVarName(myVarText).Split(',');
                                for (var j = 0; j < myVars.Length; j++)
                                {
                                    _resultTest.Add(myVars[j]);
                                    // A missing name only sets the result to false and scanning
                                    // goes on, so every name is still collected for parseVAR.
                                    if (!spssColumns.ContainsKey(myVars[j]))
                                        result = false;
                                }
                            }
                            else
                            {
                                // Later option lines carrying tags are accepted until the next
                                // non-multi header resets this flag.
                                varIsMulti = true;
                            }
                        }
                        else
                        {
                            varIsMulti = false;
                            if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                myVarText = extractSPSSVarText(myLine);
                                var myVars = extractSPSSVarName(myVarText).Split(',');
                                // A single-choice header may name just one variable; "Q1,Q2"
                                // splits into two and aborts the check.
                                if (myVars.Length > 1)
                                {
                                    MessageBox.Show(string.Format(
                                        "Too many variables declared for not multi choice question!" + Environment.NewLine + "Only one variable allowed." + Environment.NewLine +
                                        Environment.NewLine + "VAR file line {0}, \"{1}\"", (i + 1).ToString(), lines[i]), 
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // The sentinel replaces the partial list so parseVAR can tell
                                    // a script error from missing columns.
                                    _resultTest.Clear();
                                    _resultTest.Add("!ERR");
                                    return false;
                                }

                                _resultTest.Add(myVars[0]);
                                if (!spssColumns.ContainsKey(myVars[0]))
                                    result = false;
                            }
                        }
                    }
                    else if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // Option-line tags are only legal inside a multi-choice question whose
                        // header had no tag of its own.
                        if (varIsMulti)
                        {
                            myVarText = extractSPSSVarText(myLine);
                            var myVars = extractSPSSVarName(myVarText).Split(',');

                            {
                                for (var j = 0; j < myVars.Length; j++)
                                {
                                    _resultTest.Add(myVars[j]);
                                    if (!spssColumns.ContainsKey(myVars[j]))
                                        result = false;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(string.Format(
                                        "Variable definition out of dichotomic multi choice question not allowed!" + Environment.NewLine +
                                        Environment.NewLine + "VAR file line {0}, \"{1}\"", (i + 1).ToString(), lines[i]),
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            _resultTest.Clear();
                            _resultTest.Add("!ERR");
                            return false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty list on any error, otherwise the VAR path and the script text with
        /// every [SPSS:...] tag replaced by column positions. In file mode the rewritten text also
        /// overwrites the VAR file, after which that file no longer holds the tags.
        /// </summary>
        public List<string> parseVAR(string sVarFileName, string sVarContents, Helpers.VarModes mode = Helpers.VarModes.file)
        {
            var sSAVFileName = string.Empty;
            _result.Clear();
            
            // With no stored name, "survey.var" pairs with "survey.sav" in the same directory.
            if (savName == string.Empty)
            {
                savName = Path.GetFileNameWithoutExtension(sVarFileName) + ".sav";
            }

            sSAVFileName = Path.Combine(Path.GetDirectoryName(sVarFileName), savName);

            // When the SAV file is missing, the stored stamp is kept, so only missing columns can
            // trigger a rebuild.
            var mySavDate = savDate;
            if (File.Exists(sSAVFileName))
            {
                mySavDate = extractSPSSSavDate(sSAVFileName);
            }

            // Rebuilds when testVAR reports a missing column or the stamp differs; an empty stored
            // stamp differs from any stamp read, so the first parse with a SAV file present
            // converts the data.
            if (!testVAR(sVarFileName, sVarContents, mode) || savDate != mySavDate)
            {
                // A script with no tags collects nothing, so no rebuild happens and the rewrite
                // below runs with the existing layout.
                if (_resultTest.Count > 0)
                {
                    if (_resultTest[0] == "!ERR")
                    {
                        _result.Clear();
                        return _result;
                    }

                    // Every name the script uses must exist in the SAV file before varsAT is
                    // touched, so a failed check leaves the earlier state in place.
                    var variables = new Dictionary<string, Variable>(StringComparer.InvariantCultureIgnoreCase);
                    using (var stream = new FileStream(sSAVFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 20480, FileOptions.SequentialScan))
                    {
                        var sav = new SpssReader(stream);
                        foreach (var variable in sav.Variables)
                        {
                            variables[variable.Name] = variable;
                        }

                        foreach (var item in _resultTest)
                        {
                            if (!variables.ContainsKey(item))
                            {
                                MessageBox.Show(string.Format("Variable {0} not found in SPSS Data file", item),
                                    "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                _result.Clear();
                                return _result;
                            }
                        }
                    }

                    _result.Clear();

                    // varsAT is replaced by just the referenced variables, in script order, all
                    // marked used, which fixes the column layout that setColumns builds next.
                    varsAT.Clear();
                    foreach (var item in _resultTest)
                    {
                        if (variables.ContainsKey(item))
                            varsAT.Add(new varAT(variables[item], true));
                    }
                    MessageBox.Show(string.Format("SPSS data file ({0}) was updated or some new variables was found in variable defintions." + Environment.NewLine + Environment.NewLine +
                            "Data file will be converted automatically.", Path.GetFileName(sSAVFileName)), 
                            "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // saveDAT changes the extension again, so the data lands in a .dat file beside
                    // the VAR file; savDate is only updated after the conversion returns.
                    saveDAT(sSAVFileName, Path.ChangeExtension(sVarFileName, ".tmp"), null);
                    savDate = mySavDate;
                    saveXML(Path.ChangeExtension(sVarFileName, ".xml"));
                }
            }

            // The layout is recomputed here because varsAT may have just been replaced.
            setColumns();

            var lines = new string[0];
            switch (mode)
            {
                case Helpers.VarModes.file:
                    lines = File.ReadAllLines(sVarFileName);
                    break;
                case Helpers.VarModes.text:
                    lines = sVarContents.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    break;
            }

            string myLine, innerLine, myVarText;
            
            // varIsMulti and x persist across lines: x is the first column of the current
            // multi-choice block, used to turn option columns into positions relative to that
            // block.
            var varIsMulti = false;
            var x = 0;
            var y = 0;
            for (var i = 0; i < lines.Length; i++)
            {
                myLine = lines[i].Trim().ToUpper();
                if (!myLine.StartsWith("**"))
                {
                    if (myLine.StartsWith("*"))
                    {
                        if (myLine.IndexOf("*MV", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                            myLine.IndexOf("*MULTI", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                // Zero is the "not set yet" marker, which is sound because columns
                                // start at 1.
                                var xx = 0;
                                var yy = 0;

                                myVarText = extractSPSSVarText(myLine);
                                var myVars = extractSPSSVarName(myVarText).Split(',');
                                    for (var j = 0; j < myVars.Length; j++)
                                    {
                                        if (spssColumns.ContainsKey(myVars[j]))
                                        {
                                            // Tracks the lowest start and highest end column over
                                            // the listed variables; e.g. Q5_1..Q5_3 at starts 10,
                                            // 11, 12 with width 1 give xx=10 and yy=12.
                                            xx = xx == 0 ? spssColumns[myVars[j]][0] : Math.Min(xx, spssColumns[myVars[j]][0]);
                                            yy = yy == 0 ? spssColumns[myVars[j]][0] + spssColumns[myVars[j]][1] - 1 : Math.Max(yy, spssColumns[myVars[j]][0] + spssColumns[myVars[j]][1] - 1);
                                    }
                                        else
                                        {
                                            MessageBox.Show(string.Format("Variable {0} not found in SPSS Connector file!" + Environment.NewLine +
                                                Environment.NewLine + "VAR file line {1}, \"{2}\"", myVars[j], (i + 1).ToString(), lines[i]),
                                                "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return _result;
                                        }
                                    }
                                // For that example the check is "10L3S1": start 10, span 3, and
                                // the width of the first listed variable; the spans need not be
                                // contiguous, only their outer bounds count.
                                var check = string.Format("{0}L{1}S{2}", xx.ToString(), (yy - xx + 1).ToString(), spssColumns[myVars[0]][1].ToString());
                                lines[i] = ReplaceEx(lines[i], myVarText, string.Format(" {0}", check));
                            } else { 
                            // A multi-choice header without a tag looks ahead through its option
                            // lines to find the block's column range before rewriting the header
                            // itself.
                            varIsMulti = true;
                            x = y = 0;
                                // The look-ahead skips "**" comments and stops at the next header;
                                // any option tag naming an unknown variable aborts the whole
                                // parse.
                                for (var j = i + 1; j < lines.Length; j++)
                            {
                                    innerLine = lines[j].Trim().ToUpper();
                                    if (!innerLine.StartsWith("**"))
                                {
                                        if (innerLine.StartsWith("*"))
                                            break;
                                        if (innerLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                        {
                                            myVarText = extractSPSSVarText(innerLine);
                                            var myVars = extractSPSSVarName(myVarText).Split(',');

                                            for (var k = 0; k < myVars.Length; k++)
                                            {
                                                if (spssColumns.ContainsKey(myVars[k]))
                                                {
                                                    x = x == 0 ? spssColumns[myVars[k]][0] : Math.Min(x, spssColumns[myVars[k]][0]);
                                                    y = y == 0 ? spssColumns[myVars[k]][0] + spssColumns[myVars[k]][1] - 1 : Math.Max(y, spssColumns[myVars[k]][0] + spssColumns[myVars[k]][1] - 1);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(string.Format("Variable {0} not found in SPSS Connector file!" + Environment.NewLine +
                                                        Environment.NewLine + "VAR file line {1}, \"{2}\"", myVars[k], (j + 1).ToString(), lines[j]),
                                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    return _result;
                                                }
                                            }
                                        }
                                    }
                            }
                            // e.g. options at columns 20-21 and 22-23 turn "*MV" into "*MV 20-23";
                            // ReplaceEx changes every "*MV" in the line, whatever its case.
                            if (myLine.IndexOf("*MV", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                    lines[i] = ReplaceEx(lines[i], "*MV", string.Format("*MV {0}-{1}", x.ToString(), y.ToString()));
                            }
                            else
                            {
                                    lines[i] = ReplaceEx(lines[i], "*MULTI", string.Format("*MULTI {0}-{1}", x.ToString(), y.ToString()));
                            }
                        }
                    }
                        else
                    {
                        // Any other header closes the multi-choice block, so stray option tags
                        // after it are rejected below.
                        varIsMulti = false;
                            if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                                myVarText = extractSPSSVarText(myLine);
                                var myVars = extractSPSSVarName(myVarText).Split(',');
                                if (myVars.Length > 1)
                                {
                                    MessageBox.Show(string.Format(
                                        "Too many variables declared for not multi choice question!" + Environment.NewLine + "Only one variable allowed." + Environment.NewLine +
                                        Environment.NewLine + "VAR file line {0}, \"{1}\"", (i + 1).ToString(), lines[i]),
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return _result;
                                }
                                // A whole-number variable at start 30 with width 3 becomes "30L3";
                                // with width 6 and 2 decimals it becomes "30L4.2", the digits
                                // before the point followed by the decimal count.
                                if (spssColumns.ContainsKey(myVars[0]))
                                    lines[i] = ReplaceEx(lines[i], myVarText, 
                                        spssColumns[myVars[0]][2] == 0 ?
                                        string.Format("{0}L{1}", spssColumns[myVars[0]][0].ToString(), spssColumns[myVars[0]][1].ToString()) :
                                        string.Format("{0}L{1}.{2}", spssColumns[myVars[0]][0].ToString(), (spssColumns[myVars[0]][1] - spssColumns[myVars[0]][2]).ToString(), spssColumns[myVars[0]][2].ToString()));
                                else
                         {
                                    MessageBox.Show(string.Format("Variable {0} not found in SPSS Connector file!"+ Environment.NewLine +
                                        Environment.NewLine + "VAR file line {1}, \"{2}\"", myVars[0], (i + 1).ToString(), lines[i]),
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return _result;
                                }
                            }
                        }
                    }
                    else if (myLine.IndexOf("[SPSS:", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (varIsMulti)
                        {
                            myVarText = extractSPSSVarText(myLine);
                            var myVars = extractSPSSVarName(myVarText).Split(',');

                            // Each option becomes its end column relative to the block start x:
                            // with x=20, variables at 20 (width 2) and 22 (width 2) give "2,4".
                            var newValue = string.Empty;
                            for (var j = 0; j < myVars.Length; j++)
                            {
                                if (spssColumns.ContainsKey(myVars[j]))
                                    newValue += "," + (spssColumns[myVars[j]][0] + spssColumns[myVars[j]][1] - x).ToString();
                            else
                            {
                                    MessageBox.Show(string.Format("Variable {0} not found in SPSS Connector file!" + Environment.NewLine +
                                        Environment.NewLine + "VAR file line {1}, \"{2}\"", myVars[j], (i + 1).ToString(), lines[i]),
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return _result;
                                }
                            }
                            // Removes the leading comma left by the loop.
                            newValue = newValue.Substring(1);
                            lines[i] = ReplaceEx(lines[i], myVarText, newValue);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(
                                        "Variable definition out of dichotomic multi choice question not allowed!" + Environment.NewLine +
                                        Environment.NewLine + "VAR file line {0}, \"{1}\"", (i + 1).ToString(), lines[i]),
                                        "SPSS Connector error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return _result;
                        }
                    }
                }
                }

            // File mode writes back with File.WriteAllLines' default UTF-8 encoding, unlike the
            // other writers here, which use Encoding.Default.
            switch (mode)
            {
                case Helpers.VarModes.file:
                    File.WriteAllLines(sVarFileName, lines);
                    _result.Add(sVarFileName);
                    _result.Add(string.Join(Environment.NewLine, lines));
                    break;
                case Helpers.VarModes.text:
                    _result.Add(sVarFileName);
                    _result.Add(string.Join(Environment.NewLine, lines));
                    break;
            }

            return _result;
        }

        /// <summary>
        /// Writes one fixed-width line per SAV record, taking the used varsAT entries in order, so
        /// each field lands at the column setColumns gives it. The output path is sOutFileName with
        /// its extension changed to .dat, and progressBarControl may be null.
        /// </summary>
        public void saveDAT(string sSAVFileName, string sOutFileName, ProgressBarControl progressBarControl)
        {
            var variables = new Dictionary<string, Variable>(StringComparer.InvariantCultureIgnoreCase);
            using (var stream = new FileStream(sSAVFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 20480, FileOptions.SequentialScan))
            {
                var sav = new SpssReader(stream);
                foreach (var variable in sav.Variables)
                {
                    variables[variable.Name] = variable;
                }

                // The summed width only presizes the builder; the actual field widths come from
                // each SAV variable's write format.
                int size = 0;
                foreach (var item in varsAT)
                {
                    if (item.used)
                    {
                        size += item.fieldWidth;
                    }
                }

                var section = new StringBuilder(size);
                var datRecords = new List<string>();

                // Counting the records gives the total for the progress percentage before the
                // records are written.
                int recordsCount = sav.Records.Count();
                int recordNow = 0;
                double myPosition = 0;

                foreach (var record in sav.Records)
                {
                    section.Clear();
                    recordNow += 1;
                    string t = string.Empty;

                    foreach (var item in varsAT)
                    {
                        if (item.used)
                        {
                            // Every used varAT name must exist in the SAV file, or this lookup
                            // throws.
                            var variable = variables[item.name];
                            var value = record.GetValue(variable);

                            // A missing value becomes blanks of the field's full width, so the
                            // columns after it keep their positions.
                            if (value == null)
                            {
                                section.Append(new string(' ', variable.WriteFormat.FieldWidth));
                                continue;
                            }

                            try
                            {
                                // Text is left-aligned: cut to the field width or padded on the
                                // right with spaces.
                                if (variable.Type.ToString() == "Text")
                                {
                                    t = record.GetValue(variable).ToString();
                                    if (t.Length > variable.WriteFormat.FieldWidth)
                                    {
                                        t = t.Substring(0, variable.WriteFormat.FieldWidth);
                                    }
                                    else
                                    {
                                        t += new string(' ', variable.WriteFormat.FieldWidth - t.Length);
                                    }
                                }
                                else
                                {
                                    // Numbers are right-aligned; a value that cannot be converted
                                    // is written as 0.
                                    var val = 0d;
                                    var conv = value as IConvertible;
                                    if (conv != null)
                                    {
                                        val = conv.ToDouble(null);
                                    }

                                    // Formatting uses the current culture, so the decimal
                                    // separator follows the machine's settings; e.g. 3.5 with 2
                                    // decimals gives "3.50", and width 6 pads it to "  3.50".
                                    t = variable.WriteFormat.DecimalPlaces > 0
                                        ? val.ToString("0." + new string('0', variable.WriteFormat.DecimalPlaces))
                                        : val.ToString();

                                    t = new string(' ', variable.WriteFormat.FieldWidth - t.Length) + t;
                                }

                                section.Append(t);
                            }
                            catch (Exception)
                            {
                                // A value wider than its field makes the padding count negative,
                                // and the string constructor throws; e.g. 12345.678 with 2
                                // decimals in width 6 gives "12345.68", which is 8 chars, so the
                                // field is written as 6 blanks instead.
                                section.Append(new string(' ', variable.WriteFormat.FieldWidth));
                            }
                        }
                    }

                    datRecords.Add(section.ToString());

                    // e.g. record 50 of 200 sets the bar to 25; this line divides by recordsCount,
                    // which is at least 1 whenever the loop body runs.
                    myPosition = ((double)recordNow / (double)recordsCount) * 100;
                    if (progressBarControl != null)
                    {
                        progressBarControl.Position = Convert.ToInt32(myPosition);
                        progressBarControl.Refresh();
                    }
                }
                sav.Dispose();

                // All lines are kept in memory and written at once with the system ANSI code page.
                File.WriteAllLines(Path.ChangeExtension(sOutFileName, ".dat"), datRecords, Encoding.Default);
            }
        }
    }
}
