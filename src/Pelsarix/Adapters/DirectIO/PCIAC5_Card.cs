using System;

namespace Pelsarix.Adapters.DirectIO
{
    /// <summary>
    /// Handles core-level communication with a physical PCIAC5 card.
    /// </summary>
    public class PCIAC5_Card
    {
        /// <summary>
        /// Bits 0-23 carry the 24 points, and bits 24-31 are cleared. For example, 0xC1000005 &amp;
        /// 0x00FFFFFF gives 0x00000005. This mask removes the LED bits before point data leaves the
        /// class.
        /// </summary>
        internal const uint PCIAC5LedClearMask = 0x00FFFFFF;
        /// <summary>
        /// Bit 31 is the Read LED bit. FlashLED ORs it into the first of its two writes.
        /// </summary>
        public const uint PCIAC5LedReadOnMask = 0x80000000;
        /// <summary>
        /// Bit 30 is the Write LED bit. FlashLED ORs it into the first of its two writes.
        /// </summary>
        public const uint PCIAC5LedWriteOnMask = 0x40000000;
        /// <summary>
        /// Bits 30 and 31 together. Setting both bits is what this class means by "both LEDs off".
        /// Clearing both bits is the AllOn value below.
        /// </summary>
        public const uint PCIAC5LedAllOffMask = 0xC0000000;
        /// <summary>
        /// Both LED bits clear. Because the LED bits are set to mean off, zero means both LEDs on.
        /// </summary>
        public const uint PCIAC5LedAllOnMask = 0x00000000;

        /// <summary>
        /// Enumeration listing one of the two banks of points on the PCIAC5 card.
        /// </summary>
        public enum eBusNumber
        {
            /// <summary>
            /// The bank number is passed through to the device as a uint, so the enum values must
            /// stay 0 and 1.
            /// </summary>
            PCIAC5Bus0 = 0,                // First bank of 24 tri-state points (0-23) and LEDs
            PCIAC5Bus1 = 1                 // Second bank of 24 tri-state points (32-55) and (64-87)
        }

        #region Properties

        /// <summary>
        /// This property is maintained for backwards compatibility,
        /// but is no longer used by the PCI-AC5Adapter or its Card objects.
        /// </summary>
        public uint bus { get { return 0; } }

        /// <summary>
        /// This property is maintained for backwards compatibility,
        /// but is no longer used by the PCI-AC5Adapter or its Card objects.
        /// </summary>
        public uint slot { get { return 0; } }

        /// <summary>
        /// This property is maintained for backwards compatibility,
        /// but is no longer used by the PCI-AC5Adapter or its Card objects.
        /// </summary>
        public uint function { get { return 0; } }

        /// <summary>
        /// Gets the last error message.
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public string lastError {get;}
        /// 	</code>
        /// 	<para>lastError returns a string that explains the most recent error or an empty string (i.e. no error) if the most recent operation was successful.</para>
        /// </remarks>
        public string lastError { get { return this._LastErrorMessage; } internal set { this._LastErrorMessage = value; this.LogInformation(value); } }

        #endregion Properties

        #region Public members
        /// <summary>
        /// releaseCard HANDLES RELEASING A PCIAC5 ADAPTER.
        /// </summary>
        /// <remarks>
        ///   <para>The releaseCard method releases a PCIAC5 adapter from within the adapter class, and releases all system resources, including memory and interrupts, associated with the card.</para>
        /// 	<para>Other methods in the PCIAC5 adapter class call the releaseCard method where appropriate, so you will not typically need to call this method directly.</para>
        /// </remarks>
        /// <returns>
        ///   <para>True on success, false on an error.</para>
        /// </returns>
        public bool ReleaseCard()
        {
            // The method returns true whether or not the device closed cleanly, because Close
            // reports no status here.
            this.m_Device.Close();
            return true;
        }

