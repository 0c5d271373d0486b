/*
 * Delegate type for parameterless callbacks that return nothing.
 */
namespace Soldetia.Common
{
    public delegate void StartupMethod();
}
