using System;

namespace IHM_capteurs.Graphs.PGraphics
{
    /// <summary> Flèches dessinées aux extrémités d'une PGArrow </summary>
    [Flags]
    enum EArrow
    {
        NONE        = 0x00,
        ARROW_START = 0x01,
        ARROW_END   = 0x02,
        ARROW_BOTH  = ARROW_START | ARROW_END,
    }

    /// <summary> Position d'un texte par rapport à son point / sa ligne (LEFT et UP testés par bit) </summary>
    [Flags]
    enum EPos
    {
        POS_RIGHT   = 0x00,
        POS_LEFT    = 0x01,
        POS_UP      = 0x02,
        POS_CENTER  = 0x04,
    }
}
