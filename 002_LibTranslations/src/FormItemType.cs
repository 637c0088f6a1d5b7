using System;
using System.Collections.Generic;
using System.Linq;

namespace Lib_Translations
    {
    /// <summary>
    /// Form types ;
    /// Do not modify, to stay synchro with classes and .net winform object sender.
    /// </summary>
    public static class FormItemType
        {
        /// <summary>
        /// Member names are parsed back case-insensitively by SIdentifyFormItemType, and their
        /// declaration order drives the Skip/Take ranges below, so renaming or reordering members
        /// changes both.
        /// </summary>
        public enum EFormItemType
            {
            _UnmanagedType_ = 0 ,   // Must be first, as the range starting at Label
                                    //                     is used by SGetLstFormItemType_Text
            Label,
            TextBox,
            Button,
            CheckBox,
            RadioButton,
            GroupBox,
            TabPage,
            ComboBox,
            DataGridView,
            }

        /// <summary>
        /// Identify type for building errors messages
        /// </summary>
        public static EFormItemType SIdentifyFormItemType(string sFormItemType)
            {
            // Case-insensitive parse; any unrecognised text, including null, falls back to
            // _UnmanagedType_ rather than throwing.
            if (Enum.TryParse(sFormItemType, true, out EFormItemType theType))
                { return theType; }
            else
                { return EFormItemType._UnmanagedType_; }
            }

        /// <summary>
        /// True for the seven types whose message is a single string set on Text; ComboBox,
        /// DataGridView and _UnmanagedType_ carry lists or nothing and return false.
        /// </summary>
        public static bool SIsSimpleMessageString(EFormItemType eFormItemType)
            {
            switch (eFormItemType)
                {
                case EFormItemType.Label:
                case EFormItemType.TextBox:
                case EFormItemType.Button:
                case EFormItemType.CheckBox:
                case EFormItemType.RadioButton:
                case EFormItemType.GroupBox:
                case EFormItemType.TabPage:
                    return true;
                default:
                    return false;
                }
            }

        private static List<string> LST_FormItemType_Text;
        /// <summary>
        /// List for ComboBox ; A rockless modif in this order is needed !
        /// </summary>
        public static List<string> SGetLstFormItemType_Text()
            {
            // Built lazily once and then shared, so callers that modify the returned list change
            // it for everyone.
            if (null == LST_FormItemType_Text)
                { LST_FormItemType_Text = new List<string>(Enum.GetNames(typeof(EFormItemType)).Skip(1).Take(7)); }
            return LST_FormItemType_Text;
            }

        private static List<string> LST_FormItemType_Items;
        /// <summary>
        /// List for ComboBox ; A rockless modif in this order is needed !
        /// </summary>
        public static List<string> SGetLstFormItemType_Items()
            {
            if (null == LST_FormItemType_Items)
                {
                // Holds only ComboBox, the single type whose message is a "{...}" item list.
                LST_FormItemType_Items = new List<string>(1) { EFormItemType.ComboBox.ToString() };
                }
            return LST_FormItemType_Items;
            }
        private static List<string> LST_FormItemType_Header;
        /// <summary>
        /// List for ComboBox ; A rockless modif in this order is needed !
        /// </summary>
        public static List<string> SGetLstFormItemType_Header()
            {
            if (null == LST_FormItemType_Header)
                {
                // Holds only DataGridView, the single type whose message is a "[...]" column
                // header list.
                LST_FormItemType_Header = new List<string>(1) { EFormItemType.DataGridView.ToString() };
                }
            return LST_FormItemType_Header;
            }
        }
    }
