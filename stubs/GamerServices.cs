// Stand-in: MonoGame does not ship XNA's GamerServices. The game imports the namespace and uses
// nothing from it, so an empty namespace is all that is needed.
namespace Microsoft.Xna.Framework.GamerServices
{
}
