/*
 * Sends the "get-operator" request on the command channel and leaves sending, reply checking and
 * error reporting entirely to the base class.
 */
using IHM_capteurs.Appli;
using System.Windows.Forms;

namespace IHM_capteurs.DataLogger.Command
{
    public class Command_Get_Operators : CommandDataLogger
    {
        private const string CMD_OPERATORS_GET = "get-operator";

        public Command_Get_Operators(UserControl parentControl, CAppliDataLogger appliMultiC)
        : base(parentControl, appliMultiC, CAppliDataLogger.EChannelDataLogger.ID_CHANNEL_CMD, CMD_OPERATORS_GET, true)
        {
        }
    }
}
