using System;

namespace Pelsarix.Adapters.DirectIO
{
    /// <summary>
    /// Handles enumeration of PCIAC5 cards
    /// and can instantiate PCIAC5_Card objects when needed.
    /// This is a "singleton" object, i.e. only one of it is allowed to
    /// exist in a given process.
    /// </summary>
    public class PCIAC5_CardList
    {
        #region Implementation fields
        /// <summary>
        /// Set through the lastError setter, which also writes the message to the event log.
        /// </summary>
        internal string _LastErrorMessage;
        /// <summary>
        /// Created on first access to TheCardList and returned on every later access.
        /// </summary>
        internal static PCIAC5_CardList _Instance;
        /// <summary>
        /// Used as the prefix of every event log message written by this class.
        /// </summary>
        internal string _AssemblyVersion;
        #endregion Implementation fields


        #region Constructors
        // Private constructor to deter creation of more card lists.
        private PCIAC5_CardList()
        {
			// A failure while reading the version is ignored, so construction never fails for that
			// reason.
			try
			{
				// The version of this assembly, which is later added to each logged message.
				Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				this._AssemblyVersion = v.ToString();
			}
			catch
			{}
			
            // A card count of zero does not stop construction. It only records and logs a message,
            // and the list is still created.
            if (PCIAC5_WDK.PCIAC5_WdkDevice.CardCount == 0)
            {
                // Logged through the lastError setter, which needs _AssemblyVersion to have been
                // set above.
                lastError = "The card list object could not be instantiated. This typically means that the PCI-AC5 driver is not installed.";
            }
        }
        #endregion Constructors

        #region Public members

        #region Properties

        /// <summary>
        /// theCardList returns a reference to the PCIAC5 card list.
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public PCIAC5_CardList theCardList().
        /// 	</code>
        /// 	<para>theCardList creates a new PCIAC5_CardList object if one does not exist.</para>
        /// </remarks>
        /// <returns>
        ///   <para>A reference to the PCIAC5_CardList object.</para>
        /// </returns>
        public static PCIAC5_CardList TheCardList
        {
            // There is no lock here, unlike the card methods that use _SyncMutex.
            get
            {
                // if we don't have our card list instance yet, create one
                if (_Instance == null)
                {
                    // The catch rethrows with throw e, which resets the stack trace to this line.
                    try { _Instance = new PCIAC5_CardList(); }
                    catch (Exception e) { throw e; }
                }
                // Every later access returns the same instance, even one created when no cards
                // were found.
                return _Instance;
            }
        }


        /// <summary>
        /// Gets the last error message.
        /// </summary>
        /// <remarks>
        /// 	<code>
        /// 		public string lastError {get;}
        /// 	</code>
        /// 	<para>lastError returns a string that explains the most recent error or an empty string (i.e. no error) if the most recent operation was successful.</para>
        /// </remarks>
        public string lastError { get { return this._LastErrorMessage; } internal set { this._LastErrorMessage = value;this.LogInformation(value); } }

        #endregion Properties

        /// <summary>
        /// getCard HANDLES GETTING A REFERENCE TO A PCIAC5 ADAPTER
        /// </summary>
        /// <remarks>
        ///   <para>The getCard method opens the card at the given index of the card list.</para>
        /// </remarks>
        /// <returns>
        /// A PCIAC5_Card object on success, null on error.
        /// </returns>
        public PCIAC5_Card GetCard(int i32Index)
        {
            // A new card object is created for every call. Two calls with the same index give two
            // objects for the same card.
            PCIAC5_Card Card = new PCIAC5_Card();
            // Open does the index lookup and any failure logging; the index is not checked here.
            if (Card.Open(i32Index))
            {
                // Returned only once Open has marked the card initialized.
                return Card;
            }
            // On failure the reason is in the failed card's lastError, which the caller cannot
            // see, and in the event log.
            return null;
        }

        /// <summary>
        /// getCardUsingDialog HANDLES GETTING A REFERENCE TO A PCIAC5 ADAPTER
        /// </summary>
        /// <remarks>
        ///   <para>The getCardUsingDialog method uses a standard windows dialog to help the user find the device and necessary adapter number.</para>
        /// </remarks>
        /// <returns>
        /// A PCIAC5_Card object on success, null on error.
        /// </returns>
        public PCIAC5_Card GetCardUsingDialog()
        {
            // A new form is created for each call. It blocks the calling thread until the user
            // closes it.
            using (ChoosePCIDeviceForm Form = new ChoosePCIDeviceForm())
            {
                // ShowDialog is modal, so the check below only runs after the dialog has been closed.
                Form.ShowDialog();

                // False when the dialog was closed without a selection, and then null is returned
                // without opening a card.
                if (Form.deviceSelected)
                {
                    // The selected index is cast to int and opened through GetCard, so the failure
                    // behavior is the same as GetCard.
                    return this.GetCard((int)Form.selectedDeviceIndex);
                }
            }

            // This null only means no device was selected. A failed open returns null from GetCard
            // instead.
            return null;
        }

        /// <summary>
        /// getCardUsingDialog HANDLES GETTING THE ADAPTER NUMBER OF A PCIAC5 ADAPTER
        /// </summary>
        /// <remarks>
        ///   <para>The getCardUsingDialog method uses a standard windows dialog to help the user find the device and necessary adapter number.</para>
        /// </remarks>
        /// <returns>
        /// The index used by card list on success (usually >= 0), (-1) if a device was not selected, -2 if an error occured.
        /// <para>Use this index to call GetCard(index) to get a valid PCIAC5_Card reference.</para>
        /// </returns>
        public int GetCardIndexUsingDialog()
        {
            // -2: an error occurred (e.g. driver not installed) 
            // -1: choosing a device was cancelled 
            // >=0: card index used by card list
            int result = -1;


            // The dialog blocks the calling thread until it is closed.
            using (ChoosePCIDeviceForm Form = new ChoosePCIDeviceForm())
            {
                // ShowDialog is modal, so the result below is only read after the dialog has been
                // closed.
                Form.ShowDialog();

                // Without a selection, result stays -1.
                if (Form.deviceSelected)
                {
                    // The index is only returned, not opened. Pass it to GetCard to get a card object.
                    result = (int)Form.selectedDeviceIndex;
                }
            }
            // Either -1 or the index chosen in the dialog.
            return result;
        }
        #endregion


        #region Implementation methods

		// General function to write to the Event Log on behalf of this DLL
        internal void LogInformation(string sMessage)
        {
			// Any event log failure is ignored, so setting lastError never throws. Unlike the card
			// class, no mutex is taken here.
			try
			{
				// Uses the same event source name as the card class, so messages from both classes
				// appear under one source.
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
					// leaves an empty version.
					string Message = "[DLL Version " + this._AssemblyVersion + "] " + sMessage;

					// Set the source of the log
					TheEventLog.Source = EventSource;
	
					// Write the entry
					TheEventLog.WriteEntry(Message);
				}
			}
			catch
			{}
		}
		#endregion Implementation methods
    }
}
