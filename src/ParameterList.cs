/*
 * Holds the game's user settings as one static list of UsrPrm entries keyed by ID strings.
 * InitPrmList must run first: it creates the list, registers each setting with its default, then
 * calls LoadPrms so matching lines from the settings file overwrite those defaults. Other code
 * reads settings through Prm or PrmPos, and SavePrms writes the whole list back, one line per
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;

namespace MathGame
{
    //class containing parameters
    class ParameterList
    {
        //parameter saving file name
        const string prmFile = "settings.dat";
        //list of parameters
        static List<UsrPrm> list;
        //add parameter
        public static void AddStringPrm(string ID, string hint, string def = "")
        {
            // Re-registering an existing ID updates that entry in place and resets its value to
            // the default, so the list never holds two entries with one ID.
            foreach (UsrPrm p in list)
            {
                if (p.ID == ID)
                {
                    p.hint = hint;
                    p.value.s = def;
                    return;
                }
            }
            UsrPrm newPrm = new UsrPrm(PrmType.String, ID, hint, def);
            list.Add(newPrm);
        }

        //add integer parameter
        public static void AddIntPrm(string ID, string hint, int units, int val, int max, int min)
        {
            // As with strings, a known ID is updated rather than duplicated, and units is assigned
            // on both paths.
            foreach (UsrPrm p in list)
            {
                if (p.ID == ID)
                {
                    p.hint = hint;
                    p.value.i = val;
                    p.max.i = max;
                    p.min.i = min;
                    p.units = units;
                    return;
                }
            }
            UsrPrm newPrm = new UsrPrm(PrmType.Int, ID, hint, val, max, min);
            newPrm.units = units;
            list.Add(newPrm);
        }

        //add double parameter
        public static void AddDoublePrm(string ID, string hint, int units, double val, double max, double min, int prec)
        {
            foreach (UsrPrm p in list)
            {
                if (p.ID == ID)
                {
                    p.hint = hint;
                    p.value.d = val;
                    p.max.d = max;
                    p.min.d = min;
                    p.prec = prec;
                    p.units = units;
                    return;
                }
            }
            UsrPrm newPrm = new UsrPrm(PrmType.Double, ID, hint, val, max, min, prec);
            newPrm.units = units;
            list.Add(newPrm);
        }

        //add enum parameter
        public static void AddEnumPrm(string ID, string hint, int def, int max, string[] txtlist)
        {
            // For enum settings value.i is an index into txtlist and max.i is its highest allowed
            // index, e.g. 1 for the two-entry No/Yes list.
            foreach (UsrPrm p in list)
            {
                if (p.ID == ID)
                {
                    p.hint = hint;
                    p.value.i = def;
                    p.max.i = max;
                    p.txtList = txtlist;
                    return;
                }
            }
            UsrPrm newPrm = new UsrPrm(PrmType.Enum, ID, hint, def, max, txtlist);
            list.Add(newPrm);
        }

        //get parameter reference
        public static UsrPrm Prm(string id)
        {
            // Linear search by exact, case-sensitive ID; returns the first match, or null when the
            // ID is not registered.
            foreach (UsrPrm p in list)
            {
                if (p.ID == id) return p;
            }
            return null;
        }

        //get parameter reference by list position
        public static UsrPrm PrmPos(int i)
        {
            // Out-of-range positions give null instead of throwing.
            return (0 <= i && i < list.Count) ? list[i] : null;
        }

        //get parameters count
        public static int GetPrmCount()
        {
            return list.Count;
        }

        //fill parameter list
        public static void InitPrmList()
        {
            string[] answers = new string[] { "No", "Yes" };
            string[] diff = new string[] {"Beginner" , "Rookie", "Advanced", "Expert"};
            
            // The list must exist before the Add calls, since each one scans it for an existing
            // ID.
            list = new List<UsrPrm>();
            AddEnumPrm("S_MathExp_UsePlus", "Include adding", 1, 1, answers);
            AddEnumPrm("S_MathExp_UseMinus", "Include subtracting", 1, 1, answers);
            AddEnumPrm("S_MathExp_UseMulti", "Include multiplication", 0, 1, answers);
            AddEnumPrm("S_MathExp_UseDivision", "Include division", 0, 1, answers);
            AddEnumPrm("S_Difficulty", "Difficulty", 0, 3, diff);

            // Loading after registration means file values replace defaults, and lines naming
            // unregistered IDs are ignored.
            LoadPrms();
        }

        //load parameters from file
        public static void LoadPrms()
        {
            if (File.Exists(prmFile))
            {
                String[] allLines = File.ReadAllLines(prmFile);
                
                //iterate over all lines in file
                foreach(String line in allLines)
                {
                    // Lines are expected as "ID = value"; sep ends up at the index of the space
                    // before the first '=', which is also the ID length.
                    int sep = -1;
                    //find first '='
                    for (int i = 0; i < line.Length; ++i)
                    {
                        if (line[i] == '=')
                        {
                            // Example: in "S_Difficulty = 2" the '=' sits at 13, so sep is 12, the
                            // ID is the first 12 characters, and the value starts at 15, past " =
                            // ".
                            sep = i - 1;
                            break;
                        }
                    }
                    //no ID
                    if (sep == -1) continue;

                    UsrPrm prm = Prm(line.Substring(0, sep));
                    //no ID on the list
                    if (prm == null) continue;

                    //load value, set it 
                    string val = line.Substring((sep + 3));
                    // The text is converted according to the parameter's own type before being
                    // stored.
                    object value = prm.ParseValue(val);
                    prm.SetValue(value);
                }
            }
        }

        //save parameters to file
        public static void SavePrms()
        {
            // CreateText replaces any existing file, so the saved content is exactly the current
            // list in list order.
            StreamWriter fileWr = File.CreateText(prmFile);
            foreach (UsrPrm p in list)
            {
                fileWr.WriteLine(p.ToString());
            }
            fileWr.Close();
        }
    }
}
