// Stand-in for the product's licensing library (LsapiDotnet). No full licence can be had here, so
// the Lite flag is always on; nothing changes that.
namespace LsapiDotnet
{
    public static class Licensing
    {
        public static bool IsLiteFlagOn(ref bool isToolCheckOnly)
        {
            return true;
        }
    }
}
