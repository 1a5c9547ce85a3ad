/*
 * Value-type record of a Bluetooth device's name, address bytes and connection state.
 */
namespace GalveVel
{
    struct BluetoothDevice: IBluetoothDevice
    {
        public string Name { get; set; }

        public byte[] BluetoothAddress { get; set; }

        public bool IsConnected { get; set; }
    }
}
