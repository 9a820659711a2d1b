/*
 * Wraps a column type together with one of its solvent-change settings, either the flush or the
 * storage one, chosen at construction. From these it derives the enabled state, display name and
 * flow settings used for a run. Flow builds a new settings object on each read.
 */
using System.Text;
using System.Runtime.Remoting.Lifetime;

using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Flush or storage flow settings for a column.
	/// </summary>
	public class ColumnParameters
	{
		#region columntype
		public enum ColumnParameterType
		{
			Flush,
			Storage
		}

		private ColumnType     columnType = null;
		private ColumnParameterType type = ColumnParameterType.Flush;
		private SolventChange      solventChange = null;

		/// <summary>
		/// -1 means no position. Flow only writes a position of 1 or more, and the two-argument
		/// constructor leaves this at -1.
		/// </summary>
		private int columnPosition = -1;


		public ColumnParameters(ColumnParameterType _type, ColumnType _columnType, int _columnPosition)
		{
			type = _type;

			columnType = _columnType;
			columnPosition = _columnPosition;

			// With no column type there is no solvent change either, which makes Enabled false and
			// Flow null.
			if (columnType != null)
			{
				if(type==ColumnParameterType.Flush) solventChange = columnType.Flush;
				else if(type==ColumnParameterType.Storage ) solventChange = columnType.Store;
			}
		}

		public ColumnParameters(ColumnParameterType _type, ColumnType _columnType)
		{
			type = _type;

			columnType = _columnType;
			if (columnType != null)
			{
				if(type==ColumnParameterType.Flush) solventChange = columnType.Flush;
				else if(type==ColumnParameterType.Storage ) solventChange = columnType.Store;
			}
		}

		public float ColumnVolume
		{
			get
			{
				double value = 
					(columnType == null ? 0.0 : columnType.ColumnVolume);
				return (float)value;
			}
		}

		public string ColumnName
		{
			get
			{
				string value = string.Empty;
				if (columnType != null)
				{
					if (columnType.Permanent)
					{
						// A permanent column takes its name from resources, under the key its
						// LocalName looks up. If that is empty, the name stays empty.
						string resString = columnType.LocalName;
						if (!string.IsNullOrEmpty(resString))
							value = resString;
					}
					else
						value = columnType.LocalName;
				}
				return value;
			}
		}

		public bool Enabled
		{
			get
			{
				bool retval = 
					columnType != null && columnType.Enabled;

				// Any of flow rate, time or column volumes below 0.001 disables the column,
				// whatever the duration mode; for example, FlowRate 0.5, Time 10 and Volumes 0
				// gives false. Without a solvent change, the column's own flag decides.
				if (retval && solventChange != null)
				{
					if (!solventChange.Enable || 
					solventChange.FlowRate < 0.001 || 
					solventChange.Time < 0.001 || 
					solventChange.Volumes < 0.001)
						retval = false;
				}

					
				return retval;
			}
		}

		public FlowParameters Flow
		{
			get
			{
				// Stays null when there is no solvent change.
				FlowParameters flow = null;
				if (solventChange != null)
				{

					flow = new FlowParameters(4);
					flow.InitialFlowRate = solventChange.FlowRate;
					flow.Mode = (int)solventChange.DurationMode;

					// Amount is read in the unit the mode names, and both ByTime and any
					// unrecognised mode take Time.
					switch (solventChange.DurationMode)
					{
						case FlowParameters.VolumeMode.ByColumnVolumes:
							flow.Amount = solventChange.Volumes;
							break;
						case FlowParameters.VolumeMode.ByVolume:
							flow.Amount = solventChange.Volume;
							break;
						case FlowParameters.VolumeMode.ByTime:
						default:
							flow.Amount = solventChange.Time;
							break;
					}
					flow.ColumnVolume = ColumnVolume;

					// The post-increment pairs each percent with its position at the same index: A
					// at 0, B at 1, C at 2 and D at 3.
					int index = 0;
					flow.Solvent[index].Percent = solventChange.A;
					flow.Solvent[index++].Position = solventChange.PositionA;
					flow.Solvent[index].Percent = solventChange.B;
					flow.Solvent[index++].Position = solventChange.PositionB;
					flow.Solvent[index].Percent = solventChange.C;
					flow.Solvent[index++].Position = solventChange.PositionC;
					flow.Solvent[index].Percent = solventChange.D;
					flow.Solvent[index++].Position = solventChange.PositionD;

					if (columnType != null)
					{
						flow.SetTemperature    = columnType.EnableTemperature;
						flow.Temperature    = columnType.Temperature;
						flow.PressureAlarm = columnType.HighPressureAlarm;
						flow.PressureLimit = columnType.MaxPressure;
					}

					if (columnPosition >= 1)
						flow.ColumnPosition = columnPosition;
				}
				return flow;
			}
		}
		#endregion
	}
}
