// The game's own namespaces that the scripts name with using; nothing in them is called.
namespace SolroRio
{
}

namespace J.FacebookManager
{
}
