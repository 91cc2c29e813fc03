// Stand-in for LostPolygon's Android Bluetooth Multiplayer plug-in, a device that is not here: an
// adapter that is always on, whose server mode is only recorded.
using System;

namespace LostPolygon.AndroidBluetoothMultiplayer
{
    public enum BluetoothMultiplayerMode { None, Server }

    public static class AndroidBluetoothMultiplayer
    {
        static BluetoothMultiplayerMode mode = BluetoothMultiplayerMode.None;

        /// <summary>
        /// True for a well-formed service uuid.
        /// </summary>
        public static bool Initialize(string uuid)
        {
            Guid parsed;
            return Guid.TryParse(uuid, out parsed);
        }

        public static void SetVerboseLog(bool isEnabled)
        {
        }

        public static bool GetIsBluetoothEnabled()
        {
            return true;
        }

        public static BluetoothMultiplayerMode GetCurrentMode()
        {
            return mode;
        }

        public static bool StartServer(int port)
        {
            mode = BluetoothMultiplayerMode.Server;
            return true;
        }

        public static bool Stop()
        {
            mode = BluetoothMultiplayerMode.None;
            return true;
        }
    }
}
