namespace MPstandbyHandlerUtils
{
    using System;

    /// <summary>
    /// Class that represents a <c>Job</c>'s property.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Job properties are used to represent all kinds of <c>Job</c> settings. A job property always contains a <i>value</i>, a <i>typecode</i>
    /// that desribes the type of the <i>value</i> and an <i>readonly</i> flag that mark the amount of access granted for that particular property.
    /// </para>
    /// <para>
    /// From the definition of <c>JobProperty</c> you see that a <c>Job</c> is responsible for handling and storing the real values. While the
    /// <c>Job</c> is running, the current values are stored in <c>JobProperty</c> instances. No other storage will be needed. For permanently
    /// storing the values to disc the <c>Job</c>'s <c>Save</c> method can be used. After initializing a new <c>Job</c> just call
    /// <c>Load</c> to load the previously saved values from disc.
    /// </para>
    /// </remarks>
    public class JobProperty
    {

        /// <summary>
        /// Holds the current value; after the Value setter it has the type named by typeCode,
        /// except that a Job.USAGE is kept as it is under Int32.
        /// </summary>
        private object value;
        private TypeCode typeCode;
        private bool readOnly;
        private object[] availabelValues;
        private String description = "";
        private GUI_Element guiElement;

        /// <summary>
        /// The possible GUI-Elements to use when displaying a <c>JobProperty</c>.
        /// </summary>
        public enum GUI_Element {
            /// <summary>
            /// Use a simple text box.
            /// </summary>
            TEXT = 100,
            /// <summary>
            /// Use a drop down box or editable combo box.
            /// </summary>
            /// <remarks>
            /// In order to use a combo box, theres also need to be an available set of values configured in the property.
            /// Use the <c>AvailabelValues</c> property setter to preconfigure possible values.
            /// </remarks>
            COMBO = 200,
            /// <summary>
            /// Use a file with file path select element.
            /// </summary>
            FILE = 300
        };

        /// <summary>
        /// Possible values to use for properties with <c>Typecode.Boolean</c>.
        /// </summary>
        public static string[] DEFAULT_AVAILABEL_VALUES_BOOLEAN = { true.ToString(), false.ToString() };

        /// <summary>
        /// Constructor taking a <i>value</i>, a <i>typecode</i> and the <i>readonly</i> flag.
        /// </summary>
        /// <param name="value">The value to store inside.</param>
        /// <param name="typeCode">The type of the value to store.</param>
        /// <param name="readOnly">Flag if the value can be overwritten.</param>
        /// <remarks>
        /// Use this constructor to create a new <c>JobProperty</c> instance. In general properties are created inside a <c>Job</c>.
        /// </remarks>
        public JobProperty(object value, TypeCode typeCode, bool readOnly)
        {
            // The value is stored as given, without the conversion the Value setter applies, so a
            // read-only property can still be filled here.
            this.typeCode = typeCode;
            this.readOnly = readOnly;
            this.value = value;

            this.availabelValues = null;
            this.guiElement = GUI_Element.TEXT;
        }

        /// <summary>
        /// Constructor taking a <i>value</i>, a <i>typecode</i>, the <i>readonly</i> flag and a set of possible <i>availabelValues</i>.
        /// </summary>
        /// <param name="value">The value to store inside.</param>
        /// <param name="typeCode">The type of the value to store.</param>
        /// <param name="readOnly">Flag if the value can be overwritten.</param>
        /// <param name="availabelValues">Set of alternative values.</param>
        /// <remarks>
        /// Use this constructor to create a new <c>JobProperty</c> instance. In general properties are created inside a <c>Job</c>.
        /// </remarks>
        public JobProperty(object value, TypeCode typeCode, bool readOnly, string[] availabelValues) : this(value, typeCode, readOnly)
        {
            this.availabelValues = availabelValues;
        }

        /// <summary>
        /// Check if the given object equals the current <c>JobProperty</c>.
        /// </summary>
        /// <param name="obj">The object ot compare.</param>
        /// <returns>True if objects are equal, false otherwise, also for <c>null</c>.</returns>
        /// <remarks>
        /// The <i>equals</i> method only takes the assigned <i>value</i> and the <i>typecode</i> into consideration.
        /// </remarks>
        public override bool Equals(Object obj)
        {
            JobProperty other = obj as JobProperty;
            return other != null && Object.Equals(this.value, other.value) && this.typeCode == other.typeCode;
        }

        /// <summary>
        /// Get the hash of the given <c>JobProperty</c> instance.
        /// </summary>
        /// <returns>An integer hash representing the hash value of the <c>JobProperty</c> instance.</returns>
        /// <remarks>
        /// The <i>hash</i> calculation calculation only takes the contained <i>value</i> and the <i>typecode</i> into consideration.
        /// </remarks>
        public override int GetHashCode()
        {
            int seed = 7;
            int result = 1;
            // A null value counts as 0. For example, an int value 5 of TypeCode.Int32 (9) gives 7
            // * (7 * 1 + 5) + 9 = 93.
            result = seed * result + (value == null ? 0 : value.GetHashCode());
            result = seed * result + typeCode.GetHashCode();
            return result;
        }

