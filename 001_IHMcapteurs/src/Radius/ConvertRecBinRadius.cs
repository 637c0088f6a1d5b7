using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IHM_capteurs.Appli;
using IHM_capteurs.Radius;

namespace IHM_capteurs
{
    /// <summary>
    /// Conversion des fichiers d'enregistrements binaires du radius (USN_RECORD, USN_SURVERSE) et de la
    /// base radio (BASE_RADIO_RECORD), lus par l'appli FFS, en mesures XML (CMesuresBean) ou en CSV.
    ///
    /// Format des fichiers (entiers en big-endian, comme les trames radio) :
    ///   enregistrement = uint8 longueur L, puis L octets ; une longueur 0x00 ou 0xFF (flash effacée) termine le fichier.
    ///   Si le type du fichier est typeFFS_subType, le premier octet de chaque enregistrement donne son type.
    ///   Le radius écrit ses enregistrements du plus récent au plus ancien.
    /// typeFFS_Radius_Echo (40 octets) :
    ///   uint32 date (s depuis 1970, heure du capteur) | 8 x (int16 distance mm, uint8 puissance) |
    ///   int16 température 1/100 °C | int16 tirant d'air mm | int16 niveau mm | float32 débit | uint16 tension mV
    /// typeFFS_Radius_Surverse, typeFFS_Radius_Surverse_bak (12 octets) :
    ///   uint32 date début | uint32 durée s | float32 volume
    /// typeFFS_Base_Radius (20 octets) :
    ///   uint8 n° capteur (1 à 3) | uint32 date | int16 niveau mm | int16 tirant d'air mm | float32 débit |
    ///   int16 puissance écho | int16 température 1/100 °C | uint16 tension mV | uint8 surverse
    /// </summary>
    internal static class ConvertRecBinRadius
    {
        public const int NB_ECHOS = 8;
        public const int TAILLE_REC_ECHO = 40;
        public const int TAILLE_REC_SURVERSE = 12;
        public const int TAILLE_REC_BASE_RADIO = 20;

        private static readonly DateTime DATE_ORIGINE = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        #region Lecture des enregistrements
        /// <summary>
        /// Découpe le fichier en enregistrements (type, données). Renvoie null si un enregistrement dépasse la fin du fichier.
        /// </summary>
        private static List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> _litEnregistrements(byte[] bData, CAppliFFS.typeFFS_data typeFichier)
        {
            List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> lstRec = new List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>>();
            if (bData == null) { return null; }
            int iOffset = 0;
            while (iOffset < bData.Length)
            {
                int iLongueur = bData[iOffset];
                if (iLongueur == 0x00 || iLongueur == 0xFF) { break; } // fin des données écrites
                if (iOffset + 1 + iLongueur > bData.Length) { return null; }
                byte[] bRec = new byte[iLongueur];
                Array.Copy(bData, iOffset + 1, bRec, 0, iLongueur);
                iOffset += 1 + iLongueur;

                CAppliFFS.typeFFS_data type = typeFichier;
                if (type == CAppliFFS.typeFFS_data.typeFFS_subType)
                {
                    type = (CAppliFFS.typeFFS_data)bRec[0];
                    byte[] bSansType = new byte[bRec.Length - 1];
                    Array.Copy(bRec, 1, bSansType, 0, bSansType.Length);
                    bRec = bSansType;
                }
                lstRec.Add(new KeyValuePair<CAppliFFS.typeFFS_data, byte[]>(type, bRec));
            }
            return lstRec;
        }

        private static int _int16(byte[] b, int i) { return (short)((b[i] << 8) | b[i + 1]); }
        private static int _uint16(byte[] b, int i) { return (b[i] << 8) | b[i + 1]; }
        private static uint _uint32(byte[] b, int i) { return ((uint)b[i] << 24) | ((uint)b[i + 1] << 16) | ((uint)b[i + 2] << 8) | b[i + 3]; }
        private static float _float32(byte[] b, int i)
        {
            byte[] bFloat = new byte[] { b[i], b[i + 1], b[i + 2], b[i + 3] };
            if (BitConverter.IsLittleEndian) { Array.Reverse(bFloat); }
            return BitConverter.ToSingle(bFloat, 0);
        }
        private static DateTime _date(byte[] b, int i) { return DATE_ORIGINE.AddSeconds(_uint32(b, i)); }