        /// <summary>
        /// readConfig HANDLES 32-BIT READING OF CONFIGURATION REGISTER
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void readConfig(byte BusNumber, out UInt32 u32ConfigData)
        /// 	</code>
        /// 	<para>The readConfig method reads the configuration of the card as 32 bits. With this method, each of the
        ///     remote PCI-AC5 card's Mode switches will correspond to a bit (0-23) in a 32-bit word.</para>
        /// 	<para>When in debug mode, readConfig also flashes the Read LED.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32ConfigData">
        /// 	A 32-bit piece of memory for the card configuration
        /// </param>
        public bool ReadConfig(PCIAC5_Card.eBusNumber BusNumber, ref uint u32ConfigData)
        {
            // This stays false when the card is not initialized, so callers get false without any
            // hardware access.
            bool retVal = false;

            // Make sure only one thread at a time can run the calling method for a card,
            // and release the mutex lock before returning.
            _SyncMutex.WaitOne();

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Debug-mode results are only logged here and never change the return value.
                uint uiOperationStatus;

                // The Bus Number parameter value could be any uint32. In this case, it can only be 0 or 1.
                // This mimimizes the risk of a buffer overflow.
                // The PCIAC5 driver will handle any invalid BusNumber values properly.
                uint BusNum = Math.Min((uint)BusNumber, 1);
                // This holds the raw configuration word. In debug mode it is later reused to hold
                // the data register contents.
                uint u32UnsignedConfig;

                // get I/O configuration
                this.m_Device.ReadConfiguration(BusNum,out u32UnsignedConfig);

                // The whole 32-bit word is returned, including bits 24-31, without masking.
                u32ConfigData = u32UnsignedConfig;

                // if we are in debug mode
                if (this._InDebugMode)
                {

                    // get data register contents
                    uiOperationStatus = this.ReadFromDataRegister(BusNumber, ref u32UnsignedConfig);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // attempt to flash the read LED
                        uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedReadOnMask, u32UnsignedConfig);

                        // if the LED could not be flashed
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // A failed flash is only recorded; the method still returns true
                            // below.
                            this.lastError = string.Format("ReadConfig: Could not flash Debug LED: {0}", uiOperationStatus);
                        }
                    }
                    // if there is a problem getting the data register contents
                    else
                    {
                        // A failed data register read in debug mode is only recorded; the
                        // configuration value was already delivered.
                        this.lastError = string.Format("ReadConfig: Could not read from Data register: {0}", uiOperationStatus);
                    }
                }

                // return success even if there is a problem with the debug LEDs
                retVal = true;
            }
            // if the class object was not initialized
            else
            {
                // The out value is left untouched on this path.
                this.lastError = "ReadConfig: Card object has not been initialized";
            }

            // relase the mutex before exiting the method
            _SyncMutex.ReleaseMutex();

            // The mutex has already been released on every path that reaches this return.
            return retVal;
        }

        /// <summary>
        /// readConfig HANDLES 24-BIT READING OF CONFIGURATION REGISTER
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void readConfig(byte BusNumber, byte[] baryConfigData)
        /// 	</code>
        /// 	<para>The readConfig method reads the configuration of the card as 24 bits. With this method, each of the
        ///     remote PCI-AC5 card's Mode switches will correspond to a bit (0-23) in an array of booleans.</para>
        /// 	<para>When in debug mode, readConfig also flashes the Read LED.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryConfigData">
        /// 	An array of 24 bits for the card configuration
        /// </param>
        /// <returns>
        ///   True on success, false on an error.
        /// </returns>
        public bool ReadConfig(PCIAC5_Card.eBusNumber BusNumber, ref bool[] baryConfigData)
        {
            // This stays false for an uninitialized card or an array shorter than 24 elements.
            bool retVal = false;

            // Make sure only one thread at a time can run the calling method for a card,
            // and release the mutex lock before returning.
            _SyncMutex.WaitOne();

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Only used in debug mode, for the read-and-flash sequence.
                uint uiOperationStatus;
                // Starts at 0 so the variable is definitely assigned before the out call.
                uint u32UnsignedConfig = 0;

                // if the length of the array parameter is insufficient 
                // (this will be the highest-precendece check because validity of the adapter number
                // does not affect it)
                if (baryConfigData.Length >= 24)
                {
                    // The Bit Number parameter can be any uint32. Because the PCI-AC5 driver only returns 32 bits of
                    // configuration data, 24 of which are used by the PCI-AC5, there is no risk of a buffer overflow.
                    // The PCI-AC5 driver will handle any invalid BusNumber values properly.
                    uint BusNum = (uint)Math.Min((int)BusNumber, 1);


                    // get I/O configuration
                    this.m_Device.ReadConfiguration(BusNum, out u32UnsignedConfig);

                    // convert the first 24 elements of the array
                    for (int i = 0; i < 24; i++)
                    {
                        // Bit i maps to element i, and a set bit means true. For example, config
                        // 0x00000005 gives elements 0 and 2 true and the rest false.
                        baryConfigData[i] = ((u32UnsignedConfig & (0x1 << i)) == 0 ? false : true);
                    }

                    // Arrays of 25 to 31 elements also receive bits 24 up to Length-1. Arrays of
                    // 32 or more receive only bits 0-23, and their later elements are left as they
                    // were.
                    if (baryConfigData.Length > 24 && baryConfigData.Length < 32)
                    {
                        for (int i = 24; i < baryConfigData.Length; i++)
                        {
                            // Here i is at most 30, so 0x1 << i stays a positive int.
                            baryConfigData[i] = ((u32UnsignedConfig & (0x1 << i)) == 0 ? false : true);
                        }
                    }
                    // if we are in debug mode
                    if (this._InDebugMode)
                    {
                        // get data register contents
                        uiOperationStatus = this.ReadFromDataRegister(BusNumber, ref u32UnsignedConfig);

                        // if the data was retrieved without errors
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // attempt to flash the read LED
                            uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedReadOnMask, u32UnsignedConfig);

                            // if the LED could not be flashed
                            if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // A flash failure is only recorded; the configuration array is
                                // already filled.
                                this.lastError = string.Format("ReadConfig: Could not flash Debug LED: {0}", uiOperationStatus);
                            }
                        }
                        // if there is a problem getting the data register contents
                        else
                        {
                            // A failed data register read is only recorded; the array is already
                            // filled.
                            this.lastError = string.Format("ReadConfig: Could not read from Data register: {0}", uiOperationStatus);
                        }
                    }

                    // return success even if there is a problem with the debug LEDs
                    retVal = true;
                }
                // if the array parameter does not contain enough elements...
                else
                {
                    // The array is not modified when it has fewer than 24 elements.
                    this.lastError = "ReadConfig: The array parameter must have at least 24 elements";
                }
            }
            // if the class object was not initialized
            else
            {
                // The array is not modified when the card is not initialized.
                this.lastError = "ReadConfig: Card object has not been initialized";
            }

            // relase the mutex before exiting the method
            _SyncMutex.ReleaseMutex();
            // The mutex was taken before the length check and released on every path, including
            // the short-array path.
            return retVal;
        }

        /// <summary>
        /// writeConfig WRITES 32-BIT CONFIGURATION REGISTER
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void writeConfig(byte BusNumber, UInt32 u32ConfigData)
        ///     </code>
        /// 	<para>The writeconfig method writes the configuration of the card a 32-bit word to the card. With this method, 
        ///     each of the remote PCI-AC5 card's Mode switches will correspond to a bit (0-23) in the 32-bit word.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, both the Read LED and the Write LED are flashed ON and then
        ///     flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32ConfigData">
        /// A 32-bit configuration value.
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WriteConfig(PCIAC5_Card.eBusNumber BusNumber, uint u32ConfigData)
        {
            // This stays false only when the card is not initialized; after the configuration
            // write it is always true.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Turn both LEDs off.
                u32ConfigData = u32ConfigData | PCIAC5_Card.PCIAC5LedAllOffMask;

                // Make sure only one thread at a time can run the calling method for a card,
                // and release the mutex lock before returning.
                _SyncMutex.WaitOne();

                // The Bit Number parameter can be any uint32. Because the PCI-AC5 driver only returns 32 bits of
                // configuration data, 24 of which are used by the PCI-AC5, there is no risk of a buffer overflow.
                // The PCI-AC5 driver will handle any invalid BusNumber values properly.
                this.m_Device.WriteConfiguration((uint)BusNumber, u32ConfigData);

                // The LEDs are only flashed in debug mode.
                if (this._InDebugMode)
                {
                    // get data register contents
                    uint uiOperationStatus;
                    uint u32UnsignedData = 0;
                    uiOperationStatus = this.ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // attempt to flash the write LED
                        uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32UnsignedData);

                        // if the LED could not be flashed
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Only recorded; the configuration was already written.
                            this.lastError = string.Format("WriteConfig: Could not flash Debug LED: {0}", uiOperationStatus);
                        }
                    }
                    // if there is a problem getting the data register contents
                    else
                    {
                        // Only recorded; the configuration was already written.
                        this.lastError = string.Format("WriteConfig: Could not read from Data register: {0}", uiOperationStatus);
                    }
                }

                // return success even if there is a problem with the debug LEDs
                retVal = true;

                // relase the mutex before exiting the method
                _SyncMutex.ReleaseMutex();
            }
            // if the class object was not initialized
            else
            {
                // Nothing is written to the card on this path.
                this.lastError = "WriteConfig: Card object has not been initialized";
            }

            // The mutex is taken and released only inside the initialized branch.
            return retVal;
        }

        /// <summary>
        /// writeConfig WRITES 24-BIT CONFIGURATION REGISTER
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void writeConfig(byte BusNumber, byte[][] baryConfigData)
        ///     </code>
        /// 	<para>The writeconfig method writes the configuration of the card a boolean array to the card. With this method, 
        ///     each of the remote PCI-AC5 card's Mode switches will correspond to a bit (0-23) in the array of booleans.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, both the Read LED and the Write LED are flashed ON and then
        ///     flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryConfigData">
        /// An array of 24 booleans for the card configuration.
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WriteConfig(PCIAC5_Card.eBusNumber BusNumber, bool[] baryConfigData)
        {
            // This stays false for an uninitialized card or an array shorter than 24 elements.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // This word is built from the array below and then reused for the debug-mode
                // read-back.
                uint u32UnsignedConfig = 0;


                // if the length of the array parameter is insufficient 
                // (this will be the highest-precendece check because validity of the adapter number
                // does not affect it)
                if (baryConfigData.Length >= 24)
                {
                    // Starting from the LED bits (0xC0000000) means every configuration written
                    // from an array has bits 30 and 31 set.
                    u32UnsignedConfig = PCIAC5_Card.PCIAC5LedAllOffMask;
                    // Only elements 0-23 are used; any extra elements are ignored.
                    for (int i = 0; i < 24; i++)
                    {
                        // A true element sets its bit. For example, elements 0 and 3 true give
                        // 0xC0000009.
                        if (baryConfigData[i])
                        {
                            // i never exceeds 23, so the shift stays inside the low 24 bits.
                            u32UnsignedConfig |= (uint)(0x1 << i);
                        }
                    }

                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // The Bit Number parameter can be any uint32. Because the only the least significant 24 bits of
                    // the parameter (our u32UnsignedConfig) are sent to the PCI-AC5 Card, there is no risk of a buffer overflow.
                    // The PCI-AC5 driver will handle any invalid BusNumber values properly.
                    this.m_Device.WriteConfiguration((uint)BusNumber, u32UnsignedConfig);

                    // The non-debug path writes the configuration only and makes no further LED
                    // write.
                    if (this._InDebugMode)
                    {
                        // For debug mode, we need to get the data register contents, so the flash keeps the points as they are.
                        // The returned u32 size is the same size as our command u32 size (32 bits).
                        // We only use the lowest 24 bits of the returned u32.
                        // Also, the board echoes the Configuration information when we actually read the state of the card.
                        this.ReadFromDataRegister(BusNumber, ref u32UnsignedConfig);

                        // The status is not checked here, so a flash failure never changes the
                        // return value of this overload.
                        FlashLED(BusNumber, PCIAC5LedWriteOnMask, u32UnsignedConfig);
                    }


                    // return success
                    retVal = true;

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if the array parameter does not contain enough elements...
                else
                {
                    // Nothing is written and the mutex is never taken on this path.
                    this.lastError = "WriteConfig: The array parameter must have at least 24 elements";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is written and the mutex is never taken on this path.
                this.lastError = "WriteConfig: Card object has not been initialized";
            }

            // Returns true whenever the configuration write call was reached.
            return retVal;
        }

        /// <summary>
        /// READPOINTS HANDLES 32-BIT READING OF DATA REGISTER (Obsolete)
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void readPoints(byte BusNumber, out UInt32 u32PointData)
        /// 		public uint readPoints(byte BusNumber)
        /// 	</code>
        /// 	<para>The readPoints method has been made obsolete. 
        ///     Use the Read method of the PCIAC5Points class (on the PCIAC5Points object) instead.</para>
        /// 	<para>The readPoints method reads the states of all points as 32 bits. It should only be used on 
        ///     I/O points that are configured as outputs. Of the 32 bits returned, only the bits corresponding to the
        ///     output points in the card's configuration are valid.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32PointData">
        /// A 32-bit piece of memory for the point states
        /// </param>
        public bool ReadPoints(PCIAC5_Card.eBusNumber BusNumber, ref uint u32PointData)
        {
            // This stays false unless both the read and, in debug mode, the flash succeed.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Shared between the read result and the flash result; the final check below looks
                // at whichever ran last.
                uint uiOperationStatus;
                // Receives the logical data word: the raw device state already inverted by
                // ReadFromDataRegister.
                uint u32UnsignedData = 0;


                // Make sure only one thread at a time can run the calling method for a card,
                // and release the mutex lock before returning.
                _SyncMutex.WaitOne();

                // get data register contents
                uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                // if the data was retrieved without errors
                if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                {
                    // The LED bits and bits 24-29 are removed. For example, 0xC0000012 becomes
                    // 0x00000012.
                    u32PointData = u32UnsignedData & PCIAC5_Card.PCIAC5LedClearMask;

                    // if we are in debug mode
                    if (this._InDebugMode)
                    {
                        // attempt to flash the read LED
                        uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedReadOnMask, u32UnsignedData);

                        // if the LED could not be flashed
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Unlike ReadConfig, a flash failure here makes the method return
                            // false, even though u32PointData was already set.
                            this.lastError = string.Format("ReadPoints: Could not flash Debug LED: {0}", uiOperationStatus);
                        }
                    }

                    // In non-debug mode this tests the read status again. In debug mode it tests
                    // the flash status.
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // True only when every hardware step in this call reported success.
                        retVal = true;
                    }
                }
                // if there is a problem getting the data register contents
                else
                {
                    // u32PointData is left unchanged when the read fails.
                    this.lastError = string.Format("ReadPoints: Could not read from Data register: {0}", uiOperationStatus);
                }


                // relase the mutex before exiting the method
                _SyncMutex.ReleaseMutex();
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read and the mutex is never taken on this path.
                this.lastError = "ReadPoints: Card object has not been initialized";
            }

            // The mutex has been released on every path that took it.
            return retVal;
        }

        /// <summary>
        /// READPOINTS HANDLES 24-BIT READING OF DATA REGISTER (Obsolete)
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void readPoints(byte BusNumber, byte[][] baryPointData)
        /// 	</code>
        /// 	<para>The readPoints method has been made obsolete. 
        ///     Use the Read method of the PCIAC5Points class (on the PCIAC5Points object) instead.</para>
        /// 	<para>The readPoints method reads the states of all points as 24 bits. It should only be used on 
        ///     I/O points that are configured as outputs. Of the 24 bits returned, only the bits corresponding to the
        ///     output points in the card's configuration are valid.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryPointData">
        /// A 24-bit array for the point states
        /// </param>
        public bool ReadPoints(PCIAC5_Card.eBusNumber BusNumber, ref bool[] baryPointData)
        {
            // This stays false for an uninitialized card, a short array, or a failed read or
            // flash.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds whichever status was produced last: the read, or the debug flash.
                uint uiOperationStatus;
                // Receives the inverted device word from ReadFromDataRegister.
                uint u32UnsignedData = 0;

                // if the length of the array parameter is insufficient 
                // (this will be the highest-precendece check because validity of the adapter number
                // does not affect it)
                if (baryPointData.Length >= 24)
                {
                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // get data register contents
                    uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // Only elements 0-23 are written. Longer arrays keep their extra elements
                        // unchanged.
                        for (int i = 0; i < 24; i++)
                        {
                            // A set logical bit gives true. For example, 0x00000004 makes only
                            // element 2 true.
                            baryPointData[i] = ((u32UnsignedData & (0x1 << i)) == 0 ? false : true);
                        }

                        // if we are in debug mode
                        if (this._InDebugMode)
                        {
                            // attempt to flash the read LED
                            uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedReadOnMask, u32UnsignedData);

                            // if the LED could not be flashed
                            if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // The array is already filled, but the method will return false.
                                this.lastError = string.Format("ReadPoints: Could not flash Debug LED: {0}", uiOperationStatus);
                            }
                        }

                        // Success requires the read to succeed and, in debug mode, the flash as
                        // well.
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Set only after the array has been filled.
                            retVal = true;
                        }
                    }
                    // if there is a problem getting the data register contents
                    else
                    {
                        // The array is left unchanged when the read fails.
                        this.lastError = string.Format("ReadPoints: Could not read from Data register: {0}", uiOperationStatus);
                    }

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if the array parameter does not contain enough elements...
                else
                {
                    // Checked before the mutex is taken, so nothing needs to be released here.
                    this.lastError = "ReadPoints: The array parameter must have at least 24 elements";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read on this path.
                this.lastError = "ReadPoints: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// WRITEPOINTS HANDLES 32-BIT WRITE TO DATA REGISTER (Obsolete)
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void writePoints(byte BusNumber, UInt32 u32PointData)
        /// 	</code>
        /// 	<para>The writePoints method has been made obsolete. 
        ///     Use the Write method of the PCIAC5Points class (on the PCIAC5Points object) instead.</para>
        /// 	<para>The writePoints method writes the states of all points as a 32 bits. It should only be used on 
        ///     I/O points that are configured as outputs. Of the 32 bits, only the bits corresponding to the
        ///     output points in the card's configuration will be actually be written.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Write LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32PointData">
        /// A 32-bit data value.
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WritePoints(PCIAC5_Card.eBusNumber BusNumber, uint u32PointData)
        {
            // This stays false for an uninitialized card or any failed step.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds the status of the most recent hardware step.
                uint uiOperationStatus;
                // Receives the current logical data word so its LED bits can be carried over.
                uint u32UnsignedData = 0;

                // Make sure only one thread at a time can run the calling method for a card,
                // and release the mutex lock before returning.
                _SyncMutex.WaitOne();

                // get data register contents to maintain LED states if they
                // are in debug mode; otherwise, the LEDs will be set to AllOff
                uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                // if the data was retrieved without errors
                if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                {
                    // The current LED bits (30, 31) are ORed into the caller's word. Caller bits
                    // 0-29 pass through unchanged. For example, caller 0x00000003 with current
                    // 0xC0000000 gives 0xC0000003.
                    u32PointData |= u32UnsignedData & PCIAC5_Card.PCIAC5LedAllOffMask;

                    // if we are in debug mode
                    if (this._InDebugMode)
                    {
                        // flash the write LED
                        uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32PointData);

                        // if the LED could not be flashed
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // In debug mode FlashLED is the only write. It writes the point bits
                            // plus the Write LED, then writes them again with both LED bits
                            // cleared.
                            this.lastError = string.Format("WritePoints: Could not flash Debug LED: {0}", uiOperationStatus);
                        }
                    }
                    // if we are not in debug mode
                    else
                    {
                        // write to data register
                        uiOperationStatus = this.WriteToDataRegister(BusNumber, u32PointData);

                        // if the data register contents could not be written
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Non-debug mode writes the combined word once, with no LED flash.
                            this.lastError = string.Format("WritePoints: Could not write to Data register: {0}", uiOperationStatus);
                        }
                    }

                    // Success means the read succeeded and the single write or the flash also
                    // succeeded.
                    if(uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // Returned only after a write to the card has happened.
                        retVal = true;
                    }
                }
                // if the data register contents could not be retrieved
                else
                {
                    // Nothing is written when the current state cannot be read.
                    this.lastError = string.Format("WritePoints: Could not read from Data register: {0}", uiOperationStatus);
                }

                // relase the mutex before exiting the method
                _SyncMutex.ReleaseMutex();
            }
            // if the class object was not initialized
            else
            {
                // The mutex is never taken on this path.
                this.lastError = "WritePoints: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// WRITEPOINTS HANDLES 32-BIT WRITE TO DATA REGISTER (Obsolete)
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void writePoints(byte BusNumber, byte[][] baryPointData)
        /// 	</code>
        /// 	<para>The writePoints method has been made obsolete. 
        ///     Use the Write method of the PCIAC5Points class (on the PCIAC5Points object) instead.</para>
        /// 	<para>The writePoints method writes the states of all points as a 24 bits. It should only be used on 
        ///     I/O points that are configured as outputs. Of the 24 bits, only the bits corresponding to the
        ///     output points in the card's configuration will actually be written.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Write LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryPointData">
        /// An array of 24 booleans.
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WritePoints(PCIAC5_Card.eBusNumber BusNumber, bool[] baryPointData)
        {
            // This stays false unless the read and the write or flash all succeed.
            bool retVal = false;
            // Starts as a non-success value, so a status is never mistaken for success before a
            // hardware step has set it.
            uint uiOperationStatus = (uint)wdc_err.WD_NO_DEVICE_OBJECT;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Reused: first holds the current word, then the word built from the array.
                uint u32UnsignedData = 0;


                // if the length of the array parameter is insufficient 
                // (this will be the highest-precendece check because validity of the adapter number
                // does not affect it)
                if (baryPointData.Length >= 24)
                {
                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // get data register contents to maintain LED states if they
                    // are in debug mode; otherwise, the LEDs will be set to AllOff
                    uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // initialize to labels for 1 bits
                        u32UnsignedData &= PCIAC5_Card.PCIAC5LedAllOffMask;

                        // OR in the 1 bits for any true elements in the first 24 array elements
                        for (int i = 0; i < 24; i++)
                        {
                            // Elements 0-23 map to bits 0-23. Extra elements are ignored.
                            if (baryPointData[i])
                            {
                                // For example, elements 1 and 2 true with LED bits 0xC0000000 give
                                // 0xC0000006.
                                u32UnsignedData |= (uint)(0x1 << i);
                            }
                        }

                        // if we are in debug mode
                        if (this._InDebugMode)
                        {
                            // flash the write LED
                            uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32UnsignedData);

                            // if the LED could not be flashed
                            if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // The method will return false even though FlashLED may already
                                // have written the points.
                                this.lastError = string.Format("WritePoints: Could not flash Debug LED: {0}", uiOperationStatus);
                            }
                        }
                        // if we are not in debug mode
                        else
                        {
                            // write to data register
                            uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                            // if the data register contents could not be written
                            if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // Only recorded; the return value becomes false below.
                                this.lastError = string.Format("WritePoints: Could not write to Data register: {0}", uiOperationStatus);
                            }
                        }

                        // Covers the read followed by either the flash or the plain write.
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Set only after the points were sent to the card.
                            retVal = true;
                        }

                    }
                    // if the data register contents could not be retrieved
                    else
                    {
                        // Nothing is written when the current state cannot be read.
                        this.lastError = string.Format("WritePoints: Could not read from Data register: {0}", uiOperationStatus);
                    }

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if the array parameter does not contain enough elements...
                else
                {
                    // Checked before the mutex is taken, so the lock is never left held here.
                    this.lastError = "WritePoints: The array parameter must have at least 24 elements";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read or written on this path.
                this.lastError = "WritePoints: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// TURNONPOINT HANDLES SINGLE BIT ENABLING OF OUTPUTS
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void turnOnPoint(byte BusNumber, int i32PointNumber)
        /// 	</code>
        /// 	<para>The turnOnPoint method enables an I/O point. It should only be used on I/O points that are configured as outputs.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Write LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>valid values for BusNumber are 0 and 1. </para>
        /// </param>
        /// <param name="i32PointNumber">
        /// A value from 0 to 23 that represents the index of the output to turn ON. (See the description above
        ///     for information about the default point numbering.)
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool TurnOnPoint(PCIAC5_Card.eBusNumber BusNumber, int i32PointNumber)
        {
            // This stays false for an out-of-range point, a non-output point, or a failed step.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds the status of the last step: the read, then the flash or the write.
                uint uiOperationStatus;
                // First receives the configuration word, then is reset and reused for the data
                // word.
                uint u32UnsignedData = 0;

                // if the point number is within range
                if (i32PointNumber >= 0 && i32PointNumber <= 23)
                {
                    // get configuration data
                    if (this.ReadConfig(BusNumber, ref u32UnsignedData))
                    {
                        // For example, point 5 gives the mask 0x00000020.
                        uint u32PointMask = (uint)0x1 << i32PointNumber;

                        // ensure that the selected point is an output before allowing it to be turned ON.
                        if ((u32PointMask & u32UnsignedData) == 0)
                        {
                            // Only recorded. No read or write of point data happens for a
                            // non-output point.
                            this.lastError = string.Format("TurnOnPoint: Point {0} is not an Output", i32PointNumber);
                        }
                        // if the selected point is an output...
                        else
                        {
                            // Cleared before reuse so configuration bits cannot leak into the data
                            // word.
                            u32UnsignedData = 0;

                            // Make sure only one thread at a time can run the calling method for a card,
                            // and release the mutex lock before returning.
                            _SyncMutex.WaitOne();

                            // get data register contents to maintain LED states and any other
                            // points that may have been OR'd in via other TurnOnPoint calls
                            uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                            // if the data was retrieved without errors
                            if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // overlay the requested point
                                u32UnsignedData |= u32PointMask;

                                // if we are in debug mode
                                if (this._InDebugMode)
                                {
                                    // flash the write LED
                                    uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32UnsignedData);

                                    // if the LED could not be flashed
                                    if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                                    {
                                        // Only recorded; the return value becomes false below.
                                        this.lastError = string.Format("TurnOnPoint: Could not flash Debug LED: {0}", uiOperationStatus);
                                    }
                                }
                                // if we are not in debug mode
                                else
                                {
                                    // write to data register
                                    uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                                    // if the data register contents could not be written
                                    if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                                    {
                                        // Only recorded; the return value becomes false below.
                                        this.lastError = string.Format("TurnOnPoint: Could not write to Data register: {0}", uiOperationStatus);
                                    }
                                }

                                // Success requires the read and the final write or flash to
                                // succeed.
                                if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                                {
                                    // Set only after the point was written.
                                    retVal = true;
                                }
                            }
                            // if the data register contents could not be retrieved
                            else
                            {
                                // Nothing is written when the current state cannot be read.
                                this.lastError = string.Format("TurnOnPoint: Could not read from Data register: {0}", uiOperationStatus);
                            }

                            // relase the mutex before exiting the method
                            _SyncMutex.ReleaseMutex();
                        }
                    }
                    else
                    {
                        // This message covers both a failed configuration read and an
                        // uninitialized card seen by ReadConfig.
                        this.lastError = "TurnOnPoint: Could not read Configuration data";
                    }
                }
                // if the point number is out of range
                else
                {
                    // Rejects negative numbers and any number above 23.
                    this.lastError = "TurnOnPoint: The Point Number parameter must be >= 0 and <= 23";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read or written on this path.
                this.lastError = "TurnOnPoint: Card object has not been initialized";
            }

            // The mutex is only taken once the point has passed every check, and is released
            // before this return.
            return retVal;
        }

        /// <summary>
        /// TURNOFFPOINT HANDLES SINGLE BIT DISABLING OF OUTPUTS
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void turnOffPoint(byte BusNumber, int i32PointNumber)
        /// 	</code>
        /// 	<para>The turnOffPoint method disables an I/O point. It should only be used on I/O points that are configured as outputs.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Read LED and the Write LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Write LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>valid values for BusNumber are 0 and 1. </para>
        /// </param>
        /// <param name="i32PointNumber">
        /// A value from 0 to 23 that represents the index of the output to turn OFF. (See the description above
        ///     for information about the default point numbering.)
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool TurnOffPoint(PCIAC5_Card.eBusNumber BusNumber, int i32PointNumber)
        {
            // This stays false for an out-of-range point, a non-output point, or a failed step.
            bool retVal = false;
            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds the status of the last step: the read, then the flash or the write.
                uint uiOperationStatus;
                // First receives the configuration word, then is reset and reused for the data
                // word.
                uint u32UnsignedData = 0;

                // if the point number is within range
                if (i32PointNumber >= 0 && i32PointNumber <= 23)
                {
                    // get configuration data
                    if (this.ReadConfig(BusNumber, ref u32UnsignedData))
                    {
                        // For example, point 5 gives the mask 0x00000020.
                        uint u32PointMask = (uint)0x1 << i32PointNumber;

                        // ensure that the selected point is an output before allowing it to be turned OFF.
                        if ((u32PointMask & u32UnsignedData) == 0)
                        {
                            // Only recorded. The data register is not touched.
                            this.lastError = string.Format("TurnOffPoint: Point {0} is not an Output", i32PointNumber);
                        }
                        // if the selected point is an output...
                        else
                        {
                            // Cleared before reuse so configuration bits cannot leak into the data
                            // word.
                            u32UnsignedData = 0;

                            // Make sure only one thread at a time can run the calling method for a card,
                            // and release the mutex lock before returning.
                            _SyncMutex.WaitOne();

                            // get data register contents to maintain LED states and any other
                            // points that may have been OR'd in via other TurnOnPoint calls
                            uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                            // if the data was retrieved without errors
                            if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // clear the requested point
                                u32UnsignedData &= ~u32PointMask;

                                // if we are in debug mode
                                if (this._InDebugMode)
                                {
                                    // flash the write LED
                                    uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32UnsignedData);

                                    // if the LED could not be flashed
                                    if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                                    {
                                        // Only recorded; the return value becomes false below.
                                        this.lastError = string.Format("TurnOffPoint: Could not flash Debug LED: {0}", uiOperationStatus);
                                    }
                                }
                                // if we are not in debug mode
                                else
                                {
                                    // write to data register
                                    uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                                    // if the data register contents could not be written
                                    if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                                    {
                                        // Only recorded; the return value becomes false below.
                                        this.lastError = string.Format("TurnOffPoint: Could not write to Data register: {0}", uiOperationStatus);
                                    }
                                }

                                // Success requires the read and the final write or flash to
                                // succeed.
                                if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                                {
                                    // Set only after the point was written.
                                    retVal = true;
                                }
                            }
                            // if the data register contents could not be retrieved
                            else
                            {
                                // Nothing is written when the current state cannot be read.
                                this.lastError = string.Format("TurnOffPoint: Could not read from Data register: {0}", uiOperationStatus);
                            }

                            // relase the mutex before exiting the method
                            _SyncMutex.ReleaseMutex();
                        }
                    }
                    else
                    {
                        // This message covers both a failed configuration read and an
                        // uninitialized card seen by ReadConfig.
                        this.lastError = "TurnOffPoint: Could not read Configuration data";
                    }
                }
                // if the point number is out of range
                else
                {
                    // Rejects negative numbers and any number above 23.
                    this.lastError = "TurnOffPoint: The Point Number parameter must be >= 0 and <= 23";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read or written on this path.
                this.lastError = "TurnOffPoint: Card object has not been initialized";
            }


            // The mutex has been released before this return.
            return retVal;
        }

        /// <summary>
        /// READPOINTSTATE HANDLES SINGLE BIT READING OF DATA REGISTER
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void readPointState(byte BusNumber, int i32PointNumber, byte bState)
        /// 	</code>
        /// 	<para>The readPointState method reads the state of an I/O point. It should only be used on 
        ///     I/O points that are configured as outputs.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>valid values for BusNumber are 0 and 1. </para>
        /// </param>
        /// <param name="i32PointNumber">
        /// A value from 0 to 23 that represents the index of the output to read. (See the description above
        ///     for information about the default point numbering.)
        /// </param>
        /// <param name="bState">
        /// Reference to an area in memory for the point state.
        /// </param>
        public bool ReadPointState(PCIAC5_Card.eBusNumber BusNumber, int i32PointNumber, ref bool bState)
        {
            // This stays false for an out-of-range point or a failed read or flash.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds the read status, then the flash status in debug mode.
                uint uiOperationStatus;
                // Receives the logical word, which is already the inverse of the raw device word.
                uint u32UnsignedData = 0;

                // if the point number is within range
                if (i32PointNumber >= 0 && i32PointNumber <= 23)
                {
                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // get data register contents
                    uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // the word is already inverted to logical states, so coerce the bit to boolean
                        bState = (u32UnsignedData & (0x1 << i32PointNumber)) == 0 ? false : true;

                        // if we are in debug mode
                        if (this._InDebugMode)
                        {
                            // flash the read LED
                            uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedReadOnMask, u32UnsignedData);

                            // if the LED could not be flashed
                            if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // bState is already set, but the method will return false.
                                this.lastError = string.Format("ReadPointState: Could not flash Debug LED: {0}", uiOperationStatus);
                            }
                        }

                        // In debug mode this tests the flash status; otherwise it tests the read
                        // status.
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Set only after bState has been assigned.
                            retVal = true;
                        }
                    }
                    // if the data register contents could not be retrieved
                    else
                    {
                        // bState is left unchanged when the read fails.
                        this.lastError = string.Format("ReadPointState: Could not read from Data register: {0}", uiOperationStatus);
                    }

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if the point number is out of range
                else
                {
                    // The mutex is never taken for a rejected point number.
                    this.lastError = "ReadPointState: The Point Number parameter must be >= 0 and <= 23";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read on this path.
                this.lastError = "ReadPointState: Card object has not been initialized";
            }


            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// MUSTONMUSTOFF HANDLES SETTING OF ALL I/O POINTS AT ONCE - MAINTAINS LED STATE
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void mustOnmustOff(byte BusNumber, uint MustOnMask, uint MustOffMask)
        /// 	</code>
        /// 	<para>The mustOnmustOff method enables or disables output points and maintains the debug state of the LEDs.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Debug and the Configuration LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Configuration LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>valid values for BusNumber are 0 and 1. </para>
        /// </param>
        /// <param name="u32MustOnMask">
        /// A 32-bit mask whose set bits represent the indeces of the outputs to force ON. (See the description
        ///     above for information about the default point numbering.)
        /// </param>
        /// <param name="u32MustOffMask">
        /// A 32-bit mask whose set bits represent the indeces of the outputs to force OFF. (See the description
        ///     above for information about the default point numbering.)
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool MustOnMustOff(PCIAC5_Card.eBusNumber BusNumber, uint u32MustOnMask, uint u32MustOffMask)
        {
            // This stays false for an uninitialized card or any failed step.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Holds the status of the last step: the read, then the flash or the write.
                uint uiOperationStatus;
                // Receives the current logical word, so bits outside both masks are kept.
                uint u32UnsignedData = 0;


                // Make sure only one thread at a time can run the calling method for a card,
                // and release the mutex lock before returning.
                _SyncMutex.WaitOne();

                // get data register contents
                uiOperationStatus = this.ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                // if the data was retrieved without errors
                if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                {
                    // turn on the specified points
                    u32UnsignedData |= u32MustOnMask;

                    // turn off the specified points
                    u32UnsignedData &= ~u32MustOffMask;


                    // if we are in debug mode
                    if (this._InDebugMode)
                    {
                        // flash the write LED
                        uiOperationStatus = this.FlashLED(BusNumber, PCIAC5_Card.PCIAC5LedWriteOnMask, u32UnsignedData);

                        // if the LED could not be flashed
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Only recorded; the return value becomes false below.
                            this.lastError = string.Format("MustOnMustOff: Could not flash Debug LED: {0}", uiOperationStatus);
                        }
                    }
                    // if we are not in debug mode
                    else
                    {
                        // write to data register
                        uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                        // if the data register contents could not be written
                        if (uiOperationStatus != (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Only recorded; the return value becomes false below.
                            this.lastError = string.Format("MustOnMustOff: Could not write to Data register: {0}", uiOperationStatus);
                        }
                    }

                    // Success requires the read and the write or flash to succeed.
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // Set only after the new state was written.
                        retVal = true;
                    }
                }
                // if the data register contents could not be retrieved
                else
                {
                    // Nothing is written when the current state cannot be read.
                    this.lastError = string.Format("MustOnMustOff: Could not read from Data register: {0}", uiOperationStatus);
                }


                // relase the mutex before exiting the method
                _SyncMutex.ReleaseMutex();
            }
            // if the class object was not initialized
            else
            {
                // The mutex is never taken on this path.
                this.lastError = "MustOnMustOff: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// MUSTONMUSTOFF HANDLES SETTING OF ALL I/O POINTS AT ONCE - MAINTAINS LED STATE
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void mustOnmustOff(byte BusNumber, byte[] baryMustOnMask, byte[] baryMustOffMask)
        /// 	</code>
        /// 	<para>The mustOnmustOff method enables or disables output points and maintains the debug state of the LEDs.</para>
        /// 	<para>If the %Opto 22 PCI-AC5 driver is not in debug mode, both the Debug and the Configuration LED are OFF at the end of this method.
        ///     If the %Opto 22 PCI-AC5 driver is in debug mode, the Configuration LED is flashed ON and then flashed OFF at the end of this method.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// One of the two banks of I/O points.
        /// <para>valid values for BusNumber are 0 and 1. </para>
        /// </param>
        /// <param name="baryMustOnMask">
        /// An array of 24 boolean values that represents the indeces of the outputs to force ON. (See the description
        ///     above for information about the default point numbering.)
        /// </param>
        /// <param name="baryMustOffMask">
        /// An array of 24 boolean values that represents the indeces of the outputs to force OFF. (See the description
        ///     above for information about the default point numbering.)
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool MustOnMustOff(PCIAC5_Card.eBusNumber BusNumber, bool[] baryMustOnMask, bool[] baryMustOffMask)
        {
            // This stays false unless both arrays are long enough and the uint overload succeeds.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // the mask arrays must each contain at least 24 elements at this point
                if (baryMustOnMask.Length >= 24 && baryMustOffMask.Length >= 24)
                {
                    // Built from the array; bits 24-31 always stay clear, so the LED bits are
                    // never forced on.
                    uint u32UnsignedMustOnMask = 0;
                    // Built from the array; bits 24-31 always stay clear, so the LED bits are
                    // never forced off.
                    uint u32UnsignedMustOffMask = 0;


                    // initialize must on and must off values
                    for (int i = 0; i < 24; i++)
                    {
                        // if the element is true, OR the 1 bit in with the other 1 bits already
                        // set for the bit number equal to the element number
                        if (baryMustOnMask[i])
                        {
                            // For example, elements 0 and 4 true give the mask 0x00000011.
                            u32UnsignedMustOnMask |= (uint)(0x1 << i);
                        }

                        if (baryMustOffMask[i])
                        {
                            // A point true in both arrays ends up off, because the uint overload
                            // clears the off bits last.
                            u32UnsignedMustOffMask |= (uint)(0x1 << i);
                        }
                    }

                    // The uint overload takes the mutex and does its own initialization check. Its
                    // lastError messages carry the same method name.
                    retVal = this.MustOnMustOff(BusNumber, u32UnsignedMustOnMask, u32UnsignedMustOffMask);
                }
                // if either array parameter does not contain enough elements...
                else
                {
                    // One message covers a short on array, a short off array, or both.
                    this.lastError = "MustOnMustOff: The array parameter must have at least 24 elements";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read or written on this path.
                this.lastError = "MustOnMustOff: Card object has not been initialized";
            }

            // The result is the uint overload's result, or false from the checks above.
            return retVal;
        }

        /// <summary>
        /// READLEDS ALLOWS EXPLICIT 32-BIT READING OF LEDS
        /// </summary>
        /// <remarks>
        /// <para>The readLEDs method reads the current state of the LEDs on the card</para>
        /// <para>As with any register on the card, if another thread or process (like the debug
        /// mode processing in the driver DLL) changes the value of the LED at the same time
        /// that a thread is trying to read it, the reading thread or process will receive corrupt data.
        /// In addition, many debug mode methods use a LED pattern internally, which could obscure
        /// a defined LED pattern if readLEDs were allowed while in debug mode (disallowing it allows
        /// for a slightly streamlined model of LED "ownership" by the debug and non-debug modes).</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32LEDData">
        /// A 32-bit variable for the LED states
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool ReadLEDs(PCIAC5_Card.eBusNumber BusNumber, ref uint u32LEDData)
        {
            // This stays false in debug mode, for an uninitialized card, or for a failed read.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // error if we are in debug mode
                if (!this._InDebugMode)
                {
                    // Holds the read status.
                    uint uiOperationStatus;
                    // Receives the logical word from ReadFromDataRegister.
                    uint u32UnsignedData = 0;

                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // get data register contents
                    uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // Only bits 30 and 31 are returned. For example, 0x80000012 gives
                        // 0x80000000.
                        u32LEDData = u32UnsignedData & PCIAC5_Card.PCIAC5LedAllOffMask;
                        // The read is the only hardware step here, so its success alone decides
                        // the result.
                        retVal = true;
                    }
                    // if the data register contents could not be retrieved
                    else
                    {
                        // u32LEDData is left unchanged when the read fails.
                        this.lastError = string.Format("ReadLEDs: Could not read from Data register: {0}", uiOperationStatus);
                    }

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if we are in debug mode
                else
                {
                    // The mutex is never taken on this path.
                    this.lastError = "ReadLEDs: Reading the LEDs is not allowed in debug mode";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read on this path.
                this.lastError = "ReadLEDs: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// READLEDS ALLOWS SINGLE-BIT READING OF LEDS
        /// </summary>
        /// <remarks>
        /// <para>The readLEDs method reads the current state of the LEDs on the card</para>
        /// <para>As with any register on the card, if another thread or process (like the debug
        /// mode processing in the driver DLL) changes the value of the LED at the same time
        /// that a thread is trying to read it, the reading thread or process will receive corrupt data.
        /// In addition, many debug mode methods use a LED pattern internally, which could obscure
        /// a defined LED pattern if readLEDs were allowed while in debug mode (disallowing it allows
        /// for a slightly streamlined model of LED "ownership" by the debug and non-debug modes).</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryLEDData">
        /// An array of two boolean variables for the LED states
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool ReadLEDs(PCIAC5_Card.eBusNumber BusNumber, ref bool[] baryLEDData)
        {
            // This stays false in debug mode, for an uninitialized card, a short array, or a
            // failed read.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // error if we are in debug mode
                if (!this._InDebugMode)
                {
                    // Holds the read status.
                    uint uiOperationStatus;
                    // Receives the logical word from ReadFromDataRegister.
                    uint u32UnsignedData = 0;

                    // if the length of the array parameter is insufficient 
                    // (this will be the highest-precendece check because validity of the adapter number
                    // does not affect it)
                    if (baryLEDData.Length >= 2)
                    {
                        // Make sure only one thread at a time can run the calling method for a card,
                        // and release the mutex lock before returning.
                        _SyncMutex.WaitOne();

                        // get data register contents
                        uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                        // if the data was retrieved without errors
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            for (int index = 0; index < 2; index++)
                            {
                                if (index == 0)
                                {
                                    // Element 0 reports bit 30 (the Write LED bit).
                                    baryLEDData[index] = ((u32UnsignedData & PCIAC5_Card.PCIAC5LedWriteOnMask) == 0 ? false : true);
                                }
                                else
                                {
                                    // Element 1 reports bit 31 (the Read LED bit). This is the
                                    // same order WriteLEDs uses.
                                    baryLEDData[index] = ((u32UnsignedData & PCIAC5LedReadOnMask) == 0 ? false : true);
                                }
                            }
                            // The read is the only hardware step here, so its success alone
                            // decides the result.
                            retVal = true;
                        }
                        // if the data register contents could not be retrieved
                        else
                        {
                            // The array is left unchanged when the read fails.
                            this.lastError = string.Format("ReadLEDs: Could not read from Data register: {0}", uiOperationStatus);
                        }

                        // relase the mutex before exiting the method
                        _SyncMutex.ReleaseMutex();
                    }
                    // if the array parameter does not contain enough elements...
                    else
                    {
                        // Checked before the mutex is taken, so nothing needs to be released here.
                        this.lastError = "ReadLEDs: The array parameter must have at least 2 elements";
                    }
                }
                // if we are in debug mode
                else
                {
                    // The mutex is never taken on this path.
                    this.lastError = "ReadLEDs: Reading the LEDs is not allowed in debug mode";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is read on this path.
                this.lastError = "ReadLEDs: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// WRITELEDS ALLOWS EXPLICIT 32-BIT WRITING OF LEDS
        /// </summary>
        /// <remarks>
        /// <para>The writeLEDs method writes to the LEDs on the card</para>
        /// <para>As with any register on the card, if another thread or process (like the debug
        /// mode processing in the driver DLL) changes the value of the LED at the same time
        /// that a thread is trying to write to it, the writing thread or process will receive corrupt data.
        /// In addition, many debug mode methods use a LED pattern internally, which could obscure
        /// a defined LED pattern if writeLEDs were allowed while in debug mode (disallowing it allows
        /// for a slightly more streamlined model of LED "ownership" by the debug and non-debug modes).</para>
        /// <para>The PCIAC5LedReadOnMask constant (0x80000000) is defined in this class.</para>
        /// <para>The PCIAC5LedWriteOnMask constant (0x40000000) is defined in this class.</para>
        /// <para>The PCIAC5LedAllOnMask constant (0x00000000) is defined in this class.</para>
        /// <para>The PCIAC5LedAllOffMask constant (0xC0000000) is defined in this class.</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="u32LEDData">
        /// A 32-bit variable for the LED states
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WriteLEDs(PCIAC5_Card.eBusNumber BusNumber, uint u32LEDData)
        {
            // This stays false in debug mode, for an uninitialized card, or for a failed read or
            // write.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // error if we are in debug mode
                if (!this._InDebugMode)
                {
                    // Holds the read status, then the write status.
                    uint uiOperationStatus;
                    // Receives the current logical word, so the point bits can be kept.
                    uint u32UnsignedData = 0;

                    // Make sure only one thread at a time can run the calling method for a card,
                    // and release the mutex lock before returning.
                    _SyncMutex.WaitOne();

                    // get data register contents so we can write only to the upper two bits
                    uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                    // if the data was retrieved without errors
                    if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                    {
                        // clear upper two bits, then OR in new LED states
                        u32UnsignedData &= ~(PCIAC5LedAllOffMask);
                        // The caller's word is ORed in unmasked, so any of bits 0-29 it sets are
                        // also turned on. For example, current 0x00000005 with u32LEDData
                        // 0x80000000 gives 0x80000005.
                        u32UnsignedData |= u32LEDData;

                        // write to data register
                        uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                        // Success requires both the read and the write to succeed.
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // Set only after the write has happened.
                            retVal = true;
                        }
                        // if the data register contents could not be written
                        else
                        {
                            // Only recorded; the return value stays false.
                            this.lastError = string.Format("WriteLEDs: Could not write to Data register: {0}", uiOperationStatus);
                        }
                    }
                    // if the data register contents could not be read
                    else
                    {
                        // Nothing is written when the current state cannot be read.
                        this.lastError = string.Format("WriteLEDs: Could not read from Data register: {0}", uiOperationStatus);
                    }

                    // relase the mutex before exiting the method
                    _SyncMutex.ReleaseMutex();
                }
                // if we are in debug mode
                else
                {
                    // The mutex is never taken on this path.
                    this.lastError = "WriteLEDs: Writing the LEDs is not allowed in debug mode";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is written on this path.
                this.lastError = "WriteLEDs: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// WRITELEDS ALLOWS SINGLE-BIT WRITING OF LEDS
        /// </summary>
        /// <remarks>
        /// <para>The writeLEDs method writes to the LEDs on the card</para>
        /// <para>As with any register on the card, if another thread or process (like the debug
        /// mode processing in the driver DLL) changes the value of the LED at the same time
        /// that a thread is trying to write to it, the writing thread or process will receive corrupt data.
        /// In addition, many debug mode methods use a LED pattern internally, which could obscure
        /// a defined LED pattern if writeLEDs were allowed while in debug mode (disallowing it allows
        /// for a slightly more streamlined model of LED "ownership" by the debug and non-debug modes).</para>
        /// </remarks>
        /// <param name="BusNumber">
        /// 	One of the two banks of I/O points.
        /// <para>Valid values for BusNumber are 0 and 1 (see the values in the eBusNumber enumeration).</para>
        /// </param>
        /// <param name="baryLEDData">
        /// An array of two boolean variables for the LED states
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        public bool WriteLEDs(PCIAC5_Card.eBusNumber BusNumber, bool[] baryLEDData)
        {
            // This stays false in debug mode, for an uninitialized card, a short array, or a
            // failed step.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // error if we are in debug mode
                if (!this._InDebugMode)
                {
                    // Holds the read status, then the write status.
                    uint uiOperationStatus;
                    // Receives the current logical word, so the point bits can be kept.
                    uint u32UnsignedData = 0;


                    // if the length of the array parameter is insufficient 
                    // (this will be the highest-precendece check because validity of the adapter number
                    // does not affect it)
                    if (baryLEDData.Length >= 2)
                    {
                        // Make sure only one thread at a time can run the calling method for a card,
                        // and release the mutex lock before returning.
                        _SyncMutex.WaitOne();

                        // get data register contents so we can write only to the upper two bits
                        uiOperationStatus = ReadFromDataRegister(BusNumber, ref u32UnsignedData);

                        // if the data was retrieved without errors
                        if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                        {
                            // ignore any values in the upper two bits
                            u32UnsignedData &= ~(PCIAC5LedAllOffMask);

                            // for the first two elements in the array, OR in 1 bits for the
                            // LEDs that are true
                            for (int index = 0; index < 2; index++)
                            {
                                // Element 0 sets bit 30, matching element 0 of ReadLEDs.
                                if (index == 0 && baryLEDData[index] == true)
                                {
                                    u32UnsignedData |= PCIAC5LedWriteOnMask;
                                }
                                else if (index == 1 && baryLEDData[index] == true)
                                {
                                    // Element 1 sets bit 31, matching element 1 of ReadLEDs.
                                    u32UnsignedData |= PCIAC5LedReadOnMask;
                                }
                            }

                            // write to data register
                            uiOperationStatus = this.WriteToDataRegister(BusNumber, u32UnsignedData);

                            // Success requires both the read and the write to succeed.
                            if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
                            {
                                // Set only after the write has happened.
                                retVal = true;
                            }
                            // if the data register contents could not be written
                            else
                            {
                                // Only recorded; the return value stays false.
                                this.lastError = string.Format("WriteLEDs: Could not write to Data register: {0}", uiOperationStatus);
                            }
                        }
                        // if the data register contents could not be read
                        else
                        {
                            // Nothing is written when the current state cannot be read.
                            this.lastError = string.Format("WriteLEDs: Could not read from Data register: {0}", uiOperationStatus);
                        }

                        // relase the mutex before exiting the method
                        _SyncMutex.ReleaseMutex();
                    }
                    // if the array parameter does not contain enough elements...
                    else
                    {
                        // Checked before the mutex is taken, so nothing needs to be released here.
                        this.lastError = "WriteLEDs: The array parameter must have at least 2 elements";
                    }
                }
                // if we are in debug mode
                else
                {
                    // The mutex is never taken on this path.
                    this.lastError = "WriteLEDs: Writing the LEDs is not allowed in debug mode";
                }
            }
            // if the class object was not initialized
            else
            {
                // Nothing is written on this path.
                this.lastError = "WriteLEDs: Card object has not been initialized";
            }

            // Every path that took the mutex has released it.
            return retVal;
        }

        /// <summary>
        /// HANDLES ENABLING DEBUG MODE
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void enableDebugMode(byte BusNumber)
        /// 	</code>
        /// 	<para>The enableDebugMode method puts card communications into debug mode.
        ///     Once in debug mode, all reads and writes to the card are accompanied by LED signaling
        ///     for debugging purposes.  The LED stays on constantly during debug mode,
        ///     and the card communications methods flash the LED ON to indicate card activity.</para>
        /// </remarks>
        /// <returns>True on success, false on an error.</returns>
        public bool EnableDebugMode()
        {
            // This stays false only when the card is not initialized.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Only sets the flag and does not touch the card. The next read or write call
                // starts the LED flashing.
                this._InDebugMode = true;
                // Enabling debug mode again has no further effect and still returns true.
                retVal = true;
            }
            // if the class object was not initialized
            else
            {
                // The flag is left unchanged for an uninitialized card.
                this.lastError = "EnableDebugMode: Card object has not been initialized";
            }

            return retVal;
        }

        /// <summary>
        /// HANDLES DISABLING DEBUG MODE
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public void disableDebugMode(byte BusNumber)
        /// 	</code>
        /// 	<para>The disableDebugMode method takes card communications out of debug mode.
        ///     Once out of debug mode, all writes to the card turn both LEDs OFF;  
        ///     reads to the card do not explicitly change LED state.</para>
        /// </remarks>
        /// <returns>True on success, false on an error.</returns>
        public bool DisableDebugMode()
        {
            // This stays false only when the card is not initialized.
            bool retVal = false;

            // If the class object had initialized without error...
            if (this._Initialized)
            {
                // Only clears the flag and writes nothing, so the LED bits stay as the last call
                // left them.
                this._InDebugMode = false;
                // Disabling debug mode again has no further effect and still returns true.
                retVal = true;
            }
            // if the class object was not initialized
            else
            {
                // The flag is left unchanged for an uninitialized card.
                this.lastError = "DisableDebugMode: Card object has not been initialized";
            }

            return retVal;
        }
        #endregion Public members


        #region "Internal Members"

        #region Implementation fields
        /// <summary>
        /// This mutex is static, so every card object and the event logging share one lock, and
        /// operations on different cards run one at a time.
        /// </summary>
        internal static System.Threading.Mutex _SyncMutex = new System.Threading.Mutex();


        /// <summary>
        /// Created together with the card object; Open only fails if the device open fails or
        /// throws.
        /// </summary>
        internal PCIAC5_WDK.PCIAC5_WdkDevice m_Device = new PCIAC5_WDK.PCIAC5_WdkDevice();
        /// <summary>
        /// Set only by a successful Open. Every public method checks it before touching the card.
        /// </summary>
        internal bool _Initialized;
        /// <summary>
        /// Chooses between the flash-only write path and the plain write path. It also blocks
        /// ReadLEDs and WriteLEDs.
        /// </summary>
        internal bool _InDebugMode;
        
		/// <summary>
		/// Set through the lastError setter, which also logs the message.
		/// </summary>
		internal string _LastErrorMessage;
		/// <summary>
		/// Used as the prefix of every event log message. It stays null if reading the version
		/// fails.
		/// </summary>
		internal string _AssemblyVersion;

        #endregion Implementation fields

        #region Implementation methods

        /// <summary>
        /// Consructor is protected because it should only be called by the card list object.
        /// </summary>
        protected internal PCIAC5_Card()
        {
            // Starts false so every public method rejects calls until Open succeeds.
            this._Initialized = false;
            // The card starts outside debug mode, so writes take the plain write path.
            this._InDebugMode = false;

			// A failure while reading the version is ignored, so the constructor never throws for
			// that reason.
			try
			{
				// The version of this assembly, which is later added to each logged message.
				Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				this._AssemblyVersion = v.ToString();
			}
			catch
			{}
        }

        /// <summary>
        /// OPENED INTERNALLY ON ADAPTER LIST OBJECT
        /// </summary>
        /// <param name="i32CardIndex">
        /// An int
        /// </param>
        /// <returns>True on success, false on an error.</returns>
        internal bool Open(int i32CardIndex)
        {
            // This stays false if the device object is missing, the open fails, or the open
            // throws.
            bool retVal = false;

            // The field is always set by its initializer, so this check only matters if it is
            // later changed.
            if (this.m_Device != null)
            {
                // An exception from the device is turned into a false return and a logged message.
                try
                {
                    // i32CardIndex is passed to the device unchanged. Here the card list supplies
                    // it.
                    if (this.m_Device.Open(i32CardIndex))
                    {
                        // Set before the register writes below, because those helpers do not check
                        // this flag.
                        this._Initialized = true;
                        // The result is already true, and the LED writes below do not change it.
                        retVal = true;
                        // One variable is reused for both banks; each bank's value comes from its
                        // own read.
                        uint uiData = 0;
                        this.ReadFromDataRegister(PCIAC5_Card.eBusNumber.PCIAC5Bus0, ref uiData);
                        // Clears bits 24-31 of the logical word on bank 0 before it is written
                        // back. The point bits 0-23 are kept.
                        uiData &= PCIAC5_Card.PCIAC5LedClearMask;
                        // The point bits are written back unchanged, so opening the card does not
                        // change any output.
                        this.WriteToDataRegister(PCIAC5_Card.eBusNumber.PCIAC5Bus0, uiData);
                        this.ReadFromDataRegister(PCIAC5_Card.eBusNumber.PCIAC5Bus1, ref uiData);
                        uiData &= PCIAC5_Card.PCIAC5LedClearMask;
                        // Bank 1 gets the same clearing of bits 24-31.
                        this.WriteToDataRegister(PCIAC5_Card.eBusNumber.PCIAC5Bus1, uiData);
                    }
                }
                catch (System.Exception)
                {
                    // The catch turns an exception from the open or from the register writes into
                    // this one message.
                    this.lastError = "Open: Exception occured - usually because another program already has the card open.";
                }
            }
            // Returns true only when the device opened. The register writes do not affect the
            // result.
            return retVal;
        }

        /// <summary>
        /// Handles reads from the 32-bit DATA register
        /// </summary>
        /// <param name="BusNumber">
        /// An eBusNumber (a UInt32 containing either 0 or 1) describing the bank of points to reference
        /// </param>
        /// <param name="uiData">
        /// A UInt32 value that is read from the Data register
        /// </param>
        /// <returns>WD_STATUS_SUCCESS (always 0 in this implementation)</returns>
        internal uint ReadFromDataRegister(PCIAC5_Card.eBusNumber BusNumber, ref uint uiData)
        {
            // Receives the raw word from the device before it is inverted.
            uint u32RawData;

            // The bank number reaches the device without clamping.
            m_Device.ReadStates((uint)BusNumber, out u32RawData);

            // The class works with the bitwise inverse of the device word. For example, raw
            // 0xFFFFFFFA becomes logical 0x00000005.
            uiData = ~u32RawData;
            // Always WD_STATUS_SUCCESS, so callers' failure branches never run from this method.
            return (uint)wdc_err.WD_STATUS_SUCCESS;
        }

        /// <summary>
        /// Handles writes to the 32-bit DATA register
        /// </summary>
        /// <param name="BusNumber">
        /// An eBusNumber (a UInt32 containing either 0 or 1) describing the bank of points to reference
        /// </param>
        /// <param name="uiData">
        /// A UInt32 value that is written to the Data register
        /// </param>
        /// <returns>WD_STATUS_SUCCESS (always 0 in this implementation)</returns>
        internal uint WriteToDataRegister(PCIAC5_Card.eBusNumber BusNumber, uint uiData)
        {
            // Inverted back before writing, so a word read and then written unchanged leaves the
            // device word as it was.
            m_Device.WriteStates((uint)BusNumber, ~uiData);

            // Always WD_STATUS_SUCCESS.
            return (uint)wdc_err.WD_STATUS_SUCCESS;
        }

        /// <summary>
        /// FLASHES THE DEBUG LEDS, ACUTALLY WRITES TO THE DATA REG. OR'D OF LED AANDPOINT INFO
        /// </summary>
        /// <param name="BusNumber">
        /// An eBusNumber (a UInt32 containing either 0 or 1) describing the bank of points to reference
        /// </param>
        /// <param name="uiLEDMask">
        /// A UInt32 value that determines which LEDs are updated
        /// </param>
        /// <param name="uiPointData">
        /// A UInt32 value containing the point state info to apply
        /// </param>
        /// <returns>WD_STATUS_SUCCESS (always 0 in this implementation)</returns>
        internal uint FlashLED(PCIAC5_Card.eBusNumber BusNumber, uint uiLEDMask, uint uiPointData)
        {
            // Holds the status of the first write, then of the second write.
            uint uiOperationStatus;

            // The LED bit is added and bits 24-31 of the point data are cleared. For example, mask
            // 0x80000000 with points 0xC0000005 gives 0x80000005.
            uint uiData = (uiLEDMask | (uiPointData & PCIAC5_Card.PCIAC5LedClearMask));

            // write to data register
            uiOperationStatus = this.WriteToDataRegister(BusNumber, uiData);

            // The second write is skipped if the first one reports failure.
            if (uiOperationStatus == (uint)wdc_err.WD_STATUS_SUCCESS)
            {
                // sleep for 10 milliseconds to allow LED state to be visible
                System.Threading.Thread.Sleep(10);

                // Clears bits 30 and 31. For example, 0x80000005 becomes 0x00000005, which is the
                // AllOn LED value with the same points.
                uiData &= ~PCIAC5_Card.PCIAC5LedAllOffMask;

                // write to data register
                uiOperationStatus = this.WriteToDataRegister(BusNumber, uiData);
            }

            // The status of the last write made. Both writes return 0 here.
            return uiOperationStatus;
        }

		// General function to write to the Event Log on behalf of this DLL
        internal void LogInformation(string sMessage)
        {
			// The same static mutex as the card operations. Calls from lastError inside a locked
			// method re-enter it on the same thread.
			_SyncMutex.WaitOne();

			// Any event log failure is ignored, so setting lastError never throws.
			try
			{
				// Creating this source needs rights to register an event source. When that fails,
				// the catch below skips the message.
				const string EventSource = "Opto 22 PCI-AC5";
				
				// Check to see if this EventSource already exists
				if (!System.Diagnostics.EventLog.SourceExists(EventSource))
				{
					// The Source does not exist, so create it now.
					System.Diagnostics.EventLog.CreateEventSource(EventSource, "Application");
				}
				
				// Create an EventLog instance and assign its source.
				using (System.Diagnostics.EventLog TheEventLog = new System.Diagnostics.EventLog("Application"))
				{
					// If reading the version failed, _AssemblyVersion is null and the concatenation
					// leaves an empty version: "[DLL Version ] ...".
					string Message = "[DLL Version " + this._AssemblyVersion + "] " + sMessage;

					// Set the source of the log
					TheEventLog.Source = EventSource;
	
					// Write the entry
					TheEventLog.WriteEntry(Message);
				}
			}
			catch
			{}

			// Released after the try, so the lock is freed whether or not logging succeeded.
			_SyncMutex.ReleaseMutex();
		}
        
		#endregion Implementation methods

        #endregion "Internal Members"

    }
}
