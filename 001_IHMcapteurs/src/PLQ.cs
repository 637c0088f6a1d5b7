/*
 * Holds two enumerations of codes, one for identifiers and one for types, with no other state or
 * behaviour.
 */
using System;

namespace IHM_capteurs
{
    class PLQ
    {
        public PLQ()
        {
        }

        public enum ID
        {
            STATUS		= 0,
            UINT8		= 128,
            INT8		= 64,
            UINT16		= 192,
            INT16		= 32,
            UINT32		= 160,
            INT32		= 96,
            FLOAT		= 224,
            BOOL_0		= 144,
            BOOL_1		= 16,
            ALERT		= 2,
            CHANGE_PARAM= 8,
            NEW_FAULT	= 4,
            HALT_FAULT	= 12,
        }

        /// <summary>
        /// ALERT here is 7 and has no link to ID.ALERT, which is 2. The two enums are separate, so
        /// the same name can carry different values.
        /// </summary>
        public enum Type
        {
            IN_LOGICAL	= 0,
            IN_ANA		= 1,
            IN_NUM		= 2,
            IN_CPT		= 3,
            OUT_LOGICAL = 4,
            SERIAL		= 5,
            THRESHOLD	= 6,
            ALERT		= 7,
        }
    }
}
