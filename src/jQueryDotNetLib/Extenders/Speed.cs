/*
 * Defines the Speeds enumeration with slow, normal and fast values.
 */
namespace jQueryDotNetLib.Extenders
{
    public enum Speeds
    {
        slow,
        normal,
        fast
    }
}
