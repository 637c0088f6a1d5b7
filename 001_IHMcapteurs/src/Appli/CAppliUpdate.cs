/*
 * Singleton "UPDATE" application on CAppliCmd: it registers the "rewind", "write" and "valid" keys
 * on the command channel and adds a data channel on number 0 at list index 1. Rewind and Valid
 * refresh their key within 2000 ms. Write sends raw bytes on the data channel, then waits up to
 * 1000 ms for the "write" key.
 */
using System;
using MulticanalClient;

namespace IHM_capteurs.Appli {

  public class CAppliUpdate : MulticanalClient.CAppliCmd {
    static readonly CAppliUpdate m_instance = new CAppliUpdate();
    private CAppliUpdate() : base("UPDATE") {
      ChannelCmd.AddKeyString( "rewind" );
      ChannelCmd.AddKeyString( "write" );
      ChannelCmd.AddKeyString( "valid" );

      CChannelData channel = new CChannelData( MulticanalClient, 0 );
      AddChannel( channel );
    }

    public static CAppliUpdate Instance {
      get { return m_instance; }
    }
    private const int TIME_OUT_CMD = 2000;

    private CChannelData ChannelData {
      get { return m_listChannel[1] as CChannelData; }
    }

    public bool Rewind() {
      return ChannelCmd.RefreshKey( "rewind", "", TIME_OUT_CMD );
    }

    public bool Valid(int size, int crc)
    {
      // The key argument is size and crc separated by a space, for example size 4096 and crc 123
      // give "4096 123".
      return ChannelCmd.RefreshKey("valid", size + " " + crc, TIME_OUT_CMD);
    }

    public String LastValidError
    {
      get { return ChannelCmd.GetKey( "valid" ).LastError; }
    }

    public bool Write(byte[] data, int offset, int size) {
      CKey key = ChannelCmd.GetKey( "write" );
      // Refresh is cleared before sending so that the wait below sees a refresh that follows this
      // block.
      key.Refresh = false;
      if (!ChannelData.SendData( data, offset, size ))
        return false;
      return key.WaitRefreshKey( 1000 );
    }

    public String LastWriteError
    {
      get { return ChannelCmd.GetKey( "write" ).LastError; }
    }


  }
}
