namespace IHM_capteurs
{
    /// <summary>
    /// Formulaire ou onglet traduit par LangLoader : prévenu après un changement de langue pour
    /// mettre à jour les textes qu'il construit lui-même.
    /// </summary>
    public interface IFormLocalizable
    {
        void OnLangChanged();
    }
}
