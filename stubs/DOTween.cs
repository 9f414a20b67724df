/*
 * Stand-in for the tweening package (namespace DG.Tweening): imported by MainAnim and not used, so
 * the namespace alone is enough.
 */
namespace DG.Tweening
{
}
