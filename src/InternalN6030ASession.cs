using System;

/// <summary>
/// This is the internal Session class for the N6030A Wideband Quad-Channel Synthesizer/Digitizer.
/// </summary>

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// This is the internal basic user Session class for the N6030A Wideband Quad-Channel Synthesizer/Digitizer.
	/// The N6030ASession interface in the Agilent.Api.N6030A namespace 
	/// forwards most or all of its properties and method calls to this interface.
	/// All classes derived from N6030ASession  must implement this interface.
	/// @since 1.0.0.0
	/// </summary>
	public abstract class InternalN6030ASession : MarshalByRefObject
	{
		/// <summary>
		/// Open the session.
		/// @since 1.0.0.0
		/// </summary>
		public /*See N6030ASession*/ abstract void Open();

		/// <summary>
		/// Close the session.
		/// @since 1.0.0.0
		/// </summary>
		public /*See N6030ASession*/ abstract void Close();

		/// <summary>
		/// Asynchronously wait for the U2 interrupt.
		/// @since 1.0.0.0
		/// </summary>
		public /*See N6030ASession*/ abstract System.IAsyncResult BeginWaitForU2Interrupt(object asyncState);

		/// <summary>
		/// End the asynchronous wait for the U2 interrupt.
		/// @since 1.0.0.0
		/// </summary>
		public /*See N6030ASession*/ abstract void EndWaitForU2Interrupt(System.IAsyncResult asyncResult);

		/// <summary>
		/// Cancel an asynchronous wait for the U2 interrupt.
		/// @since 1.0.0.0
		/// </summary>
		public /*See N6030ASession*/ abstract void CancelWaitForU2Interrupt(System.IAsyncResult asyncResult);

        /// <summary>Read the ambient temperature sensor in the N6030A.</summary>
        /// <remarks>
        /// This temperature sensor is located outside the shielded portion
        /// of the N6030A.
        /// <para>
        /// Once the temperature exceeds 124.5 degrees Celcius the N6030A
        /// will shutdown.  Reset the instrument's power to start it again.
        /// </para>
        /// @since 1.0.0.0
        ///</remarks>
        public /*See N6030ASession*/ abstract double AmbientTemperature
        {
            get;
        }

        /// <summary>Read the temperature of the Virtex sensor in the N6030A.</summary>
        /// <remarks>
        /// This temperature sensor is located inside the shielded portion
        /// of the N6030A next to the pair of Virtex FPGAs.
        ///<para>
        /// Once the temperature exceeds 96 degrees Celcius the N6030A
        /// will shutdown.  Reset the instrument's power to start it again.
        ///</para>
        /// @since 1.0.0.0
        /// </remarks>
        public /*See N6030ASession*/ abstract double VirtexTemperature
        {
            get;
        }

        /// <summary>Read the temperature of the Quietus sensor in the N6030A.</summary>
        /// <remarks>
        /// This temperature sensor is located inside the shielded portion
        /// of the N6030A next to the Quietus FPGA.
        ///<para>
        /// Once the temperature exceeds 88 degrees Celcius the N6030A
        /// will shutdown.  Reset the instrument's power to start it again.
        ///</para>
        /// @since 1.0.0.0
        ///</remarks>
        public /*See N6030ASession*/ abstract double QuietusTemperature
        {
            get;
        }


        /// <summary>
        /// Get and set the ambient temperature shutdown override.  When the override is set
        /// to True the N6030A will ignore the readings of the ambient temperature
        /// sensor; the N6030A will not shut down if the temperature gets too high.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool AmbientTemperatureShutdown
        {
            // Setting true switches the protective shutdown off for this sensor. The name
            // describes the override, not whether a shutdown happened.
            get;
            set;
        }

        /// <summary>
        /// Get and set the VIRTEX temperature shutdown override.  When the override is set
        /// to True the N6030A will ignore the readings of the VIRTEX temperature
        /// sensor; the N6030A will not shut down if the temperature gets too high.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool VirtexTemperatureShutdown
        {
            // Same polarity as AmbientTemperatureShutdown: true disables the shutdown.
            get;
            set;
        }

        /// <summary>
        /// Get and set the QUIETUS temperature shutdown override.  When the override is set
        /// to True the N6030A will ignore the readings of the QUIETUS temperature
        /// sensor; the N6030A will not shut down if the temperature gets too high.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool QuietusTemperatureShutdown
        {
            // Same polarity as AmbientTemperatureShutdown: true disables the shutdown.
            get;
            set;
        }

        /// <summary>
        /// Write the QUIETUS power shutdown. When the average RMS current in the
        /// QUIETUS power rail for a given channel exceeds a certain point
        /// the N6030A will shutdown the QUIETUS power rail to prevent damage
        /// to the instrument.  Setting the power shutdown to True will
        /// "clear" the fault for the given channel.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void QuietusPowerShutdown(int whichChannel, bool shutdown);

        /// <summary>
        /// Read the QUIETUS power shutdown. When the average RMS current in the
        /// QUIETUS power rail for a given channel exceeds a certain point
        /// the N6030A will shutdown the QUIETUS power rail to prevent damage
        /// to the instrument.  The value read back indicates whether the fault condition
        /// has been "cleared."  If the value read back is False the fault condition
        /// has been cleared.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool QuietusPowerShutdown(int whichChannel);

        /// <summary>
        /// Set or clear a reset of the U2 FPGA.  If the U2 is currently Active and N6030A state-resets are enabled,
        /// then the N6030A will go into and remain in a state reset until this property is cleared.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030A*/ abstract bool U2Reset
        {
            get;
            set;
        }

        /// <summary>
        /// Read the U1 FPGA configuration register revision.  This register reports the revision associated
        /// with the U1 image.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract uint U1Revision
        {
            get;
        }

        /// <summary>
        /// Write Trigger Routing.   Selects the inputs/outputs that the N6030A trigger source
        /// hardware shall use.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void TriggerRouting(int whichInputs, bool routeToAdc);

        /// <summary>
        /// Read Trigger Routing.   Read the inputs/outputs that the N6030A trigger source
        /// hardware shall use.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool TriggerRouting(int whichInputs);

        /// <summary>
        /// Write Trigger DAC settings.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void TriggerThreshold(int whichInputs, double Dac);

        /// <summary>
        /// Read Trigger DAC settings.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double TriggerThreshold(int whichInputs);

        /// <summary>
        /// Writes the shutdown bit for a particular Quad-ADC chip on a N6030A.  This particular
        /// shutdown bit has the effect of shutting off the differential amplifiers and
        /// PLL on the particular chip specified by WhichAdc.  On a standalone N6030A,
        /// WhichAdc can range between 0 to 1; WhichChannel can range between 1 and 4.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void AdcPowerState(ushort whichAdc, ushort whichChannel, bool shutdown);

        /// <summary>
        /// Reads the shutdown bit for a particular Quad-ADC chip on a N6030A.  This particular
        /// shutdown bit has the effect of shutting off the downstream power doublers
        /// associated with the particular chip and the differential amplifiers
        /// on the particular chip.  See
        /// Agilent_N6030A_set_Analog_AdcPowerState for more details.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool AdcPowerState(ushort whichAdc, ushort whichChannel);

        /// <summary>
        /// Read the N6030A's ADC and convert the reading to the appropriate floating point units.  The ADC arguments
        /// select which particular ADC is to be read from and convolved with its
        /// particular scaling factor.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double ReadAdcChannel(ushort whichAdc, ushort whichChannel, bool raw);

        /// <summary>
        /// Scan the N6030A's ADC and convert all of the readings to their appropriate floating point units.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double[] ScanAdcChannels(ushort whichAdc, bool raw);

        /// <summary>
        /// Sets or gets the status of the N6030A 10 MHz reference input jack.   When enabled the N6030A PLLs
        /// will be slaved to any properly leveled signal on the 10 MHz reference input jack.  If enabled
        /// but the reference input has no signal, the N6030A PLLs will all continue to run at their last-locked
        /// references.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool PxiRefEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A 10 MHz reference input jack.   When enabled the N6030A PLLs
        /// will be slaved to any properly leveled signal on the 10 MHz reference input jack.  If enabled
        /// but the reference input has no signal, the N6030A PLLs will all continue to run at their last-locked
        /// references.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool ExtRefEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A reference output jack.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool RefOutEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A rear panel connector between
        /// models.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool CroEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A rear-panel external Sample Clock input jack.  When this switch
        /// is off the N6030A ADC and DAC sample clocks shall derive their frequency based
        /// on the currently-loaded configuration program.  If switch is on, then the DAC
        /// and ADC sample clocks shall lock to the rear-panel Sample Clock Ref input.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool ExtSampleClockEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A rear-panel external Sequence Clock input jack.  This clock jack
        /// can be routed as a source of the Quietus sequencer clock.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool ExtSeqClockEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A rear-panel Sync Clock input jack.   The N6030A will forward this signal
        /// to the Sync Clock out jack.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool SyncClockPassthru
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the status of the N6030A sample clock divider.   This divider can be used to
        /// nominally divide the sample clock by a factor of 2.   As the precise sample clock
        /// frequency is a function of the configuration program, that sample clock
        /// rate divided by 2 will not be an integral ratio of the instrument reference clock.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool SampleClockDividerEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the source reference clock for the N6030A Quietus Synthesizer FPGA.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract ushort QuietusRefClockSelect
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the divisor to the configured sample clock rate for the N6030A Quietus
        /// Synthesizer FPGA.   This register forms the right half of the complete DAC
        /// divisor issued to the U2 Quietus FPGA.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract ushort SampleClockDivisor
        {
            get;
            set;
        }

        /// <summary>
        /// Writes the per-channel reset to the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.  Once the reset is applied
        /// to a chip, the DACs themselves will hold them in a reset state until used
        /// to drive a signal.  Going in and out of reset will invalidate the FIR filter
        /// of the given channel.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void QuadDacReset(int Channel, bool Active);

        /// <summary>
        /// Reads the per-channel reset of the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.  Once the reset is applied
        /// to a chip, the DACs themselves will hold them in a reset state until used
        /// to drive a signal.  Going in and out of reset will invalidate the FIR filter
        /// of the given channel.
        ///</summary>
        public /*See N6030ASession*/ abstract bool QuadDacReset(int Channel);

        /// <summary>
        /// Writes the input filter bypass control to the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.  When the filter is added, it will first be
        /// flushed to avoid returning any stale data present within the filter itself.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void FilterInput(int Channel, bool Enable);

        /// <summary>
        /// Reads the input filter bypass control of the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool FilterInput(int Channel);

        /// <summary>
        /// Writes the output filter bypass control to the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.  When the filter is added, it will first be
        /// flushed to avoid returning any stale data present within the filter itself.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void FilterOutput(int Channel, bool Enable);

        /// <summary>
        /// Reads the output filter bypass control of the WhichChannel'th Quad-DAC chip on a given N6030A.
        /// The WhichChannel argument may range between 1 and 4.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool FilterOutput(int Channel);


        /// <summary>
        /// Program the 'single-ended' control for a given channel of the N6030A's DAC.  Sets or resets the bit
        /// in the internal register NARROW REG that controls both the PDA_SSET and NDA_SSET lines of
        /// the MAX-19693 devices.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void SingleEnded(int Channel, bool Enable);

        /// <summary>
        /// Read the 'single-ended' control for a given channel of the N6030A's DAC.  Gets the value of the bit
        /// in the internal register NARROW REG that controls both the PDA_SSET and NDA_SSET lines of
        /// the MAX-19693 devices.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool SingleEnded(int Channel);

        /// <summary>
        /// Write the bias current for the 8 amplifiers attached to the + outputs of the N6030A DAC. Sets the PDA_VOFF value
        /// in the internal register PDA_VOFF_REG register.  The scale of the Dac value is 0-4095.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void PlusOutputBias(int Channel, double Dac);

        /// <summary>
        /// Read the bias current for the 8 amplifiers attached to the + outputs of the N6030A DAC. Sets the PDA_VOFF value
        /// in the internal register PDA_VOFF_REG register.  The scale of the Dac value is 0-4095.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double PlusOutputBias(int Channel);

        /// <summary>
        /// Write the bias current for the 8 amplifiers attached to the - outputs of the N6030A DAC. Sets the NDA_VOFF value
        /// in the internal register NDA_VOFF_REG register.  The scale of the Dac value is 0-4095.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void MinusOutputBias(int Channel, double Dac);

        /// <summary>
        /// Sets the + output bias current of the N6030A DAC. Gets the PDA_VOFF value
        /// in the internal register PDA_VOFF_REG register.  The output voltage will be expressed on the scale
        /// of 0-4095.  Call N6030A_LynxTr_get_Analog_AmpsCurrents to get the actual current value.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double MinusOutputBias(int Channel);

        /// <summary>
        /// Write the narrow-bandwidth enable (refer to the MAX-19693 datasheet for particulars on how
        /// to use this switch).  Writes the NARROW_BW bit in the internal status register BANDWIDTH_REG.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void NarrowBandwidth(int Channel, bool Enable);

        /// <summary>
        /// Read the narrow-bandwidth enable (refer to the MAX-19693 datasheet for particulars on how
        /// to use this switch).  Reads the NARROW_BW bit in the internal status register BANDWIDTH_REG.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool NarrowBandwidth(int Channel);

        /// <summary>
        /// Write the 'single-ended amp' control for a given channel of the N6030A's DAC.  Sets or resets the bit
        /// in the internal register BANDWIDTH_REG that controls both the PDA_SA and NDA_SA lines of
        /// the MAX-19693 devices.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void SingleEndedAmp(int Channel, bool Enable);

        /// <summary>
        /// Read the 'single-ended amp' control for a given channel of the N6030A's DAC.  Gets the bit
        /// in the internal register BANDWIDTH_REG that controls both the PDA_SA and NDA_SA lines of
        /// the MAX-19693 devices.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool SingleEndedAmp(int Channel);

        /// <summary>
        /// Write the VREF control.  This control selects which current DAC is used to drive the
        /// bias currents for the + and - outputs of the Q-DAC amplifiers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void Vref(int Channel, double Dac);

        /// <summary>
        /// Read the VREF control.   This control selects which current DAC is used to drive the
        /// bias currents for the + and - outputs of the Q-DAC amplifiers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double Vref(int Channel);

        /// <summary>
        /// Write the 'single-ended offset' control for a given channel of the N6030A's DAC.  This
        /// control sets the output offset for the - DAC side when in single-ended
        /// mode.  Writes the value in the DAC register NDAOFF_REG.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void SingleEndedOffset(int Channel, double Dac);

        /// <summary>
        /// Read the 'single-ended offset' control for a given channel of the N6030A's DAC.  This
        /// control sets the output offset for the - DAC side when in single-ended
        /// mode.  Reads the value in the DAC register NDAOFF_REG.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double SingleEndedOffset(int Channel);

        /// <summary>
        /// Asynchronously Read Flash Data From the N6030A.   The caller must pass in an offset within the N6030A
        /// flash memory.   This routine shall read the contents of the flash and place them
        /// into a user-provided byte buffer.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginReadFlash(uint flashOffsetInBytes, uint numBytesToRead,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]byte[] bytes, uint offset, object asyncState);

        /// <summary>
        /// Asynchronously start writing data to the N6030A's Flash memory.   The caller must pass
        /// in an offset within the N6030A's flash memory, the number of bytes and a
        /// binary buffer.   The mode parameter controls whether to erase a particular sector
        /// before reprogramming.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginWriteFlash(uint flashOffsetInBytes, uint numBytesToWrite,
                                                    byte[] bytes, uint offset, object asyncState);

        /// <summary>
        /// End an asynchronous operation started with BeginReadFlash.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void EndReadFlash(System.IAsyncResult asyncResult);

        /// <summary>
        /// End an asynchronous operation started with BeginWriteFlash.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void EndWriteFlash(System.IAsyncResult asyncResult);

        /// <summary>
        /// Get the progress of an asynchronous read operation.  The values range from 0.0 to 1.0.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double GetReadFlashProgress(System.IAsyncResult asyncResult);

        /// <summary>
        /// Get the progress of an asynchronous write operation.  The values range from 0.0 to 1.0.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract double GetWriteFlashProgress(System.IAsyncResult asyncResult);

        /// <summary>
        /// True if the instrument is in failsafe mode
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract bool Failsafe
        {
            get;
        }

        /// <summary>
        /// Contains the scratch variable for testing purposes on the N6030A's 32-bit PCI register bus.
        /// Call this method to write a 32bit value to the register bus and call it again with
        /// the same argument to read back the value.   The register is read-modify-write.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract uint TestRegister
        {
            get;
            set;
        }

        /// <summary>
        /// Write to a software register. The N6030A's U2 FPGA contains several 32-bit registers
        /// which may be written to by the host PC for uses defined by the configuration
        /// program associated with each individual N6030A instrument.    The results and
        /// side effects of writing a particular controls are defined in the documentation
        /// associated with the configuration program for that N6030A.   The user may supply
        /// a different N6030A configuration program at their discretion.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void SoftwareRegister(int WhichOne, uint Value);

        /// <summary>
        /// Read from a software register. The N6030A's U2 FPGA contains several 32-bit registers
        /// which may be written to by the host PC for uses defined by the configuration
        /// program associated with each individual N6030A instrument.    The results and
        /// side effects of writing a particular controls are defined in the documentation
        /// associated with the configuration program for that N6030A.   The user may supply
        /// a different N6030A configuration program at their discretion.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract uint SoftwareRegister(int WhichOne);

        /// <summary>
        /// Configure the N6030A's U2 Virtex FPGA with a given configuration image in the format produced by
        /// the N6030A's FlashToU2 utility.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void ConfigureU2(byte[] bytes);

        /// <summary>
        /// Begin an asynchronous read from one of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginReadU2Register(ushort address, object asyncState);

        /// <summary>
        /// Begin an asynchronous write to one of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginWriteU2Register(ushort address, uint value, object asyncState);

        /// <summary>
        /// End an asynchronous read of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract uint EndReadU2Register(System.IAsyncResult asyncResult);

        /// <summary>
        /// End an asynchronous write of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void EndWriteU2Register(System.IAsyncResult asyncResult);

        /// <summary>
        /// Cancel an asynchronous read of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void CancelReadU2Register(System.IAsyncResult asyncResult);

        /// <summary>
        /// Cancel an asynchronous write of the N6030A's memory mapped registers.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void CancelWriteU2Register(System.IAsyncResult asyncResult);

        /// <summary>
        /// Allocate a buffer for use in synchronous and asynchronous data streaming
        /// to and from the N6030A.  Buffers allocated in this fashion are
        /// locked and pinned into memory.
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract InternalStreamingBuffer AllocStreamingBuffer(int lengthInBytes);

        /// <summary>
        /// Begin an asynchronous data stream from an N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginStreamFromU2(
            [System.Runtime.InteropServices.In,
             System.Runtime.InteropServices.Out]InternalStreamingBuffer buffer,
             int offset, int count, object asyncState);

        /// <summary>
        /// Begin an asynchronous data stream to the N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract System.IAsyncResult BeginStreamToU2(InternalStreamingBuffer buffer,
            int offset, int count, object asyncState);

        /// <summary>
        /// End an asynchronous data stream from the N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void EndStreamFromU2(System.IAsyncResult asyncResult);

        /// <summary>
        /// End an asynchronous data stream to the N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void EndStreamToU2(System.IAsyncResult asyncResult);

        /// <summary>
        /// Cancel an asynchronous data stream from the N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void CancelStreamFromU2(System.IAsyncResult asyncResult);

        /// <summary>
        /// Cancel an asynchronous data stream to the N6030A
        /// @since 1.0.0.0
        /// </summary>
        public /*See N6030ASession*/ abstract void CancelStreamToU2(System.IAsyncResult asyncResult);


        /// <summary>
        /// Convert an externally-provided byte eight-bit array into
        /// an internally-typed streaming buffer.
        /// @since 1.0.0.0.
        /// </summary>
        public /*See N6030ASession*/ virtual InternalStreamingBuffer AllocStreamingBuffer(byte[] preExistingBuffer, int length)
        {
            // The base implementation always returns null, and only an overriding session type
            // supplies a buffer, so callers must check for null.
            return null;
        }


        /// <summary>
        /// Read/Set the SPI timeout value in milliseconds.  The value should range
        /// from 1 to 65535.  The SPI timeout controls how long the host PC driver will
        /// wait for the N6030A to complete a given SPI command.   The SPI timeout should
        /// be set at or around the maximum time it would take to program the flash memory
        /// with all the possible firmware images the N6030A might need.   After this timeout
        /// fires the driver shall refuse to issue any further SPI commands and expects
        /// to receive a reset.
        /// @since 1.0.4.0
        /// </summary>
        public /*See N6030ASession*/ virtual int SpiTimeout
        {
            get
            {
                // The base reports 0, which is outside the documented 1 to 65535 range, whenever a
                // session type does not override this.
                return 0;
            }
            // The base setter ignores the value.
            set
            {
            }
        }

        /// <summary>
        /// Read/Set the U2 timeout value in milliseconds.  The value should range
        /// from 1 to 65535.   The U2 timeout controls how long the host PC driver will
        /// wait for the N6030A to complete a given register, streaming or idle interrupt action.
        /// The U2 timeout should be set at or around the maximum time it would take
        /// the sequenced behind the operation to play out and complete.   The U2 timeout
        /// applies to any outstanding AsyncOperation set on the driver via either BeginReadU2Register,
        /// BeginWriteU2Register, BeginStreamToU2, BeginStreamFromU2 or BeginWaitForU2Interrupt.  After
        /// this timeout fires the driver shall refuse to communicate with the U2 FPGA in any way and expects
        /// to receive a reset.
        /// @since 1.0.4.0
        /// </summary>
        public /*See N6030ASession*/ virtual int U2Timeout
        {
            get
            {
                // The base reports 0, which is outside the documented 1 to 65535 range, whenever a
                // session type does not override this.
                return 0;
            }
            // The base setter ignores the value.
            set
            {
            }
        }

        /// <summary>
        /// Check whether an SPI timeout fired and caused us to be in a failed state.
        /// @since 1.0.4.0
        /// </summary>
        public /*See N6030ASession*/ virtual bool SpiFailed
        {
            get
            {
                // The base never reports a failure; only an overriding session type can.
                return false;
            }
        }
    }
}
