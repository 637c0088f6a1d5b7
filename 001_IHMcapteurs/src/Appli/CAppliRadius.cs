/*
 * Singleton on channel number 7 for the "USN" application; the reply ends on either CCommandRadius
 * end marker, "erreur", or a command echo.
 */
using IHM_capteurs.Radius;

namespace IHM_capteurs.Appli {
  internal class CAppliRadius : CAppliMultiC {
    // Membre static fonction Instance
    static readonly CAppliRadius m_instance = new CAppliRadius();
    public static CAppliRadius Instance {
      get {return m_instance;}
    }
    private CAppliRadius() : base(7, "USN", CCommandRadius.C_FIN_REPONSE, CCommandRadius.C_FIN_REPONSE2) {}
  }
}