        private static bool _estSurverse(CAppliFFS.typeFFS_data type)
        {
            return type == CAppliFFS.typeFFS_data.typeFFS_Radius_Surverse || type == CAppliFFS.typeFFS_data.typeFFS_Radius_Surverse_bak;
        }
        #endregion

        /// <summary>
        /// Remet les enregistrements dans l'ordre chronologique (le fichier les donne du plus récent au plus ancien).
        /// Renvoie null si le fichier est mal formé.
        /// </summary>
        public static byte[] RevertDataSorting(byte[] bData)
        {
            if (bData == null) { return null; }
            List<int> lstDebuts = new List<int>();
            int iOffset = 0;
            while (iOffset < bData.Length && bData[iOffset] != 0x00 && bData[iOffset] != 0xFF)
            {
                if (iOffset + 1 + bData[iOffset] > bData.Length) { return null; }
                lstDebuts.Add(iOffset);
                iOffset += 1 + bData[iOffset];
            }
            byte[] bTrie = new byte[iOffset];
            int iDest = 0;
            for (int i = lstDebuts.Count - 1; i >= 0; i--)
            {
                int iTaille = 1 + bData[lstDebuts[i]];
                Array.Copy(bData, lstDebuts[i], bTrie, iDest, iTaille);
                iDest += iTaille;
            }
            return bTrie;
        }

        /// <summary>
        /// Ajoute au bean les mesures (ou les surverses) du fichier du radius.
        /// </summary>
        public static bool ToXmlAuto(byte[] bData, ref CMesuresBean mesures, CAppliFFS.typeFFS_data typeFichier)
        {
            List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> lstRec = _litEnregistrements(bData, typeFichier);
            if (lstRec == null || mesures == null) { return false; }
            if (mesures.getLstMes() == null) { mesures.createLstMes(); }
            foreach (KeyValuePair<CAppliFFS.typeFFS_data, byte[]> rec in lstRec)
            {
                byte[] b = rec.Value;
                Mesure mes = new Mesure();
                mes.createLstVoies();
                if (rec.Key == CAppliFFS.typeFFS_data.typeFFS_Radius_Echo && b.Length >= TAILLE_REC_ECHO)
                {
                    mes._dateMesure = _date(b, 0);
                    for (int iEcho = 0; iEcho < NB_ECHOS; iEcho++)
                    {
                        mes.addVoieEcho(iEcho, _int16(b, 4 + 3 * iEcho) / 1000.0);
                    }
                    for (int iEcho = 0; iEcho < NB_ECHOS; iEcho++)
                    {
                        mes.addVoiePuissance(iEcho, b[4 + 3 * iEcho + 2]);
                    }
                    mes.addVoie("température", "°C", _int16(b, 28) / 100.0);
                    mes.addVoie("tirant d'air", "m", _int16(b, 30) / 1000.0);
                    mes.addVoie("niveau", "m", _int16(b, 32) / 1000.0);
                    mes.addVoie("débit", null, _float32(b, 34));
                    mes.addVoie("tension", "V", _uint16(b, 38) / 1000.0);
                }
                else if (_estSurverse(rec.Key) && b.Length >= TAILLE_REC_SURVERSE)
                {
                    mes._dateMesure = _date(b, 0);
                    mes.addVoie("durée", "s", _uint32(b, 4));
                    mes.addVoie("volume", null, _float32(b, 8));
                }
                else
                {
                    return false;
                }
                mesures.addMes(mes);
            }
            return true;
        }

