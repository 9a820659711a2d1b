/*
 * Holds one system check configuration (data type, instrument method names, mass or function and
 * channel, pre-run and run injections, and acceptance criteria) and stores it as XML through
 * XmlSerializer, which writes every public read/write property not marked XmlIgnore. Load and Save
 * record the file path in a private field that Delete later needs, so an instance must be loaded
 * or saved before it can be deleted. The two nested wrapper classes write their enums as fixed
 * text through IXmlSerializable. SaveToRegistry flattens the whole configuration into named values
 * under a Local Machine registry key, and the static SetCurrent methods overwrite single values in
 * the default key.
 */
using System;

namespace ElveZa
{
	///<summary>
	/// Type of system check
	///</summary>
	public class TypeOfSystemCheck
	{
		#region class TypeOfDataWrapper

		/// <summary>
		/// Wraps the enum so the XML file holds the text "Scanning" or "SIR MRM" instead of the
		/// enum member names.
		/// </summary>
		public class TypeOfDataWrapper : System.Xml.Serialization.IXmlSerializable
		{
			#region Accessors

			#region TypeOfData
			//
			// Accessors for the private member variable TypeOfData
			//

			public eTypeOfData TypeOfData
			{
				get { return this.typeOfData; }
				set { this.typeOfData = value; }
			}

			#endregion TypeOfData

			#endregion Accessors

			#region Private members

			private eTypeOfData typeOfData;

			#endregion Private members

			#region Public methods

			public TypeOfDataWrapper()
			{
				// A wrapper whose XML holds no recognised text keeps this Scanning default.
				TypeOfData = eTypeOfData.Scanning;
			}

			#endregion Public methods

			#region IXmlSerializable Members

			public System.Xml.Schema.XmlSchema GetSchema()
			{
				// No schema is supplied; returning null is permitted for IXmlSerializable.
				return null;
			}

			public void ReadXml(System.Xml.XmlReader reader)
			{
				// The reader starts on the wrapper's own start tag, and Read moves inside it; a
				// Scanning value saved as the TypeOfData property looks like
				// <TypeOfData><TypeOfData>Scanning</TypeOfData></TypeOfData>.
				reader.Read();
				while (reader.IsStartElement())
				{
					if (reader.Name == "TypeOfData")
					{
						string value = reader.ReadElementString("TypeOfData");
						// The comparison is exact and case-sensitive, so text such as "scanning"
						// leaves the current value unchanged.
						if ("Scanning" == value)
							TypeOfData = eTypeOfData.Scanning;
						else if ("SIR MRM" == value)
							TypeOfData = eTypeOfData.SIR_MRM;
					}
					else
					{
						// Unknown child elements are skipped so that the loop always moves
						// forward.
						reader.Skip();
					}
				}
				// Consumes the wrapper's end tag so the outer serializer resumes at the next
				// sibling.
				reader.ReadEndElement();
			}

            /// <summary>
            /// xml reading and writing for type of system check
            /// </summary>
			public void WriteXml(System.Xml.XmlWriter writer)
			{
				// Only Scanning writes "Scanning"; every other value, including an undefined cast
				// integer, falls to default and writes "SIR MRM".
				switch (TypeOfData)
				{
					default:
						writer.WriteElementString("TypeOfData", "SIR MRM");
						break;
					case eTypeOfData.Scanning:
						writer.WriteElementString("TypeOfData", "Scanning");
						break;
				}
			}

			#endregion

			#region enum eTypeOfData

			/// <summary>
			/// SIR_MRM is member 0, so default(eTypeOfData) is SIR_MRM, even though the wrapper
			/// constructor picks Scanning.
			/// </summary>
			public enum eTypeOfData
			{
				SIR_MRM,
				Scanning,
			}

			#endregion enum eTypeOfData
		}

		#endregion class TypeOfDataWrapper

		#region class InjectionSettingItem

        /// <summary>
        /// Injection setting checks
        /// </summary>
		public class InjectionSettingItem
		{
			#region Accessors

			#region Number

			public int Number
			{
				get { return this.number; }
				set { this.number = value; }
			}

			#endregion Number

			#region Vial

