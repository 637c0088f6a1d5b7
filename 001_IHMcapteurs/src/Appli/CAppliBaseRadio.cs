/*
 * Singleton on channel number 7 for the "COLLECTEUR" application; it accepts the two
 * CCommandBaseRadio end markers, keeps the default "erreur" error text and ends a reply on an echo
 * of the command.
 */
using IHM_capteurs.VALRIFEN;

namespace IHM_capteurs.Appli {
  internal class CAppliBaseRadio : CAppliMultiC {
    // Membre static fonction Instance
    static readonly CAppliBaseRadio m_instance = new CAppliBaseRadio();
    public static CAppliBaseRadio Instance {
      get {return m_instance;}
    }
    private CAppliBaseRadio() : base(7, "COLLECTEUR", CCommandBaseRadio.C_FIN_REPONSE, CCommandBaseRadio.C_FIN_REPONSE2) {}
  }
}
