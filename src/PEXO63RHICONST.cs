namespace Zalrorex
{
    /// <summary>
    /// PEXO-63 sensor codes, as read into USBDevice.pexo63Type. The first four carry a humidity
    /// sensor, the last three a probe.
    /// </summary>
    public enum PEXO63RHICONST
    {
        TEMPERATURE_HUMIDITY = 0x11,
        TEMPERATURE_HUMIDITY_PROBE_INT = 0x22,
        TEMPERATURE_HUMIDITY_PROBE_EXT = 0x33,
        RH_PROBE_TEMPERATURE = 0x66,
        TEMPERATURE_PROBE = 0x44,
        TEMPERATURE_REMOTE_PROBE_EXT = 0x55,
        TEMPERATURE_PROBE_HUMIDITY_PROBE = 0x77
    }
}