			/// <summary>
			/// Vial is not written to XML, so an item read by Load keeps the constructor's empty
			/// string until code assigns it.
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public string Vial
			{
				get { return this.vial; }
				set { this.vial = value; }
			}

			#endregion Vial

			#region Volume

			public Single Volume
			{
				get { return this.volume; }
				set { this.volume = value; }
			}
			#endregion Volume

			#region IsValid

			/// <summary>
			/// All three checks must hold; for example Number 0 with a non-empty vial and Volume 0
			/// fails, because Volume must be strictly positive while Number may be zero.
			/// </summary>
			public bool IsValid
			{
				get
				{
					bool isValid = true;
					isValid = isValid && (Number >= 0);
					isValid = isValid && !String.IsNullOrEmpty(Vial);
					isValid = isValid && (Volume > 0);
					return isValid;
				}
			}

			#endregion IsValid

			#endregion Accessors

			#region Private members

			private int number;
			private string vial;
			private Single volume;

			#endregion Private members

			/// <summary>
			/// A fresh item fails IsValid because the vial is empty and the volume is zero.
			/// </summary>
			public InjectionSettingItem()
			{
				this.number = 0;
				this.vial = "";
				this.volume = 0;
			}
		}

		#endregion class InjectionSettingItem

		#region class AcceptanceCriteriaGroup

        /// <summary>
        /// Acceptance criteria checks
        /// </summary>
		public class AcceptanceCriteriaGroup
		{
			#region Accessors

			#region RetentionTime

			public AcceptanceCriteriaItem RetentionTime
			{
				get { return this.retentionTime; }
				set { this.retentionTime = value; }
			}

			#endregion RetentionTime

			#region PeakArea

			public AcceptanceCriteriaItem PeakArea
			{
				get { return this.peakArea; }
				set { this.peakArea = value; }
			}

			#endregion PeakArea

			#region PeakHeight

			public AcceptanceCriteriaItem PeakHeight
			{
				get { return this.peakHeight; }
				set { this.peakHeight = value; }
			}

			#endregion PeakHeight

			#region PeakWidth

			public AcceptanceCriteriaItem PeakWidth
			{
				get { return this.peakWidth; }
				set { this.peakWidth = value; }
			}

			#endregion PeakWidth

			#region SignalNoise

			public SignalNoiseCriteria SignalNoise
			{
				get { return this.signalNoise; }
				set { this.signalNoise = value; }
			}

			#endregion SignalNoise

			#region IsValid

			/// <summary>
			/// Each sub-item is dereferenced, so one that was set to null throws
			/// NullReferenceException instead of returning false.
			/// </summary>
			public bool IsValid
			{
				get
				{
					bool isValid = true;

					isValid = isValid && RetentionTime.IsValid;
					isValid = isValid && PeakArea.IsValid;
					isValid = isValid && PeakHeight.IsValid;
					isValid = isValid && PeakWidth.IsValid;
					isValid = isValid && SignalNoise.IsValid;

					return isValid;
				}
			}

			#endregion IsValid

			#endregion Accessors

			#region Private members

			/// <summary>
			/// The initializers give every group, whether new or deserialized, non-null items; only
			/// the public setters can replace them with null.
			/// </summary>
			private AcceptanceCriteriaItem retentionTime = new AcceptanceCriteriaItem();
			private AcceptanceCriteriaItem peakArea = new AcceptanceCriteriaItem();
			private AcceptanceCriteriaItem peakHeight = new AcceptanceCriteriaItem();
			private AcceptanceCriteriaItem peakWidth = new AcceptanceCriteriaItem();
			private SignalNoiseCriteria signalNoise = new SignalNoiseCriteria();

			#endregion Private members

			#region class AcceptanceCriteriaItem

            /// <summary>
            /// acceptance criteria group checks
            /// </summary>
			public class AcceptanceCriteriaItem
			{
				#region Accessors

				#region Enabled

				/// <summary>
				/// Read by SaveToRegistry as one bit of the Checks mask.
				/// </summary>
				public bool Enabled
				{
					get { return this.enabled; }
					set { this.enabled = value; }
				}

				#endregion Enabled

				#region Setpoint

