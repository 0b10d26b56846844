/*
 * Serial line contract: ConnectTo chooses the port and baud rate, Open starts the line, Write
 * sends bytes, and incoming bytes go to the callback given to SetDataCallback.
 */
using System;
using System.Threading.Tasks;

namespace UniLightHub.Device
{
    public interface IDeviceInterface
    {
        bool IsOpened { get; }
        void ConnectTo(string devicePort, int baudRate = 19200);
        void ChangeBaudRate(int baudRate);
        void Open();
        void SetBusy(bool isBusy);
        void Close();
        void Write(byte[] buffer, int offset, int count);
        void SetDataCallback(Action<byte[], int, int> callback);
        Task<string[]> GetAvailablePorts();
    }
}
