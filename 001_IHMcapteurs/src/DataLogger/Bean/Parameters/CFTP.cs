/*
 * Settings for an FTP upload, each property read and written by XmlSerializer as an attribute of a
 * single element. Credentials are stored as strings, the port as an int and the file format as an
 * uninterpreted byte.
 */
using System.Xml.Serialization;

namespace IHM_capteurs.DataLogger.Bean.Parameters {
  public class CFTP {
    public CFTP() {
    }

    [XmlAttribute("hostname")]
    public string StrHostName_FTP { get; set; }

    [XmlAttribute("directory")]
    public string StrDirectory { get; set; }

    [XmlAttribute("filename")]
    public string StrFileName { get; set; }

    [XmlAttribute("login")]
    public string StrLogin_FTP { get; set; }

    [XmlAttribute("password")]
    public string StrPassword_FTP { get; set; }

    [XmlAttribute("compression")]
    public bool BCompression { get; set; }

    [XmlAttribute("port")]
    public int IPort_FTP { get; set; }

    [XmlAttribute("passive")]
    public bool BPassive { get; set; }

    [XmlAttribute("file_format")]
    public byte Ifile_format { get; set; }
  }
}