				public double Setpoint
				{
					get { return this.setpoint; }
					set { this.setpoint = value; }
				}

				#endregion Setpoint

				#region Tolerance

				public double Tolerance
				{
					get { return this.tolerance; }
					set { this.tolerance = value; }
				}

				#endregion Tolerance

				#region Minimum

				/// <summary>
				/// Only the PeakArea and PeakHeight minimums are written to the registry, as PAMin
				/// and PHMin.
				/// </summary>
				public double Minimum
				{
					get { return this.minimum; }
					set { this.minimum = value; }
				}

				#endregion Minimum

				#region AdditionalCriteriaEnabled

				/// <summary>
				/// SaveToRegistry has bits for this flag only on RetentionTime, PeakArea and
				/// PeakHeight; on PeakWidth it is kept in XML but not in the registry.
				/// </summary>
				public bool AdditionalCriteriaEnabled
				{
					get { return this.additionalCriteriaEnabled; }
					set { this.additionalCriteriaEnabled = value; }
				}

				#endregion AdditionalCriteriaEnabled

				#region AdditionalCriteriaValue

				public double AdditionalCriteriaValue
				{
					get { return this.additionalCriteriaValue; }
					set { this.additionalCriteriaValue = value; }
				}

				#endregion AdditionalCriteriaValue

				#region IsValid

				public bool IsValid
				{
					get
					{
						return true;
					}
				}

				#endregion IsValid

				#endregion Accessors

                /// <summary>
                /// Checks for peak criteria
                /// </summary>
				public AcceptanceCriteriaItem()
				{
					enabled = false;
					setpoint = 0;
					tolerance = 0;
					additionalCriteriaEnabled = false;
					additionalCriteriaValue = 0;
					// The minimum starts at 1000, unlike the other numeric fields, which start at
					// zero.
					minimum = 1000;
				}

				#region Private members

				private bool enabled;
				private double setpoint;
				private double tolerance;
				private bool additionalCriteriaEnabled;
				private double additionalCriteriaValue;
				private double minimum;

				#endregion Private members
			}

			#endregion class AcceptanceCriteriaItem

			#region class SignalNoiseCriteria

            /// <summary>
            /// Signal noise criterias
            /// </summary>
			public class SignalNoiseCriteria
			{
				#region Accessors

				#region Enabled

				/// <summary>
				/// Stored as bit 4 (value 16) of the registry Checks mask.
				/// </summary>
				public bool Enabled
				{
					get { return this.enabled; }
					set { this.enabled = value; }
				}

				#endregion Enabled

				#region Ratio

                /// <summary>
                /// Signal noise ratio
                /// </summary>
				public int Ratio
				{
					get { return this.ratio; }
					set { this.ratio = value; }
				}

				#endregion Ratio

				#region RangeFrom

                /// <summary>
                /// Signal noise range from
                /// </summary>
				public double RangeFrom
				{
					get { return this.rangeFrom; }
					set { this.rangeFrom = value; }
				}

				#endregion RangeFrom

				#region RangeTo

                /// <summary>
                /// Signal noise range upto
                /// </summary>
				public double RangeTo
				{
					get { return this.rangeTo; }
					set { this.rangeTo = value; }
				}

				#endregion RangeTo

				#region TypeOfNoise

                /// <summary>
                /// Type on noise
                /// </summary>
				public TypeOfNoiseWrapper TypeOfNoise
				{
					get { return this.typeOfNoise; }
					set { this.typeOfNoise = value; }
				}

				#endregion TypeOfNoise

				#region IsValid

				public bool IsValid
				{
					get
					{
						bool isValid = true;

						return isValid;
					}
				}

				#endregion IsValid

				#endregion Accessors

				#region Private members

				private bool enabled;
				private int ratio;
				private double rangeFrom;
				private double rangeTo;
				/// <summary>
				/// Initialised here because the constructor below sets only the scalar fields.
				/// </summary>
				private TypeOfNoiseWrapper typeOfNoise = new TypeOfNoiseWrapper();

				#endregion Private members

				#region Public methods

				public SignalNoiseCriteria()
				{
					enabled = false;
					ratio = 0;
					rangeFrom = 0;
					rangeTo = 0;
				}

