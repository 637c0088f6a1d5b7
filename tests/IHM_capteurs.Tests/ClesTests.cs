/*
 * Checks, without any server, how a CChannelCmd turns received text into key values. Recoit feeds
 * bytes straight into ManageData as if they came from IPAddress.None on the channel's own number,
 * and each test then reads the keys back. The tests cover key matching at line start, value
 * conversion and conversion failure, the error text carried by a reply, and parsing of the product
 * info line.
 */
using System;
using System.Net;
using System.Text;
using MulticanalClient;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Règles du canal commande : correspondance des clés (CChannelCmd), conversions des valeurs
    /// (CKeyVal), erreurs portées par une réponse (CKey.LastError), infos produit.
    /// </summary>
    public class ClesTests
    {
        /// <summary>
        /// The default address None and the channel's own number are what the channel accepts;
        /// passing another address or number shows the data is dropped.
        /// </summary>
        private static void Recoit(CChannel canal, string texte, IPAddress ip = null)
        {
            canal.ManageData(ip ?? IPAddress.None, canal.Num, Encoding.ASCII.GetBytes(texte));
        }

        [Fact]
        public void ChannelCmd_cle_en_debut_de_ligne_suivie_d_espace_ou_fin()
        {
            CChannelCmd canal = new CChannelCmd(null, 1);
            canal.AddKeyString("GAIN");
            canal.AddKeyString("GAINMAX");
            CKey gain = canal.GetKey("GAIN");

            // None of these lines sets GAIN: GAINMAX is a longer key, GAINX continues with a
            // letter and the third line does not start with the key, while GAINMAX gets "3" with
            // the CR removed.
            Recoit(canal, "GAINMAX 3\r\nGAINX 5\nX GAIN 7\n");
            Assert.False(gain.Refresh);
            Assert.Equal("3", canal.GetKeyValue<string>("GAINMAX").Value);

            Recoit(canal, "GAIN 12 dB\n");
            // WaitRefreshKey(0) does not wait, so Refresh must already be set when ManageData
            // returns.
            Assert.True(gain.WaitRefreshKey(0));
            Assert.Equal("12 dB", canal.GetKeyValue<string>("GAIN").Value);

            // A bare key with no space and no newline still counts and gives an empty value.
            Recoit(canal, "GAIN");
            Assert.Equal("", canal.GetKeyValue<string>("GAIN").Value);

            // Autre adresse que IPAddress.None ou autre canal : ignorés.
            gain.Refresh = false;
            Recoit(canal, "GAIN 1\n", IPAddress.Loopback);
            canal.ManageData(IPAddress.None, 2, Encoding.ASCII.GetBytes("GAIN 1\n"));
            Assert.False(gain.WaitRefreshKey(50));
            Assert.Equal("", canal.GetKeyValue<string>("GAIN").Value);
        }

        [Fact]
        public void KeyVal_conversions_bool_string_type()
        {
            CChannelCmd canal = new CChannelCmd(null, 1);
            canal.AddKeyBool("actif");
            canal.AddKeyString("nom");
            canal.AddKeyInt32("nb");
            canal.AddKeyTabInt32("tab");

            // Only the first token decides a bool: "0 1" reads false and "2" reads true.
            Recoit(canal, "actif 0 1\n");
            Assert.False(canal.GetKeyValue<bool>("actif").Value);
            Recoit(canal, "actif 2\n");
            Assert.True(canal.GetKeyValue<bool>("actif").Value);

            // A string key keeps the whole rest of the line, the inner double space included.
            Recoit(canal, "nom a b  c\n");
            Assert.Equal("a b  c", canal.GetKeyValue<string>("nom").Value);

            // An int key reads the leading number and ignores the words after it.
            Recoit(canal, "nb 42 fichiers\n");
            Assert.Equal(42, canal.GetKeyValue<int>("nb").Value);
            Recoit(canal, "tab 1 2 3\n");
            Assert.Equal(new[] { 1, 2, 3 }, canal.GetKeyValue<int[]>("tab").Value);

            // Une valeur qui ne se convertit pas laisse la clé telle quelle, sans réponse.
            CKeyVal<int> nb = canal.GetKeyValue<int>("nb");
            nb.Refresh = false;
            Assert.Throws<FormatException>(() => nb.ValueString = "beaucoup");
            Assert.Equal(42, nb.Value);
            // ValueString keeps the last received text, not the rejected one.
            Assert.Equal("42 fichiers", nb.ValueString);
            Assert.False(nb.Refresh);
        }

        [Fact]
        public void Erreur_de_reponse_dans_LastError_et_keyReceived()
        {
            CChannelCmd canal = new CChannelCmd(null, 3);
            canal.AddKey<string>("open", s => s.Split(' ')[0]);
            CKeyVal<string> open = canal.GetKeyValue<string>("open");
            // Starts with a text the handler never writes, so the null check further down proves
            // the event fired a second time.
            string erreurRecue = "pas d'appel";
            open.keyReceived += (k, e) => erreurRecue = e;

            // The converter keeps the first token as Value; the text after "1 USN_RECORD" becomes
            // LastError and is also passed to keyReceived.
            Recoit(canal, "open 1 USN_RECORD erreur fichier_absent\n");
            Assert.True(open.Refresh);
            Assert.Equal("1", open.Value);
            Assert.Equal("erreur fichier_absent", open.LastError);
            Assert.Equal("erreur fichier_absent", erreurRecue);

            // A reply without trailing text clears LastError and raises keyReceived with null.
            Recoit(canal, "open 1 USN_RECORD\n");
            Assert.Null(open.LastError);
            Assert.Null(erreurRecue);
        }

        [Fact]
        public void InfoProduct_ToInfoProduct()
        {
            // Space-separated fields in order: name, product id in hexadecimal, version, serial
            // number, date and time, commit.
            CAppliManager.CInfoProduct info = CAppliManager.CInfoProduct.ToInfoProduct("RADIUS 0x3005 1.3 RAD01 2024-03-15 10:20:30 5e1f0a2");
            Assert.Equal("RADIUS", info.ProductName);
            Assert.Equal(0x3005, info.ProductId);
            Assert.Equal("1.3", info.Version);
            Assert.Equal("RAD01", info.SerialNumber);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), info.CompileDate);
            Assert.Equal("5e1f0a2", info.NumGitCommit);

            // Champs absents : valeurs par défaut ; date seule sans heure : pas lue.
            CAppliManager.CInfoProduct partiel = CAppliManager.CInfoProduct.ToInfoProduct("X 1A 2.0 S1 2020-01-02");
            // "1A" is read as hexadecimal without a 0x prefix, giving 26.
            Assert.Equal(26, partiel.ProductId);
            Assert.Equal(new DateTime(), partiel.CompileDate);
            Assert.Equal("", partiel.NumGitCommit);

            // A date in day/month/year form makes the whole parse throw instead of falling back to
            // defaults.
            Assert.Throws<FormatException>(() => CAppliManager.CInfoProduct.ToInfoProduct("X 1A 2.0 S1 15/03/2024 10:20:30 c"));
        }
    }
}
