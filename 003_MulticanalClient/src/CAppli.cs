using System;
using System.Collections.Generic;
using System.Net;

namespace MulticanalClient
{
    /// <summary>
    /// Application du produit, connue par son nom (égalité par nom) : elle tient ses canaux dans
    /// l'ordre où ils sont ajoutés, leur passe chaque paquet reçu, et se lance ou s'arrête par le
    /// gestionnaire d'applications du client. La réponse "appli NOM n1 [n2 ...]" donne un numéro
    /// par canal dans l'ordre d'ajout, le dernier servant aux canaux restants ; une réponse vide
    /// veut dire que l'application ne tourne pas.
    /// </summary>
    public class CAppli
    {
        private string m_name;
        private CMulticanalClientCsharp m_multicanalClient;
        private bool m_isRunning;
        protected List<CChannel> m_listChannel;

        public CAppli(string name)
        {
            m_name = name;
            m_listChannel = new List<CChannel>();
            m_isRunning = false;
        }

        public string Name
        {
            get { return m_name; }
        }

        public CMulticanalClientCsharp MulticanalClient
        {
            get { return m_multicanalClient; }
            set
            {
                // Un autre client (une nouvelle connexion) ne sait pas encore si l'appli tourne :
                // elle ne tourne pas tant que le serveur ne le dit pas ("appli NOM n1 ...").
                if (value != m_multicanalClient)
                    m_isRunning = false;
                m_multicanalClient = value;
                // Les canaux sont créés avant que le client soit connu : ils le reçoivent ici.
                foreach (CChannel ch in m_listChannel)
                    ch.MulticanalClient = value;
            }
        }

        protected void AddChannel(CChannel ch)
        {
            m_listChannel.Add(ch);
        }

        public int NbChannel
        {
            get { return m_listChannel.Count; }
        }

        public bool IsRunning
        {
            get { return m_isRunning; }
        }

        public bool Run(int timeOutMs)
        {
            return MulticanalClient.AppliManager.RunAppli(Name, timeOutMs);
        }

        public bool Stop(int timeOutMs)
        {
            return MulticanalClient.AppliManager.StopAppli(Name, timeOutMs);
        }

        // Passe le paquet à chaque canal de l'appli ; chacun garde ceux de son numéro.
        public virtual void ManageData(IPAddress ip, byte numChannel, byte[] data)
        {
            foreach (CChannel ch in m_listChannel)
                ch.ManageData(ip, numChannel, data);
        }

        // Reçoit la valeur de la clé "appli NOM" : les numéros des canaux, ou rien si l'appli
        // est arrêtée.
        internal void RefreshChannelOpen(string value, string error)
        {
            if (error != null || value == null)
            {
                m_isRunning = false;
                return;
            }
            string[] nums = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < m_listChannel.Count; i++)
            {
                if (nums.Length == 0)
                    m_listChannel[i].Num = 0;
                else
                    m_listChannel[i].Num = Convert.ToByte(nums[Math.Min(i, nums.Length - 1)]);
            }
            m_isRunning = nums.Length > 0;
        }

        public override bool Equals(object obj)
        {
            CAppli appli = obj as CAppli;
            if (appli == null)
                return false;
            return appli.m_name == m_name;
        }

        public override int GetHashCode()
        {
            return m_name == null ? 0 : m_name.GetHashCode();
        }
    }
}
