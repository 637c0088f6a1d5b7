/*
 * Helpers for WinForms screens: clearing charts, showing message boxes from any thread, confirming
 * firmware files, centring dialogs, colouring on/off radio buttons and reading validated values
 * from input controls. The _read_ methods share one pattern: read the text, accept an empty
 * optional value and check the range. Otherwise they optionally show and log an error, put focus
 * back on the control and return false with a zero or null result. PointCompare orders chart
 * points by X value.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using IHM_capteurs.i18n;

namespace IHM_capteurs.Utils
{
    static class Util_forms
    {
        /// <summary>
        /// Points are cleared in every series first. With clearSeriesAndTitles, the series and
        /// titles are then removed too; otherwise the series stay set up for new data.
        /// </summary>
        public static void RazChart(System.Windows.Forms.DataVisualization.Charting.Chart dataGrid, bool clearSeriesAndTitles = true)
        {
            for (int i = 0; i < dataGrid.Series.Count; i++)
            {
                dataGrid.Series[i].Points.Clear();
            }
            if (clearSeriesAndTitles)
            {
                dataGrid.Series.Clear();
                dataGrid.Titles.Clear();
            }
        }
        /// <summary>
        /// Matches the MessageBox.Show overload that takes owner, text, caption, buttons and icon,
        /// so that overload can be passed to Control.Invoke.
        /// </summary>
        private delegate DialogResult d_ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

        /// <summary>
        /// When called off the UI thread, Invoke runs the box on the control's thread and blocks
        /// until it closes, then returns its result. The control is also the owner window.
        /// </summary>
        public static DialogResult Invoke_ShowMessageBox(Control control, string strMsg, string strTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (control.InvokeRequired)
            {
                d_ShowMessageBox d = MessageBox.Show;
                return ((DialogResult)control.Invoke(d, control, strMsg, strTitle, buttons, icon));
            }
            else
                return MessageBox.Show(control, strMsg, strTitle, buttons, icon);
        }

        /// <summary>
        /// Returns true only when sInfo is not empty and the user answers Yes. An empty sInfo shows
        /// an error box and returns false. bWarningMAJVersion switches the question to the
        /// recalibration warning.
        /// </summary>
        public static bool ConfirmBIX_Infos(Control control, string sInfo, bool bWarningMAJVersion)
        {
            bool bOk = false;
            if (!string.IsNullOrEmpty(sInfo))
            {
                string sMsg = sInfo + "\n\n- " + (bWarningMAJVersion ? Localizer.Translate("Attention la mise à jour du firmware nécessitera un réétalonnage usine.\nVoulez-vous continuer ?") : Localizer.Translate("Confirmez-vous la mise en place de cette version ?"));
                bOk = Invoke_ShowMessageBox(control , sMsg, Localizer.Translate("Information"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes;
            }
            else
                Invoke_ShowMessageBox(control, Localizer.Translate("Ce fichier de mise à jour ne peut pas être identifié"), Localizer.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return bOk;
        }

        public static void CenterForm(Form child, Control parent)
        {
            child.StartPosition = FormStartPosition.Manual;
            Point pParent = parent.PointToScreen(new Point(0, 0));
            // Example: a parent at screen point (100, 50) sized 800x600 and a child sized 400x300
            // give the location (300, 200). A child larger than its parent gets a negative offset.
            child.Location = new Point(pParent.X + (parent.Width - child.Width) / 2, pParent.Y + (parent.Height - child.Height) / 2);
        }
        /// <summary>
        /// On gives green and black, Off gives black and red, and NotSet makes both black. Any
        /// other value leaves the colours unchanged.
        /// </summary>
        public static void SetMarcheArretColors(E3State eState, in RadioButton radioOn, in RadioButton radioOff)
        {
            switch (eState)
            {
                case E3State.State_On:
                    radioOn.ForeColor = Color.Green;
                    radioOff.ForeColor = Color.Black;
                    break;
                case E3State.State_Off:
                    radioOn.ForeColor = Color.Black;
                    radioOff.ForeColor = Color.Red;
                    break;
                case E3State.NotSet:
                    radioOn.ForeColor = Color.Black;
                    radioOff.ForeColor = Color.Black;
                    break;
                default:
                    break;
            }
        }

        public static string _GetMsgInputError_Int(string sObject, double val1, double val2) { return string.Format(Localizer.Translate("Erreur de saisie : '{0}'\n(Valeur entière qui doit être comprise entre {1} et {2})"), sObject, val1, val2); }
        public static string _GetMsgInputError_String(string sObject, double val1, double val2) { return string.Format(Localizer.Translate("Erreur de saisie : '{0}'\n(Chaine de caractères de taille comprise entre {1} et {2})"), sObject, val1, val2); }
 
        /// <summary>
        /// Accepts an empty text when the value is not mandatory, returning "". Otherwise the
        /// length must be at most iSizeMax and, when mandatory, at least iSizeMin. With min 3 and
        /// max 10, "ab" passes only when not mandatory, and an 11-character text always fails. On
        /// failure sValue is null and the control gets focus.
        /// </summary>
        public static bool _read_StringValue_In_GUI(Control txtBox, string sObject, bool bMandatory, bool bDisplayError, int iSizeMin, int iSizeMax, out string sValue)
        {
            try
            {
                sValue = txtBox.Text;
                bool bEmpty = sValue.Length == 0;
                if (bEmpty && !bMandatory)
                    return true;

                if ((sValue.Length >= iSizeMin || !bMandatory) && sValue.Length <= iSizeMax)
                    return true;
                else
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_String(sObject, iSizeMin, iSizeMax) + " : " + (bEmpty ? Localizer.Translate("vide") : sValue);
                    MessageBox.Show(txtBox.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
                }
            }
            catch (Exception e)
            {
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_String(sObject, iSizeMin, iSizeMax);
                    MessageBox.Show(txtBox.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg + " : " + e.Message, ELog_Level.Log_Error);
                }
            }
            txtBox.Focus();
            sValue = null;
            return false;
        }

        public static bool _read_IntValue_In_GUI(Control control, string sReadObject, bool bMandatory, bool bDisplayError, int iValueMin, int iValueMax, int iDefaultValue, out int iValue)
        {
            // Reads the control's Text, while the NumericUpDown overload reads Value as text. Both
            // defer to the shared reader.
            return ___read_IntValue_In_GUI(control, sReadObject, control.Text, bMandatory, bDisplayError, iValueMin, iValueMax, iDefaultValue, out iValue);
        }
        public static bool _read_IntValue_In_GUI(NumericUpDown control, string sReadObject, bool bMandatory, bool bDisplayError, int iValueMin, int iValueMax, int iDefaultValue, out int iValue)
        {
            return ___read_IntValue_In_GUI(control, sReadObject, control.Value.ToString(), bMandatory, bDisplayError, iValueMin, iValueMax, iDefaultValue, out iValue);
        }
        public static bool ___read_IntValue_In_GUI(Control control, string sReadObject, string sObjectValue, bool bMandatory, bool bDisplayError, int iValueMin, int iValueMax, int iDefaultValue, out int iValue)
        {
            try
            {
                bool bEmpty;
                // Util.Read_Int reports through bEmpty whether the text was empty, and
                // iDefaultValue is passed on to it.
                iValue = Util.Read_Int(sObjectValue, iDefaultValue, out bEmpty);

                // An empty optional value returns true with whatever Read_Int gave for empty
                // input.
                if (!bMandatory & bEmpty) // Si pas oblig
                    return true;

                // An empty mandatory value always fails. Otherwise the range is inclusive: a range
                // of 1..60 accepts 1 and 60 but not 61.
                if (!bEmpty && iValue >= iValueMin && iValue <= iValueMax)
                    return true;
                else
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_Int(sReadObject, iValueMin, iValueMax) + " : " + (bEmpty ? Localizer.Translate("vide") : iValue.ToString());
                    MessageBox.Show(control.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
                }
            }
            catch (Exception e)
            {
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_Int(sReadObject, iValueMin, iValueMax);
                    MessageBox.Show(control.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg + " : " + e.Message, ELog_Level.Log_Error);
                }
            }
            // Every failure, including an exception while parsing, ends here with 0 and focus on
            // the control.
            iValue = 0;
            control.Focus();
            return false;
        }
        /// <summary>
        /// A null value is shown as the translated word for empty. The message is both shown and
        /// logged at error level.
        /// </summary>
        public static void DisplayControlError(Control control, string sReadObject, double valueMin, double valueMax, double? value)
        {
           bool bEmpty = value == null;
           string sMsg = _GetMsgInputError_Int(sReadObject, valueMin, valueMax) + " : " + (bEmpty ? Localizer.Translate("vide") : value.ToString());
           MessageBox.Show(control.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
           Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
        }
        public static bool _read_DoubleValue_In_GUI(Control txtBox, string sReadObject, bool bMandatory, bool bDisplayError, double valueMin, double valueMax, double dDefaultValue, out double value)
        {
            try
            {
                // Follows the same flow as the integer reader, with an inclusive double range and
                // 0.0 on failure.
                value = Util.Read_Double(txtBox.Text, dDefaultValue, out bool bEmpty);

                if (!bMandatory & bEmpty) // Si pas oblig
                    return true;

                if (!bEmpty && value >= valueMin && value <= valueMax)
                    return true;
                else
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_Int(sReadObject, valueMin, valueMax) + " : " + (bEmpty ? Localizer.Translate("vide") : value.ToString());
                    MessageBox.Show(txtBox.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg, ELog_Level.Log_Error);
                }
            }
            catch (Exception e)
            {
                if (bDisplayError)
                {
                    string sMsg = _GetMsgInputError_Int(sReadObject, valueMin, valueMax);
                    MessageBox.Show(txtBox.Parent, sMsg, Localizer.Translate("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Util_log.LogDebugMessage(sMsg + " : " + e.Message, ELog_Level.Log_Error);
                }
            }
            value = 0.0;
            txtBox.Focus();
            return false;
        }
    }
    /// <summary>
    /// Orders chart points by XValue only. Equal X values give 0, so Y values never affect the
    /// order.
    /// </summary>
    public class PointCompare : IComparer<System.Windows.Forms.DataVisualization.Charting.DataPoint>
    {
        public int Compare(System.Windows.Forms.DataVisualization.Charting.DataPoint pointA,System.Windows.Forms.DataVisualization.Charting.DataPoint pointB)
        {
            if (pointA.XValue.CompareTo(pointB.XValue) != 0)
            {
                return pointA.XValue.CompareTo(pointB.XValue);
            }
            else return 0;
        }
    }
}