				#endregion Public methods

				#region class TypeOfNoiseWrapper

				/// <summary>
				/// Follows the same pattern as TypeOfDataWrapper, writing the text "RMS" or
				/// "PeakToPeak".
				/// </summary>
				public class TypeOfNoiseWrapper : System.Xml.Serialization.IXmlSerializable
				{
					#region Accessors

					#region TypeOfNoise

					public eTypeOfNoise TypeOfNoise
					{
						get { return this.typeOfNoise; }
						set { this.typeOfNoise = value; }
					}

					#endregion TypeOfNoise

					#endregion Accessors

					#region Private members

					private eTypeOfNoise typeOfNoise;

					#endregion Private members

					#region Public methods

					public TypeOfNoiseWrapper()
					{
						// A wrapper whose XML has no recognised text keeps RMS.
						TypeOfNoise = eTypeOfNoise.RMS_Noise;
					}

					#endregion Public methods

					#region IXmlSerializable Members

					public System.Xml.Schema.XmlSchema GetSchema()
					{
						return null;
					}

					public void ReadXml(System.Xml.XmlReader reader)
					{
						// Moves inside the wrapper element, which holds a child with the same name
						// as the property.
						reader.Read();
						while (reader.IsStartElement())
						{
							if (reader.Name == "TypeOfNoise")
							{
								string value = reader.ReadElementString("TypeOfNoise");
								// The match is exact and case-sensitive; any other text keeps the
								// current value.
								if ("RMS" == value)
									TypeOfNoise = eTypeOfNoise.RMS_Noise;
								else if ("PeakToPeak" == value)
									TypeOfNoise = eTypeOfNoise.PeakToPeak_Noise;
							}
							else
							{
								reader.Skip();
							}
						}
						reader.ReadEndElement();
					}

					public void WriteXml(System.Xml.XmlWriter writer)
					{
						// A value outside the two cases writes no child element, so the saved
						// wrapper element is empty.
						switch (TypeOfNoise)
						{
							case eTypeOfNoise.RMS_Noise:
								writer.WriteElementString("TypeOfNoise", "RMS");
								break;
							case eTypeOfNoise.PeakToPeak_Noise:
								writer.WriteElementString("TypeOfNoise", "PeakToPeak");
								break;
						}
					}

					#endregion

					#region enum eTypeOfNoise

					/// <summary>
					/// RMS_Noise is member 0, so it is both default(eTypeOfNoise) and the
					/// constructor default.
					/// </summary>
					public enum eTypeOfNoise
					{
						RMS_Noise,
						PeakToPeak_Noise,
					}

					#endregion enum eTypeOfNoise
				}

				#endregion class TypeOfNoiseWrapper
			}

			#endregion class SignalNoiseCriteria

			/// <summary>
			/// All of the group's state comes from the field initializers.
			/// </summary>
			public AcceptanceCriteriaGroup()
			{
			}
		}
		#endregion class AcceptanceCriteriaGroup

		#region Accessors

		#region Name

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		#endregion Name

