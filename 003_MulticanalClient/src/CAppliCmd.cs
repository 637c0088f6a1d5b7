/*
 * Application base whose constructor creates a command channel numbered 0 and exposes the first
 * registered channel as ChannelCmd.
 */
namespace MulticanalClient
{
    public class CAppliCmd : CAppli
    {
        public  CAppliCmd(string nom) : base(nom)
        {
            CChannelCmd channel = new CChannelCmd(MulticanalClient, 0);
            AddChannel(channel);
        }

        protected CChannelCmd ChannelCmd
        {
            get 
            { 
                return m_listChannel[0] as CChannelCmd; }
        }
    }
}
