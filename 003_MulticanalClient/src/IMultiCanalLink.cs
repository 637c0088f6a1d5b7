namespace MulticanalClient
{
    public delegate void DataReceivedHandler(System.Net.IPAddress ip, byte[] data);

    // Support d'un lien multicanal.
    public enum TYPE_MEDIA
    {
        USB = 0,
        COM = 1,
        ETHERNET = 2
    }

    /// <summary>
    /// Lien qu'ouvre le serveur multicanal : il se décrit par son support et par son texte
    /// (ToString), qui sert aussi à le désigner au serveur.
    /// </summary>
    public interface IMultiCanalLink
    {
        TYPE_MEDIA Media { get; }
    }
}
