/*
 * Three mutable value types hold named coordinates, back and fore height pairs, and per-station
 * records. None of them computes anything: callers fill them through constructors, property
 * setters or RECORDSTRUCT.SetAllValue and read them back. Because they are structs, each
 * assignment, pass by value or read from a collection copies every field, so changes made through
 * a copy never reach the original. Their default values differ from what their named constructors
 * set, so code that tests for a constructor's starting value must know how the instance was
 * created.
 */
namespace Norrofen
{
    /// <summary>
    /// Only the string constructor puts -9999.999 in z; default(COORDSTRUCT) or new COORDSTRUCT()
    /// leaves Name null and x, y and z all 0, so a test of z against -9999.999 fails on those.
    /// </summary>
    public struct COORDSTRUCT
    {
        private string csName;
        private double dX;
        private double dY;
        private double dZ;

        public COORDSTRUCT(string Name)
        {
            csName = Name;
            dX = dY = 0;
            // z starts at -9999.999 rather than 0, unlike x and y, and any comparison with that
            // value is an exact double comparison.
            dZ = -9999.999;
        }
        public string Name
        {
            get
            {
                return csName;
            }
            set
            {
                csName = value;
            }
        }
        /// <summary>
        /// x, y and z store any double, NaN included, with no check; on a List&lt;COORDSTRUCT&gt;,
        /// list[i].x = v does not compile because the indexer returns a copy.
        /// </summary>
        public double x
        {
            get
            {
                return dX;
            }
            set
            {
                dX = value;
            }
        }
        public double y
        {
            get
            {
                return dY;
            }
            set
            {
                dY = value;
            }
        }
        public double z
        {
            get
            {
                return dZ;
            }
            set
            {
                dZ = value;
            }
        }
    }
    /// <summary>
    /// Pairs a back and a fore name with a height, a K and a Black value for each side;
    /// default(HEIGHTSTRUCT) gives null names and 0 heights instead of the constructor's values.
    /// </summary>
    public struct HEIGHTSTRUCT
    {
        private string csBackName;
        private double dBackK;
        private double dBackHeight;
        private double dBackBlack;
        private string csForeName;
        private double dForeK;
        private double dForeHeight;
        private double dForeBlack;
        /// <summary>
        /// BN fills BackName and FN fills ForeName; both are strings, so swapped arguments compile
        /// and store the names on the wrong sides.
        /// </summary>
        public HEIGHTSTRUCT(string BN, string FN)
        {
            csBackName = BN;
            csForeName = FN;
            // Heights start at -9999.999 while K and Black start at 0, so a height of 0 can be
            // told apart from one left at its constructed value.
            dBackHeight = dForeHeight = -9999.999;
            dBackBlack = dBackK = dForeK = dForeBlack = 0;
        }
        public double BackK
        {
            get
            {
                return dBackK;
            }
            set
            {
                dBackK = value;
            }
        }
        public double ForeK
        {
            get
            {
                return dForeK;
            }
            set
            {
                dForeK = value;
            }
        }
        public string BackName
        {
            get
            {
                return csBackName;
            }
            set
            {
                csBackName = value;
            }
        }
        public string ForeName
        {
            get
            {
                return csForeName;
            }
            set
            {
                csForeName = value;
            }
        }
        public double BackHeight
        {
            get
            {
                return dBackHeight;
            }
            set
            {
                dBackHeight = value;
            }
        }

        public double ForeHeight
        {
            get
            {
                return dForeHeight;
            }
            set
            {
                dForeHeight = value;
            }
        }
        public double BackBlack
        {
            get
            {
                return dBackBlack;
            }
            set
            {
                dBackBlack = value;
            }
        }
        public double ForeBlack
        {
            get
            {
                return dForeBlack;
            }
            set
            {
                dForeBlack = value;
            }
        }
    }
    /// <summary>
    /// Every reading is kept as a string, so no parsing or format check happens here; callers
    /// convert text themselves. The numeric fields can be "0" after construction, a mix of "0" and
    /// "" after SetAllValue, or "" after ClearAllData.
    /// </summary>
    public struct RECORDSTRUCT
    {
        private string csStationName;
        private string csBackName;
        private string csForeName;
		private string csBackK;
		private string csBackDown;
		private string csBackUp;
        private string csBackDis;
		private string csBackBlack;
		private string csBackRed;
        private string csForeK;
        private string csForeDown;
        private string csForeUp;
        private string csForeDis;
        private string csForeBlack;
        private string csForeRed;
        private string csForeAttri;
        private string csBackBKA;
        private string csForeBKA;
        private string csBFBKA;
        private string csDisOff;
        private string csDisAll;
        
