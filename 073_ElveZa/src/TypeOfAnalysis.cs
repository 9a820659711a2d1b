using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;

namespace ElveZa
{
	/// <summary>
	/// Contains information for a type of analysis. Also caches filename and whether or not it can be saved so that the
	/// file can automatically be read back and saved.
	/// </summary>
	public class TypeOfAnalysis
	{
		// Constant member that represents the version of this type
		private const int version = 1;

		// Name of this type of analysis
		private string name;

		// Mass range configuration
		private Range massRange;

		// Calibration range
		private Range calibrationRange;

		// Calibration reference configuration
		private CalibrationReference reference = new CalibrationReference();

		// Resolution configuration
		private ResolutionSettings resolution = new ResolutionSettings();

		// General purpose comment
		private string comment;

		// Extended comment for defining peptide masses for peptide calibration
		private string extendedComment;

		// Analysis group this belongs to
		private string group;

		// Filename for this type of analysis
		private string filename;

		// Whether this type of analysis is read-only
		private bool readOnly;

		/// <summary>
		/// Gets/sets name
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets/sets calibration reference
		/// May not be used by all instruments
		/// </summary>
		public CalibrationReference Reference
		{
			get { return this.reference; }
			set { this.reference = value; }
		}

		/// <summary>
		/// Gets/sets mass range (full or partial)
		/// Replaced by MassRangeExtended
		/// </summary>
		public Range MassRange
		{
			get { return this.massRange; }
			set { this.massRange = value; }
		}

		/// <summary>
		/// Replacement for MassRange
		/// </summary>
		public Range MassRangeExtended
		{
			// Shares the massRange field with MassRange, so both properties always return the same
			// object and setting either replaces it for both. XmlSerializer writes and reads both
			// elements, and whichever element comes later in the file wins.
			get { return this.massRange; }
			set { this.massRange = value; }
		}

		/// <summary>
		/// Gets/sets calibration range (full or partial)
		/// </summary>
		/// <remarks>
		/// Replaced by CalibrationRangeExtended
		/// </remarks>
		public Range CalibrationRange
		{
			get { return this.calibrationRange; }
			set { this.calibrationRange = value; }
		}

		/// <summary>
		/// Replacement for CalibrationRange
		/// </summary>
		public Range CalibrationRangeExtended
		{
			// Shares the calibrationRange field with CalibrationRange; the same rule applies, and
			// the element read last from the file decides the value.
			get { return this.calibrationRange; }
			set { this.calibrationRange = value; }
		}

		/// <summary>
		/// Gets/sets resolution settings
		/// </summary>
		public ResolutionSettings Resolution
		{
			get { return this.resolution; }
			set { this.resolution = value; }
		}

