/*
 * Holds one shared constant, NSoato, for other code to reference.
 */
namespace Report
{
    public static class Util
    {
        public const string NSoato = "SOATO";
    }
}
