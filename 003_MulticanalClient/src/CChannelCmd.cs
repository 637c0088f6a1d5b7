/*
 * Keeps a list of named keys for an ASCII channel, sends "key value" command lines and updates key
 * values from incoming text. RefreshKey looks up a registered key, clears its Refresh flag, sends
 * the command and waits up to TimeMs through the key's WaitRefreshKey. OnStringReceived, attached
 * in the constructor, splits received text into lines and matches each against every registered
 * key. The key list is shared between callers and the receive handler, so every access locks it.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace MulticanalClient
{
    public class CChannelCmd : CChannelAscii
    {

        private List<CKey> m_listKeyCmd;

        public CChannelCmd(CMulticanalClientCsharp multicanalClient, byte num)
            : base(multicanalClient, num)
        {
            m_listKeyCmd = new List<CKey>();
            this.StringReceived += OnStringReceived;
        }


        public CKey GetKey(String key)
        {
            // Monitor locks are reentrant, so AddKey and RemoveKey can call this while already
            // holding the same lock.
            lock (m_listKeyCmd)
            {
                // The lookup depends on how the list compares a new CKey built from the name with
                // the stored entries.
                int index = m_listKeyCmd.IndexOf(new CKey(key));
                if (index >= 0)
                {
                    return m_listKeyCmd[index];
                }
            }
            return null;
        }
        public CKeyVal<T> GetKeyValue<T>(String key)
        {
            // Returns null for an unknown name, and the cast throws InvalidCastException if the
            // key was registered with another type.
            return (CKeyVal<T>)GetKey(key);
        }
        public void AddKey<T>(String key, CKeyVal<T>.ToVal toVal)
        {
            lock (m_listKeyCmd)
            {
                // A name that is already registered is ignored, and the first registration's
                // converter stays in place.
                if (GetKey(key) == null)
                {
                    CKeyVal<T> keyVal = new CKeyVal<T>(key, toVal);
                    m_listKeyCmd.Add(keyVal);
                }
            }
        }
        public void RemoveKey(String key)
        {
            lock (m_listKeyCmd)
            {
                CKey keyToRemove = GetKey(key);
                if (keyToRemove != null)
                {
                    m_listKeyCmd.Remove(keyToRemove);
                }
            }
        }
        public void AddKeyInt32(String key)
        {
            AddKey<Int32>(key, null);
        }
        private int[] StrToTabInt32(String str)
        {
            char[] separator = new char[] { ' ' };
            // For example, "10 20 30" gives {10, 20, 30}. Two spaces in a row give an empty entry,
            // which Convert.ToInt32 rejects with a FormatException.
            String[] tabStr = str.Split(separator);
            int[] tab = new int[tabStr.Length];
            for (int i = 0; i < tabStr.Length; i++)
            {
                tab[i] = Convert.ToInt32(tabStr[i]);
            }
            return tab;
        }
        public void AddKeyTabInt32(String key)
        {
            AddKey<int[]>(key, StrToTabInt32);
        }
        public void AddKeyString(String key)
        {
            AddKey<String>(key, null);
        }
        public void AddKeyBool(String key)
        {
            AddKey<bool>(key, null);
        }

        public bool RefreshKey(String key, String value, int TimeMs)
        {

            CKey keyCmd;
            lock (m_listKeyCmd)
            {
                keyCmd = GetKey(key);
            }
            if (keyCmd == null)
                return false;

            keyCmd.Refresh = false;

            // For example, key "speed" with value "12" sends "speed 12\n", and an empty value
            // sends "speed\n".
            String cmd = key;
            if (value != "")
            {
                cmd += " " + value;
            }
            cmd += "\n";
            if (!SendCmd(cmd))
            {
                return false;
            }

            return keyCmd.WaitRefreshKey(TimeMs);
        }

        private void OnStringReceived(IPAddress ip, String str)
        {
            // Text is handled only when its source address prints the same as IPAddress.None.
            if (ip.ToString() != IPAddress.None.ToString())
                return;
            String[] words = null;
            char[] separator = new char[] { '\r', '\n' };
            words = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            foreach (String word in words)
            {
                lock (m_listKeyCmd)
                {
                    foreach (CKey key in m_listKeyCmd)
                    {
                        int index = word.IndexOf(key.Key);
                        if (index == 0)
                        {
                            if (key.Key.Length == word.Length)
                            {
                                key.ValueString = "";
                            }
                            else if (key.Key.Length < word.Length)
                            {
                                if (word[key.Key.Length] == ' ')
                                {
                                    key.ValueString = word.Substring((key.Key + " ").Length);
                                }
                            }
                        }
                    }
                }
            }


        }


    }
}
