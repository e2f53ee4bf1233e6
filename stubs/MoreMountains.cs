// Stand-in for the Corgi Engine asset (MoreMountains), which no registry serves.
// MMenu imports these namespaces and calls nothing in them, so they stay empty.
namespace MoreMountains.CorgiEngine
{
}

namespace MoreMountains.Tools
{
}
