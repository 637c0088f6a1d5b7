namespace IHM_capteurs.Appli
{
    /// <summary>
    /// Type du canal d'une appli multicanal : texte (ASCII) ou binaire. La valeur sert d'index dans
    /// la liste des canaux (0 texte, 1 binaire). chanal_String est le même canal texte que chanal_ASCII.
    /// </summary>
    public enum EChanalType
    {
        _NotSetted = -1,
        chanal_ASCII = 0,
        chanal_String = chanal_ASCII,
        chanal_Binary = 1,
    }
}