        /// <summary>
        /// Ecrit en CSV (tabulations) les enregistrements postérieurs à dtApres, dans l'ordre du fichier.
        /// </summary>
        public static bool ToCsvAuto(byte[] bData, StreamWriter writer, CAppliFFS.typeFFS_data typeFichier, DateTime dtApres)
        {
            List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> lstRec = _litEnregistrements(bData, typeFichier);
            if (lstRec == null) { return false; }
            foreach (KeyValuePair<CAppliFFS.typeFFS_data, byte[]> rec in lstRec)
            {
                byte[] b = rec.Value;
                StringBuilder sLigne = new StringBuilder();
                if (rec.Key == CAppliFFS.typeFFS_data.typeFFS_Radius_Echo && b.Length >= TAILLE_REC_ECHO)
                {
                    DateTime dt = _date(b, 0);
                    if (dt <= dtApres) { continue; }
                    sLigne.Append(dt.ToString()).Append('\t');
                    sLigne.Append(_int16(b, 28) / 100.0).Append('\t');
                    sLigne.Append(_int16(b, 30) / 1000.0).Append('\t');
                    sLigne.Append(_int16(b, 32) / 1000.0).Append('\t');
                    sLigne.Append(_float32(b, 34)).Append('\t');
                    sLigne.Append(_uint16(b, 38) / 1000.0).Append('\t');
                    sLigne.Append(b[6]);
                }
                else if (_estSurverse(rec.Key) && b.Length >= TAILLE_REC_SURVERSE)
                {
                    DateTime dt = _date(b, 0);
                    if (dt <= dtApres) { continue; }
                    sLigne.Append(dt.ToString()).Append('\t');
                    sLigne.Append(_uint32(b, 4)).Append('\t');
                    sLigne.Append(_float32(b, 8));
                }
                else
                {
                    return false;
                }
                writer.WriteLine(sLigne.ToString());
            }
            return true;
        }

        /// <summary>
        /// Range les mesures de la base radio par capteur (clé = n° du capteur, à partir de 1).
        /// </summary>
        public static bool ToXmlAuto_BaseRadio(byte[] bData, ref IDictionary<int, CMesuresBean> mesures, CAppliFFS.typeFFS_data typeFichier)
        {
            List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> lstRec = _litEnregistrements(bData, typeFichier);
            if (lstRec == null) { return false; }
            if (mesures == null) { mesures = new Dictionary<int, CMesuresBean>(); }
            mesures.Clear();
            foreach (KeyValuePair<CAppliFFS.typeFFS_data, byte[]> rec in lstRec)
            {
                byte[] b = rec.Value;
                if (rec.Key != CAppliFFS.typeFFS_data.typeFFS_Base_Radius || b.Length < TAILLE_REC_BASE_RADIO) { return false; }
                int iCapteur = b[0];
                if (!mesures.ContainsKey(iCapteur))
                {
                    CMesuresBean bean = new CMesuresBean((int)Mesures_XML_Version.FICHIER_VERSION_1);
                    bean.createLstMes();
                    mesures[iCapteur] = bean;
                }
                Mesure mes = new Mesure();
                mes.createLstVoies();
                mes._dateMesure = _date(b, 1);
                mes.addVoie("niveau", "m", _int16(b, 5) / 1000.0);
                mes.addVoie("tirant d'air", "m", _int16(b, 7) / 1000.0);
                mes.addVoie("débit", null, _float32(b, 9));
                mes.addVoie("puissance", null, _int16(b, 13));
                mes.addVoie("température", "°C", _int16(b, 15) / 100.0);
                mes.addVoie("tension", "V", _uint16(b, 17) / 1000.0);
                mes.addVoie("surverse", null, b[19]);
                mesures[iCapteur].addMes(mes);
            }
            return true;
        }

        /// <summary>
        /// Ecrit en CSV (tabulations) les mesures de la base radio, une ligne par enregistrement.
        /// </summary>
        public static bool ToCsvAuto_BaseRadio(byte[] bData, StreamWriter writer, CAppliFFS.typeFFS_data typeFichier)
        {
            List<KeyValuePair<CAppliFFS.typeFFS_data, byte[]>> lstRec = _litEnregistrements(bData, typeFichier);
            if (lstRec == null) { return false; }
            foreach (KeyValuePair<CAppliFFS.typeFFS_data, byte[]> rec in lstRec)
            {
                byte[] b = rec.Value;
                if (rec.Key != CAppliFFS.typeFFS_data.typeFFS_Base_Radius || b.Length < TAILLE_REC_BASE_RADIO) { return false; }
                writer.WriteLine(string.Join("\t", new string[] {
                    _date(b, 1).ToString(),
                    b[0].ToString(),
                    (_int16(b, 5) / 1000.0).ToString(),
                    (_int16(b, 7) / 1000.0).ToString(),
                    _float32(b, 9).ToString(),
                    _int16(b, 13).ToString(),
                    (_int16(b, 15) / 100.0).ToString(),
                    (_uint16(b, 17) / 1000.0).ToString(),
                    b[19].ToString() }));
            }
            return true;
        }
    }
}