        /// <summary>
        /// Getter and setter property for the value.
        /// </summary>
        /// <value>The value of the <c>JobProperty</c>.</value>
        /// <remarks>
        /// Employing the getter and setter one can modify the value of the <c>JobProperty</c>.
        /// If the property is flagged as readonly, the setter won't modify the value and just ignore the call.
        /// </remarks>
        /// <exception cref="System.NullReferenceException">If the to be set value is <c>null</c>.</exception>
        public object Value
        {
            get { return value; }
            set
            {
                // if readonly just ignore the value setting and return immediatly
                if (readOnly)
                {
                    // Read-only properties keep their constructor value for good; assignments are
                    // dropped silently.
                    return;
                }
                switch (typeCode)
                {
                    case TypeCode.Int32:
                        // a job usage is stored as it is, everything else will be stored as integer
                        if (value is Job.USAGE) {
                           // Job.USAGE is stored as the enum itself so that callers can cast the
                           // value back to the enum type.
                           this.value = value;
                        }
                        else {
                            // Parsing from ToString lets strings such as "42" from a GUI or XML
                            // become ints; a non-numeric string throws FormatException.
                            this.value = int.Parse(value.ToString());
                        }
                        break;
                    case TypeCode.Boolean:
                        // if it is a boolean value the object has to evaluate to a boolean
                        this.value = bool.Parse(value.ToString());
                        break;
                    case TypeCode.String:
                        // everything that wants to evaluate to a string can go the way to a result
                        this.value = value.ToString();
                        break;
                    default:
                        // Other type codes are stored without any conversion or check.
                        this.value = value;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Getter and setter for the set of available values for the property.
        /// </summary>
        /// <value>A <c>string[]</c> set of available values.</value>
        public object[] AvailabelValues
        {
            get { return availabelValues; }
            set { this.availabelValues = value; }
        }
        
        /// <summary>
        /// The type of the property.
        /// </summary>
        /// <value>One of the built in <c>TypeCode</c> enumeration values.</value>
        public TypeCode TypeCode
        {
            get { return typeCode; }
        }

        /// <summary>
        /// Reveal if the value is read only and can't be changed.
        /// </summary>
        /// <value>Boolean value <c>true</c> if value is readonly, <c>false</c> otherwise.</value>
        public bool ReadOnly
        {
            get { return readOnly; }
        }

        /// <summary>
        /// Getter for the description of the <c>JobProperty</c>.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        
        /// <summary>
        /// Getter and setter for the the <c>GUI_Element</c> used to display this <c>JobProperty</c>.
        /// </summary>
        public GUI_Element GuiElemtent
        {
            get { return this.guiElement; }
            set { this.guiElement = value; }
        }

        /// <summary>
        /// Get a string representation of the property.
        /// </summary>
        /// <returns>A string containing the value and type information.</returns>
        public override string ToString()
        {
            // A null value prints as an empty string here, for example " (String)".
            return value + " (" + typeCode + ")";
        }

        /// <summary>
        /// Available factory method to create instances from string representation.
        /// </summary>
        /// <param name="value">Encoded value.</param>
        /// <param name="typeCode">Encoded <c>TypeCode</c> value.</param>
        /// <param name="readOnly">Encoded boolean value.</param>
        /// <returns>Return a new <c>JobProperty</c> instance.</returns>
        /// <exception cref="System.ArgumentException">If any of the arguments is <c>null</c>.</exception>
        public static JobProperty Create(string value, string typeCode, string readOnly)
        {
            // Null is rejected up front; anything that fails to parse is only logged below.
            if (value == null || typeCode == null || readOnly == null)
            {
                throw new ArgumentException("None of the arguments can be null");
            }

            Object theValue = null;
            bool isReadOnly = false;
            TypeCode tCode = TypeCode.Object;

            try
            {
                isReadOnly = Boolean.Parse(readOnly);
                // The type code is stored as its numeric value, for example "18" for String, and
                // not by its name.
                tCode = (TypeCode)Enum.ToObject(typeof(TypeCode), int.Parse(typeCode));
 
                // Type codes other than Int32, Boolean and String leave theValue null.
                switch (tCode)
                {
                    case TypeCode.Int32:
                        theValue = int.Parse(value);
                        break;
                    case TypeCode.Boolean:
                        theValue = Boolean.Parse(value);
                        break;
                    case TypeCode.String:
                        theValue = value;
                        break;
                }
            }
            catch (Exception e)
            {
                // On a parse failure the defaults set above are kept, so the property returned may
                // be writable, of type Object, or hold a null value.
                Logger.Warn("JobProperty Create - " + e.Message);
            }
    
            return new JobProperty(theValue, tCode, isReadOnly);
        }
    }
}
