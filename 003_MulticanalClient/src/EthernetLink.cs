/*
 * Ethernet endpoint for opening a multicanal link, identified by address and port. Two links are
 * equal when both are exactly EthernetLink and their ToString texts match, and the hash uses the
 * same text, so equal links hash alike.
 */
using System;
using System.Net;

namespace MulticanalClient
{
    public class EthernetLink : IMultiCanalLink
    {
        private IPAddress _ipAddress;
        private UInt16 _port;

        public EthernetLink(IPAddress ipAddress,UInt16 port)
        {
            _ipAddress = ipAddress;
            _port = port;
        }

        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if ((Object)obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to EthernetLink return false.
            if (GetType() != obj.GetType())
                return false;
            EthernetLink eth = (EthernetLink)obj;

            // Return true if the fields match:
            if(eth.ToString() == ToString())
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public TYPE_MEDIA Media
        {
            get { return TYPE_MEDIA.ETHERNET; }
        }

        public override string ToString()
        {
            // Address and port separated by a newline; a null address contributes an empty string.
            return _ipAddress +  "\n" + _port;
        }

    }
}
