/*
 * Manages the product over the command channel inherited from CAppliCmd. The constructor registers
 * keys for product info, supply voltage, reboot and the application list, and AddAppli adds
 * 'appli', 'run' and 'stop' keys for each application. Requests go out through
 * ChannelCmd.RefreshKey, and replies are converted by ToInfoProduct and ToTensionAlim, then read
 * through the properties and events. Replies on an 'appli NAME' key reach OnAppliReceiveChannel,
 * which passes them to that application's RefreshChannelOpen. RunAppli, StopAppli and
 * RefreshNumChannel wait on those same keys.
 */
using System;
using System.Collections.Generic;

namespace MulticanalClient
{
    public class CAppliManager : CAppliCmd
    {
        public class CInfoProduct
        {
            public const string Name = "info_produit";

            private string m_productName;
            private ushort m_productId;
            private string m_version;
            private string m_serialNumber;
            private DateTime m_compileDate;
            private string m_numGitCommit;

            public CInfoProduct()
            {
                ProductName = "Inconnu";
                ProductId = 0;
                Version = "";
                SerialNumber = "";
                // new DateTime() is DateTime.MinValue, which remains when the reply has fewer than
                // six fields.
                CompileDate = new DateTime();
                NumGitCommit = "";
            }

            public string ProductName
            {
                get { return m_productName; }
                set { m_productName = value; }
            }
            public ushort ProductId
            {
                get { return m_productId; }
                set { m_productId = value; }
            }
            public string Version
            {
                get { return m_version; }
                set { m_version = value; }
            }
            public string SerialNumber
            {
                get { return m_serialNumber; }
                set { m_serialNumber = value; }
            }
            public DateTime CompileDate
            {

                get { return m_compileDate; }
                set { m_compileDate = value; }
            }

            public string NumGitCommit
            {
                get { return m_numGitCommit; }
                set { m_numGitCommit = value; }
            }

            /// <summary>
            /// Fields are positional: name, hexadecimal id, version, serial, date, time, commit,
            /// and absent trailing fields keep the defaults. For "X 1A 2.0" this gives name X, id
            /// 26, version 2.0. An empty string still yields one empty field, so ProductName
            /// becomes empty instead of 'Inconnu'.
            /// </summary>
            public static CInfoProduct ToInfoProduct(string str)
            {
                CInfoProduct infoProd = new CInfoProduct();
                // Repeated spaces produce empty entries that shift every later field.
                string[] strSplit = str.Split(new char[]{' '});

                if (strSplit.Length > 0)
                    infoProd.ProductName = strSplit[0];
                if (strSplit.Length > 1)
                    infoProd.ProductId = Convert.ToUInt16(strSplit[1], 16);
                if (strSplit.Length > 2)
                    infoProd.Version = strSplit[2];
                if (strSplit.Length > 3)
                    infoProd.SerialNumber = strSplit[3];
                // Date and time are separate fields, so both are required. With exactly five
                // fields the date stays at its default, and a mismatch with the pattern throws
                // FormatException.
                if (strSplit.Length > 5)
                    infoProd.CompileDate = DateTime.ParseExact(strSplit[4] + " " + strSplit[5], "yyyy-MM-dd HH:mm:ss", null);
                if (strSplit.Length > 6)
                    infoProd.NumGitCommit = strSplit[6];
                return infoProd;
            }
        }

        public const string TensionAlimName = "tension_alim";

        // La liste des applications.
        private List<CAppli> m_listAppli;

        // Constructeur
        public CAppliManager() : base("APPLI_MANAGER") 
        {
            // Holds every application passed to AddAppli, including the manager itself when
            // CMulticanalClientCsharp builds it.
            m_listAppli = new List<CAppli>();
            // Replaces the 0 set by CAppliCmd, so the manager's command channel is number 1, as
            // NumchannelCmd reports.
            ChannelCmd.Num = 1;

            // Parametre les clés du manager.
            ChannelCmd.AddKey<CInfoProduct>("info_produit", CInfoProduct.ToInfoProduct);
            ChannelCmd.AddKey<double>(TensionAlimName, ToTensionAlim);
            ChannelCmd.AddKeyString("reboot");
            ChannelCmd.AddKeyString("liste_application");
        }

        // Redémarre le produit.
        public bool Reboot(int timeOutMs)
        {
            return ChannelCmd.RefreshKey("reboot","",timeOutMs);
        }

        //Rafraichi les infos produit.
        public bool RefreshInfoProduit(int timeOutMs)
        {
            return ChannelCmd.RefreshKey("info_produit", "",timeOutMs);
        }

        // Retourne la dernière version des info produit.
        public CInfoProduct InfoProduct
        {
            get 
            {
                // Before the first reply this is null, because CKeyVal starts at default(T) and
                // converts only non-null strings.
                CKeyVal<CInfoProduct> val = ChannelCmd.GetKeyValue<CInfoProduct>("info_produit");
                return val.Value;
            }

        }
         // Evennement lors de la mise à jour des infos produit.
        public event CKeyVal<CInfoProduct>.KeyReceivedEventHandler InfoProduitReceived
        {
            // Handlers are attached to the key's typed keyReceived, not stored here;
            // TensionAlimReceived forwards the same way.
            add
            {
                CKeyVal<CInfoProduct> val = ChannelCmd.GetKeyValue<CInfoProduct>("info_produit");
                val.keyReceived+=value;
            }
            remove
            {
                CKeyVal<CInfoProduct> val = ChannelCmd.GetKeyValue<CInfoProduct>("info_produit");
                val.keyReceived-=value;
            }
        }


