// Stand-in for the visualisation helper of the BASS .NET binding (Un4seen.Bass.Misc.Visuals):
// the program only creates one, so it holds nothing.
namespace Un4seen.Bass.Misc
{
    public class Visuals
    {
    }
}
