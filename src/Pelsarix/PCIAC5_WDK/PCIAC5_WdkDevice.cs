namespace PCIAC5_WDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps one driver handle shared by all users of a card through reference counting.
    /// </summary>
    internal class PCIAC5_WdkDevice
    {/*Accesses the PC-I/AC5*/

        /// <summary>
        /// Number of successful Open calls not yet matched by Close. Zero means no driver handle is
        /// held.
        /// </summary>
        internal int i32ReferenceCount;

        internal IntPtr hAdapter = IntPtr.Zero;

        [DllImport("pciac5_unmanaged.dll")]
        internal static extern int O22Pciac5_CountCards();

        [DllImport("pciac5_unmanaged.dll")]
        internal static extern IntPtr O22Pciac5_Open(int i32CardIndex);

        [DllImport("pciac5_unmanaged.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool O22Pciac5_IsHandleValid(IntPtr hAdapter);

        [DllImport("pciac5_unmanaged.dll")]
        internal static extern int O22Pciac5_Close(IntPtr hAdapter);

        [DllImport("pciac5_unmanaged.dll")]
        internal static extern int O22Pciac5_Write(IntPtr hAdapter, [MarshalAs(UnmanagedType.I1)] bool bIsIoStates, UInt32 u32BusIndex, UInt32 u32Data);

        [DllImport("pciac5_unmanaged.dll")]
        internal static extern int O22Pciac5_Read(IntPtr hAdapter, [MarshalAs(UnmanagedType.I1)] bool bIsIoStates, UInt32 u32BusIndex, ref UInt32 u32Data);

        /// <summary>
        /// Gets a value that indicates if the device was opened.
        /// </summary>
        /// <value>
        /// True if the device was opened, otherwise false.
        /// </value>
        internal bool IsOpen
        {
            get { return (i32ReferenceCount != 0); }
        }

        /// <summary>
        /// Gets the number of installed cards of same kind.
        /// </summary>
        /// <value>
        /// The number of installed cards.
        /// </value>
        internal static int CardCount
        {
            get { return PCIAC5_WdkDevice.O22Pciac5_CountCards(); }
        }

        /// <summary>
        /// Opens the communication to the PC-I/AC5.
        /// </summary>
        /// <param name="i32CardIndex">Relay card index to be opened</param>
        /// <returns>
        /// False in case of error.
        /// True in case of success.</returns>
        internal bool Open(int i32CardIndex)
        {
            // Only the first Open asks the driver for a handle. Later calls share that handle and
            // only raise the count, so their card index is not used.
            if (i32ReferenceCount == 0)
            {
                hAdapter = PCIAC5_WdkDevice.O22Pciac5_Open(i32CardIndex);
                if (PCIAC5_WdkDevice.O22Pciac5_IsHandleValid(hAdapter))
                {

                    // The count rises only when the driver reports a valid handle, so a failed
                    // first Open leaves the count at zero and IsOpen false.
                    i32ReferenceCount++;
                    return true;
                }

                return false;
            }
            i32ReferenceCount++;
            return true;
        }

        /// <summary>
        /// Closes connection to PC-I/AC5.
        /// </summary>
        internal void Close()
        {
            // A Close with no matching Open returns at once, so the count never goes below zero.
            if (i32ReferenceCount == 0)
            {
                return;
            }
            i32ReferenceCount--;
            if (i32ReferenceCount == 0)
            {
                // The driver handle is released only when the last matching Close brings the count
                // to zero. For example, two Opens and one Close keep the card open.
                PCIAC5_WdkDevice.O22Pciac5_Close(hAdapter);
            }
        }
        /// <summary>
        /// Reads the configuration of bus beyond or within the PC-I/AC5.
        /// </summary>
        /// <param name="u32BusIndex">Index of configuration bus to be read beyond or within the PC-I/AC5</param>
        /// <param name="u32Data">Configuration read from bus</param>
        internal void ReadConfiguration(UInt32 u32BusIndex, out UInt32 u32Data)
        {
            // Starts at zero so the caller gets 0 unless the driver writes a value.
            u32Data = 0;
            // Passing false selects the configuration bus; ReadStates and WriteStates pass true
            // for the states bus.
            PCIAC5_WdkDevice.O22Pciac5_Read(hAdapter, false, u32BusIndex, ref u32Data);
        }

        /// <summary>
        /// Writes the configuration of bus beyond or within the PC-I/AC5.
        /// </summary>
        /// <param name="u32BusIndex">Index of configuration bus to be written beyond or within the PC-I/AC5</param>
        /// <param name="u32Data">Configuration to be written to bus</param>
        internal void WriteConfiguration(UInt32 u32BusIndex, UInt32 u32Data)
        {
            PCIAC5_WdkDevice.O22Pciac5_Write(hAdapter, false, u32BusIndex, u32Data);
        }

        /// <summary>
        /// Reads the states of bus beyond or within the PC-I/AC5.
        /// </summary>
        /// <param name="u32BusIndex">Index of states bus to be read beyond or within the PC-I/AC5</param>
        /// <param name="u32Data">States read from bus</param>
        internal void ReadStates(UInt32 u32BusIndex, out UInt32 u32Data)
        {
            u32Data = 0;
            PCIAC5_WdkDevice.O22Pciac5_Read(hAdapter, true, u32BusIndex, ref u32Data);
        }

        /// <summary>
        /// Writes the states of bus beyond or within the PC-I/AC5.
        /// </summary>
        /// <param name="u32BusIndex">Index of states bus to be written beyond or within the PC-I/AC5</param>
        /// <param name="u32Data">States to be written to bus</param>
        internal void WriteStates(UInt32 u32BusIndex, UInt32 u32Data)
        {
            PCIAC5_WdkDevice.O22Pciac5_Write(hAdapter, true, u32BusIndex, u32Data);
        }
    }
}
