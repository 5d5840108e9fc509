/*
 * Holds seven descriptive strings for one USB device. The constructor fills them all, and
 * afterwards Model is the only one outside code can change.
 */
using System.ComponentModel;

namespace Zalrorex
{
    class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description, string Manufacturer, string SerialNumber, string MediaType,string Model)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
            this.Manufacturer = Manufacturer;
            this.SerialNumber = SerialNumber;
            this.MediaType = MediaType;
            this.Model = Model;
        }
        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
        public string Manufacturer { get; private set; }
        public string SerialNumber { get; private set; }
        public string MediaType { get; private set; }
        /// <summary>
        /// Unlike the other properties, this one has a public setter, so it can be replaced after
        /// construction.
        /// </summary>
        public string Model { get; set; }
    }
}
