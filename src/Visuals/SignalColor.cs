/*
 * Colours for a signal indicator, with None for no colour.
 */
using System.Windows.Forms;

namespace MelviDex.Visuals
{
    enum SignalColor
    {
        None,
        Red,
        Yellow,
        Green
    }
}
