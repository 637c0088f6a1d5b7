/*
 * Singleton JBUS link for "MOD420": command number 0 creates no command channel, so only data
 * channel 13 exists, at list index 0.
 */
namespace IHM_capteurs.Appli {
//  commande CR420
  internal class CAppliCR420 : CAppliMultiC_JBUS {
    // Membre static fonction Instance
    static readonly CAppliCR420 m_instance = new CAppliCR420();
    public static CAppliCR420 Instance {
      get {return m_instance;}
    }
    private CAppliCR420() : base(0, 13, "MOD420") {}

  }
}
