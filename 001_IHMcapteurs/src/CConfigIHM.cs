using System.Collections.Generic;
using System.Xml.Serialization;

namespace IHM_capteurs
{
    /// <summary>
    /// Configuration de l'IHM lue par XmlSerializer dans param/IHM_capteurs[.lang].xml :
    /// la liste des produits proposés dans la fenêtre principale.
    /// </summary>
    [XmlRoot("ConfigIHM")]
    public class CConfigIHM
    {
        public CTypeCapteurs TypeCapteurs;

        public class CTypeCapteurs
        {
            [XmlArrayItem("Produit")]
            public CProduit[] ListeProduits = new CProduit[0];
        }

        public class CProduit
        {
            /// <summary>Nom affiché dans la liste, identique dans tous les fichiers de langue</summary>
            public string Nom;
            public string XmlFileMesures;
            public string FicPhoto;
            public string DescProduit;
            [XmlArrayItem("Connexion")]
            public List<string> Connexions = new List<string>();
        }
    }
}
