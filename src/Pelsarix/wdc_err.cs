/// <summary>
/// Status codes returned by the card access methods.
/// </summary>
internal enum wdc_err
{
    /// <summary>
    /// Every register helper returns 0, so callers compare against this value for success.
    /// </summary>
    WD_STATUS_SUCCESS = 0,
    /// <summary>
    /// Not returned by any method; WritePoints starts its status at this value before any step has run.
    /// </summary>
    WD_NO_DEVICE_OBJECT = 10000
}
