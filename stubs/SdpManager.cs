// Stand-in for the USB board's library (sdpApi1): connecting hands back a board with no device behind the USB link.
using System;

namespace sdpApi1
{
    public enum SdpConnector
    {
        connectorA
    }

    public static class SdpManager
    {
        // False stands for no board on the USB link: connect then throws, as it does without a board.
        public static bool boardAttached = true;

        public static void connect(long serialNumber, int index, bool quiet, out SdpBase sdpBase)
        {
            if (!boardAttached)
                throw new InvalidOperationException("No board is attached.");
            sdpBase = new SdpBase();
            sdpBase.connected = true;
        }
    }

    public class SdpBase
    {
        public bool connected;

        public void newGpio(SdpConnector connector, out Gpio gpio)
        {
            gpio = new Gpio();
        }

        public void disconnect()
        {
            connected = false;
        }
    }
}
