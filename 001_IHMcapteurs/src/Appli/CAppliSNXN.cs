/*
 * Singleton on channel 13 for "MOD420"; with null error text and no echo check, only the two
 * CCommandSNXN end markers or the timer end a reply.
 */
using IHM_capteurs.SNXN;

namespace IHM_capteurs.Appli {
//  commande SND
  internal class CAppliSNXN : CAppliMultiC {
    // Membre static fonction Instance
    static readonly CAppliSNXN m_instance = new CAppliSNXN();
    public static CAppliSNXN Instance {
      get {return m_instance;}
    }
    private CAppliSNXN() : base(13, "MOD420", CCommandSNXN.C_FIN_REPONSE, CCommandSNXN.C_FIN_REPONSE2, null, false) {}
  }


}
