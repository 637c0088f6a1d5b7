/*
 * Identifies a serial link by its port name alone. Two instances are equal exactly when their
 * names match, the hash code comes from the same string (0 for a null name), and ToString returns
 * it, so equal links hash alike.
 */
using System;

namespace MulticanalClient
{
    /// <summary>
    /// Lien par port série, désigné par le nom du port (ex. "COM3", "/dev/ttyUSB0").
    /// </summary>
    public class ComLink : IMultiCanalLink
    {
        private string _portName;

        public ComLink(string portName)
        {
            _portName = portName;
        }

        public string PortName
        {
            get { return _portName; }
        }

        public TYPE_MEDIA Media
        {
            get { return TYPE_MEDIA.COM; }
        }

        public override bool Equals(object obj)
        {
            ComLink com = obj as ComLink;
            if (com == null)
                return false;
            // The comparison is ordinal and case-sensitive, so "COM3" and "com3" count as
            // different links.
            return com._portName == _portName;
        }

        public override int GetHashCode()
        {
            return _portName == null ? 0 : _portName.GetHashCode();
        }

        public override string ToString()
        {
            return _portName;
        }
    }
}
