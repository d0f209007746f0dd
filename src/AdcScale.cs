/*
 * Holds one ADC's scaling description as public fields, so XmlSerializer can fill an array of them
 * in AdcScalingData.Load.
 */
namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for AdcScale.
	/// </summary>
	public class AdcScale
	{
		public uint NumberOfBits;
		public bool TwosComplement;
		public int RefCode;
		public double RefVoltage;
		public int NumberOfChannels;

		public string[] Name;
		public double[] Gain;
		public double[] Offset;
		public string[] Units;

	}
}