        //Rafraichi la tension d'alimentation.
        public bool RefreshTensionAlim(int timeOutMs)
        {
            return ChannelCmd.RefreshKey(TensionAlimName, "",timeOutMs);
        }

        //Rafraichi les numero de channel.
        public bool RefreshNumChannel(int timeOutMs)
        {
             // Réinitialise l'état de rafraîchissement de chaque application.
            foreach (CAppli a in m_listAppli)
            {
                // Cleared before the request so that a flag left by an earlier reply cannot
                // satisfy the waits below.
                CKeyVal<string> val = ChannelCmd.GetKeyValue<string>("appli " + a.Name);
                val.Refresh = false;
            }

             // Rafraichi la liste des applications.
            if (!ChannelCmd.RefreshKey("liste_application", "", timeOutMs))
                return false;

             // Attend que chaque application soit mise a jour.
            foreach (CAppli a in m_listAppli)
            {
                // Each application gets a fixed 1000 ms, not timeOutMs, so the call can last
                // timeOutMs plus one second per application. The first miss returns false without
                // checking the rest.
                if (!ChannelCmd.GetKeyValue<string>("appli " + a.Name).WaitRefreshKey(1000))
                return false;
            }
            return true;
        }

        // Retourne la dernière tension d'alimentation.
        public double TensionAlim
        {
            get 
            {
                CKeyVal<double> val = ChannelCmd.GetKeyValue<double>(TensionAlimName);
                return val.Value;
            }
        }

         // Evennement lors de la mise à jour de la tension d'alimentation.
        public event CKeyVal<double>.KeyReceivedEventHandler TensionAlimReceived
        {
            add
            {
                CKeyVal<double> val = ChannelCmd.GetKeyValue<double>(TensionAlimName);
                val.keyReceived+=value;
            }
            remove
            {
                CKeyVal<double> val = ChannelCmd.GetKeyValue<double>(TensionAlimName);
                val.keyReceived-=value;
            }
        }

        // Converti une chaine en tension alim (µV --> V).
        private double ToTensionAlim(string str)
        {
            try
            {
                // Replies are in microvolts: "12500000" gives 12.5 V, parsed with the current
                // culture.
                return Convert.ToDouble(str) / 1e6;
            }
            catch
            {
                // Any parse failure reads as 0 V, indistinguishable from a real zero reading.
                return 0;
            }
        }

        // Getteur de la liste des applis.
        internal List<CAppli> ListAppli
        {
            get { return m_listAppli; }
        }

         // Getteur du num du channel commande.
        internal byte NumchannelCmd
        {
            get { return ChannelCmd.Num; }
        }

        // Ajoute une applicatio a la liste.
        internal void AddAppli(CAppli appli)
        {
            // Duplicates are found with CAppli's Equals and register nothing twice.
            if (m_listAppli.Contains(appli))
                return;
            m_listAppli.Add(appli);
            // Replies on 'appli NAME' go to OnAppliReceiveChannel; 'run NAME' and 'stop NAME' are
            // the commands used by RunAppli and StopAppli.
            ChannelCmd.AddKeyString("appli " + appli.Name);
            CKeyVal<string> val = ChannelCmd.GetKeyValue<string>("appli " + appli.Name);
            val.keyReceived += new CKeyVal<string>.KeyReceivedEventHandler(OnAppliReceiveChannel);
            ChannelCmd.AddKeyString("run " + appli.Name);
            ChannelCmd.AddKeyString("stop " + appli.Name);
        }

        // Démarre l'application.
        internal bool RunAppli(string NameAppli, int timeOutMs)
        {
            CKeyVal<string> val = ChannelCmd.GetKeyValue<string>("appli " + NameAppli);
            // Cleared before the command so only a later reply counts. The wait watches 'appli
            // NAME', not the command key, and timeOutMs is spent twice, so the call can take up to
            // twice that. StopAppli follows the same steps.
            val.Refresh = false;
            if (!ChannelCmd.RefreshKey("run " + NameAppli, "",timeOutMs))
                return false;
            return val.WaitRefreshKey(timeOutMs);
        }

        // Stoppe l'application.
        internal bool StopAppli(string NameAppli,int timeOutMs)
        {
            CKeyVal<string> val = ChannelCmd.GetKeyValue<string>("appli " + NameAppli);
            val.Refresh = false;
            if (!ChannelCmd.RefreshKey("stop " + NameAppli, "", timeOutMs))
                return false;
            return val.WaitRefreshKey(timeOutMs);
        }

        // Rafrachi la liste des applicatio.
        internal bool RefreshListeAppli(int timeOutMs)
        {
            return ChannelCmd.RefreshKey("liste_application","",timeOutMs);
        }

        // Callback lors de la reception d'une clé se trouve dans le channel d'une application.
            private void OnAppliReceiveChannel(CKey keyCmd, string error)
        {
            // Recupere le num de channel pour l'appli.
            string[] key = keyCmd.Key.Split(new char[] { ' ' }, 2);
            // Splitting into at most two parts keeps spaces in the name: 'appli my app' gives 'my
            // app'. IndexOf finds the registered instance through CAppli's Equals with a temporary
            // object; no match gives -1 and the indexer throws.
            CAppli appli = m_listAppli[m_listAppli.IndexOf(new CAppli(key[1]))];
            // The cast holds because AddAppli attaches this handler only to CKeyVal<string> keys.
            appli.RefreshChannelOpen(((CKeyVal<string>)keyCmd).Value, error);
        }


    }
}