		/// <summary>
		/// Gets/sets comment
		/// </summary>
		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value; }
		}

		/// <summary>
		/// Gets/sets extended comment
		/// </summary>
		public string ExtendedComment
		{
			get { return this.extendedComment; }
			set { this.extendedComment = value; }
		}

        /// <summary>
        /// Gets/sets analysis group
        /// </summary>
        [XmlIgnore]
        public string Group
		{
			get { return this.group; }
			set { this.group = value; }
		}

		/// <summary>
		/// Gets/sets version.  Used to check if we need to call HandleVersionDifference().  Do not set directly
		/// unless loading from file
		/// </summary>
		public int Version
		{
			get { return TypeOfAnalysis.version; }
			// XmlSerializer calls this setter while loading, which passes the file's version. The
			// stored version never changes; a mismatch only reaches HandleVersionDifference.
			set { if (TypeOfAnalysis.version != value) HandleVersionDifference(value); }
		}

		/// <summary>
		/// Gets/sets whether this type of analysis is read-only.
		/// </summary>
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}

		/// <summary>
		/// Returns whether Name, Mass Range, Extended Mass Range, and Reference are all valid
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Check that fields are valid
				bool valid = !string.IsNullOrEmpty(this.Name);
				valid &= this.MassRange != null && !string.IsNullOrEmpty(this.MassRange.Name);
				// A partial range with a start or end of exactly 0 counts as invalid, even if 0
				// was meant. Start is not compared with End, so a reversed range passes.
				valid &= (this.MassRange !=null && (this.MassRange.FullRange || (this.MassRange.Start != 0 && this.MassRange.End != 0)));
				valid &= this.MassRangeExtended != null && !string.IsNullOrEmpty(this.MassRangeExtended.Name);
				// This repeats the MassRange checks on the same object, because the two properties
				// share one field.
				valid &= (this.MassRangeExtended != null && (this.MassRangeExtended.FullRange || (this.MassRangeExtended.Start != 0 && this.MassRangeExtended.End != 0)));
				valid &= this.CalibrationRange != null && !string.IsNullOrEmpty(this.CalibrationRange.Name);
				valid &= (this.CalibrationRange != null && (this.CalibrationRange.FullRange || (this.CalibrationRange.Start != 0 && this.CalibrationRange.End != 0)));
				valid &= this.Reference != null && !string.IsNullOrEmpty(this.Reference.Positive) && !string.IsNullOrEmpty(this.Reference.Negative) && !string.IsNullOrEmpty(this.Reference.Calibration);
				// If MS1 or MS2 has been set to null, this line throws a NullReferenceException
				// instead of returning false.
				valid &= this.Resolution != null && !string.IsNullOrEmpty(this.Resolution.MS1.Name) && !string.IsNullOrEmpty(this.Resolution.MS2.Name);
				valid &= this.Resolution != null && this.Resolution.MS1.Value != 0 && this.Resolution.MS2.Value != 0;
				// Group is marked XmlIgnore, so an instance fresh from Load has a null group and
				// stays invalid until the caller sets Group.
				valid &= this.group != null;
				return valid;
			}
		}

		/// <summary>
		/// Loads a type of analysis from the given filename.  Sets the filename property.  Do not call directly
		/// Static member
		/// </summary>
		/// <param name="filename">Path and filename including file extension of type of analysis to load</param>
		public static TypeOfAnalysis Load(string filename)
		{
			TypeOfAnalysis typeOfAnalysis;

			// Get stream for reading the file
			using (FileStream stream = File.Open(filename,
				FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// File.Open throws rather than returning null, so a missing or locked file
				// surfaces as an exception from File.Open.
				if (null ==  stream)
					throw new ArgumentException("Invalid filename");

				// Create serializer
				XmlSerializer serializer = new XmlSerializer(typeof(TypeOfAnalysis));

				// Deserialize an object from the stream and close the stream
				typeOfAnalysis = (TypeOfAnalysis)serializer.Deserialize(stream);
				stream.Close();
			}

			// Set the filename
			typeOfAnalysis.filename = filename;
			return typeOfAnalysis;
		}

		/// <summary>
		/// Saves the type of analysis to the given filename.  Sets the filename property
		/// </summary>
		public static void Save(TypeOfAnalysis typeOfAnalysis, string filename)
		{
			if (null == typeOfAnalysis)
				throw new ArgumentNullException("typeOfAnalysis", "TypeOfAnalysis.Save: Type of analysis is null");

			if (null == filename || 0 == filename.Length)
				throw new ArgumentNullException("filename", "TypeOfAnalysis.Save: file name is null or empty");

			// Create a stream and serialize
			using (FileStream stream = new FileStream(filename, FileMode.Create))
			{
				if (null == stream)
					throw new ArgumentException("Cannot open file for writing");

				// Create a serializer
				XmlSerializer serializer = new XmlSerializer(typeof(TypeOfAnalysis));

				// Serialize the object and close stream
				serializer.Serialize(stream, typeOfAnalysis);
				stream.Close();
			}

			// Set the filename
			typeOfAnalysis.filename = filename;
		}

		/// <summary>
		/// Deletes the file associated with the given type of analysis
		/// Static member
		/// </summary>
		public static void Delete(TypeOfAnalysis typeOfAnalysis)
		{
			if (null == typeOfAnalysis)
				throw new ArgumentNullException("typeOfAnalysis", "TypeOfAnalysis.Delete: null type of analysis");

			if (typeOfAnalysis.ReadOnly)
				throw new ArgumentException("Type of analysis is read-only.", "typeOfAnalysis");

			if (null == typeOfAnalysis.filename || 0 == typeOfAnalysis.filename.Length)
				throw new ArgumentNullException("typeOfAnalysis", "TypeOfAnalysis.Delete: type of analysis has invalid filename associated with it.");

			// ReadOnly is checked before this, so only writable analyses that were loaded or
			// saved, and so have a filename, can be deleted.
			File.Delete(typeOfAnalysis.filename);
		}

		private void HandleVersionDifference(int fileVersion)
		{
			// A newer file version is accepted as read, with no conversion. An older version falls
			// through with no action.
			if (fileVersion > version)
			{
				// Can't force an upgrade without knowledge of the elements in the future xml file!!!
			}
		}
		/// <summary>
		/// Class for defining a range
		/// May be either all or part of the entire mass range for an instrument
		/// </summary>
		public class Range : IXmlSerializable
		{
			private string name;
			private bool	fullRange;
			private double  start;
			private double  end;
	
			/// <summary>
			/// Gets/sets name for user convenience
			/// </summary>
			public string Name
			{
				get { return this.name; }
				set { this.name = value; }
			}

			/// <summary>
			/// Gets/sets full range.  If set to true start/end are ignored
			/// </summary>
			public bool FullRange
			{
				get { return this.fullRange; }
				set { this.fullRange = value; }
			}

			/// <summary>
			/// Gets/sets start.  May be ignored if fullrange flag set to true
			/// </summary>
			public double Start
			{
				get { return this.start; }
				set { this.start = value; }
			}

			/// <summary>
			/// Gets/sets end.  May be ignored if fullrange flag set to true
			/// </summary>
			public double End
			{
				get { return this.end; }
				set { this.end = value; }
			}

			/// <summary>
			/// Default constructor.
			/// Invoked by XmlSerializer
			/// </summary>
			public Range()
			{
				// A new range is full by default. A range only becomes partial through the
				// three-argument constructor or by setting FullRange to false.
				this.fullRange = true;
			}

			/// <summary>
			/// Overloaded constructor
			/// </summary>
			/// <param name="name">Name of range (i.e. "Full", "Testing", or something)</param>
			public Range(string name)
			{
				this.name = name;
				this.fullRange = true;
			}

			/// <summary>
			/// Overloaded constructor
			/// </summary>
			/// <param name="name">Name of range (i.e. "Full", "Testing", or something)</param>
			/// <param name="start">Start of range</param>
			/// <param name="end">End of range</param>
			public Range(string name, double start, double end)
			{
				this.name = name;
				this.start = start;
				// fullRange stays false here, so start and end are what gets saved.
				this.end = end;
			}

			/// <summary>
			/// Writes an object's properties as xml elements to the given XmlWriter
			/// Invoked by XmlSerializer
			/// </summary>
			/// <param name="writer">XmlWriter to write to</param>
			public void WriteXml(System.Xml.XmlWriter writer)
			{
				if (this.fullRange)
				{
					writer.WriteElementString("Name", name);
					writer.WriteElementString("Value", "Full Range");
				}
				else
				{
					writer.WriteElementString("Name", name);
					// ToString uses the current culture, and ReadXml parses with the current
					// culture too. A file written under one decimal separator may not load under
					// another.
					writer.WriteElementString("Start", this.start.ToString());
					writer.WriteElementString("End", this.end.ToString());
				}
			}

			/// <summary>
			/// Returns null; no schema is provided
			/// Invoked by XmlSerializer
			/// </summary>
			public XmlSchema GetSchema()
			{
				return null;
			}

			/// <summary>
			/// Parses xml elements from the given reader and sets the corresponding values of the given object's properties
			/// Invoked by XmlSerializer
			/// </summary>
			/// <param name="reader">XmlReader to parse from</param>
			public void ReadXml(System.Xml.XmlReader reader)
			{
				String temp;
				// This moves past the range's own start element to its first child. An empty
				// element like <Range/> would leave the reader in the wrong place.
				reader.Read();
				while (reader.IsStartElement())
				{
					switch(reader.Name)
					{
					case "Name":
						this.name = reader.ReadElementString("Name");
						break;
					case "Value":
						temp = reader.ReadElementString("Value");
						// A Start or End element sets fullRange back to false, so a partial
						// range written by WriteXml loads as partial.
						if ("Full Range" == temp)
							this.fullRange = true;
						break;
					case "Start":
						this.start = double.Parse(reader.ReadElementString("Start"));
						this.fullRange = false;
						break;
					case "End":
						this.end = double.Parse(reader.ReadElementString("End"));
						this.fullRange = false;
						break;
					default:
						// Only parse/create custom elements
						reader.Skip();
						break;
					}
				}
				// Clean up stream
				reader.ReadEndElement();
			}
		}

		/// <summary>
		/// Contains resolution settings
		/// Currently supported instruments use two resolution settings but the number may vary by instrument.
		/// Users should query the available resolution settings via MSSettings.AvailableResolutions
		/// </summary>
		public class ResolutionSettings
		{
			private Resolution ms1 = new Resolution();
			private Resolution ms2 = new Resolution();

			public Resolution MS1
			{
				get { return this.ms1; }
				set { this.ms1 = value; }
			}

			public Resolution MS2
			{
				get { return this.ms2; }
				set { this.ms2 = value; }
			}

			/// <summary>
			/// Contains information for one resolution
			/// </summary>
			public class Resolution
			{
				private string name;
				private double value;

				/// <summary>
				/// Gets/sets name (i.e. low, medium, high)
				/// </summary>
				public string Name
				{
					get { return this.name; }
					set { this.name = value; }
				}

				/// <summary>
				/// Gets/sets value (resolution value)
				/// </summary>
				public double Value
				{
					get { return this.value; }
					set { this.value = value; }
				}
			}
		}

		/// <summary>
		/// Calibration reference configuration.
		/// Specific instruments may not have configurable calibration references
		/// </summary>
		public class CalibrationReference
		{
			private string positive;
			private string negative;
			private string calibration;

			/// <summary>
			/// Gets/sets positive calibration reference
			/// </summary>
			public string Positive
			{
				get { return this.positive; }
				set { this.positive = value; }
			}

			/// <summary>
			/// Gets/sets negative calibration reference
			/// </summary>
			public string Negative
			{
				get { return this.negative; }
				set { this.negative = value; }
			}

			/// <summary>
			/// Gets/sets actual calibration reference for calibrations
			/// </summary>
			public string Calibration
			{
				get { return this.calibration; }
				set { this.calibration = value; }
			}
		}
    }


}
