using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// This class represents a job which can be executed on suspend or resume
    /// or both. This base class provides basic methods used by its subclasses.
    /// </summary>
    public abstract class Job : IComparable<Job>
    {
        /// <summary>
        /// Defines how the job is going to be used
        /// </summary>
        public enum USAGE : int { RESUME = 100, SUSPEND = 200, UNDIFINED = 300 };
        /// <summary>
        /// The relative path to the job files
        /// </summary>
        public const String JOBS_PATH = "\\Jobs";
        /// <summary>
        /// The name of the root element of the property list
        /// </summary>
        protected const String JOB_PROPERTIES_ELEMENT = "JobProperties";
        /// <summary>
        /// The name of the attribut representing the data type of the value
        /// </summary>
        protected const String JOB_PROPERTIES_ATTRIBUT_TYPECODE = "TypeCode";
        /// <summary>
        /// The name of the attribut representing an editable value
        /// </summary>
        protected const String JOB_PROPERTIES_ATTRIBUT_READONLY = "ReadOnly";

        /// <summary>
        /// The unique id of this job
        /// </summary>
        protected int id;

        /// <summary>
        /// The name of this job
        /// </summary>
        protected string name;

        /// <summary>
        /// The description of this job
        /// </summary>
        protected string description = "";

        /// <summary>
        /// A reboot is needed after execution if true
        /// </summary>
        protected bool rebootNeeded;

        /// <summary>
        /// Admin rights are required for executing this job
        /// </summary>
        protected bool adminRights = true;

        /// <summary>
        /// The directory used for storing the job files
        /// </summary>
        protected String jobDir = CommonSettings.AppDataPath + JOBS_PATH;

        /// <summary>
        /// list of properties
        /// </summary>
        protected Dictionary<string, JobProperty> properties = new Dictionary<string, JobProperty>();

        /// <summary>
        /// The key for the id property representing the id number of the job
        /// </summary>
        public const String ID_KEY = "Id";

        /// <summary>
        /// The key for the name property representing the name of the job
        /// </summary>
        public const String NAME_KEY = "Name";

        /// <summary>
        /// The key for the order property representing the order number of the job
        /// </summary>
        public const String ORDER_KEY = "Order";

        /// <summary>
        /// The key for the usage property describing when the job is going to be used
        /// </summary>
        public const String USAGE_KEY = "Usage";

        /// <summary>
        /// The key for the RebootAllowed property
        /// </summary>
        public const String REBOOT_ALLOWED_KEY = "RebootAllowed";

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="name">job name</param>
        /// <param name="id">unique id</param>
        public Job(String name, int id)
        {
            // Order, Usage and RebootAllowed must be set before their Description lines, because
            // setting them is what adds the entries to properties.
            this.name = name;
            this.id = id;
            Order = 0;
            Usage = USAGE.UNDIFINED;
            RebootAllowed = false;
            // Indexing properties throws KeyNotFoundException if the matching property was not set
            // first.
            properties[REBOOT_ALLOWED_KEY].Description = "Allow reboot if execution fails";
            properties[ORDER_KEY].Description = "Zero based order number for the current usage";
            properties[USAGE_KEY].Description = "Usage depending on the current power state";
            properties[REBOOT_ALLOWED_KEY].AvailabelValues = JobProperty.DEFAULT_AVAILABEL_VALUES_BOOLEAN;
            properties[REBOOT_ALLOWED_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
        }

        public int CompareTo(Job job)
        {
            // Sorting compares only Order, so jobs with equal order numbers keep no defined order
            // relative to each other.
            return this.Order.CompareTo(job.Order);
        }

        /// <summary>
        /// Executes this job. This method has to be overridden in every subclass.
        /// </summary>
        public abstract void Run(bool test);

        /// <summary>
        /// Make preparaions for suspend such as stopping processes
        /// </summary>
        public abstract void PreparationsOnSuspend();

        /// <summary>
        /// Returns the id number of this job
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Returns the name of this job
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Returns true if the system needs to be restarted for executing this job
        /// </summary>
        public bool RebootNeeded
        {
            get
            {
                return rebootNeeded;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// The order number of this job. This job will be executed before or after other jobs depending
        /// on its order number
        /// </summary>
        public int Order
        {
            get
            {
                // Property values are boxed; a value loaded as another type would make this cast
                // throw.
                return (int)properties[ORDER_KEY].Value;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("order can't be < 0");
                }
                // Goes through SetProperty, so an existing entry keeps its description and flags
                // and only its value changes.
                SetProperty(ORDER_KEY, new JobProperty(value, value.GetTypeCode(), false));
            }
        }

        /// <summary>
        /// Defines whether this job is executed on suspend or on resume
        /// </summary>
        public USAGE Usage
        {
            get
            {
                return (USAGE)properties[USAGE_KEY].Value;
            }
            set
            {
                // Stored with TypeCode.Int32 so Save writes the numeric enum value, e.g. SUSPEND
                // as 200.
                SetProperty(USAGE_KEY, new JobProperty(value, TypeCode.Int32, false));
            }
        }

        /// <summary>
        /// If this is true this job will cause a reboot if it fails
        /// </summary>
        public bool RebootAllowed
        {
            get
            {
                return (bool)properties[REBOOT_ALLOWED_KEY].Value;
            }
            set
            {
                SetProperty(REBOOT_ALLOWED_KEY, new JobProperty(value, value.GetTypeCode(), false));
            }
        }

        /// <summary>
        /// Admin rights are required for executing this job
        /// </summary>
        public bool AdminRights
        {
            get
            {
                return adminRights;
            }
        }

        /// <summary>
        /// Returns the name of the job file associated with this instance
        /// </summary>
        public string JobFilename
        {
            get
            {
                // The file name follows Usage and Order, so changing either points to a different
                // file; delete the old one with Remove before changing them.
                return GetIdentification() + ".xml";
            }
        }

        /// <summary>
        /// Returns the full path of the job file associated with this instance
        /// </summary>
        public string JobFile
        {
            get
            {
                return jobDir + "\\" + JobFilename;
            }
        }

        /// <summary>
        /// Returns the unique identification string of this job which is simply the name of the job combined with its usage
        /// and order number which separated by hyphens. Such as "Mediaportal Stop-100-0" as prefix for the file name.
        /// </summary>
        /// <returns></returns>
        public string GetIdentification()
        {
            return JobIdentification.CreateJobIdentification(Name, Usage, Order);
        }

        /// <summary>
        /// Sets an additional property to be considered
        /// </summary>
        /// <param name="key">of property</param>
        /// <param name="property">the property value</param>
        protected void SetProperty(string key, JobProperty property)
        {
            if (key == null || property == null)
            {
                throw new ArgumentException("key or property can't be null");
            }
            if (properties.ContainsKey(key))
            {
                // Only the value is copied, so Description, AvailabelValues and the read-only flag
                // of the existing entry stay as they were.
                properties[key].Value = property.Value;
            }
            else
            {
                properties.Add(key, property);
            }
        }

        /// <summary>
        /// Returns the value of the specified property
        /// </summary>
        /// <param name="key">the key</param>
        /// <returns>the property value or null if there is no property for the specified key</returns>
        public JobProperty GetProperty(string key)
        {
            if (!properties.ContainsKey(key))
            {
                return null;
            }
            return properties[key];
        }

        /// <summary>
        /// Returns all available properties, except the read only properties. This method is considered
        /// to be used by the methods providing a GUI for editing and adding new jobs.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, JobProperty> GetProperties()
        {
            Dictionary<string, JobProperty> cache = new Dictionary<string, JobProperty>(properties.Count);
            JobProperty tmp;
            foreach (String key in properties.Keys)
            {
                tmp = properties[key];
                // Usage is left out even when writable, so editors cannot move a job between
                // suspend and resume.
                if (tmp.ReadOnly || key == USAGE_KEY)
                {
                    continue;
                }
                cache.Add(key, tmp);
            }
            return cache;
        }
        
        /// <summary>
        /// Removes this job
        /// </summary>
        public void Remove()
        {
            try
            {
                // When editing an existing job there will be filename differences between the old one and the new one
                // since the identifaction always contains the usage and order number. So if the old file name is about
                // to be overwritten by a new file name it must be deleted before saving the new job on disk.
                if (File.Exists(jobDir + "\\" + JobFilename))
                {
                    File.Delete(jobDir + "\\" + JobFilename);
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Job Remove - Error removing job " + e.Message);
            }
        }

        /// <summary>
        /// Loads a job file an sets the according values
        /// </summary>
        /// <param name="file">absolute path to the job file</param>
        /// <exception cref="Exception">If the job file can't be read</exception>
        public void Load(String file)
        {
            if (file == null)
            {
                throw new ArgumentException("file can't be null");
            }
            XmlTextReader txtXmlR = null;
            try
            {
                txtXmlR = new XmlTextReader(file);
                // The file must start with the JobProperties element; otherwise this throws, and
                // so does Load.
                txtXmlR.ReadStartElement(JOB_PROPERTIES_ELEMENT);
                String currentProp = null;
                String currentCode = null;
                String currentReadOnly = null;
                string value = null;
                bool finish = false;
                while (txtXmlR.Read())
                {
                    switch (txtXmlR.NodeType)
                    {
                        case XmlNodeType.Element:
                            // A new element while another is still open means the previous one had
                            // no end tag; it is stored with an empty value.
                            if (currentProp != null)
                            {
                                SetProperty(currentProp, JobProperty.Create("", currentCode, currentReadOnly));
                            }
                            currentProp = txtXmlR.Name;                            
                            currentCode = txtXmlR.GetAttribute(JOB_PROPERTIES_ATTRIBUT_TYPECODE);
                            currentReadOnly = txtXmlR.GetAttribute(JOB_PROPERTIES_ATTRIBUT_READONLY);
                            value = "";
                            break;
                        case XmlNodeType.Text:
                            // value is cleared at each element, so an element without text content
                            // reads as empty.
                            value = txtXmlR.Value;                            
                            break;
                        case XmlNodeType.EndElement:
                            if (currentProp == txtXmlR.Name)
                            {
                                // Loaded values go through SetProperty, so descriptions set in
                                // constructors survive loading.
                                SetProperty(currentProp, JobProperty.Create(value, currentCode, currentReadOnly));
                                currentProp = null;
                                currentCode = null;
                            }
                            else if (txtXmlR.Name == JOB_PROPERTIES_ELEMENT)
                            {
                                if (currentProp != null)
                                {
                                    SetProperty(currentProp, JobProperty.Create("", currentCode, currentReadOnly));
                                    finish = true;
                                }
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                    if (finish)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Job Load - Error loading job file " + e.Message);
                throw;
            }
            finally
            {
                try
                {
                    if (txtXmlR != null)
                    {
                        txtXmlR.Close();
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Job Load - Error closing job file " + e.Message);
                }
            }
            Logger.Debug("Job Load - Job " + Name + " has " + properties.Count + " properties");
            Logger.Info("Job Load - Loaded " + Usage.ToString("G") + " job " + Name);
        }


        /// <summary>
        /// Saves the job to the jobs directory. Existing files will be overwritten without further notice.
        /// </summary>
        /// <exception cref="Exception">If the job file can't be written</exception>
        public void Save()
        {
            // Created on demand so the first Save works on a fresh install.
            if (!Directory.Exists(jobDir))
            {
                Directory.CreateDirectory(jobDir);
            }
            XmlTextWriter txtXmlW = null;
            try
            {
                // Saved under the current identification; a job whose Usage or Order changed
                // writes a new file next to the old one unless Remove ran first.
                string fullPath = jobDir + "\\" + JobFilename;
                txtXmlW = new XmlTextWriter(fullPath, Encoding.UTF8);
                Logger.Info("Job Save - Saving " + Name + " job to " + fullPath);
                txtXmlW.Formatting = Formatting.Indented;
                txtXmlW.WriteStartDocument();
                txtXmlW.WriteComment("Jobfile " + JobFilename);
                txtXmlW.WriteStartElement(JOB_PROPERTIES_ELEMENT);
                JobProperty value;
                foreach (String key in properties.Keys)
                {
                    value = properties[key];
                    txtXmlW.WriteStartElement(key);
                    txtXmlW.WriteAttributeString(JOB_PROPERTIES_ATTRIBUT_TYPECODE, value.TypeCode.ToString("d"));
                    txtXmlW.WriteAttributeString(JOB_PROPERTIES_ATTRIBUT_READONLY, value.ReadOnly.ToString());
                    // Enums are written as numbers so Load can turn them back using the stored
                    // TypeCode.
                    if (value.Value is Enum)
                    {
                        txtXmlW.WriteString(((Enum)value.Value).ToString("d"));
                    }
                    else
                    {
                        // A property whose value is null makes this throw and stops writing,
                        // leaving an incomplete file, and Save throws.
                        txtXmlW.WriteString(value.Value.ToString());
                    }
                    txtXmlW.WriteEndElement();
                }
                txtXmlW.WriteEndElement();
                txtXmlW.WriteEndDocument();
            }
            catch (Exception e)
            {
                Logger.Warn("Job Save - Error saving job " + e.Message);
                throw;
            }
            finally
            {
                try
                {
                    if (txtXmlW != null)
                    {
                        txtXmlW.Close();
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Job Save - Error closing job file " + e.Message);
                }
            }
            Logger.Info("Job Save - Saved " + Name + " job with " + properties.Count + " properties");
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
