namespace Agilent.Api.N6030A.Runtime
{
	/// <summary>
	/// Defines the identifiers for errors used by the driver.
	/// </summary>
	public enum N6030AError
	{
		#region Critical
		/// <summary>
		/// Critical error.
		/// </summary>
		Critical = 1,
		#endregion Critical

		#region DeviceNotFound
		/// <summary>
		/// Device not found.
		/// </summary>
		DeviceNotFound,
		#endregion DeviceNotFound

		#region SimulationConfiguration
		/// <summary>
		/// The data union file does not match the device.
		/// </summary>
		SimulationConfiguration,
		#endregion SimulationConfiguration

		#region NotQwordAligned
		/// <summary>
		/// Data not QWORD aligned.
		/// </summary>
		NotQwordAligned,
		#endregion NotQwordAligned

		#region DoneDidNotGoHigh
		/// <summary>
		/// The DOWNLOAD DONE bit from the Download Status System did not go high.
		/// </summary>
		DoneDidNotGoHigh,
		#endregion DoneDidNotGoHigh

		#region InitDeasserted
		/// <summary>
		/// The <see cref="AUREG.UPDOWN" /> bit did not go high.
		/// </summary>
		InitDeasserted,
		#endregion InitDeasserted

		#region NoTargetResponse
		/// <summary>
		/// No target response.
		/// </summary>
		NoTargetResponse,
		#endregion NoTargetResponse
	}
}

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Defines the different voltages that a flash image can be associated with.
	/// </summary>
	public enum N6030AU1ImageVoltage
	{
		#region ThreeVolts
		/// <summary>
		/// 3 volts.
		/// </summary>
		ThreeVolts,
		#endregion ThreeVolts

		#region FiveVolts
		/// <summary>
		/// 5 volts.
		/// </summary>
		FiveVolts,
		#endregion FiveVolts
	}

	/// <summary>
	/// Defines the different modes that a flash image can be associated with.
	/// </summary>
	public enum N6030AU1ImageMode
	{
		#region Failsafe
		/// <summary>
		/// Fail-safe.
		/// </summary>
		Failsafe,
		#endregion Failsafe

		#region Production
		/// <summary>
		/// Production.
		/// </summary>
		Production,
		#endregion Production
	}

	/// <summary>
	/// Defines the different MTA indicator statuses.
	/// </summary>
	public enum N6030AMTAStatus
	{
		#region NotTested
		/// <summary>
		/// Not tested.
		/// </summary>
		NotTested,
		#endregion NotTested

		#region Pass
		/// <summary>
		/// Pass.
		/// </summary>
		Pass,
		#endregion Pass

		#region Fail
		/// <summary>
		/// Fail.
		/// </summary>
		Fail,
		#endregion Fail

		#region Incomplete
		/// <summary>
		/// Incomplete.
		/// </summary>
		Incomplete
		#endregion Incomplete
	}
}
