using System;
using System.Xml;
using System.Text;
using System.IO;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// This static class provides access to various runtime variables stored in the appdata directory
    /// </summary>
    public static class Flags
    {
        #region fileds

        /// <summary>
        /// Remote action: Starts a job
        /// Job Name is appended
        /// <remarks>Format: JOB_[NAME]</remarks>
        /// </summary>
        public const string REMOTE_ACTION_RUNJOB = "JOB";
        /// <summary>
        /// Remote action: Shows a splash
        /// Seconds to show are appended
        /// <remarks>Format: SPLASH_[seconds]</remarks>
        /// </summary>
        public const string REMOTE_ACTION_SHOWSPLASH = "SPLASH";

        //commons flags file element key
        private const string MEDIAPORTAL_RUNNING_KEY = "MediaportalRunning";
        private const string TVSERVICE_RUNNING_KEY = "TVServiceRunning";
        private const string COMMON_FLAGS_ELEMENT = "Flags";

        //filename
        private static string filename = "Flags.xml";

        //Xml document
        private static XmlDocument doc;

        #endregion
        #region properties

        /// <summary>
        /// Filename of the Flags file (filename must include file extension)
        /// <remarks>Change needs to be done at app start before set or get</remarks>
        /// </summary>
        public static string Filename
        {
            // doc is loaded once and kept, while Save builds its path from this value on every
            // call. Changing it after the first access makes Save write the loaded values to the
            // new name.
            get { return Flags.filename; }
            set { Flags.filename = value; }
        }

        /// <summary>
        /// Flag, is Mediaportal started?
        /// </summary>
        public static bool MediaportalRunning
        {
            get
            {
                bool tmp;
                // When the element is missing or its text doesn't parse, TryParse leaves tmp
                // false, so an unknown state reads as "not running".
                Boolean.TryParse(LoadElement(MEDIAPORTAL_RUNNING_KEY), out tmp);
                return tmp;
            }
            set
            {
                // bool.ToString() writes "True" or "False", and Boolean.TryParse reads both back
                // regardless of case.
                CreateElement(MEDIAPORTAL_RUNNING_KEY, value.ToString());
                // Every assignment writes the whole document to disk straight away.
                Save();
            }
        }

        /// <summary>
        /// Flag, is TVService running?
        /// </summary>
        public static bool TvServiceRunning
        {
            get
            {
                bool tmp;
                Boolean.TryParse(LoadElement(TVSERVICE_RUNNING_KEY), out tmp);
                return tmp;
            }
            set
            {
                CreateElement(TVSERVICE_RUNNING_KEY, value.ToString());
                Save();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Initial loading the file and its values or creates a new one
        /// </summary>
        public static void InitialLoading()
        {
            // A new document replaces any earlier one, so calling this again drops unsaved
            // changes.
            doc = new XmlDocument();
            FileStream fs = null;

            //create our appdata directory if it doesn't exist.
            if (!Directory.Exists(CommonSettings.AppDataPath))
                Directory.CreateDirectory(CommonSettings.AppDataPath);

            // The path is rebuilt from Filename each time; Save uses the same rule, so both always
            // point at the same file.
            string file = CommonSettings.AppDataPath + "\\" + Filename;
            try
            {
                // A newly created document stays in memory only. It reaches disk the first time a
                // flag is set or Save is called.
                if (!File.Exists(file))
                {
                    Logger.Info("Flags Load - Initializing new flags file");
                    XmlDeclaration dcl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                    doc.AppendChild(dcl);
                    XmlComment cmt = doc.CreateComment("Flags " + Filename);
                    doc.AppendChild(cmt);
                    XmlElement root = doc.CreateElement(COMMON_FLAGS_ELEMENT);
                    doc.AppendChild(root);
                }
                else
                {
                    Logger.Info("Flags Load - Loading flags from " + file);
                    // ReadWrite sharing lets the file be opened even while another process has it
                    // open for writing.
                    fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    doc.Load(fs);
                }
            }
            catch (Exception ex)
            {
                // If loading fails, doc is still a new, empty document with no root element.
                // LoadElement then throws "corrupted", and CreateElement adds a new root.
                Logger.Warn("Flags Load - Error loading flags " + ex.Message);
            }
            finally
            {
                try
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Warn("Flags Load - Error closing flags file " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Creates or changes an element in the Xml document, in memory (use save to persist to disk)
        /// </summary>
        /// <param name="key">Key of the new element</param>
        /// <param name="value">Value of the new element</param>
        /// <exception cref="ArgumentException">If key or value is "null"</exception>
        private static void CreateElement(string key, string value)
        {
            if (key == null || value == null)
            {
                throw new ArgumentException("key or value can't be null");
            }
            if (doc == null)
            {
                InitialLoading();
            }
            // A file that could not be loaded gets a new root element, which Save writes over it.
            if (doc.DocumentElement == null)
            {
                doc.AppendChild(doc.CreateElement(COMMON_FLAGS_ELEMENT));
            }

            // Elements are matched by name, and only the first match is updated. Anything else
            // under the root is left as it is.
            for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++)
            {
                if (doc.DocumentElement.ChildNodes[i].Name == key)
                {
                    doc.DocumentElement.ChildNodes[i].InnerText = value;
                    return;
                }
            }
            XmlElement ele = doc.CreateElement(key);
            ele.InnerText = value;
            doc.DocumentElement.AppendChild(ele);
        }

        /// <summary>
        /// Loads an element from the Xml document, from memory
        /// </summary>
        /// <param name="key">Key of the element</param>
        /// <returns></returns>
        /// <exception cref="Exception">If document is corrupted</exception>
        private static string LoadElement(string key)
        {
            if (key == null)
            {
                return "";
            }
            if (doc == null)
            {
                InitialLoading();
            }
            // This is reached when the file could not be parsed and InitialLoading left the
            // document empty.
            if (doc.DocumentElement == null)
            {
                throw new Exception("Flags file corrupted");
            }

            for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++)
            {
                if (doc.DocumentElement.ChildNodes[i].Name == key)
                {
                    return doc.DocumentElement.ChildNodes[i].InnerText;
                }
            }
            // A missing key gives "", which the properties read as false.
            return "";
        }
        #endregion

        /// <summary>
        /// Saves the current Flags file (from memory) to disk
        /// </summary>
        /// <exception cref="Exception">If doc is not initialzed</exception>
        public static void Save()
        {
            if (doc == null)
            {
                throw new Exception("doc is null, flags file not initially loaded");
            }
            string file = CommonSettings.AppDataPath + "\\" + Filename;
            XmlTextWriter xmlW = null;
            try
            {
                // XmlTextWriter creates or overwrites the file. A failure is only logged, so
                // callers can't tell whether the flags were saved.
                xmlW = new XmlTextWriter(file, Encoding.UTF8);
                Logger.Info("Flags Save - Saving flags to " + file);
                xmlW.Formatting = Formatting.Indented;
                doc.WriteTo(xmlW);
            }
            catch (Exception ex)
            {
                Logger.Warn("Flags Save - Error saving flags " + ex.Message);
            }
            finally
            {
                try 
                {
                    if (xmlW != null)
                    {
                        xmlW.Close();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Warn("Flags Save - Error closing flags file " + ex.Message);
                }
            }
        }
    }
}
