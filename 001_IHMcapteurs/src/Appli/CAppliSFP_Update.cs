using IHM_capteurs.SNXN;

namespace IHM_capteurs.Appli {
// Commande SFP
// nécessaire pour la mise à jour
  internal class CAppliSFP_Update : CAppliMultiC {
  // Membre static fonction Instance
    static readonly CAppliSFP_Update m_instance = new CAppliSFP_Update();
    public static CAppliSFP_Update Instance {
      get {return m_instance;}
    }
    private CAppliSFP_Update() : base(9, "MOD420", CCommandSNXN.C_FIN_REPONSE, CCommandSNXN.C_FIN_REPONSE2, null, false) {}
  };
}
