/*
 * Four enumerations number their members explicitly from 1, so the default value 0 matches no
 * named member.
 */
namespace ZalreNix.Entities
{
    public enum ImportMode
    {
        ImportDbf = 1,
        ImportAccess = 2,
        ImportXml = 3,
    }

    public enum KartMode
    {
        CreateKart = 1,
        EditKart = 2,
    }

    public enum UvzMode
    {
        CreateUvz = 1,
        EditUvz = 2,
    }

    public enum ErrorMode
    {
        Double = 1,
        Fill = 2,
        Data = 3,
    }
}
