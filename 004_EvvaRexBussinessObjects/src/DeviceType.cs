namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Ids of EvvaRex_DeviceType, the kinds of devices in EvvaRex_Devices (EvvaRex_Devices.DeviceType).
    /// ECR is the card terminal (datáfono) that TEFFuncs drives.
    /// </summary>
    public enum DeviceType
    {
        ECR = 1
    }
}
