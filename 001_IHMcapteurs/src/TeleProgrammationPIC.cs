using System;
using System.Collections.Generic;
using IHM_capteurs.Appli;
using IHM_capteurs.Utils;
using Hex2bin_lib;

namespace IHM_capteurs
{
    /// <summary>
    /// Télé-programmation du PIC des radars par JBUS (FonctionsJBUS en mode télé-programmation :
    /// codes fonction + 32). Déroulement (FonctionsJBUS.SendMAJ_Code_JBUS) :
    ///  - ActiveTelechargement : bits TELECHARGEMENT puis PROGRAMMATION à 1 (fonction 5 -> 37),
    ///    contrôlés par l'octet d'état de la lecture rapide (fonction 7 -> 39) ;
    ///  - ProgrammeCode : le code (Intel HEX, adresses en octets) est écrit par blocs de mots
    ///    (fonction 16 -> 48), adresse de mot = adresse octet / 2, mot = octet bas puis octet haut ;
    ///  - VerifierCode : relecture des blocs (fonction 3 -> 35) et comparaison ;
    ///  - DesactiveProgrammationCode : bit PROGRAMMATION à 0 (le radar valide le code) ;
    ///  - DesactiveTelechargement : bit TELECHARGEMENT à 0 (le radar redémarre sur le nouveau code).
    /// </summary>
    internal class TeleProgrammationPIC
    {
        internal const ushort TELE_BIT_TELECHARGEMENT = 0;
        internal const ushort TELE_BIT_PROGRAMMATION = 1;

        // Octet d'état de la lecture rapide en télé-programmation
        internal const byte ETAT_TELECHARGEMENT = 0x01;
        internal const byte ETAT_PROGRAMMATION = 0x02;
        internal const byte ETAT_PROTEGE = 0x80;

        /// <summary> Zone programmable (adresses en octets) et taille des blocs écrits / relus (mots) </summary>
        internal const uint TAILLE_ZONE_CODE = 0x20000;
        internal const int NB_MOTS_BLOC = 32;

        private static TeleProgrammationPIC m_instance;
        private TabControlRadar m_tabControlRadar;

        private TeleProgrammationPIC()
        {
        }

