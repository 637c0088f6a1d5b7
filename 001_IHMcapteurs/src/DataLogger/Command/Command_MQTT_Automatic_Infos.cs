/*
 * Sends the "mqtt-info" request on the command channel and leaves reply checking and error
 * reporting wholly to the base class.
 */
using IHM_capteurs.Appli;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_MQTT_Automatic_Infos : CommandDataLogger
    {
        private const string CMD_MQTT_INFOS = "mqtt-info";

        public Command_MQTT_Automatic_Infos(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_MQTT_INFOS, true)
        {
        }

    }
}
