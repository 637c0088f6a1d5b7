/*
 * Typed key: each string value set on it is converted to T and kept in Value before being handed
 * to CKey, and the base key's received event is re-raised with the typed key as sender.
 */
using System;

namespace MulticanalClient
{
    public class CKeyVal<T> : CKey
    {
        public delegate void KeyReceivedEventHandler(CKeyVal<T> key,string error);
        public delegate T ToVal(string str);

        private ToVal m_toVal;
        private T m_Value;

        public CKeyVal(string key, ToVal toVal) : base(key) 
        {
            m_Value = default(T);
            m_toVal = toVal;
            base.keyReceived += OnkeyReceived;
        }

        public override string ValueString
        {
            set
            { 
                // Order: supplied converter, then bool, then string, else Convert.ChangeType. A
                // null value skips conversion and keeps the old Value.
                if (value != null)
                {
                    if (m_toVal != null)
                        m_Value = m_toVal(value);
                    // Si la valeur est un bool.
                    else if (typeof(T) == typeof(bool))
                    {
                        // Only the first token counts: "0 off" gives false, "2" gives true;
                        // non-integer text throws FormatException.
                        if (Convert.ToInt32(value.Split(new char[]{' '})[0]) == 0)
                            m_Value = (T)(object)false;
                        else
                            m_Value = (T)(object)true;
                    }
                    // Si la valeur est un string.
                    else if (typeof(T) == typeof(string))
                    {
                        // The whole string is kept, spaces included.
                        m_Value = (T)Convert.ChangeType(value, typeof(T));
                    }
                    // Sinon on tente un cast directe.
                    else
                        m_Value = (T)Convert.ChangeType(value.Split(new char[] { ' ' })[0], typeof(T));
                }
                base.ValueString = value; 
            }
        }

        public T Value
        {
            get { return m_Value; }
        }

        private void OnkeyReceived(CKey key, string error)
        {
            if (keyReceived != null)
                keyReceived((CKeyVal<T>)key, error);
        }

        public new event KeyReceivedEventHandler keyReceived;
    }
}
