namespace IHM_capteurs.i18n
{
    /// <summary>
    /// Nom court de Localizer.Translate pour les textes de l'IHM (clés en français).
    /// </summary>
    internal static class L
    {
        internal static string _T_(string sMsgFra)
        {
            return Localizer.Translate(sMsgFra);
        }

        internal static string _T_(string sMsgFra, params object[] values)
        {
            return Localizer.Translate(sMsgFra, values);
        }
    }
}
