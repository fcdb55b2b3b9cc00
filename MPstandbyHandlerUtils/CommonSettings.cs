namespace MPstandbyHandlerUtils
{
 
    using System;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// General settings
    /// </summary>
    /// <remarks>
    /// <para>
    /// Settings are stored as an XML file.
    /// </para>
    /// <para>
    /// This general settings manager deals with configuration of log level, Mediaportal executable,
    /// showing the splash screen and checking the suspend state.
    /// </para>
    /// </remarks>
    public static class CommonSettings
    {

        public const string VERSION = "2.0.0.9";
        // Relative path to app data dir for logfile and queue files
        public const string APP_DATA_DIRECTORY_NAME = "MPstandbyHandler";
        public const string MEDIAPORTAL_PROCESS_NAME = "MediaPortal";
        public const string TVSERVICE_PROCESS_NAME = "TVService";

        // Keys for retrieving settings from setting file
        private const string MEDIAPORTAL_EXECUTABLE_KEY = "MediaportalExecutable";
        private const string SHOW_SPLASHSCREEN_KEY = "ShowSplashscreen";
        private const string CHECK_SUSPEND_STATE_KEY = "CheckSuspendState";
        private const string LOG_LEVEL_KEY = "LogLevel";

        // Default settings filename
        private const string SETTINGS_FILENAME = "MPstandbyHandlerUtils.xml";

        // Name of the root element holding all settings
        private const string COMMON_SETTINGS_ELEMENT = "CommonSettings";
        
        // the XML doc instance holding all values
        private static XmlDocument doc;

        // BEGIN Open interface

        /// <summary>
        /// Get/Set the log level
        /// </summary>
        public static Logger.Level LogLevel
        {
            // A missing or unknown level falls back to INFO through ParseLevel, which also logs a
            // warning.
            get { return Logger.ParseLevel(LoadElement(LOG_LEVEL_KEY)); }
            set { CreateElement(LOG_LEVEL_KEY, value.ToString("G")); }
        }

        /// <summary>
        /// Get/Set the path to the Mediaportal executable
        /// </summary>
        public static string MediaportalExecutable
        {
            get { return LoadElement(MEDIAPORTAL_EXECUTABLE_KEY); }
            set { CreateElement(MEDIAPORTAL_EXECUTABLE_KEY, value); }
        }

        /// <summary>
        /// Get/Set if splash screen should be shown during configured timeout while rebooting
        /// </summary>
        public static bool ShowSplashscreen
        {
            get 
            {
                bool show = false;
                // TryParse writes false to its out argument when it fails, so the initial value
                // only documents the default.
                Boolean.TryParse(LoadElement(SHOW_SPLASHSCREEN_KEY), out show);  
                return show;
            }
            set { CreateElement(SHOW_SPLASHSCREEN_KEY, value.ToString()); }
        }

        /// <summary>
        /// Get/Set if suspend/hybernate state should be checked before executing handler's job
        /// </summary>
        public static bool CheckSuspendState
        {
            get 
            {
                bool check = true;
                // When TryParse fails it sets check to false, so a missing key is set back to the
                // default true here.
                if (!Boolean.TryParse(LoadElement(CHECK_SUSPEND_STATE_KEY), out check))
                {
                    check = true;
                }
                return check;
            }
            set { CreateElement(CHECK_SUSPEND_STATE_KEY, value.ToString()); }
        }

        /// <summary>
        /// Return the path to the application data directory
        /// </summary>
        public static string AppDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + APP_DATA_DIRECTORY_NAME; }
        }

        /// <summary>
        /// Loads the settings from the settings file or initializes new settings if the file does not exist
        /// </summary>
        public static void InitialLoading()
        {
            doc = new XmlDocument();
            // Setting the resolver to null stops external entities and DTDs from being fetched
            // while the settings file is loaded.
            doc.XmlResolver = null;
            // loads settings xml if file exists
            FileStream file = null;

            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }

            // Loading file from local folder
            string filepath = AppDataPath + "\\" + SETTINGS_FILENAME;

            try
            {
                // If file does not exists initialize
                if (!File.Exists(filepath))
                {
                    Logger.Info("Settings Load - Initializing new settings file");
                    // initializating document tree
                    XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                    doc.AppendChild(xmldecl);

                    XmlComment comment = doc.CreateComment("Settings " + SETTINGS_FILENAME);
                    doc.AppendChild(comment);

                    XmlElement cs = doc.CreateElement(COMMON_SETTINGS_ELEMENT);
                    // The root element becomes DocumentElement, which CreateElement and
                    // LoadElement both rely on. The new tree stays in memory until Save is called.
                    doc.AppendChild(cs);
                }
                else
                {
                    Logger.Info("Settings Load - Loading settings from " + filepath);
                    // open setting file (with a non exclusive file lock to all other processes)
                    file = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    doc.Load(file);
                }
            }
            catch (Exception e)
            {
                // A failed load is only logged, leaving doc empty or partly filled; LoadElement
                // and CreateElement then load the file again, and LoadElement throws if there is
                // still no root element.
                Logger.Warn("Settings Load - Error loading settings " + e.Message);
            }
            finally
            {
                try
                {
                    if (file != null)
                    {
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Settings Load - Error closing settings file " + e.Message);
                }
            }

        }

        /// <summary>
        /// Create an xml element under root with given key as name and value in inner text
        /// </summary>
        /// <param name="key">Key to use as node name</param>
        /// <param name="value">Value to use as node content</param>
        /// <exception cref="Exception">If something with the xml doc went wrong</exception>
        /// <exception cref="System.ArgumentException">If key or value are null</exception>
        private static void CreateElement(string key, string value)
        {
            if (key == null || value == null)
            {
                throw new ArgumentException("key or value can't be null");
            }

            if (doc == null || doc.DocumentElement == null)
            {
                InitialLoading();
            }
            // A file that still can't be loaded gets a new root element, which Save writes over it.
            if (doc.DocumentElement == null)
            {
                doc.AppendChild(doc.CreateElement(COMMON_SETTINGS_ELEMENT));
            }

            // if key exists, just modify and return
            for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++)
            {
                if (doc.DocumentElement.ChildNodes[i].Name == key)
                {
                    doc.DocumentElement.ChildNodes[i].InnerText = value;
                    return;
                }
            }

            //....else create new element
            XmlElement setting = doc.CreateElement(key);
            setting.InnerText = value;
            doc.DocumentElement.AppendChild(setting);
        }
        
        /// <summary>
        /// Load the value with given key from settings file
        /// </summary>
        /// <param name="key">The key to load</param>
        /// <returns>Value of given key from settings file, empty string if null as key param or value can't be found</returns>
        /// <exception cref="Exception">If settings file is corrupted</exception>
        private static string LoadElement(string key)
        {
            if (key == null)
            {
                return "";
            }

            if (doc == null || doc.DocumentElement == null)
            {
                InitialLoading();
            }
            if (doc.DocumentElement == null)
            {
                throw new Exception("Settings file corrupted");
            }

            for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++)
            {
                if (doc.DocumentElement.ChildNodes[i].Name == key)
                {
                    // If a key appears twice, the first occurrence wins.
                    return doc.DocumentElement.ChildNodes[i].InnerText;
                }
            }
            // A missing key reads as an empty string, which the typed getters treat as their
            // parse-failure defaults.
            return "";
        }


        /// <summary>
        /// Save settings to file
        /// </summary>
        /// <exception cref="Exception">If settings are not initialized or can't be written</exception>
        public static void Save()
        {
            if (doc == null)
            {
                throw new Exception("doc is null, settings file not initially loaded");
            }

            string filepath = AppDataPath + "\\" + SETTINGS_FILENAME;
            XmlTextWriter xtextW = null;

            try
            {
                // if path to settings file does not exist create it
                if (!Directory.Exists(AppDataPath))
                {
                    Directory.CreateDirectory(AppDataPath);
                }
                // The XmlTextWriter truncates the existing file, so an exception while writing can
                // leave it incomplete.
                xtextW = new XmlTextWriter(filepath, System.Text.Encoding.UTF8);
                Logger.Info("Settings Save - Saving settings to " + filepath);
                xtextW.Formatting = Formatting.Indented;
                // doc.WriteTo also writes the declaration and the comment node, so the saved file
                // keeps its header.
                doc.WriteTo(xtextW);
            }
            catch (Exception e)
            {
                Logger.Warn("Settings Save - Error saving settings " + e.Message);
                throw;
            }
            finally
            {
                try
                {
                    if (xtextW != null)
                    {
                        xtextW.Close();
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Settings Save - Error closing settings file " + e.Message);
                }
            }
        }
    }
}