        internal static TeleProgrammationPIC Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TeleProgrammationPIC();
                }
                return m_instance;
            }
        }

        /// <summary> Onglet qui reçoit l'avancement (null hors mise à jour) </summary>
        internal void SetContext(TabControlRadar tabControlRadar)
        {
            m_tabControlRadar = tabControlRadar;
        }

        internal ErrJBUS ActiveTelechargement(CAppliMultiC_JBUS appli, ushort numEsclave)
        {
            ErrJBUS err = FonctionsJBUS.Instance.Ecriture1BitSilence_JBUS(appli, numEsclave, (EJBUS_ADDRESS)TELE_BIT_TELECHARGEMENT, true);
            if (err != ErrJBUS.Err_OK)
                return err;
            err = FonctionsJBUS.Instance.Ecriture1BitSilence_JBUS(appli, numEsclave, (EJBUS_ADDRESS)TELE_BIT_PROGRAMMATION, true);
            if (err != ErrJBUS.Err_OK)
                return err;
            byte octetEtat;
            err = FonctionsJBUS.Instance.LectureRapideSilence_JBUS(appli, numEsclave, true, out octetEtat);
            if (err != ErrJBUS.Err_OK)
                return err;
            if ((octetEtat & (ETAT_TELECHARGEMENT | ETAT_PROGRAMMATION)) != (ETAT_TELECHARGEMENT | ETAT_PROGRAMMATION))
                return ErrJBUS.ErrJBUS_AutomateNonPret;
            return ErrJBUS.Err_OK;
        }

        /// <summary> Ecriture du code ; renvoie un code ETELE, ou l'erreur JBUS convertie </summary>
        internal ETELE ProgrammeCode(CAppliMultiC_JBUS appli, ushort numEsclave, byte[] buffToWrite, string strFileName)
        {
            byte octetEtat;
            ErrJBUS err = FonctionsJBUS.Instance.LectureRapideSilence_JBUS(appli, numEsclave, true, out octetEtat);
            if (err != ErrJBUS.Err_OK)
                return (ETELE)err;
            if ((octetEtat & ETAT_PROTEGE) != 0)
                return ETELE.ErrTele_Protect;

            List<KeyValuePair<ushort, ushort[]>> lstBlocs;
            ETELE eTele = _getBlocs(buffToWrite, out lstBlocs);
            if (eTele != ETELE.Err_OK)
                return eTele;

            for (int i = 0; i < lstBlocs.Count; i++)
            {
                ushort[] mots = lstBlocs[i].Value;
                err = FonctionsJBUS.Instance.EcritureNMotsSilence(appli, numEsclave, lstBlocs[i].Key, 0, (byte)mots.Length, mots);
                if (err != ErrJBUS.Err_OK)
                {
                    Util_log.LogDebugMessage("TeleProgrammationPIC.ProgrammeCode bloc " + lstBlocs[i].Key + " : " + err, ELog_Level.Log_Error);
                    return (ETELE)err;
                }
                _reportProgress((i + 1) * 50 / lstBlocs.Count);
            }
            return ETELE.Err_OK;
        }

        /// <summary> Relecture du code écrit et comparaison </summary>
        internal ETELE VerifierCode(CAppliMultiC_JBUS appli, ushort numEsclave, byte[] buffToWrite, string strFileName)
        {
            List<KeyValuePair<ushort, ushort[]>> lstBlocs;
            ETELE eTele = _getBlocs(buffToWrite, out lstBlocs);
            if (eTele != ETELE.Err_OK)
                return eTele;

            for (int i = 0; i < lstBlocs.Count; i++)
            {
                ushort[] mots = lstBlocs[i].Value;
                ushort[] motsLus = new ushort[mots.Length];
                ErrJBUS err = FonctionsJBUS.Instance.LectureNMotsSilence_JBUS(appli, numEsclave, lstBlocs[i].Key, 0, (ushort)mots.Length, motsLus);
                if (err != ErrJBUS.Err_OK)
                    return (ETELE)err;
                for (int j = 0; j < mots.Length; j++)
                {
                    if (mots[j] != motsLus[j])
                    {
                        Util_log.LogDebugMessage("TeleProgrammationPIC.VerifierCode adresse " + (lstBlocs[i].Key + j) + " : " + motsLus[j] + " au lieu de " + mots[j], ELog_Level.Log_Error);
                        return ETELE.ErrMAJ_Verif_Code;
                    }
                }
                _reportProgress(50 + (i + 1) * 50 / lstBlocs.Count);
            }
            return ETELE.Err_OK;
        }

        internal ErrJBUS DesactiveProgrammationCode(CAppliMultiC_JBUS appli, ushort numEsclave)
        {
            return FonctionsJBUS.Instance.Ecriture1BitSilence_JBUS(appli, numEsclave, (EJBUS_ADDRESS)TELE_BIT_PROGRAMMATION, false);
        }

        internal ErrJBUS DesactiveTelechargement(CAppliMultiC_JBUS appli, ushort numEsclave)
        {
            return FonctionsJBUS.Instance.Ecriture1BitSilence_JBUS(appli, numEsclave, (EJBUS_ADDRESS)TELE_BIT_TELECHARGEMENT, false);
        }

        /// <summary>
        /// Blocs (adresse de mot, mots) d'au plus NB_MOTS_BLOC mots tirés du texte Intel HEX ;
        /// un octet seul en fin de plage est complété par 0xFF.
        /// </summary>
        private ETELE _getBlocs(byte[] hexText, out List<KeyValuePair<ushort, ushort[]>> lstBlocs)
        {
            lstBlocs = new List<KeyValuePair<ushort, ushort[]>>();
            Hex2bin hex2bin = new Hex2bin();
            try
            {
                if (!hex2bin.setInputDatas(hexText))
                    return ETELE.ErrTele_FichIncompatible;
                Dictionary<uint, byte[]> dicData;
                if (hex2bin.do_Hex2data(0, TAILLE_ZONE_CODE, out dicData) != 0)
                    return ETELE.ErrTele_FichIncompatible;
                foreach (KeyValuePair<uint, byte[]> plage in dicData)
                {
                    uint uDebut = plage.Key & ~1U;
                    int iDecalage = (int)(plage.Key - uDebut);
                    int iNbMots = (iDecalage + plage.Value.Length + 1) / 2;
                    for (int iMot = 0; iMot < iNbMots; iMot += NB_MOTS_BLOC)
                    {
                        ushort[] mots = new ushort[Math.Min(NB_MOTS_BLOC, iNbMots - iMot)];
                        for (int j = 0; j < mots.Length; j++)
                        {
                            int iOctet = 2 * (iMot + j) - iDecalage;
                            byte bas = (iOctet >= 0 && iOctet < plage.Value.Length) ? plage.Value[iOctet] : (byte)0xFF;
                            byte haut = (iOctet + 1 < plage.Value.Length) ? plage.Value[iOctet + 1] : (byte)0xFF;
                            mots[j] = (ushort)(bas | (haut << 8));
                        }
                        lstBlocs.Add(new KeyValuePair<ushort, ushort[]>((ushort)(uDebut / 2 + iMot), mots));
                    }
                }
            }
            finally
            {
                hex2bin.dispose_Hex2bin();
            }
            return (lstBlocs.Count == 0) ? ETELE.ErrTele_FichCode : ETELE.Err_OK;
        }

        private void _reportProgress(int iPerCent)
        {
            if (m_tabControlRadar != null)
                m_tabControlRadar.ReportProgress(iPerCent);
        }
    }
}
