namespace IHM_capteurs
{
    /// <summary>
    /// Etat marche/arrêt d'un capteur, ou inconnu (couleurs des boutons radio Marche/Arrêt).
    /// </summary>
    public enum E3State
    {
        State_On,
        State_Off,
        NotSet,
    }

    /// <summary>
    /// Type de connexion du produit, tel que le nomme le fichier de configuration (USB=0, RADIO=1).
    /// </summary>
    public enum TYPE_CONNEX
    {
        USB = 0,
        RADIO = 1,
    }
}
