/*
 * Declares an empty public class with no fields, methods or behaviour.
 */
namespace Caltetix.SystemProvisioning.Provider.DpmProvider.DpmLibWrapper
{
    public class DpmCheckChanged
    {
    }
}
