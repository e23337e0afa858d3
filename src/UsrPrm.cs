/*
 * Holds one user-adjustable setting: an ID, a hint, a PrmType, and a current value with bounds,
 * each kept in the tVal field that matches the type (s for String, i for Int and Enum, d for
 * Double). ParseValue turns text into a boxed int, double or string of the type that CheckValue
 * and SetValue unbox, so the usual path is parse, then check, then set. GetValue, ToString and
 * GetTooltip read the stored value back for display, and only GetValue turns an Enum index into
 * its name.
 */
using System;

namespace MathGame
{
    // USER PARAMETER
    public class UsrPrm
    {
		public string ID;
		public string hint;
		public PrmType type;
		public tVal value;
		/// <summary>
		/// Upper bound, read as max.i for Int and Enum and as max.d for Double; for Int and Enum,
		/// SetValue resets any value above it to 0.
		/// </summary>
		public tVal max;
		public tVal min;
		/// <summary>
		/// Number of significant digits, used only by the "G" format in GetTooltip; 0 gives the
		/// default general format.
		/// </summary>
		public int prec;
		/// <summary>
		/// Names shown for an Enum, indexed by value.i; null for every other type.
		/// </summary>
		public string[] txtList;
		/// <summary>
		/// Selects the unit label in GetTooltip: 0 gives mm and any other value gives um.
		/// </summary>
		public int units; 

			// Nothing
		public UsrPrm()
		{
			ID = string.Empty;
			hint = string.Empty;
			type = PrmType.String;
			prec = 0; 
			txtList = null;

		}
        //String
        public UsrPrm(PrmType type, string ID, string hint, string def)
        {
            this.ID = ID;
            this.hint = hint;
            this.type = type;
            this.value = new tVal();
            this.value.s = def;
            this.txtList = null;
        }
            // Int
        public UsrPrm(PrmType type, string ID, string hint, int val, int max, int min)
        {
            this.ID = ID;
            this.hint = hint;
            this.type = type;
            this.value = new tVal();
            this.max = new tVal();
            this.min = new tVal();
            this.value.i = val;
            this.max.i = max;
            this.min.i = min;
            this.txtList = null;
        }
            //Double
		public UsrPrm(PrmType type, string ID, string hint, double val, double max, double min, int prec)
		{
			this.ID = ID;
			this.hint = hint;
			this.type = type;
			this.value = new tVal();
			this.max = new tVal();
			this.min = new tVal();
			this.value.d = val;
			this.max.d = max;
			this.min.d = min;
			this.prec = prec;
			this.txtList = null;
		}
            // Enum
        public UsrPrm(PrmType type, string ID, string hint, int val, int max, string[] txtlist)
        {
            this.ID = ID;
            this.hint = hint;
            this.type = type;
            this.value = new tVal();
            this.max = new tVal();
            this.value.i = val;
            // Enum indices always start at 0, so only max comes from the caller; with max 2 the
            // valid indices are 0 to 2.
            this.min.i = 0;
            this.max.i = max;
            this.prec = 0;
            this.txtList = txtlist;
        }
            // Get
        public object GetValue()
        {
            switch (type)
            {
                case PrmType.Double:
                    return value.d;
                case PrmType.Enum:
                    // Returns the name, not the index, so value.i must be a valid index into
                    // txtList; for example, index 1 of {"Off","On"} gives "On".
                    return txtList[value.i];
                case PrmType.Int:
                    return value.i;
                case PrmType.String:
                    return value.s;
                default:
                    return null;
            }
        }
        public string GetTooltip()
        {
            if (type == PrmType.Double)
            {
                string units = (this.units == 0) ? "mm" : "um"; 
                // With min 0.5, max 10, prec 3 and units 0, this gives "( 0.5 - 10 [mm] )".
                return "( "
						+ min.d.ToString("G" + prec.ToString()) + " - "
                            + max.d.ToString("G" + prec.ToString())
                            + " [" + units + "] )";
            }
            if (type == PrmType.Int)
            {
                string units = (this.units == 0) ? "mm" : "um";
                return "( "
                    + min.i.ToString() + " - "
                        + max.i.ToString()
                        + " [" + units + "] )";
            }            
            // String and Enum parameters have no range text.
            return null;
        }
        /// <summary>
        /// Unboxes val as the parameter's own type, so a Double parameter needs a boxed double and
        /// an Int parameter a boxed int; a boxed value of the wrong type throws
        /// InvalidCastException. Both bounds are inclusive, and String and Enum values always pass.
        /// </summary>
        public bool CheckValue(object val)
        {
            switch (type)
            {
                case PrmType.Double:
                    if (min.d <= (double)val && (double)val <= max.d)
                        return true;
                    else
                        return false;    
                case PrmType.Int:
                    if (min.i <= (int)val && (int)val <= max.i)
                        return true;
                    else
                        return false;
                default:
                    return true;
            }
        }
            // Set
        public void SetValue(object val)
        {
            switch (type)
            {
                case PrmType.Double:
                    value.d = (double)val;
                    break;
                case PrmType.Int:
                case PrmType.Enum:
                    value.i = (int)val;
                    // A value above max wraps to 0, so max 3 with val 4 stores 0; a value below
                    // min is stored as given.
                    if (value.i > max.i) value.i = 0;                    
                    break;
                case PrmType.String:
                    value.s = (string)val;
                    break;
            }
        }
            //To String
        public override string ToString()
        {
            string str;

            switch (type)
            {
                case PrmType.Double:
                    str = value.d.ToString();
                    break;
                case PrmType.Int:
                case PrmType.Enum:
                    // An Enum prints its index, not its name.
                    str = value.i.ToString();
                    break;
                case PrmType.String:
                    str = value.s;
                    break;
                default:
                    str = "0000";
                    break;
            }

            return ID + " = " + str;
        }
            // Parsing
        public object ParseValue(string s)
        {
            object val;
            switch (type)
            {
                case PrmType.Double:
                    try
                    {
                        // Commas become dots and the text is read with the invariant culture, so
                        // "1.5" and "1,5" both read as one and a half under any culture.
                        s = s.Replace(',', '.');
                        val = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        // A value that does not parse keeps the current one.
                        val = value.d;
                    }
                    break;
                case PrmType.Int:
                case PrmType.Enum:
                    try
                    {
                        // Int and Enum text must be a plain integer in the current culture; any
                        // parse failure, including null text, keeps the current value.i.
                        val = int.Parse(s);
                        
                    }
                    catch
                    {
                        val = value.i;
                    }
                    
                    break;
                case PrmType.String:
                    val = s;
                    break;
                default:
                    val = "unknown type";
                    break;
            }
            
            return val;
        }

    }
}
