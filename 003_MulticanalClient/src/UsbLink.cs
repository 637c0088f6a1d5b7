/*
 * USB device description for opening a multicanal link. Identity rests on the serial number alone:
 * Equals requires the exact UsbLink type and compares only serial numbers, and GetHashCode hashes
 * the serial. Two descriptions that differ in vendor, product or manufacturer still count as the
 * same link.
 */
using System;

namespace MulticanalClient
{
    public class UsbLink : IMultiCanalLink
    {
        private string _serialNumber;
        private string _manufacturer;
        private string _product;
        private UInt16 _vendorId;
        private UInt16 _productId;

        public UsbLink(string serialNumber, string manufacturer, string product, UInt16 vendorId, UInt16 productId)
        {
            _serialNumber = serialNumber;
            _manufacturer = manufacturer;
            _product = product;
            _vendorId = vendorId;
            _productId = productId;
        }

        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if ((Object)obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to UsbLink return false.
            if (GetType() != obj.GetType())
                return false;
            UsbLink usblink = (UsbLink)obj;

            // Return true if the fields match:
            if (usblink._serialNumber == _serialNumber)
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            // A null serial number throws NullReferenceException here, so hashing such a link
            // fails.
            return _serialNumber.GetHashCode();
        }

        public TYPE_MEDIA Media
        {
            get { return TYPE_MEDIA.USB; }
        }

        public override string ToString()
        {
            // Unlike EthernetLink, each field ends with a newline, including the last.
            return _serialNumber + "\n" + _manufacturer + "\n" + _product + "\n" + _vendorId + "\n" + _productId + "\n";
        }


        public string SerialNumber
        {
            get { return _serialNumber; }
        }
        public string Manufacturer
        {
            get { return _manufacturer; }
        }
        public string Product
        {
            get { return _product; }
        }
        public UInt16 VendorId
        {
            get { return _vendorId; }
        }
        public UInt16 ProductId
        {
            get { return _productId; }
        }
    }
}