        /// <summary>
        /// Names start empty and every other field starts at "0"; default(RECORDSTRUCT) instead
        /// leaves every field null, station name included.
        /// </summary>
        public RECORDSTRUCT(string StationName)
        {
            csStationName = StationName;
            csBackName = csForeName = "";
			csBackK = csBackDown = csBackUp = csBackDis = csBackBlack = csBackRed = "0";
            csForeK = csForeDown = csForeUp = csForeDis = csForeBlack = csForeRed = csForeAttri = "0";
            csBackBKA = csForeBKA = csBFBKA = csDisOff = csDisAll = "0";
        }
     /// <summary>
     /// Overwrites the record from fourteen positional strings. The parameters skip Dis, which lies
     /// between Up and Black in the field order, so a caller that follows the field order passes
     /// the distance where BackBlack is expected; every argument is a string, so such a call
     /// compiles and stores values in the wrong fields.
     /// </summary>
     public void SetAllValue(string StationName, string BackName, string ForeName, string BackK, string BackDown, string BackUp, string BackBlack, string BackRed, string ForeK, string ForeDown, string ForeUp, string ForeBlack, string ForeRed, string ForeAttri)
     {
         csStationName = StationName;
         csBackName = BackName;
         csForeName = ForeName;
         csBackK = BackK;
         csBackDown = BackDown;
         csBackUp = BackUp;
         csBackBlack = BackBlack;
         csBackRed = BackRed;
         csForeK = ForeK;
         csForeDown = ForeDown;
         csForeUp = ForeUp;
         csForeBlack = ForeBlack;
         csForeRed = ForeRed;
         csForeAttri = ForeAttri;
         // The Dis fields are not parameters and go back to "0", as in the constructor, while the
         // BKA, DisOff and DisAll fields become "" rather than "0"; double.Parse on "" throws
         // FormatException, so code that reads them must handle both forms.
         csBackDis = csForeDis = "0";
         csBackBKA = csForeBKA = csBFBKA = csDisOff = csDisAll = "";
     }
     /// <summary>
     /// ClearAllData blanks every reading, including the distances, to "" but keeps the station
     /// name. A record cleared here differs from a new one, which holds "0" in its numeric fields.
     /// </summary>
     public void ClearAllData()
     {
         csBackName = csForeName = "";
         csBackK = csBackDown = csBackUp = csBackDis = csBackBlack = csBackRed = "";
         csForeK = csForeDown = csForeUp = csForeDis = csForeBlack = csForeRed = csForeAttri = "";
         csBackBKA = csForeBKA = csBFBKA = csDisOff = csDisAll = "";
     }
     /// <summary>
     /// ClearAllData leaves this name unchanged; only the constructor, SetAllValue and this setter
     /// change it.
     /// </summary>
     public string StationName
     {
         get
         {
             return csStationName;
         }
         set
         {
             csStationName = value;
         }
     }
        public string BackName
        {
            get
            {
                return csBackName;
            }
            set
            {
                csBackName = value;
            }
        }
        public string ForeName
        {
            get
            {
                return csForeName;
            }
            set
            {
                csForeName = value;
            }
        }
        /// <summary>
        /// This K is text, while HEIGHTSTRUCT.BackK is a double; nothing here converts between
        /// them.
        /// </summary>
        public string BackK
        {
            get
            {
                return csBackK;
            }
            set
            {
                csBackK = value;
            }
        }
        public string BackDown
        {
            get
            {
                return csBackDown;
            }
            set
            {
                csBackDown = value;
            }
        }
        public string BackUp
        {
            get
            {
                return csBackUp;
            }
            set
            {
                csBackUp = value;
            }
        }
        /// <summary>
        /// Only this setter stores a distance other than "0" or ""; SetAllValue resets it to "0"
        /// and ClearAllData to "".
        /// </summary>
        public string BackDis
        {
            get
            {
                return csBackDis;
            }
            set
            {
                csBackDis = value;
            }
        }
        public string BackBlack
        {
            get
            {
                return csBackBlack;
            }
            set
            {
                csBackBlack = value;
            }
        }
		public string BackRed
        {
            get
            {
                return csBackRed;
            }
            set
            {
                csBackRed = value;
            }
        }
        public string ForeK
        {
            get
            {
                return csForeK;
            }
            set
            {
                csForeK = value;
            }
        }
        public string ForeDown
        {
            get
            {
                return csForeDown;
            }
            set
            {
                csForeDown = value;
            }
        }
        public string ForeUp
        {
            get
            {
                return csForeUp;
            }
            set
            {
                csForeUp = value;
            }
        }
        /// <summary>
        /// Like BackDis, ForeDis becomes "0" after SetAllValue and "" after ClearAllData unless it
        /// is set again here.
        /// </summary>
        public string ForeDis
        {
            get
            {
                return csForeDis;
            }
            set
            {
                csForeDis = value;
            }
        }
        public string ForeBlack
        {
            get
            {
                return csForeBlack;
            }
            set
            {
                csForeBlack = value;
            }
        }
		public string ForeRed
        {
            get
            {
                return csForeRed;
            }
            set
            {
                csForeRed = value;
            }
        }
        /// <summary>
        /// ForeAttri has no back counterpart; the constructor sets it to "0", SetAllValue to its
        /// last argument and ClearAllData to "".
        /// </summary>
        public string ForeAttri
        {
            get
            {
                return csForeAttri;
            }
            set
            {
                csForeAttri = value;
            }
        }
        /// <summary>
        /// BackBKA, ForeBKA and BFBKA are never computed inside the struct; they hold the text last
        /// stored through these setters, and SetAllValue and ClearAllData empty them to "".
        /// </summary>
        public string BackBKA
        {
            get
            {
                return csBackBKA;
            }
            set
            {
                csBackBKA = value;
            }
        }
        public string ForeBKA
        {
            get
            {
                return csForeBKA;
            }
            set
            {
                csForeBKA = value;
            }
        }
        public string BFBKA
        {
            get
            {
                return csBFBKA;
            }
            set
            {
                csBFBKA = value;
            }
        }
        /// <summary>
        /// DisOff is only stored, never derived here, and SetAllValue empties it, so it must be set
        /// after that call if it is needed.
        /// </summary>
        public string DisOff
        {
            get
            {
                return csDisOff;
            }
            set
            {
                csDisOff = value;
            }
        }
        /// <summary>
        /// Nothing here keeps DisAll in step with BackDis or ForeDis, so the caller has to update
        /// it whenever those change.
        /// </summary>
        public string DisAll
        {
            get
            {
                return csDisAll;
            }
            set
            {
                csDisAll = value;
            }
        }
    }
}
