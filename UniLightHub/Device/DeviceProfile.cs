/*
 * A named line setting: the baud rate a connection opens with.
 */
namespace UniLightHub.Device
{
    public class DeviceProfile
    {
        public string Name { get; set; }
        public int BaudRate { get; set; }
    }
}
