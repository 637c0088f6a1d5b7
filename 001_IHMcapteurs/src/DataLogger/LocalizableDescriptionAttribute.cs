namespace IHM_capteurs.DataLogger {
    using i18n;

    /// <summary>
    /// Classe pour lancer un enum avec une description
    /// </summary>
    [System.Serializable]
    public class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// The text is translated when the attribute is constructed, which happens on each
        /// reflection read, so the language current at that read applies.
        /// </summary>
        public LocalizableDescriptionAttribute(string resourceKey) : base(Localizer.Translate(resourceKey))
        {
        }
    }
}
