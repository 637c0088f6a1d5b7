using static IHM_capteurs.DataLogger.Util_LH;

namespace IHM_capteurs
{
    /// <summary>
    /// Configuration du transfert d'une voie de l'enregistreur V2 : envoi ou non de ses mesures
    /// (transmission.send_*) et période de transmission en secondes (channel transmission_interval).
    /// Editée par FormLhV2TransmissionTransfert, une par voie dans l'ordre de EIndex_Channel.
    /// </summary>
    public class CTransfertChannelConf
    {
        private readonly EIndex_Channel m_eChannel;
        private readonly bool m_bAvailable;     // voie présente sur l'enregistreur (conductivité : capteur SFP-C)
        private string m_sChannelName;

        public CTransfertChannelConf(EIndex_Channel eChannel, int iPeriodSec, bool bEnabled, bool bAvailable)
        {
            m_eChannel = eChannel;
            m_bAvailable = bAvailable;
            IPeriod = iPeriodSec;
            BEnabled = bEnabled;
            UpdateLang();
        }

        /// <summary>
        /// Copie : le dialogue de transfert travaille sur des copies, la liste de l'onglet n'est
        /// remplacée que sur OK.
        /// </summary>
        public CTransfertChannelConf(CTransfertChannelConf conf)
        {
            m_eChannel = conf.m_eChannel;
            m_bAvailable = conf.m_bAvailable;
            m_sChannelName = conf.m_sChannelName;
            IPeriod = conf.IPeriod;
            BEnabled = conf.BEnabled;
        }

        public EIndex_Channel EChannel => m_eChannel;

        public bool BAvailable => m_bAvailable;

        public string SChannelName => m_sChannelName;

        // envoi des mesures de la voie
        public bool BEnabled { get; set; }

        // période de transmission (s)
        public int IPeriod { get; set; }

        public void SetParam(bool bSend, int iPeriodSec)
        {
            BEnabled = bSend;
            IPeriod = iPeriodSec;
        }

        public void UpdateLang()
        {
            m_sChannelName = GetChannel_String(m_eChannel);
        }
    }
}
