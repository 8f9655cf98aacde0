/*
 * Process-wide console logger used through static methods that forward to one private static
 * instance. The constructor reads display and filter options from the application settings and
 * keeps the built-in default for any setting that is missing or cannot be parsed. Most Trace
 * methods check LogEnabled, translate a message id through Translator and pass the text to an
 * instance Write. Write drops levels not in the configured list, builds the level, date and
 * source-location columns, applies the shared indentation and writes under a lock. TraceFatal then
 * either ends the process or throws, depending on ExitOnFatalError.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SceneNG.Utils
{
    #region énum
    /// <summary>
    /// Write compares these by name (ToString) with the configured list, so renaming a member
    /// changes which setting entry enables it.
    /// </summary>
    public enum Level
    {
        FatalError,
        Error,
        Exception,
        Warning,
        Info,
        Debug,
        Bdd,
        Binary,
        Trame,
        Trace,
        Special,
    }
    #endregion

    public class Tracer 
    {
        /// <summary>
        /// Serializes setting Console.ForegroundColor and writing, so a line is printed in the
        /// colour chosen for it.
        /// </summary>
        private object thisLock;

        #region constantes
        /// <summary>
        /// Formate la ligne affichée dans la console
        /// Les niveaux de log
        /// Heure de la ligne
        /// Fichier Name
        /// num line ...
        /// </summary>
        private bool _printDate = true;

        /// <summary>
        /// cf FormatString
        /// </summary>
        private bool _printFile = false;

        /// <summary>
        /// cf FormatString
        /// </summary>
        private bool _printFileSave = false;

        /// <summary>
        /// cf FormatString
        /// </summary>
        private bool _printLevel = true;

        /// <summary>
        /// Exit if Fatal Error
        /// </summary>
        private bool _exitOnFatalError = true;



        #endregion

        #region variables
        /// <summary>
        /// Niveau de tabulation
        /// Indente 1 step
        /// la modification peut impacter Indent methode
        /// </summary>
        private int _indent = 0;


        /// <summary>
        /// liste des niveaux de log affiché dans la console ou enregistré
        /// </summary>
        private List<string> _levelToPrint = new List<string>("FatalError#Error#Exception#Warning#Info#Special".Split('#'));


        /// <summary>
        /// Output target, set to Console.Out by the constructor; Write and NewLine go through it,
        /// while colour is set on Console directly.
        /// </summary>
        private TextWriter _textWriter = null;
        private bool _logEnabled = true;
        #endregion

        #region static (and singletown)
        /// <summary>
        /// The single instance; the constructor is private, so every static member reads and
        /// changes this object's settings and indentation.
        /// </summary>
        private static Tracer _Instance = new Tracer();
        protected static Tracer Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Write-only switch: when false, TraceFatal unindents and throws instead of calling
        /// Environment.Exit(1).
        /// </summary>
        public static bool ExitOnFatalError
        {
            set
            {
                Instance._exitOnFatalError = value;
            }
        }
        #region static proprietes

        /// <summary>
        /// Master switch checked by the Trace methods; it starts true and the Debug_LogEnabled
        /// setting can turn it off.
        /// </summary>
        protected static bool LogEnabled
        {
            get
            {
                return Instance._logEnabled;
            }
            set
            {
                Instance._logEnabled = value;
            }
        }

        #endregion
        #endregion

        #region format
        /// <summary>
        /// Ne pas afficher le niveau dans la trace
        /// </summary>
        private static string LevelFormat
        {
            get
            {
                if (false == Instance._printLevel)
                    return "";

                // Indices refer to Write's WriteLine arguments: {0} the line, {1} the level, {2}
                // the date, {3} the source location; {1,-8} left-aligns the level in 8 columns.
                return "{1,-8} : ";
            }
        }

        /// <summary>
        /// Ne pas afficher la date dans la trace
        /// </summary>
        private static string DateFormat
        {
            get
            {
                if (false == Instance._printDate)
                    return "";

                // Pads the date column to at least 15 characters; longer text is not cut.
                return "{2,-15} : ";
            }
        }

        /// <summary>
        /// Ne pas afficher le file dans la trace
        /// </summary>
        private static string FileFormat
        {
            get
            {
                if (false == Instance._printFile)
                    return "";

                // Right-aligns the source location in 30 columns after a tab; it is only filled in
                // DEBUG builds by TraceDebugInfo.
                return "\t{3,30}";
            }
        }

        /// <summary>
        /// Ne pas afficher la line dans la trace
        /// </summary>
        private static string LineFormat
        {
            get
            {
                // The message column is always present, left-aligned in 100 columns.
                return "\t{0,-100}";
            }
        }

        /// <summary>
        /// format est fonction des propriétés
        /// </summary>
        private static string FullFormat
        {
            get
            {
                // Same columns as NoDebugFormat, plus the source location at the end.
                return LevelFormat + DateFormat + LineFormat + FileFormat;
            }
        }

        private static string NoDebugFormat
        {
            get
            {
                return LevelFormat + DateFormat + LineFormat;
            }
        }
        #endregion

        #region constructeurs
        /// <summary>
        /// Two spaces per level; a negative _indent, after more UnIndent than Indent calls, gives
        /// an empty string.
        /// </summary>
        private string IndentStr()
        {
            string result = "";
            for (int i = 0; i < _indent; ++i)
                result += "  ";
            return result;
        }

        /// <summary>
        /// Singletown
        /// </summary>
        Tracer()
        {
            // Created before anything else so the lock exists for the first Write.
            thisLock = new object();
            /// get configuration options
            try
            {
                // Each setting has its own try, so a missing key (null, which bool.Parse rejects)
                // or a bad value leaves only that field at its default.
                this._printDate = bool.Parse(ConfigurationManager.AppSettings["Debug_AfficherHeure"]);
            }
            catch { }

            try
            {
                // Convert.ToBoolean returns false for a missing key instead of throwing.
                this._printFile = Convert.ToBoolean(ConfigurationManager.AppSettings["Debug_AfficherFichier"]);
            }
            catch { }

            try
            {
                this._printFileSave = Convert.ToBoolean(ConfigurationManager.AppSettings["Debug_AfficherFichier"]);
            }
            catch { }

            try
            {
                this._printLevel = bool.Parse(ConfigurationManager.AppSettings["Debug_AfficherNiveau"]);
            }
            catch { }

            try
            {
                // A '#'-separated list of Level names; "Error#Warning" would enable only those
                // two. A missing key throws on Split and keeps the default list.
                this._levelToPrint = new List<string>(ConfigurationManager.AppSettings["Debug_PrintLevel"].Split('#'));
            }
            catch { }

            try
            {
                this._logEnabled = bool.Parse(ConfigurationManager.AppSettings["Debug_LogEnabled"]);
            }
            catch { }

            /// out config
            this._textWriter = Console.Out;
        }
#endregion

        /// <summary>
        /// Returns at once unless the level's name is in the list. Otherwise it fills the level,
        /// date and location strings that format uses as {1}, {2} and {3}. stackLevel counts frames
        /// up from TraceDebugInfo to the caller whose file and line are shown. Indentation goes
        /// before the line and after each newline inside it, except for Binary dumps.
        /// </summary>
        public void Write(Level logLevel,  string format, string line, int stackLevel, ConsoleColor color)
        {
            if (!_levelToPrint.Contains(logLevel.ToString()))
                return;

            string sLevel = "";
            string sDate = "";
            string sFile = "";

            if (Instance._printLevel)
                sLevel = logLevel.ToString();

            if (Instance._printDate)
            {
                DateTime dt = DateTime.Now;
                // Milliseconds are padded to three digits, so 7 ms prints as 007.
                sDate = dt.ToShortDateString() + " - " + dt.ToLongTimeString() + ":" + dt.Millisecond.ToString().PadLeft(3, '0');
            }

            // The callee is Conditional("DEBUG"), so outside DEBUG builds this call is removed and
            // sFile stays empty.
            TraceDebugInfo(stackLevel, ref sFile);

            if (logLevel != Level.Binary)
            {
                string indent = IndentStr();
                // At indent 1, "a\nb" becomes "  a\n\t  b": each embedded newline gets a tab plus
                // the indent.
                line = indent + line.Replace("\n", "\n\t" + indent);
            }

            lock (thisLock)
            {
                // Colour is set inside the lock so another thread cannot change it between setting
                // it and writing.
                Console.ForegroundColor = color;
                _textWriter.WriteLine(format, line, sLevel, sDate, sFile);
            }
        
        }

        public void Write(Level logLevel, string line, ConsoleColor color)
        {
            // Four frames up from TraceDebugInfo: the full Write, this overload, the Trace method,
            // then its caller. The location is computed, but NoDebugFormat has no {3}, so it is
            // not shown.
            this.Write(logLevel, NoDebugFormat, line, 3 + 1, color);
        }

        public void Write(Level logLevel, string format, string line, ConsoleColor color)
        {
            this.Write(logLevel, format, line, 3 + 1, color);
        }


        /// <summary>
        /// Writes an empty line directly, without the lock, the level filter or the LogEnabled
        /// check.
        /// </summary>
        public static void NewLine()
        {
            Instance._textWriter.WriteLine();
        }

        #region methodes static
        /// <summary>
        /// Info lines are printed without the source location, in white unless the other overload
        /// gives a colour.
        /// </summary>
        public static void TraceInfo(string messageId, params object[] values)
        {
            if(Tracer.LogEnabled)
                Instance.Write(Level.Info, NoDebugFormat, Translator.Translate(messageId, values), ConsoleColor.White);
        }

        public static void TraceInfo(ConsoleColor color, string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
                Instance.Write(Level.Info, NoDebugFormat, Translator.Translate(messageId, values), color);
        }

        /// <summary>
        /// Logs the message in red after a blank line and one extra indent. It then exits with code
        /// 1, or, when ExitOnFatalError is false, removes an indent and throws. The exit or throw
        /// happens even when logging is disabled.
        /// </summary>
        public static void TraceFatal(string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                Tracer.NewLine();
                Tracer.Indent();
                Instance.Write(Level.FatalError, Translator.Translate(messageId, values), ConsoleColor.Red);
            }

            if (Instance._exitOnFatalError)
                Environment.Exit(1);
            else
            {
                Tracer.UnIndent();
                // The message is translated again here, so the exception carries the text even
                // when nothing was logged.
                throw new Exception(Translator.Translate(messageId, values));
            }
        }

        public static void TraceWarn(string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                Tracer.NewLine();
                Instance.Write(Level.Warning, NoDebugFormat, Translator.Translate(messageId, values), ConsoleColor.Yellow);
            }
        }

        public static void TraceError(string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                Tracer.NewLine();
                // Error lines put the level, date and location first and the message on the next
                // line.
                Instance.Write(Level.Error, LevelFormat + DateFormat + FileFormat + "\n" + LineFormat, Translator.Translate(messageId, values), ConsoleColor.Red);
            }
        }

        public static void TraceDebug(string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                Instance.Write(Level.Debug, Translator.Translate(messageId, values), ConsoleColor.Gray);
            }
        }

        public static void TraceException(string messageId, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                Instance.Write(Level.Exception, Translator.Translate(messageId, values), ConsoleColor.Red);
            }
        }

        /// <summary>
        /// ConsoleColor défault = darkgray
        /// </summary>
        /// <param name="message">messageId dans les ressources</param>
        /// <param name="values">arguments supplémentaires</param>
        public static void TraceBdd(string message, params object[] values)
        {
            if (Tracer.LogEnabled)
            {
                // The message goes on its own tab-indented line after the level, followed by a
                // blank line; date and location are left out.
                Instance.Write(Level.Bdd, LevelFormat + "\n\t{0}\n", Translator.Translate(message, values), ConsoleColor.Gray);
            }
        }


        /// <summary>
        /// ConsoleColor défault = darkgray
        /// </summary>
        /// <param name="message">messageId dans les ressources</param>
        /// <param name="values">arguments supplémentaires</param>
        public static void TraceSpecial(string message, params object[] values)
        {
        }


        /// <summary>
        /// Indentation belongs to the single instance, so it applies to every later line from any
        /// caller until UnIndent.
        /// </summary>
        public static void Indent()
        {
            Instance._indent++;
        }

        public static void UnIndent()
        {
            Instance._indent--;
        }

        /// <summary>
        /// ConsoleColor défault = gray
        /// </summary>
        /// <param name="data"></param>
        public static void TraceTrame(byte[] data)
        {
            // Checked here as well as in Write so the hex string is not built when Binary is
            // filtered out.
            if (LogEnabled && Instance._levelToPrint.Contains(Level.Binary.ToString()))
            {
                lock (Instance.thisLock)
                    Console.ForegroundColor = ConsoleColor.Gray;

                string result = "";
                foreach (byte b in data)
                {
                    // Each byte becomes two upper-case hex digits and a space; {10, 255} gives "0A
                    // FF ".
                    result += string.Format("{0:X2} ", b);
                }

                // "{0}" prints only the dump, without level or date, and Write skips indentation
                // for Binary.
                Instance.Write(Level.Binary, "{0}", result, ConsoleColor.Gray);
            }
        }

        /// <summary>
        /// ConsoleColor défault = gray
        /// </summary>
        /// <param name="data"></param>
        /// <param name="begin">index inclusif</param>
        /// <param name="end">index inclusif</param>
        public static void TraceBinary(byte[] data, int begin, int end)
        {
            if (LogEnabled &&  Instance._levelToPrint.Contains(Level.Binary.ToString()))
            {
                lock (Instance.thisLock)
                    Console.ForegroundColor = ConsoleColor.Gray;

                string result = "";
                // begin and end are both inclusive, so (data, 2, 3) dumps two bytes, each as hex
                // then its 8 bits from the most significant; 5 gives "05 00000101 ".
                for (int i = begin; i <= end; ++i)
                {
                    result += string.Format("{0:X2} ", data[i]);
                    for (int j = 7; j >= 0; --j)
                    {
                        result += (data[i] >> j) & 1;
                    }
                    result += " ";
                }

                Instance.Write(Level.Binary, "{0}", result, ConsoleColor.Gray);
            }
        }

        public static void TraceBinary(ulong data)
        {
            if (LogEnabled && Instance._levelToPrint.Contains(Level.Binary.ToString()))
            {
                lock (Instance.thisLock)
                    Console.ForegroundColor = ConsoleColor.Gray;

                string result = "";
                for (int i = 0; i < 8; ++i)
                {
                    // Shifting left by i*8 and then right by 56 takes byte i counting from the
                    // most significant, so i = 0 gives the top byte.
                    byte o = (byte)(((data << i * 8)) >> 56);
                    result += string.Format("{0:X2} ", o);

                    for (int j = 7; j >= 0; --j)
                    {
                        result += (o >> j) & 1;
                    }
                    result += " ";
                }

                // The decimal value of the whole number follows the eight bytes.
                result += " --> " + data;

                Instance.Write(Level.Binary, "{0}", result, ConsoleColor.Gray);
            }
        }


        #endregion methodes static

        #region methodes prives
        /// <summary>
        /// Calls are removed unless DEBUG is defined, so other builds never fill the location
        /// column.
        /// </summary>
        [Conditional("DEBUG")]
        private static void TraceDebugInfo(int stackLevel, ref string value)
        {
            if (!Instance._printFile)
                return;

            try
            {
                // Frame number stackLevel counted from this method. Without debug symbols
                // GetFileName returns null, the DirectoryInfo constructor throws, and value stays
                // empty.
                StackFrame sf = new StackFrame(stackLevel, true);
                DirectoryInfo dirInfo = new DirectoryInfo(sf.GetFileName());

                value = "[" + dirInfo.Name + ":" + sf.GetFileLineNumber() + "]";
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Debug.Assert([Conditional("DEBUG")], MessageException)
        /// <summary>
        /// Lance une exception dans le cas d'une erreur FATAL;
        /// </summary>
        /// <param name="error">Si this.error alors on declenche une Exception.</param>
        /// <param name="messageId">libelle de la rssource à afficher sur la sortie console.</param>
        /// <param name="values">Valeur à afficher sur la sortie console.</param>
        public static void Assert(bool error, string messageId, params object[] values)
        {
            // A true error means the check failed; the call then ends like TraceFatal, exiting or
            // throwing.
            if (error)
            {
                TraceFatal(messageId, values);
            }
        }
        #endregion


    }

}
