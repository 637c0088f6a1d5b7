/*
 * Singleton on channel number 0 for the "ADP_USB" application; a reply ends on either
 * CCommandBaseRadio end marker, the default "erreur" text, or an echo of the command.
 */
using IHM_capteurs.VALRIFEN;

namespace IHM_capteurs.Appli {
  internal class CAppliAdpUsb : CAppliMultiC {
    // Membre static fonction Instance
    static readonly CAppliAdpUsb m_instance = new CAppliAdpUsb();
    public static CAppliAdpUsb Instance {
      get {return m_instance;}
    }
    private CAppliAdpUsb() : base(0, "ADP_USB", CCommandBaseRadio.C_FIN_REPONSE, CCommandBaseRadio.C_FIN_REPONSE2) {}
  }
}
