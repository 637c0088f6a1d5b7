/*
 * Singleton JBUS link for "RS485_2" with command channel 7 at list index 0 and data channel 8 at
 * list index 1.
 */
namespace IHM_capteurs.Appli {
//  commande CRUZOE
  internal class CAppliCruzoe : CAppliMultiC_JBUS {
    // Membre static fonction Instance
    static readonly CAppliCruzoe m_instance = new CAppliCruzoe();
    public static CAppliCruzoe Instance {
      get {return m_instance;}
    }
    private CAppliCruzoe() : base(7, 8, "RS485_2") {}

  }
}
