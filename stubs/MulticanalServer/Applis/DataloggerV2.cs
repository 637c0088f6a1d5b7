/*
 * Remplaçant de l'enregistreur LH (produit USB 12320) : parties propres à un LH version 2
 * (LH_VERSION=2, voir Datalogger.cs). Paramètres <LH version="2"> (7 voies de 2 alarmes, modem et
 * réveil, transmission, ftp à 2 serveurs, mqtt, sms), conductivité (capteur SFP-C), enregistrements
 * de mesure et de journal au format version 2.
 *   mesure (30 octets) : version, date, id, pression atmosphérique (1/100 mbar),
 *     températures air et eau (1/100 °C), pression de l'eau (1/100 mbar), mesure (mm), batterie
 *     (1/10 V), conductivité (1/1000 µS/cm) ;
 *   journal (32 octets) : comme la version 1, alarmes sur 16 bits (une par voie et par seuil).
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MulticanalServer.Applis
{
    internal partial class EtatLH
    {
        // Ordre des voies : pression atmosphérique, batterie, température air, température eau,
        // pression eau, niveau, conductivité.
        private const int NB_VOIES_V2 = 7;
        private const int VOIE_NIVEAU = 5;

        // Période d'acquisition : celle de la voie de niveau.
        private int PeriodeV2
        {
            get
            {
                XElement niveau = Parametres.Element("measure")?.Element("channels")?.Elements("channel").ElementAtOrDefault(VOIE_NIVEAU);
                return (int?)niveau?.Attribute("log_interval") ?? 900;
            }
        }

        // Paramètres usine d'un LH V2 : toutes les sections que lit l'onglet V2.
        internal XElement ParametresUsineV2()
        {
            XElement voies = new XElement("channels");
            for (int i = 0; i < NB_VOIES_V2; i++)
                voies.Add(new XElement("channel", new XAttribute("log_interval", 900), new XAttribute("transmission_interval", 3600),
                    new XElement("alarms", AlarmeV2(), AlarmeV2())));
            return new XElement("LH", new XAttribute("version", 2),
                new XElement("identification", new XAttribute("name", "LH V2 stand-in"), new XAttribute("code_hydro", "H0000002"), new XAttribute("code_client", "")),
                new XElement("control", new XAttribute("scheduler", 1)),
                new XElement("modem", new XAttribute("apn", ""), new XAttribute("login", ""), new XAttribute("password", ""),
                    new XElement("wakeup", new XAttribute("enable", false), new XAttribute("start", 0), new XAttribute("end", 0))),
                new XElement("measure", new XAttribute("water_density", 1000), new XAttribute("offset_measure", 0), new XAttribute("vertical_distance", 12000),
                    new XAttribute("measure_type", 0), new XAttribute("measure_log_alarm_interval", 0), new XAttribute("measure_transmission_alarm_interval", 0),
                    new XAttribute("start_timestamp", 0),
                    new XElement("conductivity", new XAttribute("reference_temperature", 20), new XAttribute("compensation_type", 1)),
                    voies),
                new XElement("transmission", new XAttribute("maximum_depth", 1), new XAttribute("reference", 345600), new XAttribute("protocol", 0),
                    new XAttribute("send_battery_voltage", true), new XAttribute("send_air_temp", true), new XAttribute("send_water_temp", true),
                    new XAttribute("send_water_pressure", true), new XAttribute("send_measure", true), new XAttribute("send_atmospheric_pressure", true),
                    new XAttribute("send_conductivity", true)),
                new XElement("ftp", new XAttribute("filename", ""), new XAttribute("compression", false), new XAttribute("file_format", 0),
                    new XElement("servers", ServeurFtp(), ServeurFtp())),
                new XElement("mqtt", new XAttribute("hostname", ""), new XAttribute("port", 1883), new XAttribute("topic_atmospheric_pressure", ""),
                    new XAttribute("topic_battery", ""), new XAttribute("topic_air_temp", ""), new XAttribute("topic_water_temp", ""),
                    new XAttribute("topic_water_pressure", ""), new XAttribute("topic_water_level", ""), new XAttribute("topic_dewatering", ""),
                    new XAttribute("topic_cell_info", ""), new XAttribute("topic_conductivity", ""), new XAttribute("retain", false),
                    new XAttribute("json", false), new XAttribute("login", ""), new XAttribute("password", "")),
                new XElement("sms", new XAttribute("phone_number", "")));
        }

        private static XElement AlarmeV2()
        {
            return new XElement("alarm", new XAttribute("threshold", 0), new XAttribute("hysteresis", 0), new XAttribute("activation", 0),
                new XAttribute("phone_numbers", ""), new XAttribute("send_measures", false), new XAttribute("text", ""));
        }

        private static XElement ServeurFtp()
        {
            return new XElement("server", new XAttribute("is_enable", false), new XAttribute("hostname", ""), new XAttribute("login", ""),
                new XAttribute("password", ""), new XAttribute("port", 21), new XAttribute("directory", ""), new XAttribute("passive", true),
                new XAttribute("phone_numbers", ""), new XAttribute("text", ""));
        }

        // Conductivité à l'instant t (µS/cm), compensée selon la température de référence.
        internal double Conductivite(DateTime t)
        {
            double s = Secondes(t);
            double tEau = 11.5 + 0.3 * Math.Sin(2 * Math.PI * s / 86400.0);
            int reference = (int?)Parametres.Element("measure")?.Element("conductivity")?.Attribute("reference_temperature") ?? 20;
            double brute = 450.0 + 20.0 * Math.Sin(2 * Math.PI * s / 43200.0);
            return brute / (1 + 0.02 * (tEau - reference));
        }

        internal byte[] EnregistrementMesureV2(DateTime t)
        {
            double pAtm, tAir, tEau, pEau, mesure, batterie;
            Grandeurs(t, out pAtm, out tAir, out tEau, out pEau, out mesure, out batterie);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)2);
            w.Write((uint)Secondes(t));
            w.Write((uint)(Mesures.Count + 1));
            w.Write((uint)Math.Round(pAtm * 100));
            w.Write((short)Math.Round(tAir * 100));
            w.Write((short)Math.Round(tEau * 100));
            w.Write((int)Math.Round(pEau * 100));
            w.Write((int)Math.Round(mesure * 1000));
            w.Write((byte)Math.Round(batterie * 10));
            w.Write((int)Math.Round(Conductivite(t) * 1000));
            return ms.ToArray();
        }

        internal byte[] EnregistrementJournalV2(DateTime t, byte erreur)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((uint)Secondes(t));
            w.Write((uint)((Version << 24) | (Journal.Count + 1)));
            w.Write((ushort)(25 + Journal.Count % 7));
            w.Write((byte)(18 + Journal.Count % 5));
            w.Write((byte)0);
            w.Write(erreur);
            w.Write((byte)(Parametre("transmission", "protocol", 0)));
            w.Write((ushort)0);
            w.Write((byte)36);
            w.Write(Encoding.ASCII.GetBytes("208"));
            w.Write(new byte[] { (byte)'0', (byte)'1', 0 });
            w.Write((ushort)0x1A2B);
            w.Write((uint)0x00C0FFEE);
            w.Write((byte)2);
            w.Write((short)-79);
            return ms.ToArray();
        }
    }
}
