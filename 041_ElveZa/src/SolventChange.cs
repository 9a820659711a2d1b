using System;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// SolventChange encapsulates an Acquity Solvent Change XmlNode.
	/// </summary>
	public class SolventChange : IComparable
	{
		/// <summary>
		/// Wrapped node, not a copy: every setter edits the owning XML document in place.
		/// </summary>
		private XmlNode xml;

		/// <summary>
		/// Constructor for SolventChange.
		/// </summary>
		/// <param name="solventChangeNode"></param>
		public SolventChange ( XmlNode solventChangeNode )
		{
			this.xml = solventChangeNode;
		}

		/// <summary>
		/// FlowRate of the solvent change (ml/min).
		/// </summary>
		public float FlowRate
		{
			get	// in ml/min
			{ 
				float flow = 0;
				// A missing FlowRate element or unparsable text reads as 0 instead of throwing;
				// the other numeric getters follow the same rule.
				try { flow = Convert.ToSingle( this.xml["FlowRate"].InnerText ); }
				catch ( Exception ) { }
				return flow;
			} 
			// Setters do not catch: a missing element throws NullReferenceException. Written with
			// three decimals, e.g. 0.25 becomes "0.250".
			set { this.xml["FlowRate"].InnerText = value.ToString( "F3" ); }
		}

		/// <summary>
		/// Volumes of the solvent change.
		/// </summary>
		public float Volumes
		{
			get
			{
				float volumes = 0;
				try { volumes = Convert.ToSingle( this.xml["Volumes"].InnerText ); }
				catch ( Exception ) { }
				return volumes;
			}
			// Stored with one decimal, so 2.37 reads back as 2.4 and may then differ in CompareTo
			// from the unrounded value.
			set { this.xml["Volumes"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// Solvent volume of change (uL).
		/// </summary>
		public float Volume
		{
			get
			{
				float vol = 0;
				try { vol = Convert.ToSingle( this.xml["Volume"].InnerText ); }
				catch ( Exception ) { }
				return vol;
			}
			set { this.xml["Volume"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// Time of solvent change (min).
		/// </summary>
		public float Time
		{
			get
			{
				float time = 0;
				try { time = Convert.ToSingle( this.xml["Time"].InnerText ); }
				catch ( Exception ) { }
				return time;
			}
			set { this.xml["Time"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// Flow rate ramp of solvent change.
		/// </summary>
		public float FlowRamp
		{
			get	
			{ 
				float ramp = 0;
				try { ramp = Convert.ToSingle( this.xml["FlowRamp"].InnerText ); }
				catch ( Exception ) { }
				return ramp;
			}
			// Two decimals here, unlike the one used for Volume and Time.
			set { this.xml["FlowRamp"].InnerText = value.ToString( "F2" ); }
		}

		/// <summary>
		/// A solvent of solvent change in percent.
		/// </summary>
		public float A	// in %
		{ 
			get
			{
				float percent = 0;
				// Any missing level of Quaternary/A/Percent is swallowed and reads as 0.
				try { percent = Convert.ToSingle( this.xml["Quaternary"]["A"]["Percent"].InnerText ); }
				catch ( Exception ) { }
				return percent; 
			}
			set { this.xml["Quaternary"]["A"]["Percent"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// B solvent of solvent change in percent.
		/// </summary>
		public float B
		{ 
			get
			{
				float percent = 0;
				try { percent = Convert.ToSingle( this.xml["Quaternary"]["B"]["Percent"].InnerText ); }
				catch ( Exception ) { }
				return percent; 
			}
			set { this.xml["Quaternary"]["B"]["Percent"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// C solvent of solvent change in percent.
		/// </summary>
		public float C
		{ 
			get
			{
				float percent = 0;
				try { percent = Convert.ToSingle( this.xml["Quaternary"]["C"]["Percent"].InnerText ); }
				catch ( Exception ) { }
				return percent; 
			}
			set { this.xml["Quaternary"]["C"]["Percent"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// D solvent of solvent change in percent.
		/// </summary>
		public float D
		{ 
			get
			{
				float percent = 0;
				try { percent = Convert.ToSingle( this.xml["Quaternary"]["D"]["Percent"].InnerText ); }
				catch ( Exception ) { }
				return percent; 
			}
			set { this.xml["Quaternary"]["D"]["Percent"].InnerText = value.ToString( "F1" ); }
		}

		/// <summary>
		/// Position of A solvent
		/// </summary>
		public int PositionA
		{
			get
			{
				int pos = 0;
				try { pos = Convert.ToInt32( this.xml["Quaternary"]["A"]["Position"].InnerText ); }
				catch ( Exception ) { }
				return pos;
			}
			set { this.xml["Quaternary"]["A"]["Position"].InnerText = value.ToString(); }
		}

		/// <summary>
		/// Position of B solvent
		/// </summary>
		public int PositionB
		{
			get
			{
				int pos = 0;
				try { pos = Convert.ToInt32( this.xml["Quaternary"]["B"]["Position"].InnerText ); }
				catch ( Exception ) { }
				return pos;
			}
			set { this.xml["Quaternary"]["B"]["Position"].InnerText = value.ToString(); }
		}

		/// <summary>
		/// Position of C solvent
		/// </summary>
		public int PositionC
		{
			get
			{
				int pos = 0;
				try { pos = Convert.ToInt32( this.xml["Quaternary"]["C"]["Position"].InnerText ); }
				catch ( Exception ) { }
				return pos;
			}
			set { this.xml["Quaternary"]["C"]["Position"].InnerText = value.ToString(); }
		}

		/// <summary>
		/// Position of D solvent
		/// </summary>
		public int PositionD
		{
			get
			{
				int pos = 0;
				try { pos = Convert.ToInt32( this.xml["Quaternary"]["D"]["Position"].InnerText ); }
				catch ( Exception ) { }
				return pos;
			}
			set { this.xml["Quaternary"]["D"]["Position"].InnerText = value.ToString(); }
		}
		
		/// <summary>
		/// Is solvent change enabled.
		/// </summary>
		public bool Enable
		{
			// Only the exact text "true" counts; "True" or a missing value reads as false, and a
			// missing element throws.
			get	{ return this.xml["Enable"].InnerText == "true"; }
			set { this.xml["Enable"].InnerText = value ? "true" : "false"; }
		}

		/// <summary>
		/// Duration mode of solvent change.
		/// </summary>
		public FlowParameters.VolumeMode DurationMode
		{
			get	
			{
				string durMode = this.xml["DurationMode"].InnerText;
				// Matched against the enum names; any other text, including an empty one, falls
				// back to ByTime.
				if (durMode == FlowParameters.VolumeMode.ByColumnVolumes.ToString( "g" ))
					return FlowParameters.VolumeMode.ByColumnVolumes;
				else if (durMode == FlowParameters.VolumeMode.ByVolume.ToString( "g" ))
					return FlowParameters.VolumeMode.ByVolume;
				else return FlowParameters.VolumeMode.ByTime;
			}
			set { this.xml["DurationMode"].InnerText = value.ToString( "g" ); }
		}

		/// <summary>
		/// Compare member variables of two instances of SolventChange.
		/// </summary>
		/// <param name="obj">Instance of SolventChange to compare against.</param>
		/// <returns>0 if both instances are the same; otherwise non-zero.</returns>
		public int CompareTo ( object obj )
		{
			// Throws InvalidCastException for a non-SolventChange argument and
			// NullReferenceException for null.
			SolventChange testSc = (SolventChange)obj;

			// Only equality is meaningful: any difference returns 1 and 0 is never paired with -1,
			// so this gives no sort order.
			if (FlowRate != testSc.FlowRate) return 1;
			if (Volumes  != testSc.Volumes)  return 1;
			if (Volume   != testSc.Volume)   return 1;
			if (Time     != testSc.Time)     return 1;
			if (FlowRamp != testSc.FlowRamp) return 1;

			if (A != testSc.A) return 1;
			if (B != testSc.B) return 1;
			if (C != testSc.C) return 1;
			if (D != testSc.D) return 1;

			if (PositionA != testSc.PositionA) return 1;
			if (PositionB != testSc.PositionB) return 1;
			if (PositionC != testSc.PositionC) return 1;
			if (PositionD != testSc.PositionD) return 1;

			if (Enable       != testSc.Enable)       return 1;
			if (DurationMode != testSc.DurationMode) return 1;

			return 0;
		}
    }
}