		#region Comment

		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value; }
		}
		#endregion Comment
		#region Version

		/// <summary>
		/// The setter can only raise the version: from 1, setting 3 gives 3, and a later set to 2
		/// leaves it at 3.
		/// </summary>
		public int Version
		{
			get { return this.version; }
			set { if (this.version != value) { HandleVersionDifference(value); } }
		}
		#endregion Version

		#region ReadOnly

		/// <summary>
		/// Delete refuses to remove the file while this is true.
		/// </summary>
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}
		#endregion ReadOnly

		#region PrintReport
        /// <summary>
        /// Print report ? true for print report
        /// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool PrintReport
		{
			get { return this.printReport; }
			set { this.printReport = value; }
		}
		#endregion PrintReport

		#region PrintPDFReport

        /// <summary>
        /// Print PDF report ? true for print PDF report
        /// </summary>
		public bool PrintPDFReport
		{
			get { return this.printPDFReport; }
			set { this.printPDFReport = value; }
		}
		#endregion PrintPDFReport
		#region KeepHTMLReport
        /// <summary>
        /// Keep HTML report ? true for keep HTML report
        /// </summary>
		public bool KeepHTMLReport
		{
			get { return this.keepHTMLReport; }
			set { this.keepHTMLReport = value; }
		}
		#endregion KeepHTMLReport

		#region TuneMethod

		public string TuneMethod
		{
			get { return this.tuneMethod; }
			set { this.tuneMethod = value; }
		}
		#endregion TuneMethod

		#region LCMethod

		public string LCMethod
		{
			get { return this.lcMethod; }
			set { this.lcMethod = value; }
		}
		#endregion LCMethod

		#region MSMethod

		public string MSMethod
		{
			get { return this.msMethod; }
			set { this.msMethod = value; }
		}
		#endregion MSMethod

		#region TypeOfData

		/// <summary>
		/// Selects which of Mass or FunctionNumber and ChannelNumber the validity checks apply to.
		/// </summary>
		public TypeOfDataWrapper TypeOfData
		{
			get { return this.typeOfData; }
			set { this.typeOfData = value; }
		}
		#endregion TypeOfData

		#region Mass

		/// <summary>
		/// Checked only for Scanning data and written to the registry as culture-formatted text.
		/// </summary>
		public double Mass
		{
			get { return this.mass; }
			set { this.mass = value; }
		}
		#endregion Mass

		#region HighThresholdOLP
        /// <summary>
        /// High threshold OLP? Checks by default is Low threshold
        /// </summary>
		public bool HighThresholdOLP
		{
			get { return this.highThresholdOLP; }
			set { this.highThresholdOLP = value; }
		}
		#endregion HighThresholdOLP

		#region FunctionNumber

		/// <summary>
		/// The non-negative check on this and ChannelNumber applies only to SIR_MRM data.
		/// </summary>
		public int FunctionNumber
		{
			get { return this.functionNumber; }
			set { this.functionNumber = value; }
		}
		#endregion FunctionNumber

		#region ChannelNumber

		public int ChannelNumber
		{
			get { return this.channelNumber; }
			set { this.channelNumber = value; }
		}
		#endregion ChannelNumber

		#region PreRunInjections

		public InjectionSettingItem PreRunInjections
		{
			get { return this.preRunInjections; }
			set { this.preRunInjections = value; }
		}
		#endregion PreRunInjections

		#region RunInjections

		public InjectionSettingItem RunInjections
		{
			get { return this.runInjections; }
			set { this.runInjections = value; }
		}
		#endregion RunInjections

		#region AcceptanceCriteria

		public AcceptanceCriteriaGroup AcceptanceCriteria
		{
			get { return this.acceptanceCriteria; }
			set { this.acceptanceCriteria = value; }
		}
		#endregion AcceptanceCriteria

		#region IsValid

		public bool IsValid
		{
			get
			{
				// An empty or null Name makes the local result false, and the && chain keeps it
				// false from then on.
				bool isValid = !String.IsNullOrEmpty(Name);

				// The form "not SIR_MRM or number >= 0" applies the check only to SIR_MRM data;
				// Scanning data passes whatever the function number.
				isValid = isValid && (TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.SIR_MRM   != typeOfData.TypeOfData || functionNumber >= 0);
				isValid = isValid && (TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.SIR_MRM   != typeOfData.TypeOfData || channelNumber  >= 0);
				// Written as !(Mass < 0), so both 0 and NaN pass, because NaN < 0 is false.
				isValid = isValid && (TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.Scanning != typeOfData.TypeOfData || !(Mass < 0));
				// The null checks come first so that IsValid is never called on a missing item.
				isValid = isValid && PreRunInjections != null && PreRunInjections.IsValid;
				isValid = isValid && RunInjections    != null && RunInjections.IsValid;
				isValid = isValid && AcceptanceCriteria != null && AcceptanceCriteria.IsValid;

				return true;	// we are always valid
			}
		}

		#endregion IsValid

		#endregion Accessors

		#region Public methods

		#region Load
        /// <summary>
        /// Load xml serialization
        /// </summary>
		public static TypeOfSystemCheck Load(string filename)
		{
            // FileMode.Open throws FileNotFoundException for a missing file, and FileShare.Read
            // lets other readers open it at the same time.
            TypeOfSystemCheck tosc;
            using (System.IO.FileStream fs = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {

                if (fs == null)
                {
                    throw new ArgumentException("Invalid filename");
                }

                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(TypeOfSystemCheck));
                // The serializer builds the object through the default constructor, so XmlIgnore
                // members such as PrintReport and the injection vials keep their initial values.
                tosc = (TypeOfSystemCheck)xs.Deserialize(fs);
                fs.Close();
            }

            // The path is kept in a private field, which is not serialized, so that Delete can
            // find the file later.
            tosc.filename = filename;

			return tosc;
		}

		#endregion Load

		#region Save

        /// <summary>
        /// Save xml serialization
        /// </summary>
		public static void Save(TypeOfSystemCheck typeOfSystemCheck, string filename)
		{
			// Both arguments are checked before any file is touched, so a bad call leaves no empty
			// file behind.
			if (typeOfSystemCheck == null) { throw new ArgumentNullException("typeOfSystemCheck", "TypeOfSystemCheck.Save: Type of system check is null"); }
			if (String.IsNullOrEmpty(filename)) { throw new ArgumentNullException("filename", "TypeOfSystemCheck.Save: file name is null or empty"); }

            // FileMode.Create truncates an existing file or creates a new one.
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create))
            {

                if (fs == null)
                {
                    throw new ArgumentException("Cannot open file for writing");
                }

                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(TypeOfSystemCheck));
                xs.Serialize(fs, typeOfSystemCheck);
                fs.Close();
            }

			// The path is recorded only after serialization succeeds; an exception leaves the
			// previous path in place.
			typeOfSystemCheck.filename = filename;
		}

		#endregion Save

		#region Delete

		/// <summary>
		/// Requires a non-null, writable instance that was loaded or saved earlier; File.Delete
		/// does not throw when the file is already gone.
		/// </summary>
		public static void Delete(TypeOfSystemCheck typeOfSystemCheck)
		{
			if (typeOfSystemCheck == null)				{ throw new ArgumentNullException("typeOfSystemCheck", "TypeOfSystemCheck.Delete: null type of system check"); }
			if (typeOfSystemCheck.ReadOnly)				{ throw new ArgumentException("Type of system check is read-only.", "typeOfSystemCheck"); }
			if (String.IsNullOrEmpty(typeOfSystemCheck.filename))	{ throw new ArgumentNullException("typeOfSystemCheck", "TypeOfSystemCheck.Delete: type of system check has invalid filename associated with it."); }

			System.IO.File.Delete(typeOfSystemCheck.filename);
		}

		#endregion Delete

		/// <summary>
		/// An empty regKey selects the default system check key, and any other string is treated as
		/// a path under Local Machine; a null regKey reaches CreateSubKey, which throws
		/// ArgumentNullException.
		/// </summary>
		public void SaveToRegistry(string regKey)
		{
            Microsoft.Win32.RegistryKey key = null;

            if ("" == regKey)
				key = GetSystemCheckKey();
			else
                key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(regKey);
			
			// SetValue stores int values as DWORD and string values as text; a null Vial makes
			// SetValue throw, and the values written before it remain.
			key.SetValue("PreRunSamples", PreRunInjections.Number);
			key.SetValue("PRVial", PreRunInjections.Vial);
			// Convert.ToString uses the current culture, so a volume of 2.5 can be stored as
			// "2,5".
			key.SetValue("PRVol", System.Convert.ToString(PreRunInjections.Volume));

			key.SetValue("Samples", RunInjections.Number);
			key.SetValue("Vial",    RunInjections.Vial);
			key.SetValue("Vol",     System.Convert.ToString(RunInjections.Volume));

			// Booleans are stored as the strings "True" and "False", not as DWORD values.
			key.SetValue("Print", PrintReport ? "True" : "False");
			key.SetValue("PrintPDF", PrintPDFReport ? "True" : "False");
			key.SetValue("KeepHTML", KeepHTMLReport ? "True" : "False");
			// Any null method name makes SetValue throw ArgumentNullException, leaving the key
			// partly updated.
			key.SetValue("Tune",    TuneMethod);
			key.SetValue("LCMethod", LCMethod);
			key.SetValue("MSMethod", MSMethod);

			// An undefined enum value matches neither branch, and no Scanning value is written.
			if (TypeOfData.TypeOfData == TypeOfDataWrapper.eTypeOfData.Scanning)
				key.SetValue("Scanning", "True");
			else if (TypeOfData.TypeOfData == TypeOfSystemCheck.TypeOfDataWrapper.eTypeOfData.SIR_MRM)
				key.SetValue("Scanning", "False");

			// Mass is stored as culture-formatted text, like the volumes.
			key.SetValue("Mass", System.Convert.ToString(Mass));

			key.SetValue("Function", FunctionNumber);
			key.SetValue("Channel", ChannelNumber);

			// Each flag adds its own bit; for example, RetentionTime enabled plus PeakArea
			// additional criteria gives 1 + 64 = 65.
			int checksEnabled = 0;
			if (AcceptanceCriteria.RetentionTime.Enabled)
				checksEnabled += 0x0001;	// bit 0, value = 1
			if (AcceptanceCriteria.PeakArea.Enabled)
				checksEnabled += 0x0002;	// bit 1, value = 2
			if (AcceptanceCriteria.PeakHeight.Enabled)
				checksEnabled += 0x0004;	// bit 2, value = 4
			if (AcceptanceCriteria.PeakWidth.Enabled)
				checksEnabled += 0x0008;	// bit 3, value = 8
			if (AcceptanceCriteria.SignalNoise.Enabled)
				checksEnabled += 0x0010;	// bit 4, value = 16
			if (AcceptanceCriteria.RetentionTime.AdditionalCriteriaEnabled)
				checksEnabled += 0x0020;	// bit 5, value = 32
			if (AcceptanceCriteria.PeakArea.AdditionalCriteriaEnabled)
				checksEnabled += 0x0040;	// bit 6, value = 64
			if (AcceptanceCriteria.PeakHeight.AdditionalCriteriaEnabled)
				checksEnabled += 0x0080;	// bit 7, value = 128

			key.SetValue("Checks", checksEnabled);
			// Doubles passed to SetValue are stored as their ToString text, not as a number type.
			key.SetValue("RTReq", AcceptanceCriteria.RetentionTime.Setpoint);
			key.SetValue("PWReq", AcceptanceCriteria.PeakWidth.Setpoint);
			// The cast truncates toward zero, so a setpoint of 1234.9 is stored as the DWORD 1234.
			key.SetValue("PAReq", (int)AcceptanceCriteria.PeakArea.Setpoint);
			key.SetValue("PHReq", (int)AcceptanceCriteria.PeakHeight.Setpoint);
			key.SetValue("RTTol", AcceptanceCriteria.RetentionTime.Tolerance);
			key.SetValue("PATol", AcceptanceCriteria.PeakArea.Tolerance);
			key.SetValue("PHTol", AcceptanceCriteria.PeakHeight.Tolerance);
			key.SetValue("PWTol", AcceptanceCriteria.PeakWidth.Tolerance);

			// The cast to float still produces a text value, because SetValue stores only int as
			// DWORD.
			key.SetValue("SNReq", (float)AcceptanceCriteria.SignalNoise.Ratio);
			key.SetValue("SNStart", AcceptanceCriteria.SignalNoise.RangeFrom);
			key.SetValue("SNEnd", AcceptanceCriteria.SignalNoise.RangeTo);
			key.SetValue("PAMin", AcceptanceCriteria.PeakArea.Minimum);
			key.SetValue("PHMin", AcceptanceCriteria.PeakHeight.Minimum);

			// "True" means peak-to-peak noise, and anything else, including RMS, writes "False".
			if (AcceptanceCriteria.SignalNoise.TypeOfNoise.TypeOfNoise == TypeOfSystemCheck.AcceptanceCriteriaGroup.SignalNoiseCriteria.TypeOfNoiseWrapper.eTypeOfNoise.PeakToPeak_Noise)
				key.SetValue("SNMethod", "True");
			else
				key.SetValue("SNMethod", "False");

			key.SetValue("RTAdd", AcceptanceCriteria.RetentionTime.AdditionalCriteriaValue);
			key.SetValue("PAAdd", AcceptanceCriteria.PeakArea.AdditionalCriteriaValue);
			key.SetValue("PHAdd", AcceptanceCriteria.PeakHeight.AdditionalCriteriaValue);
			
			// Written as a DWORD, unlike the boolean flags that follow.
			key.SetValue("Version", Version);
			if (HighThresholdOLP)
				key.SetValue("HighThresholdOLP", "True");
			else
				key.SetValue("HighThresholdOLP", "False");
		}

		/// <summary>
		/// Changes only the two vial values in the default key and leaves any instance untouched.
		/// </summary>
		public static void SetCurrentRunVials(string preRunVial, string runVial)
		{
			Microsoft.Win32.RegistryKey key = GetSystemCheckKey();

			key.SetValue("PRVial", preRunVial);
			key.SetValue("Vial" ,  runVial);
		}

		/// <summary>
		/// This and the SetCurrent methods below each overwrite one flag in the default key, using
		/// the same name and "True"/"False" text as SaveToRegistry.
		/// </summary>
		public static void SetCurrentPrintReport(bool printReport)
		{
			Microsoft.Win32.RegistryKey key = GetSystemCheckKey();
			if (printReport)
				key.SetValue("Print", "True");
			else
				key.SetValue("Print", "False");
		}

		public static void SetCurrentPrintPDFReport(bool printPDFReport)
		{
			Microsoft.Win32.RegistryKey key = GetSystemCheckKey();

			if (printPDFReport)
				key.SetValue("PrintPDF", "True");
			else
				key.SetValue("PrintPDF", "False");
		}

		public static void SetCurrentKeepHTMLReport(bool keepHTMLReport)
		{
			Microsoft.Win32.RegistryKey key = GetSystemCheckKey();

			if (keepHTMLReport)
				key.SetValue("KeepHTML", "True");
			else
				key.SetValue("KeepHTML", "False");
		}

		public static void SetCurrentHighThresholdOLP(bool highThresholdOLP)
		{
			Microsoft.Win32.RegistryKey key = GetSystemCheckKey();

			if (highThresholdOLP)
				key.SetValue("HighThresholdOLP", "True");
			else
				key.SetValue("HighThresholdOLP", "False");
		}

		/// <summary>
		/// CreateSubKey opens the key if it exists or creates it otherwise, and returns a new
		/// writable handle on each call.
		/// </summary>
		public static Microsoft.Win32.RegistryKey GetSystemCheckKey()
		{
            return Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Velrevel\\" + IntelliStartConfiguration.SystemCheckRegKey);
		}
		#endregion Public methods

		#region Private methods

		/// <summary>
		/// Called only when the new value differs; a lower value is ignored, so the stored version
		/// never decreases.
		/// </summary>
		void HandleVersionDifference(int fileVersion)
		{
			if (fileVersion > version)
			{
				version	= fileVersion;
			}
		}

		#endregion Private methods

		#region Private members

		/// <summary>
		/// Starts at 1, so a file whose Version is 1 or below leaves it at 1.
		/// </summary>
		private int version = 1;

		private string name;
		private string comment;
		/// <summary>
		/// Set only by Load and Save, and required by Delete.
		/// </summary>
		private string filename;
		private bool readOnly;
        
		private bool printReport;
		private bool printPDFReport;
		private bool keepHTMLReport;
		private string tuneMethod;
		private string lcMethod;
		private string msMethod;
		/// <summary>
		/// These initializers give new and deserialized instances non-null sub-objects.
		/// </summary>
		private TypeOfDataWrapper typeOfData = new TypeOfDataWrapper();
		private double mass;
		private bool highThresholdOLP;
		private int functionNumber;
		private int channelNumber;

		private InjectionSettingItem preRunInjections = new InjectionSettingItem();
		private InjectionSettingItem runInjections =  new InjectionSettingItem();
		private AcceptanceCriteriaGroup acceptanceCriteria = new AcceptanceCriteriaGroup();

		#endregion Private members
	}
}
