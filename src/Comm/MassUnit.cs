/*
 * Mass units of a reading; Unknown, the enum's zero value, means no unit read yet.
 */
namespace MelviDex.Comm
{
    enum MassUnit
    {
        Unknown,
        g,
        kg,
        Pcs
    }
}
