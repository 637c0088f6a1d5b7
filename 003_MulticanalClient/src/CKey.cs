using System;
using System.Threading;

namespace MulticanalClient
{
    /// <summary>
    /// Clé d'un canal commande : une ligne "clé [valeur]" reçue du produit met à jour sa valeur,
    /// réveille qui attend la réponse et lève keyReceived. Deux clés sont égales par leur nom.
    /// Une valeur qui contient un mot commençant par "erreur" porte une erreur : LastError vaut
    /// alors le texte depuis ce mot (null sinon), la valeur reste lue par le convertisseur.
    /// </summary>
    public class CKey
    {
        public delegate void KeyReceivedEventHandler(CKey key, string error);

        private string m_key;
        private string m_valueString;
        private string m_lastError;
        private bool m_refresh;
        private readonly object m_refreshLock = new object();

        public CKey(string key)
        {
            m_key = key;
            m_valueString = null;
            m_lastError = null;
            m_refresh = false;
        }

        public string Key
        {
            get { return m_key; }
        }

        public virtual string ValueString
        {
            get { return m_valueString; }
            set
            {
                m_valueString = value;
                m_lastError = ToError(value);
                // L'évènement passe avant le réveil : celui qui attend (RunAppli...) trouve ainsi
                // les numéros de canaux déjà posés.
                if (keyReceived != null)
                    keyReceived(this, m_lastError);
                Refresh = true;
            }
        }

        // Vrai quand une réponse est arrivée depuis la dernière mise à false.
        public bool Refresh
        {
            get { lock (m_refreshLock) { return m_refresh; } }
            set
            {
                lock (m_refreshLock)
                {
                    m_refresh = value;
                    if (value)
                        Monitor.PulseAll(m_refreshLock);
                }
            }
        }

        // Attend la réponse au plus timeMs ; rend tout de suite vrai si elle est déjà là.
        public bool WaitRefreshKey(int timeMs)
        {
            DateTime fin = DateTime.UtcNow.AddMilliseconds(timeMs);
            lock (m_refreshLock)
            {
                while (!m_refresh)
                {
                    int reste = (int)(fin - DateTime.UtcNow).TotalMilliseconds;
                    if (reste <= 0)
                        return false;
                    Monitor.Wait(m_refreshLock, reste);
                }
                return true;
            }
        }

        public string LastError
        {
            get { return m_lastError; }
        }

        public event KeyReceivedEventHandler keyReceived;

        // Texte de l'erreur portée par la valeur, depuis le premier mot "erreur..." ; null sinon.
        private static string ToError(string value)
        {
            if (value == null)
                return null;
            string[] mots = value.Split(' ');
            int position = 0;
            foreach (string mot in mots)
            {
                if (mot.StartsWith("erreur"))
                    return value.Substring(position);
                position += mot.Length + 1;
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            CKey key = obj as CKey;
            if (key == null)
                return false;
            return key.m_key == m_key;
        }

        public override int GetHashCode()
        {
            return m_key == null ? 0 : m_key.GetHashCode();
        }
    }
}
