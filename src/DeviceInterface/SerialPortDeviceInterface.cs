/*
 * Wraps a SerialPort as the hub's device interface, fixed to 8 data bits, one stop bit and no
 * parity. ConnectTo only creates and wires the port, so Open must be called before Write sends
 * anything. Incoming bytes pass from the DataReceived event to one registered callback. Close
 * clears that callback, so SetDataCallback has to be called again after each Close or reconnect.
 */
using System;
using System.IO.Ports;
using System.Threading.Tasks;

using UniLightHub.Common;

namespace UniLightHub.WPF.DeviceInterface
{
    /// <summary>
    /// Provides functions for simple RS485 communication.
    /// </summary>
    public class SerialPortDeviceInterface : UniLightHub.Device.IDeviceInterface
    {
        #region private fields

        /// <summary>
        /// Null until ConnectTo gets a non-null port name; most methods return early while it is
        /// null.
        /// </summary>
        private SerialPort _port = null;
        /// <summary>
        /// Holds at most one receiver at a time; SetDataCallback refuses to replace it with a
        /// second one.
        /// </summary>
        private Action<byte[], int, int> _callback = null;

        #endregion private fields

        #region events

        /// <summary>
        /// This runs on the SerialPort event thread. It reads chunks of up to 2000 bytes. A full
        /// chunk with bytes still waiting continues reading; a short read or nothing left ends it.
        /// The buffer is reused across chunks, so the callback must copy bytes it keeps.
        /// </summary>
        private void PortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (e.EventType == SerialData.Chars)
            {
                var buffer = new byte[2000];
                while (this._port.IsOpen)
                {
                    var count = _port.Read(buffer, 0, buffer.Length);
                    this._callback?.Invoke(buffer, 0, count);
                    if (count < buffer.Length || this._port.BytesToRead == 0)
                    {
                        break;
                    }
                }
            }
        }

        #endregion events

        #region IDeviceInterface methods

        /// <summary>
        /// Calls Close before unsubscribing, so the old port is closed, RTS is dropped and the
        /// callback is cleared. A null devicePort only tears down the current port.
        /// </summary>
        public void ConnectTo(string devicePort, int baudRate = 19200)
        {
            // close existing port
            if (this._port != null)
            {
                this.Close();
                this._port.DataReceived -= PortDataReceived;
                this._port = null;
            }

            // connect to new port
            if (devicePort != null)
            {
                this._port = new SerialPort(devicePort, baudRate) { DataBits = 8, StopBits = StopBits.One, Parity = Parity.None };
                this._port.DataReceived += PortDataReceived;
                $"Device on {devicePort} (Baudrate: {baudRate}) opening...".Info();
            }
        }

        /// <summary>
        /// Dropping the input buffer discards bytes that arrived at the old rate, which would
        /// otherwise be read as garbage at the new rate.
        /// </summary>
        public void ChangeBaudRate(int baudRate)
        {
            if (this._port.BaudRate != baudRate)
            {
                this._port.BaudRate = baudRate;
                this._port.DiscardInBuffer();
                $"Device on {this._port.PortName} changed Baudrate to {baudRate}!".Info();
            }
        }

        public bool IsOpened => this._port?.IsOpen ?? false;

        /// <summary>
        /// If Open throws, for example because the port is in use, the error is logged and
        /// swallowed, so callers should check IsOpened afterwards.
        /// </summary>
        public void Open()
        {
            if (this._port == null)
            {
                return;
            }

            try
            {
                if (!this._port.IsOpen)
                {
                    this._port.Open();
                    $"Device on {this._port.PortName} opened!".Info();
                }
            }
            catch (Exception ex)
            {
                LoggerExtensions.Get().Log(LogLevel.Error, $"Device on {this._port.PortName} not opened: {ex.Message}");
            }
        }

        /// <summary>
        /// Drives the RTS line, which RS485 adapters commonly use to switch between sending and
        /// receiving.
        /// </summary>
        public void SetBusy(bool isBusy)
        {
            if (this._port != null)
            {
                this._port.RtsEnable = isBusy;
            }
        }

        /// <summary>
        /// The port name is read before closing so the log line can still show it.
        /// </summary>
        public void Close()
        {
            if (this._port == null)
            {
                return;
            }

            if (this._port.IsOpen)
            {
                var port = this._port.PortName;
                this._port.Close();
                LoggerExtensions.Get().Info("Device on " + port + " closed!");
            }

            // These run whether or not the port was open, so RTS is always released and the
            // receiver is always dropped.
            SetBusy(false);
            this._callback = null;
        }

        /// <summary>
        /// Data written while no port is open is silently dropped and no error is raised.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (this._port == null || !this._port.IsOpen)
            { 
                return; 
            }
            this._port.Write(buffer, offset, count);
        }

        /// <summary>
        /// Passing null always clears the receiver. A non-null callback is accepted only when none
        /// is registered, otherwise this throws.
        /// </summary>
        public void SetDataCallback(Action<byte[], int, int> callback)
        {
            if (callback != null && this._callback != null)
            {
                throw new InvalidOperationException("There is already a data callback registred.");
            }

            this._callback = callback;
        }

        /// <summary>
        /// Port enumeration is synchronous here and is returned as an already completed task.
        /// </summary>
        public async Task<string[]> GetAvailablePorts()
        {
            return await Task.FromResult(SerialPort.GetPortNames());
        }

        #endregion IDeviceInterface methods
    }
}
