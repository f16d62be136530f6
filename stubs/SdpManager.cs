// Stand-in for the USB board's library (sdpApi1): connecting hands back a board with no device behind the USB link.
namespace sdpApi1
{
    public enum SdpConnector
    {
        connectorA
    }

    public static class SdpManager
    {
        public static void connect(long serialNumber, int index, bool quiet, out SdpBase sdpBase)
        {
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
